/*
 * Picks how a logout caused by badge removal is handled. Inside a running meeting, the handler
 * publishes a DelegateLoggedOutDueBadgeRemoved event with the seat number through the shared event
 * aggregator. Otherwise it gets a handler that does nothing, so callers can call
 * HandleDelegateLoggedOut without checking the meeting state themselves.
 */
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;

namespace SolnoRia.Processor.DelegateLogOut
{
    /// <summary>
    ///     C# Factory for creating IDelegateLoggedOutDueToBadgeRemoved objects.
    ///     https://msdn.microsoft.com/en-ie/library/ee817667.aspx
    /// </summary>
    public class DelegateLoggedOutFactory
    {
        /// <summary>
        /// Each call builds a new handler; nothing is cached or shared between calls.
        /// </summary>
        public static IDelegateLoggedOutDueToBadgeRemoved Create(bool isInRunningMeeting)
        {
            if (isInRunningMeeting)
            {
                return new DelegateLoggedOutInRunningMeeting();
            }

            return new DelegateLoggedOutNoAction();
        }
    }
    /// <summary>
    ///     Publishes a 'DelegateLoggedOutDueBadgeRemoved' event
    /// </summary>
    public class DelegateLoggedOutInRunningMeeting : IDelegateLoggedOutDueToBadgeRemoved
    {
        public void HandleDelegateLoggedOut(int seatNumber)
        {
            EventAggregatorUtility.GetInstance().Publish(new DelegateLoggedOutDueBadgeRemoved
            {
                SeatNumber = seatNumber
            });
        }
    }

    /// <summary>
    ///     Does nothing
    /// </summary>
    internal class DelegateLoggedOutNoAction : IDelegateLoggedOutDueToBadgeRemoved
    {
        public void HandleDelegateLoggedOut(int seatNumber)
        {
        }
    }
}
