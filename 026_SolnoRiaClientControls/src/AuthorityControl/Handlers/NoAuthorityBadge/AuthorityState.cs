
/*
 * Results of the meeting and time checks made without a badge; None means no handler that was
 * reached objected.
 */
namespace SolnoRia.ClientControls.AuthorityControl.Handlers.NoAuthorityBadge
{
    using SolnoRia.ClientFramework.Service;
    public enum AuthorityState
    {
        NoMeeting,
        MeetingEditing,
        MeetingEnded,
        MeetingTimeOverlap,
        FromDateLargerThanTillDate,
        SelectedTimeOverlap,
        ChooseDuringTime,
        None
    }
}
