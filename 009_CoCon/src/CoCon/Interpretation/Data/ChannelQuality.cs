/*
 * Pairs an Order value with an integer Quality, without attributes.
 */
namespace CoCon.Interpretation.Data
{
    public class ChannelQuality
    {
        public int Order { get; set; }
        public int Quality { get; set; }
    }
}
