/*
 * Wraps a single integer Id for an interpreter preset, without attributes.
 */
namespace CoCon.Interpretation.Data
{
    public class InterpreterPresetId
    {
        public int Id { get; set; }
    }
}
