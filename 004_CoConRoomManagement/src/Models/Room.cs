/*
 * Serializable room: a name, its nodes (seats included through Node's known type) and its booths.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class Room
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public ICollection<Node> Nodes { get; set; }
        [DataMember]
        public ICollection<Booth> Booths { get; set; }
    }
}
