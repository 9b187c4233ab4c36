/*
 * Names a desk together with a relay number and a channel number.
 */
namespace CoCon.Interpretation.Data
{
    public class RelayStateSpecifier
    {
        public InterpretationDeskSpecifier Desk { get; set; }

        public int Relay { get; set; }
        public int Channel { get; set; }
    }
}
