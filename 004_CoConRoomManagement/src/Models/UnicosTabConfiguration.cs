/*
 * Visibility setting for one tab: the UnicosTab it applies to and whether Show is on.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class UnicosTabConfiguration
    {
        [DataMember]
        public UnicosTab Tab { get; set; }
        [DataMember]
        public bool Show { get; set; }
    }
}
