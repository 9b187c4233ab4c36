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
    }
}
