namespace SolnoRia.ClientFramework.Service
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SolnoRia", Name="LoginAuthenticationType")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
    public enum LoginAuthenticationType
    {
        
        [EnumMember()]
        None = 0,
        
        [EnumMember()]
        Badge = 1,
        
        [EnumMember()]
        Fingerprint = 2,
        
        [EnumMember()]
        Keypad = 4,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SolnoRia", Name="MeetingFilter")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
    public enum MeetingFilter
    {
        
        [EnumMember()]
        NoMeeting = 0,
        
        [EnumMember()]
        IncludeAllocatedMeeting = 1,
        
        [EnumMember()]
        IncludeUnallocatedMeetings = 2,
        
        [EnumMember()]
        IncludeTemplateMeetings = 4,
        
        [EnumMember()]
        IncludeAllMeetings = 7,
    }

    public enum MeetingLoginMethodMode
    {
        FixedSeatAuthenticateSelf = 0,
        FixedSeatNoAuthentication = 1,
        FreeSeat = 2,
        FixSeatExternalAuthentication = 3,
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia", Name = "MeetingOptions")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
    public enum MeetingOptions
    {
        
        [EnumMember()]
        NoOptions = 0,
        
        [EnumMember()]
        Rooms = 1,
        
        [EnumMember()]
        Agenda = 2,
        
        [EnumMember()]
        MeetingUsers = 4,
        
        [EnumMember()]
        MeetingUsersDetails = 8,
        
        [EnumMember()]
        Language = 16,
        
        [EnumMember()]
        AllOptions = 15,
        
        [EnumMember()]
        AllOptionsWithLanguage = 31,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SolnoRia", Name="MeetingStatus")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public enum MeetingStatus
    {
        
        [EnumMember()]
        New = 0,
        
        [EnumMember()]
        Prepared = 1,
        
        [EnumMember()]
        Running = 2,
        
        [EnumMember()]
        Paused = 3,
        
        [EnumMember()]
        Ended = 4,
        
        [EnumMember()]
        Editing = 5,
        
        [EnumMember()]
        None = 6,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SolnoRia", Name="MessageTargetType")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public enum MessageTargetType
    {
        
        [EnumMember()]
        Operator = 0,
        
        [EnumMember()]
        Delegate = 1,
        
        [EnumMember()]
        Group = 2,
        
        [EnumMember()]
        Interpreter = 3,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SolnoRia", Name="MicMode")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public enum MicMode
    {
        
        [EnumMember()]
        Operator = 0,
        
        [EnumMember()]
        DirectSpeak = 1,
        
        [EnumMember()]
        Request = 2,
        
        [EnumMember()]
        Vox = 3,
        
        [EnumMember()]
        OnlyRequest = 4,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SolnoRia", Name="MicrophoneListType")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
    public enum MicrophoneListType
    {
        
        [EnumMember()]
        Speakers = 1,
        
        [EnumMember()]
        Requests = 2,
        
        [EnumMember()]
        History = 4,
        
        [EnumMember()]
        Favorites = 8,
        
        [EnumMember()]
        Reply = 16,
        
        [EnumMember()]
        SpeakersAndRequests = 3,
        
        [EnumMember()]
        All = 19,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SolnoRia", Name="MicrophonePriorityLevel")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public enum MicrophonePriorityLevel
    {
        
        [EnumMember()]
        NothingAllowed = 0,
        
        [EnumMember()]
        DelegateLevel1 = 1,
        
        [EnumMember()]
        DelegateLevel2 = 2,
        
        [EnumMember()]
        DelegateLevel3 = 3,
        
        [EnumMember()]
        DelegateLevel4 = 4,
        
        [EnumMember()]
        DelegateLevel5 = 5,
        
        [EnumMember()]
        DelegateLevel6 = 6,
        
        [EnumMember()]
        DelegateLevel7 = 7,
        
        [EnumMember()]
        DelegateLevel8 = 8,
        
        [EnumMember()]
        DelegateLevel9 = 9,
        
        [EnumMember()]
        Chairman = 10,
        
        [EnumMember()]
        All = 11,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SolnoRia", Name="ProcessorState")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public enum ProcessorState
    {
        
        [EnumMember()]
        Ok = 0,
        
        [EnumMember()]
        ValidationError = 1,
        
        [EnumMember()]
        TcastFail = 2,
        
        [EnumMember()]
        ExecutionError = 3,
    }

    public enum SeatStatus
    {
        None = 0,
        MicrophoneBroken = 1,
        NameplateBroken = 2,
        Online = 4,
        /// <summary>The seat's microphone is on; it was muted by the chairman (the client's own flags).</summary>
        Microphone = 8,
        MuteByChairman = 16,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SolnoRia", Name="SpeechTimeType")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public enum SpeechTimeType
    {
        
        [EnumMember()]
        Meeting = 0,
        
        [EnumMember()]
        Individual = 1,
        
        [EnumMember()]
        Group = 2,
        
        [EnumMember()]
        AgendaItem = 3,
        
        [EnumMember()]
        Speakers = 4,
        
        [EnumMember()]
        VotingAgendaItem = 5,
        
        [EnumMember()]
        RequestSession = 6,
        
        [EnumMember()]
        Seat = 7,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SolnoRia", Name="SynopticOptions")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
    public enum SynopticOptions
    {
        
        
        [EnumMember()]
        None = 0,
        
        [EnumMember()]
        IncludeUnits = 1,
        
        [EnumMember()]
        IncludeSignageGroups = 2,
        
        [EnumMember()]
        IncludeImages = 4,
        
        [EnumMember()]
        IncludeAll = 7,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SolnoRia", Name="UnitType")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public enum UnitType
    {
        
        [EnumMember()]
        MicUnit = 0,
        
        [EnumMember()]
        VoteUnit = 1,
        
        [EnumMember()]
        CentreUnit = 2,

        [EnumMember()]
        LinguaUnit = 3,

        [EnumMember()]
        ChannelSelectorUnit = 4,

        [EnumMember()]
        VideoInBoxUnit = 5,

        [EnumMember()]
        VideoOutBoxUnit = 6,
        
        [EnumMember()]
        NetworkExtensionUnit = 7,
    }

    public enum VoteState
    {
        Broken = 0,
        Ok = 1,
        Unknown = 2,
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SolnoRia", Name="VotingStatus")]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
    public enum VotingStatus
    {
        
        [EnumMember()]
        VotingIdle = 0,
        
        [EnumMember()]
        VotingRetrieved = 1,
        
        [EnumMember()]
        VotingInitialized = 2,
        
        [EnumMember()]
        VotingPresentChecking = 4,
        
        [EnumMember()]
        VotingStarted = 8,
        
        [EnumMember()]
        VotingPaused = 16,
        
        [EnumMember()]
        VotingStopped = 32,

        /// <summary>The operator is asked for the result of a hung vote (the client's own state).</summary>
        GettingChoice = 64,
    }
}
