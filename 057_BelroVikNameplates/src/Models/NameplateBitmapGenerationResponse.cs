/*
 * Returns a bitmap resource Id and whether the content fit.
 */
namespace BelroVik.Nameplates.Models
{
    public class NameplateBitmapGenerationResponse
    {
        public string BitmapResourceId { get; set; }

        public bool IsContentFit { get; set; }
    }
}
