/*
 * The two states a catering order can take: requested or confirmed.
 */
namespace CoCon.Meeting.Catering
{
    public enum CateringOrderState { Requested, Confirmed }
}
