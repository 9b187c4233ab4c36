/*
 * Serializable unit with id, type, serial, capabilities and connection status, plus a copy helper.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class Unit
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Serial { get; set; }
        [DataMember]
        public ICollection<UnitCapability> Capabilities { get; set; }
        [DataMember]
        public ConnectionStatus ConnectionStatus { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares the same Capabilities
        /// collection and a change to the list shows in both.
        /// </summary>
        public Unit Clone()
        {
            return MemberwiseClone() as Unit;
        }
    }
}
