/*
 * A node that also carries a priority, serialized as a subtype of Node.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class Seat : Node
    {
        [DataMember]
        public SeatPriority Priority { get; set; }
    }
}
