/*
 * Carries only the id of the meeting concerned.
 */
namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingInstantAdvancedSpeechTimerChanged
    {
        #region Properties

        public int MeetingId { get; set; }

        #endregion Properties
    }
}
