namespace SolnoRia.ClientFramework.EventPublisher {
    using SolnoRia.DataAccess;
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoginResult", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    [System.SerializableAttribute()]
    public class LoginResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ServerRoomIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LoginState StateField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientId {
            get {
                return this.ClientIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientIdField, value) != true)) {
                    this.ClientIdField = value;
                    this.RaisePropertyChanged("ClientId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Info {
            get {
                return this.InfoField;
            }
            set {
                if ((object.ReferenceEquals(this.InfoField, value) != true)) {
                    this.InfoField = value;
                    this.RaisePropertyChanged("Info");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ServerRoomId {
            get {
                return this.ServerRoomIdField;
            }
            set {
                if ((this.ServerRoomIdField.Equals(value) != true)) {
                    this.ServerRoomIdField = value;
                    this.RaisePropertyChanged("ServerRoomId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LoginState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Language))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Meeting))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Agenda))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IndividualSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MeetingUser))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(User))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LecturerAgendaItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Group))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MeetingGroup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BinaryData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomUserField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Authority))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OptionalField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NameplateBitmap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FingerprintData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RoomNode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RoomSynopticNode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RoomSynoptic))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Room))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Unit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IDeskUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IBooth))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MicrophoneUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VoteUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChannelSelectorUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScreenUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VideoInBoxUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CentreUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VideoOutBoxUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NetworkExtensionUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MeetingRoom))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdvancedSpeechTimerTemplate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdvancedSpeechTimerSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdvancedGroupSpeechTimerSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdvancedDelegateSpeechTimerSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomButton))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomLabel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Seat))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SeatSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingAgendaItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingOption))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingTemplate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingAgendaTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingAgendaItemResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingWeight))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingOptionVoteDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuthorityAssigned))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VoteParticipant))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QuorumResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MeetingSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaItemSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaSpeechTimer))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaGroupSpeechTimer))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaDelegateSpeechTimer))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaItemSession))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConferenceSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConferenceService))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeStamp))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MeetingSeatDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DelegateLoginBehavior))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DelegateLogoutBehavior))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MicrophoneRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MicrophoneSpeakBehavior))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Document))]
    [System.Runtime.Serialization.DataContractAttribute(Name="StructuralObject", Namespace="http://schemas.datacontract.org/2004/07/System.Data.Objects.DataClasses", IsReference=true)]
    [System.SerializableAttribute()]
    public class StructuralObject : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Language))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Meeting))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Agenda))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IndividualSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MeetingUser))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(User))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LecturerAgendaItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Group))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MeetingGroup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BinaryData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomUserField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Authority))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OptionalField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NameplateBitmap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FingerprintData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RoomNode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RoomSynopticNode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RoomSynoptic))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Room))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Unit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IDeskUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IBooth))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MicrophoneUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VoteUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChannelSelectorUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScreenUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VideoInBoxUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CentreUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VideoOutBoxUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NetworkExtensionUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MeetingRoom))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdvancedSpeechTimerTemplate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdvancedSpeechTimerSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdvancedGroupSpeechTimerSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdvancedDelegateSpeechTimerSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomButton))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomLabel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Seat))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SeatSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingAgendaItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingOption))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingTemplate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingAgendaTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingAgendaItemResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingWeight))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingOptionVoteDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuthorityAssigned))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VoteParticipant))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QuorumResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MeetingSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaItemSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaSpeechTimer))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaGroupSpeechTimer))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaDelegateSpeechTimer))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaItemSession))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConferenceSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConferenceService))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeStamp))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MeetingSeatDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DelegateLoginBehavior))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DelegateLogoutBehavior))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MicrophoneRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MicrophoneSpeakBehavior))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Document))]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.datacontract.org/2004/07/System.Data.Objects.DataClasses", IsReference=true)]
    [System.SerializableAttribute()]
    public class EntityObject : StructuralObject {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Data.EntityKey EntityKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Data.EntityKey EntityKey {
            get {
                return this.EntityKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityKeyField, value) != true)) {
                    this.EntityKeyField = value;
                    this.RaisePropertyChanged("EntityKey");
                }
            }
        }
    }
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Language", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class Language : EntityObject {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultLanguageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ISOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<Meeting> MeetingsDefaultLanguagesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BinaryData IconDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<Document> DocumentsField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool IsDefaultLanguage {
            get {
                return this.IsDefaultLanguageField;
            }
            set {
                if ((this.IsDefaultLanguageField.Equals(value) != true)) {
                    this.IsDefaultLanguageField = value;
                    this.RaisePropertyChanged("IsDefaultLanguage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string ISO {
            get {
                return this.ISOField;
            }
            set {
                if ((object.ReferenceEquals(this.ISOField, value) != true)) {
                    this.ISOField = value;
                    this.RaisePropertyChanged("ISO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Collections.ObjectModel.ObservableCollection<Meeting> MeetingsDefaultLanguages {
            get {
                return this.MeetingsDefaultLanguagesField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingsDefaultLanguagesField, value) != true)) {
                    this.MeetingsDefaultLanguagesField = value;
                    this.RaisePropertyChanged("MeetingsDefaultLanguages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public BinaryData IconData {
            get {
                return this.IconDataField;
            }
            set {
                if ((object.ReferenceEquals(this.IconDataField, value) != true)) {
                    this.IconDataField = value;
                    this.RaisePropertyChanged("IconData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Collections.ObjectModel.ObservableCollection<Document> Documents {
            get {
                return this.DocumentsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentsField, value) != true)) {
                    this.DocumentsField = value;
                    this.RaisePropertyChanged("Documents");
                }
            }
        }
    }
}
