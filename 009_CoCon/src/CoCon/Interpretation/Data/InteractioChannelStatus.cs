/*
 * Holds destination and relay channel numbers with a boolean status.
 */
namespace CoCon.Interpretation.Data
{
    public class InteractioChannelStatus
    {
        public int Dest_ch { get; set; }
        public int Relay_ch { get; set; }
        public bool Status { get; set; }
    }
}
