using System.Runtime.Serialization;

namespace CoCon.Client.Framework.Services.AudioRouting
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AudioInputType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioInputType
    {
        [EnumMember]
        AuxBalanced = 0,
        [EnumMember]
        AuxUnbalanced = 1,
        [EnumMember]
        Dante = 2,
        [EnumMember]
        Microphone = 3,
        [EnumMember]
        Sine = 4,
    }
}
