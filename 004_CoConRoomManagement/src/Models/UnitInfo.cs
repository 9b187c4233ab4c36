/*
 * Lightweight unit reference made of an id and a serial, as held in Node.Units.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class UnitInfo
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Serial { get; set; }

        /// <summary>
        /// The empty constructor serves object initializers; the other constructor sets both
        /// fields.
        /// </summary>
        public UnitInfo() { }

        public UnitInfo(int id, string serial)
        {
            Id = id;
            Serial = serial;
        }
    }
}
