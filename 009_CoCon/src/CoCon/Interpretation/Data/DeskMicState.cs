/*
 * Holds a desk specifier with its microphone state as text.
 */
namespace CoCon.Interpretation.Data
{
    public class DeskMicState
    {
        public InterpretationDeskSpecifier Desk { get; set; }
        public string State { get; set; }
    }
}
