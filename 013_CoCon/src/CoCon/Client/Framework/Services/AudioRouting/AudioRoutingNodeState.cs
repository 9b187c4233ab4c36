using System.Runtime.Serialization;

namespace CoCon.Client.Framework.Services.AudioRouting
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AudioRoutingNodeState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioRoutingNodeState
    {
        [EnumMember]
        On = 0,
        [EnumMember]
        Off = 1,
        [EnumMember]
        Backup = 2,
    }
}
