/*
 * Combines a seat number, a meeting delegate id and a LoginAuthenticationType, all of them
 * settable.
 */
namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingUserLogOutBehavior
    {
        #region Properties

        public int SeatNumber { get; set; }
        public int MeetingDelegateId { get; set; }
        public LoginAuthenticationType Type { get; set; }

        #endregion Properties
    }
}
