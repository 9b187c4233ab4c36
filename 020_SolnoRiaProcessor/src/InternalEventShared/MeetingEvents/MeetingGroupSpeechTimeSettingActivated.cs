/*
 * Pairs a meeting group id with a flag that turns its speech time setting on or off.
 */
namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingGroupSpeechTimeSettingActivated
    {
        #region Properties

        public int MeetingGroupId { get; set; }
        public bool IsEnabled { get; set; }

        #endregion Properties
    }
}
