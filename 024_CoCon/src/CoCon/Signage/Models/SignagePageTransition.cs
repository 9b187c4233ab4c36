/*
 * Pairs a signage state with the id of a page in the layout.
 */
namespace CoCon.Signage.Models
{
    public class SignagePageTransition
    {
        public SignagePageTransition()
        {
        }

        public SignageState State { get; set; }
        public string PageId { get; set; }
    }
}
