/*
 * Transport copy of the domain label-location enum, with the same member order.
 */
namespace BelroVik.Synoptic.Models
{
    public enum SynopticNodeLabelLocation
    {
        below,
        above,
        left,
        right
    }
}
