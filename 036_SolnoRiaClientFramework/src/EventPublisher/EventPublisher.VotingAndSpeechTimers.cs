namespace SolnoRia.ClientFramework.EventPublisher {
    using SolnoRia.DataAccess;
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="VotingOptionVoteDetail", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    public class VotingOptionVoteDetail : SolnoRia.ClientFramework.EventPublisher.EntityObject {
        
        [System.Runtime.Serialization.OptionalField()]
        private ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private VotingWeight VotingWeightField;
        
        [System.Runtime.Serialization.OptionalField()]
        private VotingOption VotingOptionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private VotingAgendaItemResult VotingAgendaItemResultField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectState CoCoSEditState {
            get {
                return this.CoCoSEditStateField;
            }
            set {
                if ((this.CoCoSEditStateField.Equals(value) != true)) {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public VotingWeight VotingWeight {
            get {
                return this.VotingWeightField;
            }
            set {
                if ((object.ReferenceEquals(this.VotingWeightField, value) != true)) {
                    this.VotingWeightField = value;
                    this.RaisePropertyChanged("VotingWeight");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public VotingOption VotingOption {
            get {
                return this.VotingOptionField;
            }
            set {
                if ((object.ReferenceEquals(this.VotingOptionField, value) != true)) {
                    this.VotingOptionField = value;
                    this.RaisePropertyChanged("VotingOption");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public VotingAgendaItemResult VotingAgendaItemResult {
            get {
                return this.VotingAgendaItemResultField;
            }
            set {
                if ((object.ReferenceEquals(this.VotingAgendaItemResultField, value) != true)) {
                    this.VotingAgendaItemResultField = value;
                    this.RaisePropertyChanged("VotingAgendaItemResult");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthorityAssigned", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    public class AuthorityAssigned : SolnoRia.ClientFramework.EventPublisher.EntityObject {
        
        [System.Runtime.Serialization.OptionalField()]
        private ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int PresentField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int votedField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int RegisterField;
        
        [System.Runtime.Serialization.OptionalField()]
        private VotingAgendaItemResult VotingAgendaItemResultField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectState CoCoSEditState {
            get {
                return this.CoCoSEditStateField;
            }
            set {
                if ((this.CoCoSEditStateField.Equals(value) != true)) {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Present {
            get {
                return this.PresentField;
            }
            set {
                if ((this.PresentField.Equals(value) != true)) {
                    this.PresentField = value;
                    this.RaisePropertyChanged("Present");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int voted {
            get {
                return this.votedField;
            }
            set {
                if ((this.votedField.Equals(value) != true)) {
                    this.votedField = value;
                    this.RaisePropertyChanged("voted");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int Register {
            get {
                return this.RegisterField;
            }
            set {
                if ((this.RegisterField.Equals(value) != true)) {
                    this.RegisterField = value;
                    this.RaisePropertyChanged("Register");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public VotingAgendaItemResult VotingAgendaItemResult {
            get {
                return this.VotingAgendaItemResultField;
            }
            set {
                if ((object.ReferenceEquals(this.VotingAgendaItemResultField, value) != true)) {
                    this.VotingAgendaItemResultField = value;
                    this.RaisePropertyChanged("VotingAgendaItemResult");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="VoteParticipant", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    public class VoteParticipant : SolnoRia.ClientFramework.EventPublisher.EntityObject {
        
        [System.Runtime.Serialization.OptionalField()]
        private ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int VotingAgendaItemIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<int> SeatNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsPresentField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsQuorumPresentField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<int> MeetingUserIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private MeetingUser MeetingUserField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectState CoCoSEditState {
            get {
                return this.CoCoSEditStateField;
            }
            set {
                if ((this.CoCoSEditStateField.Equals(value) != true)) {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VotingAgendaItemId {
            get {
                return this.VotingAgendaItemIdField;
            }
            set {
                if ((this.VotingAgendaItemIdField.Equals(value) != true)) {
                    this.VotingAgendaItemIdField = value;
                    this.RaisePropertyChanged("VotingAgendaItemId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<int> SeatNumber {
            get {
                return this.SeatNumberField;
            }
            set {
                if ((this.SeatNumberField.Equals(value) != true)) {
                    this.SeatNumberField = value;
                    this.RaisePropertyChanged("SeatNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool IsPresent {
            get {
                return this.IsPresentField;
            }
            set {
                if ((this.IsPresentField.Equals(value) != true)) {
                    this.IsPresentField = value;
                    this.RaisePropertyChanged("IsPresent");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IsQuorumPresent {
            get {
                return this.IsQuorumPresentField;
            }
            set {
                if ((this.IsQuorumPresentField.Equals(value) != true)) {
                    this.IsQuorumPresentField = value;
                    this.RaisePropertyChanged("IsQuorumPresent");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<int> MeetingUserId {
            get {
                return this.MeetingUserIdField;
            }
            set {
                if ((this.MeetingUserIdField.Equals(value) != true)) {
                    this.MeetingUserIdField = value;
                    this.RaisePropertyChanged("MeetingUserId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public MeetingUser MeetingUser {
            get {
                return this.MeetingUserField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingUserField, value) != true)) {
                    this.MeetingUserField = value;
                    this.RaisePropertyChanged("MeetingUser");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QuorumResult", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    public class QuorumResult : SolnoRia.ClientFramework.EventPublisher.EntityObject {
        
        [System.Runtime.Serialization.OptionalField()]
        private ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsReachedField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int TotalField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int PresenceField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectState CoCoSEditState {
            get {
                return this.CoCoSEditStateField;
            }
            set {
                if ((this.CoCoSEditStateField.Equals(value) != true)) {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReached {
            get {
                return this.IsReachedField;
            }
            set {
                if ((this.IsReachedField.Equals(value) != true)) {
                    this.IsReachedField = value;
                    this.RaisePropertyChanged("IsReached");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Total {
            get {
                return this.TotalField;
            }
            set {
                if ((this.TotalField.Equals(value) != true)) {
                    this.TotalField = value;
                    this.RaisePropertyChanged("Total");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int Presence {
            get {
                return this.PresenceField;
            }
            set {
                if ((this.PresenceField.Equals(value) != true)) {
                    this.PresenceField = value;
                    this.RaisePropertyChanged("Presence");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MeetingSpeechTimeSettings", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    public class MeetingSpeechTimeSettings : SpeechTimeSettings {
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CountForEverySpeakerField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Collections.ObjectModel.ObservableCollection<Meeting> MeetingsField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CountForEverySpeaker {
            get {
                return this.CountForEverySpeakerField;
            }
            set {
                if ((this.CountForEverySpeakerField.Equals(value) != true)) {
                    this.CountForEverySpeakerField = value;
                    this.RaisePropertyChanged("CountForEverySpeaker");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Meeting> Meetings {
            get {
                return this.MeetingsField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingsField, value) != true)) {
                    this.MeetingsField = value;
                    this.RaisePropertyChanged("Meetings");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AgendaItemSpeechTimeSettings", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    public class AgendaItemSpeechTimeSettings : SpeechTimeSettings {
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsGlobalField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CountForEverySpeakerField;
        
        [System.Runtime.Serialization.OptionalField()]
        private AgendaItem AgendaItemField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Collections.ObjectModel.ObservableCollection<Meeting> MeetingField;
        
        [System.Runtime.Serialization.OptionalField()]
        private VotingTemplate VotingTemplateField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGlobal {
            get {
                return this.IsGlobalField;
            }
            set {
                if ((this.IsGlobalField.Equals(value) != true)) {
                    this.IsGlobalField = value;
                    this.RaisePropertyChanged("IsGlobal");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool CountForEverySpeaker {
            get {
                return this.CountForEverySpeakerField;
            }
            set {
                if ((this.CountForEverySpeakerField.Equals(value) != true)) {
                    this.CountForEverySpeakerField = value;
                    this.RaisePropertyChanged("CountForEverySpeaker");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public AgendaItem AgendaItem {
            get {
                return this.AgendaItemField;
            }
            set {
                if ((object.ReferenceEquals(this.AgendaItemField, value) != true)) {
                    this.AgendaItemField = value;
                    this.RaisePropertyChanged("AgendaItem");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Collections.ObjectModel.ObservableCollection<Meeting> Meeting {
            get {
                return this.MeetingField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingField, value) != true)) {
                    this.MeetingField = value;
                    this.RaisePropertyChanged("Meeting");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public VotingTemplate VotingTemplate {
            get {
                return this.VotingTemplateField;
            }
            set {
                if ((object.ReferenceEquals(this.VotingTemplateField, value) != true)) {
                    this.VotingTemplateField = value;
                    this.RaisePropertyChanged("VotingTemplate");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AgendaSpeechTimer", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaGroupSpeechTimer))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaDelegateSpeechTimer))]
    public class AgendaSpeechTimer : SolnoRia.ClientFramework.EventPublisher.EntityObject {
        
        [System.Runtime.Serialization.OptionalField()]
        private ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid IdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.TimeSpan SpeechTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.TimeSpan WarningTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool AutoSwitchOffField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IncludeChairmanField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanGoNegativeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CountDownField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.TimeSpan SpeechTimeUsedField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.TimeSpan TotalSpeechTimeUsedField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsRunningField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectState CoCoSEditState {
            get {
                return this.CoCoSEditStateField;
            }
            set {
                if ((this.CoCoSEditStateField.Equals(value) != true)) {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan SpeechTime {
            get {
                return this.SpeechTimeField;
            }
            set {
                if ((this.SpeechTimeField.Equals(value) != true)) {
                    this.SpeechTimeField = value;
                    this.RaisePropertyChanged("SpeechTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan WarningTime {
            get {
                return this.WarningTimeField;
            }
            set {
                if ((this.WarningTimeField.Equals(value) != true)) {
                    this.WarningTimeField = value;
                    this.RaisePropertyChanged("WarningTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool AutoSwitchOff {
            get {
                return this.AutoSwitchOffField;
            }
            set {
                if ((this.AutoSwitchOffField.Equals(value) != true)) {
                    this.AutoSwitchOffField = value;
                    this.RaisePropertyChanged("AutoSwitchOff");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IncludeChairman {
            get {
                return this.IncludeChairmanField;
            }
            set {
                if ((this.IncludeChairmanField.Equals(value) != true)) {
                    this.IncludeChairmanField = value;
                    this.RaisePropertyChanged("IncludeChairman");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool CanGoNegative {
            get {
                return this.CanGoNegativeField;
            }
            set {
                if ((this.CanGoNegativeField.Equals(value) != true)) {
                    this.CanGoNegativeField = value;
                    this.RaisePropertyChanged("CanGoNegative");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool CountDown {
            get {
                return this.CountDownField;
            }
            set {
                if ((this.CountDownField.Equals(value) != true)) {
                    this.CountDownField = value;
                    this.RaisePropertyChanged("CountDown");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.TimeSpan SpeechTimeUsed {
            get {
                return this.SpeechTimeUsedField;
            }
            set {
                if ((this.SpeechTimeUsedField.Equals(value) != true)) {
                    this.SpeechTimeUsedField = value;
                    this.RaisePropertyChanged("SpeechTimeUsed");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.TimeSpan TotalSpeechTimeUsed {
            get {
                return this.TotalSpeechTimeUsedField;
            }
            set {
                if ((this.TotalSpeechTimeUsedField.Equals(value) != true)) {
                    this.TotalSpeechTimeUsedField = value;
                    this.RaisePropertyChanged("TotalSpeechTimeUsed");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public bool IsRunning {
            get {
                return this.IsRunningField;
            }
            set {
                if ((this.IsRunningField.Equals(value) != true)) {
                    this.IsRunningField = value;
                    this.RaisePropertyChanged("IsRunning");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AgendaGroupSpeechTimer", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    public class AgendaGroupSpeechTimer : AgendaSpeechTimer {
        
        [System.Runtime.Serialization.OptionalField()]
        private int MeetingGroupIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CountForEverySpeakerField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int AgendaItemIdField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MeetingGroupId {
            get {
                return this.MeetingGroupIdField;
            }
            set {
                if ((this.MeetingGroupIdField.Equals(value) != true)) {
                    this.MeetingGroupIdField = value;
                    this.RaisePropertyChanged("MeetingGroupId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool CountForEverySpeaker {
            get {
                return this.CountForEverySpeakerField;
            }
            set {
                if ((this.CountForEverySpeakerField.Equals(value) != true)) {
                    this.CountForEverySpeakerField = value;
                    this.RaisePropertyChanged("CountForEverySpeaker");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int AgendaItemId {
            get {
                return this.AgendaItemIdField;
            }
            set {
                if ((this.AgendaItemIdField.Equals(value) != true)) {
                    this.AgendaItemIdField = value;
                    this.RaisePropertyChanged("AgendaItemId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AgendaDelegateSpeechTimer", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    public class AgendaDelegateSpeechTimer : AgendaSpeechTimer {
        
        [System.Runtime.Serialization.OptionalField()]
        private int MeetingUserIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int AgendaItemIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool ResetAfterTurnOffField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IndicationOnWarningField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MeetingUserId {
            get {
                return this.MeetingUserIdField;
            }
            set {
                if ((this.MeetingUserIdField.Equals(value) != true)) {
                    this.MeetingUserIdField = value;
                    this.RaisePropertyChanged("MeetingUserId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int AgendaItemId {
            get {
                return this.AgendaItemIdField;
            }
            set {
                if ((this.AgendaItemIdField.Equals(value) != true)) {
                    this.AgendaItemIdField = value;
                    this.RaisePropertyChanged("AgendaItemId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool ResetAfterTurnOff {
            get {
                return this.ResetAfterTurnOffField;
            }
            set {
                if ((this.ResetAfterTurnOffField.Equals(value) != true)) {
                    this.ResetAfterTurnOffField = value;
                    this.RaisePropertyChanged("ResetAfterTurnOff");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool IndicationOnWarning {
            get {
                return this.IndicationOnWarningField;
            }
            set {
                if ((this.IndicationOnWarningField.Equals(value) != true)) {
                    this.IndicationOnWarningField = value;
                    this.RaisePropertyChanged("IndicationOnWarning");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AgendaItemSession", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    public class AgendaItemSession : SolnoRia.ClientFramework.EventPublisher.EntityObject {
        
        [System.Runtime.Serialization.OptionalField()]
        private ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime StartTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> EndTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int AgendaItemIdField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectState CoCoSEditState {
            get {
                return this.CoCoSEditStateField;
            }
            set {
                if ((this.CoCoSEditStateField.Equals(value) != true)) {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTime {
            get {
                return this.StartTimeField;
            }
            set {
                if ((this.StartTimeField.Equals(value) != true)) {
                    this.StartTimeField = value;
                    this.RaisePropertyChanged("StartTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.DateTime> EndTime {
            get {
                return this.EndTimeField;
            }
            set {
                if ((this.EndTimeField.Equals(value) != true)) {
                    this.EndTimeField = value;
                    this.RaisePropertyChanged("EndTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int AgendaItemId {
            get {
                return this.AgendaItemIdField;
            }
            set {
                if ((this.AgendaItemIdField.Equals(value) != true)) {
                    this.AgendaItemIdField = value;
                    this.RaisePropertyChanged("AgendaItemId");
                }
            }
        }
    }
}
