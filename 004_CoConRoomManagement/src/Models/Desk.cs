/*
 * One desk: its number and a Node value that is a plain int, not a Node object.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class Desk
    {
        [DataMember]
        public int Number { get; set; }
        [DataMember]
        public int Node { get; set; }
    }
}
