namespace SolnoRia.ClientFramework.Services.EventPublisher {
    using System.Runtime.Serialization;
    using System;
    
    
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
    [System.Runtime.Serialization.DataContractAttribute(Name="BadgeState", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Meeting.Events")]
    public enum BadgeState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoBadgeInserted = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WrongBadge = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CorrectBadge = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorityBadge = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnitLogout = 4,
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.EventPublisher.IEventPublisherService", CallbackContract=typeof(IEventPublisherServiceCallback))]
    public interface IEventPublisherService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEventPublisherService/Subscribe", ReplyAction="http://tempuri.org/IEventPublisherService/SubscribeResponse")]
        void Subscribe(string client);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEventPublisherService/Subscribe", ReplyAction="http://tempuri.org/IEventPublisherService/SubscribeResponse")]
        System.Threading.Tasks.Task SubscribeAsync(string client);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEventPublisherService/KeepAlive", ReplyAction="http://tempuri.org/IEventPublisherService/KeepAliveResponse")]
        void KeepAlive();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEventPublisherService/KeepAlive", ReplyAction="http://tempuri.org/IEventPublisherService/KeepAliveResponse")]
        System.Threading.Tasks.Task KeepAliveAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEventPublisherService/Unsubscribe", ReplyAction="http://tempuri.org/IEventPublisherService/UnsubscribeResponse")]
        void Unsubscribe(string client);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEventPublisherService/Unsubscribe", ReplyAction="http://tempuri.org/IEventPublisherService/UnsubscribeResponse")]
        System.Threading.Tasks.Task UnsubscribeAsync(string client);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IEventPublisherServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IEventPublisherService/Handle")]
        void Handle(ApplicationEvent applicationEvent);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MeetingState", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Meeting.Models")]
    public enum MeetingState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Scheduled = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Prepared = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Running = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Paused = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ended = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MicrophoneMode", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum MicrophoneMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Direct_Access = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Request = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Group = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignageState", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Signage.Models")]
    public enum SignageState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoMeeting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeetingPrepared = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeetingRunning = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeetingRunningActiveAgendaItem = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeetingRunningVotingOngoing = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeetingRunningVotingEnded = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeetingRunningSharingDocument = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeetingPaused = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeetingEnded = 8,
    }
    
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VotingSessionState", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Voting.Models")]
    public enum VotingSessionState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Scheduled = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckingPresence = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Running = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Paused = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ended = 4,
    }
}
