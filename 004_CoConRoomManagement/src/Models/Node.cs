/*
 * Room node with its units and capabilities; KnownType lets a Seat be serialized wherever a Node
 * is expected, keeping its Priority.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    [KnownType(typeof(Seat))]
    public class Node
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public ICollection<UnitInfo> Units { get; set; }
        [DataMember]
        public ICollection<NodeCapability> Capabilities { get; set; }
    }
}
