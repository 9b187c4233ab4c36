/*
 * Six display flags, three for delegates and three for the chairperson, each naming a list:
 * speaker, request or reply. A new instance has every flag false.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class RoomConfiguration
    {
        [DataMember]
        public bool DelegateShowSpeakerList { get; set; }
        [DataMember]
        public bool DelegateShowRequestList { get; set; }
        [DataMember]
        public bool DelegateShowReplyList { get; set; }

        [DataMember]
        public bool ChairpersonShowSpeakerList { get; set; }
        [DataMember]
        public bool ChairpersonShowRequestList { get; set; }
        [DataMember]
        public bool ChairpersonShowReplyList { get; set; }
    }
}
