/*
 * A one-method contract for reacting to a delegate logout that is identified only by seat number.
 */
namespace SolnoRia.Processor.DelegateLogOut
{
    public interface IDelegateLoggedOutDueToBadgeRemoved
    {
        void HandleDelegateLoggedOut(int seatNumber);
    }
}
