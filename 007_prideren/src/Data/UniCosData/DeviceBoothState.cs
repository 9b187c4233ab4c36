/*
 * Data holder with four integer properties, one per named boot-state slot, and no logic.
 */
namespace prideren.src.Data.UniCosData
{
    public class DeviceBoothState
    {
        public int unknown { get; set; }
        public int golden { get; set; }
        public int application { get; set; }
        public int sec_application { get; set; }
    }
}
