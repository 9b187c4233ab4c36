/*
 * Carries only the seat number of the delegate who was logged out.
 */
namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class DelegateLoggedOutDueBadgeRemoved
    {
        #region Properties
        public int SeatNumber { get; set; }
        #endregion Properties
    }
}
