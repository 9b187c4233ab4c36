/*
 * Wraps one MeetingSeat. The constructor requires a seat, but the property stays publicly settable
 * afterwards.
 */
using SolnoRia.Processor.Meetings.Domain;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingSeatStatusChanged
    {
        #region Properties

        public MeetingSeat Seat { get; set; }

        #endregion Properties

        public MeetingSeatStatusChanged(MeetingSeat seat)
        {
            Seat = seat;
        }
    }
}
