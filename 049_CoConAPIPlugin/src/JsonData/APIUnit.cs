/*
 * Copies six properties of a data-access unit one to one, with no defaults or conversion, so null
 * strings stay null. The unit argument is dereferenced at once and must not be null.
 */
namespace CoConAPIPlugin.JsonData
{
    public class APIUnit
    {
        public int RoomId { get; set; }
        public int SystemUnitId { get; set; }
        public string SerialNumber { get; set; }
        public string UnitCapabilitiesInfo { get; set; }
        public bool WirelessCapability { get; set; }
        public string VersionInfo { get; set; }

        public APIUnit(SolnoRia.DataAccess.Unit unit)
        {
            RoomId = unit.RoomId;
            SystemUnitId = unit.SystemUnitId;
            SerialNumber = unit.SerialNumber;
            UnitCapabilitiesInfo = unit.UnitCapabilitiesInfo;
            WirelessCapability = unit.WirelessCapability;
            VersionInfo = unit.VersionInfo;
        }
    }
}
