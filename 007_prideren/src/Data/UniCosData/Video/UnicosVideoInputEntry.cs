/*
 * Pairs a unit id with an extension type; the parameterless constructor leaves both at 0, and the
 * other sets them directly.
 */
namespace prideren.src.Data.UniCosData.Video
{
    public class UnicosVideoInputEntry
    {
        public int uid { get; set; }
        public int exttype { get; set; }

        public UnicosVideoInputEntry()
        {
        }

        public UnicosVideoInputEntry(int unitId, int extensionType)
        {
            uid = unitId;
            exttype = extensionType;
        }
    }
}
