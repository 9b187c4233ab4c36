namespace SolnoRia.Processor.Services.RoomConfiguration {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AudioInputType", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum AudioInputType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Microphone = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BalancedAux = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnbalancedAux = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dante = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sine = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AudioOutputType", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum AudioOutputType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Speaker = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BalancedAux = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnbalancedAux = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dante = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Capability", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum Capability : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AudioRouting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Discussion = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Video = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Interpretation = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Intercom = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Record = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nameplate = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Voting = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SeatCapability", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum SeatCapability : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AudioRouting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Discussion = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Video = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Interpretation = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Intercom = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Record = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nameplate = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnicosTab", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum UnicosTab : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Home = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Discussion = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Agenda = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delegates = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Voting = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Documents = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Messages = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Web = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Services = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Configuration = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Intercom = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Video = 12,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VideoInputType", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum VideoInputType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Webcam = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InputBox = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SDI = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VideoOutputType", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum VideoOutputType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ID = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MMU = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delu = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OutputBox = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SDI = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 5,
    }
}

namespace SolnoRia.Processor.Services.SystemHealth {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitCapability", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum UnitCapability : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Microphone = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Chairman = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AudioInputChannelSelection = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AudioOutputChannelSelection = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VideoInput = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VideoInputChannelSelection = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VideoOutput = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Voting = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Badge = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nameplate = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllowDiscussion = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VerifyPersonalData = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllowIntercom = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lis = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AS = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PF = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Wap = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperatingDevice = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PushToSpeak = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IntegratedRequest = 19,
    }
}
