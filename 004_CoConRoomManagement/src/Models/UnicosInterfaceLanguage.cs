/*
 * Interface language entry; Id is the value that SaveUnicosInterfaceLanguage takes.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class UnicosInterfaceLanguage
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
    }
}
