/*
 * Names the meeting columns that a statistics export can include.
 */
namespace SolnoRia.ClientFramework.Model.Statistic

{
    public enum MeetingStatisticExp
    {
        MeetingTitleExport,
        MeetingDescriptionExport,
        MeetingDateExport,
        MeetingStartTimeExport,
        MeetingStopTimeExport,
        MeetingDurationExport,
        /// <summary>
        /// Alias of MeetingDurationExport, both equal 5, so the two are indistinguishable at
        /// runtime.
        /// </summary>
        MeetingTotalDurationExport = MeetingDurationExport
    }
}
