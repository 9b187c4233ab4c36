/*
 * Data holder with six integer properties, one per boot error kind its name gives, and no logic.
 */
namespace prideren.src.Data.UniCosData
{
    public class DeviceBootError
    {
        public int no_error { get; set; }
        public int int_reconf { get; set; }
        public int watchdog { get; set; }
        public int crc_error { get; set; }
        public int ext_reconf { get; set; }
        public int ext_status_ass { get; set; }
    }
}
