/*
 * Output counterpart of the video input entry, holding only uid and exttype.
 */
namespace prideren.src.Data.UniCosData.Video
{
    public class UnicosVideoOutputEntry
    {
        public int uid { get; set; }
        public int exttype { get; set; }
    }
}
