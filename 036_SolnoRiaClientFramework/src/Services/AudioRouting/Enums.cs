namespace SolnoRia.ClientFramework.Services.AudioRouting
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models", Name="AudioInputGroupType")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public enum AudioInputGroupType
    {
        
        [EnumMember()]
        Floor = 0,
        
        [EnumMember()]
        Ambiance = 1,
        
        [EnumMember()]
        Language = 2,
        
        [EnumMember()]
        User = 3,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models", Name="AudioInputType")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public enum AudioInputType
    {
        
        [EnumMember()]
        AuxBalanced = 0,
        
        [EnumMember()]
        AuxUnbalanced = 1,
        
        [EnumMember()]
        Dante = 2,

        [EnumMember()]
        Microphone = 3,
        
        [EnumMember()]
        Sine = 4,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models", Name="AudioOutputType")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public enum AudioOutputType
    {
        
        [EnumMember()]
        AuxBalanced = 0,
        
        [EnumMember()]
        AuxUnbalanced = 1,
        
        [EnumMember()]
        Dante = 2,

        [EnumMember()]
        Speaker = 3,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models", Name="AutoGainReduction")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public enum AutoGainReduction
    {
        
        [EnumMember()]
        Off = 0,
        
        [EnumMember()]
        Low = 1,
        
        [EnumMember()]
        Medium = 2,
        
        [EnumMember()]
        High = 3,
    }
}
