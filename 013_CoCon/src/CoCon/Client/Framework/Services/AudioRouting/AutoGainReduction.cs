using System.Runtime.Serialization;

namespace CoCon.Client.Framework.Services.AudioRouting
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AutoGainReduction", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AutoGainReduction
    {
        [EnumMember]
        Off = 0,
        [EnumMember]
        Low = 1,
        [EnumMember]
        Medium = 2,
        [EnumMember]
        High = 3,
    }
}
