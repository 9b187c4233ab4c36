namespace SolnoRia.ClientFramework.EventPublisher {
    using SolnoRia.DataAccess;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AgendaItem", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LecturerAgendaItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingAgendaItem))]
    public class AgendaItem : SolnoRia.ClientFramework.EventPublisher.EntityObject {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MicActivationNumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MicRequestNumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SequenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ParentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AgendaIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SequenceStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsExpandedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReferenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsShowReferenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> AdvancedSpeechTimerTemplateIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdvancedSpeechTimerTemplateNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> UseParentAdvancedSpeechTimerField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.EventPublisher.Agenda AgendaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.AgendaItem> ChildrenField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.EventPublisher.AgendaItem ParentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.EventPublisher.AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettingsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Document> DocumentsField;
                
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.DataAccess.AdvancedSpeechTimerTemplate AdvancedSpeechTimerTemplateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.AgendaDelegateSpeechTimer> DelegateSpeechTimersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.AgendaGroupSpeechTimer> GroupSpeechTimersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.AgendaItemSession> SessionsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MicActivationNum {
            get {
                return this.MicActivationNumField;
            }
            set {
                if ((this.MicActivationNumField.Equals(value) != true)) {
                    this.MicActivationNumField = value;
                    this.RaisePropertyChanged("MicActivationNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MicRequestNum {
            get {
                return this.MicRequestNumField;
            }
            set {
                if ((this.MicRequestNumField.Equals(value) != true)) {
                    this.MicRequestNumField = value;
                    this.RaisePropertyChanged("MicRequestNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public SolnoRia.DataAccess.ObjectState CoCoSEditState {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string State {
            get {
                return this.StateField;
            }
            set {
                if ((object.ReferenceEquals(this.StateField, value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public decimal Sequence {
            get {
                return this.SequenceField;
            }
            set {
                if ((this.SequenceField.Equals(value) != true)) {
                    this.SequenceField = value;
                    this.RaisePropertyChanged("Sequence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<int> ParentId {
            get {
                return this.ParentIdField;
            }
            set {
                if ((this.ParentIdField.Equals(value) != true)) {
                    this.ParentIdField = value;
                    this.RaisePropertyChanged("ParentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int AgendaId {
            get {
                return this.AgendaIdField;
            }
            set {
                if ((this.AgendaIdField.Equals(value) != true)) {
                    this.AgendaIdField = value;
                    this.RaisePropertyChanged("AgendaId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string SequenceString {
            get {
                return this.SequenceStringField;
            }
            set {
                if ((object.ReferenceEquals(this.SequenceStringField, value) != true)) {
                    this.SequenceStringField = value;
                    this.RaisePropertyChanged("SequenceString");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public bool IsExpanded {
            get {
                return this.IsExpandedField;
            }
            set {
                if ((this.IsExpandedField.Equals(value) != true)) {
                    this.IsExpandedField = value;
                    this.RaisePropertyChanged("IsExpanded");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string Reference {
            get {
                return this.ReferenceField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferenceField, value) != true)) {
                    this.ReferenceField = value;
                    this.RaisePropertyChanged("Reference");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.Nullable<bool> IsShowReference {
            get {
                return this.IsShowReferenceField;
            }
            set {
                if ((this.IsShowReferenceField.Equals(value) != true)) {
                    this.IsShowReferenceField = value;
                    this.RaisePropertyChanged("IsShowReference");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Nullable<System.Guid> AdvancedSpeechTimerTemplateId {
            get {
                return this.AdvancedSpeechTimerTemplateIdField;
            }
            set {
                if ((this.AdvancedSpeechTimerTemplateIdField.Equals(value) != true)) {
                    this.AdvancedSpeechTimerTemplateIdField = value;
                    this.RaisePropertyChanged("AdvancedSpeechTimerTemplateId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string AdvancedSpeechTimerTemplateName {
            get {
                return this.AdvancedSpeechTimerTemplateNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AdvancedSpeechTimerTemplateNameField, value) != true)) {
                    this.AdvancedSpeechTimerTemplateNameField = value;
                    this.RaisePropertyChanged("AdvancedSpeechTimerTemplateName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Nullable<bool> UseParentAdvancedSpeechTimer {
            get {
                return this.UseParentAdvancedSpeechTimerField;
            }
            set {
                if ((this.UseParentAdvancedSpeechTimerField.Equals(value) != true)) {
                    this.UseParentAdvancedSpeechTimerField = value;
                    this.RaisePropertyChanged("UseParentAdvancedSpeechTimer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public SolnoRia.ClientFramework.EventPublisher.Agenda Agenda {
            get {
                return this.AgendaField;
            }
            set {
                if ((object.ReferenceEquals(this.AgendaField, value) != true)) {
                    this.AgendaField = value;
                    this.RaisePropertyChanged("Agenda");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.AgendaItem> Children {
            get {
                return this.ChildrenField;
            }
            set {
                if ((object.ReferenceEquals(this.ChildrenField, value) != true)) {
                    this.ChildrenField = value;
                    this.RaisePropertyChanged("Children");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public SolnoRia.ClientFramework.EventPublisher.AgendaItem Parent {
            get {
                return this.ParentField;
            }
            set {
                if ((object.ReferenceEquals(this.ParentField, value) != true)) {
                    this.ParentField = value;
                    this.RaisePropertyChanged("Parent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public SolnoRia.ClientFramework.EventPublisher.AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettings {
            get {
                return this.AgendaItemSpeechTimeSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.AgendaItemSpeechTimeSettingsField, value) != true)) {
                    this.AgendaItemSpeechTimeSettingsField = value;
                    this.RaisePropertyChanged("AgendaItemSpeechTimeSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Document> Documents {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public SolnoRia.DataAccess.AdvancedSpeechTimerTemplate AdvancedSpeechTimerTemplate {
            get {
                return this.AdvancedSpeechTimerTemplateField;
            }
            set {
                if ((object.ReferenceEquals(this.AdvancedSpeechTimerTemplateField, value) != true)) {
                    this.AdvancedSpeechTimerTemplateField = value;
                    this.RaisePropertyChanged("AdvancedSpeechTimerTemplate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.AgendaDelegateSpeechTimer> DelegateSpeechTimers {
            get {
                return this.DelegateSpeechTimersField;
            }
            set {
                if ((object.ReferenceEquals(this.DelegateSpeechTimersField, value) != true)) {
                    this.DelegateSpeechTimersField = value;
                    this.RaisePropertyChanged("DelegateSpeechTimers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.AgendaGroupSpeechTimer> GroupSpeechTimers {
            get {
                return this.GroupSpeechTimersField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupSpeechTimersField, value) != true)) {
                    this.GroupSpeechTimersField = value;
                    this.RaisePropertyChanged("GroupSpeechTimers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.AgendaItemSession> Sessions {
            get {
                return this.SessionsField;
            }
            set {
                if ((object.ReferenceEquals(this.SessionsField, value) != true)) {
                    this.SessionsField = value;
                    this.RaisePropertyChanged("Sessions");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SpeechTimeSettings", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IndividualSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SeatSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VotingAgendaTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MeetingSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaItemSpeechTimeSettings))]
    public class SpeechTimeSettings : SolnoRia.ClientFramework.EventPublisher.EntityObject {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.TimeSpan SpeechTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.TimeSpan WarningTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AutoSwitchOffField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeChairmanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanGoNegativeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.TimeSpan SpeechTimeUsedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ResetAfterTurnOffField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CountDownField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRunningField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.TimeSpan TotalSpeechTimeUsedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasBeenDisabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDifferentField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public SolnoRia.DataAccess.ObjectState CoCoSEditState {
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
        public bool IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                if ((this.IsEnabledField.Equals(value) != true)) {
                    this.IsEnabledField = value;
                    this.RaisePropertyChanged("IsEnabled");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public bool HasBeenDisabled {
            get {
                return this.HasBeenDisabledField;
            }
            set {
                if ((this.HasBeenDisabledField.Equals(value) != true)) {
                    this.HasBeenDisabledField = value;
                    this.RaisePropertyChanged("HasBeenDisabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public bool IsDifferent {
            get {
                return this.IsDifferentField;
            }
            set {
                if ((this.IsDifferentField.Equals(value) != true)) {
                    this.IsDifferentField = value;
                    this.RaisePropertyChanged("IsDifferent");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IndividualSpeechTimeSettings", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class IndividualSpeechTimeSettings : SolnoRia.ClientFramework.EventPublisher.SpeechTimeSettings {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGlobalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsIndicateWarningOnMicrophoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.Meeting> MeetingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MeetingUser> MeetingUsersField;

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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIndicateWarningOnMicrophone {
            get {
                return this.IsIndicateWarningOnMicrophoneField;
            }
            set {
                if ((this.IsIndicateWarningOnMicrophoneField.Equals(value) != true)) {
                    this.IsIndicateWarningOnMicrophoneField = value;
                    this.RaisePropertyChanged("IsIndicateWarningOnMicrophone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.Meeting> Meetings {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MeetingUser> MeetingUsers {
            get {
                return this.MeetingUsersField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingUsersField, value) != true)) {
                    this.MeetingUsersField = value;
                    this.RaisePropertyChanged("MeetingUsers");
                }
            }
        }
    }
}
