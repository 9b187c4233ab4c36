namespace SolnoRia.ClientFramework.Service {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ActivatedType", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public enum ActivatedType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Toggle = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Push = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ToggleOrPush = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Voice = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirstComeFirstServe = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthorityRegistrationType", Namespace="http://schemas.datacontract.org/2004/07/ServerShared")]
    public enum AuthorityRegistrationType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VoteDuplication = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PreRegistration = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PreRegistrationViaAuthorityBadge = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CharimanRegistration = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GuestsRegistration = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MEETINGDELEGATE = 6,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BadgeState", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CoConScreen", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    public enum CoConScreen : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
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
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 13,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CoConServiceState", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    public enum CoConServiceState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotActive = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Requested = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Confirmed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DelegateOnSeatStatus", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    public enum DelegateOnSeatStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoDelegatePresent = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DelegatePresent = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WrongCredentialsEntered = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingStartedNoBadge = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingStartedAuthorityBadgeIn = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingStartedWrongBadgeIn = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingStopedAuthorityBadgeIn = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VotingStopedNoBadgeIn = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DelegatePresentViaAuthorityBadge = 8,
    }
}
