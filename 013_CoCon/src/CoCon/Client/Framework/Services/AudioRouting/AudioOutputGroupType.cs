using System.Runtime.Serialization;

namespace CoCon.Client.Framework.Services.AudioRouting
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AudioOutputGroupType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioOutputGroupType
    {
        [EnumMember]
        Floor = 0,
        [EnumMember]
        Language = 1,
        [EnumMember]
        User = 2,
        // The audio application's group types that the room service does not have (no [EnumMember]:
        // a group of such a type cannot be sent to it).
        Loop = 3,
        Seat = 4,
        Auxiliary = 5,
        Dante = 6,
    }
}
