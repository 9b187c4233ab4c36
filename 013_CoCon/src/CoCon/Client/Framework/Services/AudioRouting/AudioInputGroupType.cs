using System.Runtime.Serialization;

namespace CoCon.Client.Framework.Services.AudioRouting
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AudioInputGroupType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioInputGroupType
    {
        [EnumMember]
        Floor = 0,
        [EnumMember]
        Ambiance = 1,
        [EnumMember]
        Language = 2,
        [EnumMember]
        User = 3,
        // The audio application's group types that the room service does not have (no [EnumMember]:
        // a group of such a type cannot be sent to it).
        Interpretation = 4,
        Auxiliary = 5,
        Seat = 6,
        Microphone = 7,
        Dante = 8,
    }
}
