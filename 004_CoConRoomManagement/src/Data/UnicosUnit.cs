/*
 * One unit as an id plus a serial, held in public fields rather than properties.
 */
namespace CoCon.RoomManagement.Data
{
    public class UnicosUnit
    {
        public int unit_id;
        public string serial;
    }
}
