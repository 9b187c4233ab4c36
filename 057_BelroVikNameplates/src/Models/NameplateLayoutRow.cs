/*
 * Holds the height of one layout row as a double.
 */
namespace BelroVik.Nameplates.Models
{
    public class NameplateLayoutRow
    {
        public double Height { get; set; }
    }
}
