using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace SolnoRia.Processor.Services.AudioRouting
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AudioInputGroupType", Namespace="http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioInputGroupType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Floor = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ambiance = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Language = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        User = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AudioInputType", Namespace="http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioInputType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuxBalanced = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuxUnbalanced = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dante = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Microphone = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sine = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AudioOutputGroupType", Namespace="http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioOutputGroupType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Floor = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Language = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        User = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AudioOutputType", Namespace="http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioOutputType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuxBalanced = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuxUnbalanced = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dante = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Speaker = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AudioRoutingNodeState", Namespace="http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioRoutingNodeState {
    
        [System.Runtime.Serialization.EnumMemberAttribute()]
        On = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Off = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Backup = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AutoGainReduction", Namespace="http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AutoGainReduction {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Off = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Low = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Medium = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        High = 3,
    }
}
