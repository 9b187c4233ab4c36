/*
 * Plain data holder: integer Id plus Type, Name and Family strings.
 */
namespace UniCosPlugin.Data.Room
{
    public class NetworkDeviceNameInfo
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
    }
}
