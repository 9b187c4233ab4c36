/*
 * Input source kinds; numeric values follow declaration order, AuxBalanced being 0.
 */
namespace CoCon.AudioRouting.Models
{
    public enum AudioInputType
    {
        AuxBalanced,
        AuxUnbalanced,
        Dante,
        Microphone,
        Sine
    }
}
