namespace SolnoRia.ClientFramework.EventPublisher {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoginState", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    public enum LoginState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoginFail = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoginNotAllowed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WrongVersion = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageTargetType", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    public enum MessageTargetType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Operator = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delegate = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Group = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Interpreter = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MicMode", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    public enum MicMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Operator = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DirectSpeak = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Request = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Vox = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnlyRequest = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MicrophoneState", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    public enum MicrophoneState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        On = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnMuted = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Off = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Request = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Broken = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Toggle = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Blinking = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WithOutBlinking = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnWithBlinking = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WithOutLed = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequestWithoutLed = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReplyRequest = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReplyOn = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReplyOff = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IntercomSession = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AudioInputOpenedInOtherComp = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DuplexRequest = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DuplexWait = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Installed = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OtherAudioInputOpened = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 21,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SpeechTimeMode", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    [System.FlagsAttribute()]
    public enum SpeechTimeMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Off = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Global = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Individual = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IndividualWithDifferences = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Group = 8,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SpeechTimeType", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    public enum SpeechTimeType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Meeting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Individual = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Group = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AgendaItem = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Speakers = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingAgendaItem = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequestSession = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Seat = 7,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitType", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    public enum UnitType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MicUnit = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VoteUnit = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CentreUnit = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LinguaUnit = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChannelSelectorUnit = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VideoInBoxUnit = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VideoOutBoxUnit = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NetworkExtensionUnit = 7,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VotingStatus", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    [System.FlagsAttribute()]
    public enum VotingStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingIdle = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingRetrieved = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingInitialized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingPresentChecking = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingStarted = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingPaused = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingStopped = 32,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WriteBadgeResult", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    [System.FlagsAttribute()]
    public enum WriteBadgeResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserInMeeting = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnknowReason = 2,
    }
}
