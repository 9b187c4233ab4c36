namespace SolnoRia.ClientFramework.Service
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="LoginAuthenticationType", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    [Flags()]
    public enum LoginAuthenticationType : int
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

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="MeetingFilter", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    [Flags()]
    public enum MeetingFilter : int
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

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="MeetingOptions", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    [Flags()]
    public enum MeetingOptions : int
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

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="MeetingStatus", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    public enum MeetingStatus : int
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

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="MessageTargetType", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    public enum MessageTargetType : int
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

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="MicMode", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    public enum MicMode : int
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

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="MicrophoneListType", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    [Flags()]
    public enum MicrophoneListType : int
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

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="MicrophonePriorityLevel", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    public enum MicrophonePriorityLevel : int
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

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="ProcessorState", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    public enum ProcessorState : int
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

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="SpeechTimeType", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    public enum SpeechTimeType : int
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

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="SynopticOptions", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    [Flags()]
    public enum SynopticOptions : int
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

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="UnitType", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    public enum UnitType : int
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

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="VotingStatus", Namespace="http://schemas.datacontract.org/2004/07/CoCoS")]
    [Flags()]
    public enum VotingStatus : int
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
    }
}
