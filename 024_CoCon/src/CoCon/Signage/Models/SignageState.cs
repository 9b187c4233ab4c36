/*
 * Nine meeting display states in declared order; NoMeeting is 0, the default for an unset enum
 * field.
 */
namespace CoCon.Signage.Models
{
	public enum SignageState
    {
        NoMeeting,
        MeetingPrepared,
        MeetingRunning,
        MeetingRunningActiveAgendaItem,
        MeetingRunningVotingOngoing,
        MeetingRunningVotingEnded,
        MeetingRunningSharingDocument,
        MeetingPaused,
        MeetingEnded
    }
}
