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
    }
}
