/*
 * Wraps a single boolean Status with no serialization attributes.
 */
namespace CoCon.Interpretation.Data
{
    public class InteractioConnectionStatus
    {
        public bool Status { get; set; }
    }
}
