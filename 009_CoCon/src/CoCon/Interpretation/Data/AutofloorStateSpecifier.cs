/*
 * Holds an Autofloor flag with Channel and Af_src integers, without attributes.
 */
namespace CoCon.Interpretation.Data
{
    public class AutofloorStateSpecifier
    {
        public bool Autofloor { get; set; }
        public int Channel { get; set; }
        public int Af_src { get; set; }
    }
}
