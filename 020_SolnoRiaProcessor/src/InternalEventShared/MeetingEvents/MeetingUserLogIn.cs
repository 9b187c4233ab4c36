/*
 * Wraps one MeetingSeat passed to the constructor; the Seat property remains publicly settable.
 */
using SolnoRia.Processor.Meetings.Domain;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingUserLogIn
    {
        #region Properties

        public MeetingSeat Seat { get; set; }

        #endregion Properties

        public MeetingUserLogIn(MeetingSeat seat)
        {
            Seat = seat;
        }
    }
}
