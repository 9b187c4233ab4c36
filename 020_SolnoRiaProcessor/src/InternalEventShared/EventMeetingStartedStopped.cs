/*
 * Two immutable messages, each wrapping a single Meeting reference that is set once through the
 * constructor and a private setter. One reports a meeting that started and the other a meeting
 * that stopped. Neither adds any behaviour.
 */
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.InternalEventShared
{
    public class EventMeetingStarted
    {
        #region Properties

        public Meeting MeetingStarted { get; private set; }

        #endregion Properties

        public EventMeetingStarted(Meeting meeting)
        {
            MeetingStarted = meeting;
        }
    }

    /// <summary>
    /// Mirrors EventMeetingStarted, holding the meeting for the stop case.
    /// </summary>
    public class EventMeetingStopped
    {
        #region Properties

        public Meeting MeetingStopped { get; private set; }

        #endregion Properties

        public EventMeetingStopped(Meeting meeting)
        {
            MeetingStopped = meeting;
        }
    }
}
