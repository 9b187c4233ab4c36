/*
 * Holds the width of one layout column as a double.
 */
namespace BelroVik.Nameplates.Models
{
    public class NameplateLayoutColumn
    {
        public double Width { get; set; }
    }
}
