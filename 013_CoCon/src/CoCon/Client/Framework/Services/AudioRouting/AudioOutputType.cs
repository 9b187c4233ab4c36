using System.Runtime.Serialization;

namespace CoCon.Client.Framework.Services.AudioRouting
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AudioOutputType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioOutputType
    {
        [EnumMember]
        AuxBalanced = 0,
        [EnumMember]
        AuxUnbalanced = 1,
        [EnumMember]
        Dante = 2,
        [EnumMember]
        Speaker = 3,
    }
}
