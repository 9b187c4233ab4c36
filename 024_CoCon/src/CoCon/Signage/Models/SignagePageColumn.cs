/*
 * One grid column of a page, described only by its width.
 */
namespace CoCon.Signage.Models
{
    public class SignagePageColumn
    {
        public SignagePageColumn()
        {
        }



        public double Width { get; set; }
    }
}
