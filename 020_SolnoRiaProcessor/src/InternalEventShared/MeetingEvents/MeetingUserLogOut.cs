/*
 * Wraps one MeetingSeat passed to the constructor; the Seat property remains publicly settable.
 */
using SolnoRia.Processor.Meetings.Domain;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingUserLogOut
    {
        #region Properties

        public MeetingSeat Seat { get; set; }

        #endregion Properties

        public MeetingUserLogOut(MeetingSeat seat)
        {
            Seat = seat;
        }
    }
}
