/*
 * Pairs an Order value with a Listeners count, without serialization attributes.
 */
namespace CoCon.Interpretation.Data
{
    public class AudienceIndicator
    {
        public int Order { get; set; }
        public int Listeners { get; set; }
    }
}
