/*
 * Output kinds; numeric values follow declaration order, AuxBalanced being 0.
 */
namespace CoCon.AudioRouting.Models
{
    public enum AudioOutputType
    {
        AuxBalanced,
        AuxUnbalanced,
        Dante,
        Speaker
    }
}
