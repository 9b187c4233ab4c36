/*
 * A parameterless one-method contract: callers pass no data to Send.
 */
namespace SolnoRia.Processor.Meetings.NotifyMeetingState.ParticipantMandatory
{
    public interface IDisableDiscussionCapability
    {
        void Send();
    }
}
