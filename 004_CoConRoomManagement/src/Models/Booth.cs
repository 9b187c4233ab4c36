/*
 * Serializable booth, identified by its number and holding the desks placed in it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class Booth
    {
        [DataMember]
        public int Number { get; set; }

        [DataMember]
        public List<Desk> Desks { get; set; }
    }
}
