/*
 * One grid row of a page, described only by its height.
 */
namespace CoCon.Signage.Models
{
    public class SignagePageRow
    {
        public SignagePageRow()
        {
        }



        public double Height { get; set; }
    }
}
