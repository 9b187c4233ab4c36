/*
 * Identifies a shared document by resource id and name, together with a page number.
 */
namespace CoCon.Signage.Models
{
    public class SignageSharedDocument
    {
        public SignageSharedDocument()
        {
        }

        public string ResourceId { get; set; }
        public string Name { get; set; }
        public int Page { get; set; }
    }
}
