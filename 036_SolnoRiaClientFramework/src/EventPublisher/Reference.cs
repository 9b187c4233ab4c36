namespace SolnoRia.ClientFramework.EventPublisher {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Meeting", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class Meeting : SolnoRia.ClientFramework.EventPublisher.EntityObject {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> EndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsTemporaryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsTemplateMeetingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DefaultLanguageIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.TimeSpan> MeetingTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.TimeSpan> WantedMeetingTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TCastCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsTCastedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> TcastProfileIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsTitleEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> AgendaItemEditOptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsPrintField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VoteMasterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsVoteMasterUsedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ShowSeatNamesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ShowDelegateNamesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ShowGroupNamesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> MeetingAuthenticationModField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> MeetingAuthenticationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAutostartTemplateMeetingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NameplateEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FrontBitmapField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BackBitmapField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Nameplate_LayoutField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CoconAuthenticationModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LoginAuthenticationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> UseInstantAdvancedSpeechTimerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsParticipantMandatoryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.EventPublisher.Language DefaultLanguageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.EventPublisher.Agenda AgendaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MeetingUser> MeetingUsersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MeetingRoom> MeetingRoomsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.DataAccess.ConferenceSettings ConferenceSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MeetingGroup> MeetingGroupsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.EventPublisher.IndividualSpeechTimeSettings IndividualSpeechTimeSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.EventPublisher.MeetingSpeechTimeSettings MeetingSpeechTimeSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.DataAccess.GroupSpeechTimeSettings GroupSpeechTimeSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.EventPublisher.AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.SeatSpeechTimeSettings> SeatSpeechTimeSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.EventPublisher.VotingAgendaTimeSettings VotingAgendaTimeSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Authority> AuthorityBadgeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.ConferenceService> ServicesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Document> DocumentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.TimeStamp> PausedTimeStampsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MeetingSeatDetail> MeetingSeatDetailsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.DelegateLoginBehavior> DelegateLoginBehaviorsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.DelegateLogoutBehavior> DelegateLogoutBehaviorsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MicrophoneRequest> RequestsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MicrophoneSpeakBehavior> SpeakBehaviorsField;
        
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
        public System.Nullable<System.DateTime> Start {
            get {
                return this.StartField;
            }
            set {
                if ((this.StartField.Equals(value) != true)) {
                    this.StartField = value;
                    this.RaisePropertyChanged("Start");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<System.DateTime> End {
            get {
                return this.EndField;
            }
            set {
                if ((this.EndField.Equals(value) != true)) {
                    this.EndField = value;
                    this.RaisePropertyChanged("End");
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
        public System.Nullable<bool> IsTemporary {
            get {
                return this.IsTemporaryField;
            }
            set {
                if ((this.IsTemporaryField.Equals(value) != true)) {
                    this.IsTemporaryField = value;
                    this.RaisePropertyChanged("IsTemporary");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsTemplateMeeting {
            get {
                return this.IsTemplateMeetingField;
            }
            set {
                if ((this.IsTemplateMeetingField.Equals(value) != true)) {
                    this.IsTemplateMeetingField = value;
                    this.RaisePropertyChanged("IsTemplateMeeting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int DefaultLanguageId {
            get {
                return this.DefaultLanguageIdField;
            }
            set {
                if ((this.DefaultLanguageIdField.Equals(value) != true)) {
                    this.DefaultLanguageIdField = value;
                    this.RaisePropertyChanged("DefaultLanguageId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<System.TimeSpan> MeetingTime {
            get {
                return this.MeetingTimeField;
            }
            set {
                if ((this.MeetingTimeField.Equals(value) != true)) {
                    this.MeetingTimeField = value;
                    this.RaisePropertyChanged("MeetingTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Nullable<System.TimeSpan> WantedMeetingTime {
            get {
                return this.WantedMeetingTimeField;
            }
            set {
                if ((this.WantedMeetingTimeField.Equals(value) != true)) {
                    this.WantedMeetingTimeField = value;
                    this.RaisePropertyChanged("WantedMeetingTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string TCastCode {
            get {
                return this.TCastCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.TCastCodeField, value) != true)) {
                    this.TCastCodeField = value;
                    this.RaisePropertyChanged("TCastCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.Nullable<bool> IsTCasted {
            get {
                return this.IsTCastedField;
            }
            set {
                if ((this.IsTCastedField.Equals(value) != true)) {
                    this.IsTCastedField = value;
                    this.RaisePropertyChanged("IsTCasted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.Nullable<short> TcastProfileIndex {
            get {
                return this.TcastProfileIndexField;
            }
            set {
                if ((this.TcastProfileIndexField.Equals(value) != true)) {
                    this.TcastProfileIndexField = value;
                    this.RaisePropertyChanged("TcastProfileIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Nullable<bool> IsTitleEditable {
            get {
                return this.IsTitleEditableField;
            }
            set {
                if ((this.IsTitleEditableField.Equals(value) != true)) {
                    this.IsTitleEditableField = value;
                    this.RaisePropertyChanged("IsTitleEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public System.Nullable<int> AgendaItemEditOption {
            get {
                return this.AgendaItemEditOptionField;
            }
            set {
                if ((this.AgendaItemEditOptionField.Equals(value) != true)) {
                    this.AgendaItemEditOptionField = value;
                    this.RaisePropertyChanged("AgendaItemEditOption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Nullable<bool> IsPrint {
            get {
                return this.IsPrintField;
            }
            set {
                if ((this.IsPrintField.Equals(value) != true)) {
                    this.IsPrintField = value;
                    this.RaisePropertyChanged("IsPrint");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string VoteMaster {
            get {
                return this.VoteMasterField;
            }
            set {
                if ((object.ReferenceEquals(this.VoteMasterField, value) != true)) {
                    this.VoteMasterField = value;
                    this.RaisePropertyChanged("VoteMaster");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Nullable<bool> IsVoteMasterUsed {
            get {
                return this.IsVoteMasterUsedField;
            }
            set {
                if ((this.IsVoteMasterUsedField.Equals(value) != true)) {
                    this.IsVoteMasterUsedField = value;
                    this.RaisePropertyChanged("IsVoteMasterUsed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Nullable<bool> ShowSeatNames {
            get {
                return this.ShowSeatNamesField;
            }
            set {
                if ((this.ShowSeatNamesField.Equals(value) != true)) {
                    this.ShowSeatNamesField = value;
                    this.RaisePropertyChanged("ShowSeatNames");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public System.Nullable<bool> ShowDelegateNames {
            get {
                return this.ShowDelegateNamesField;
            }
            set {
                if ((this.ShowDelegateNamesField.Equals(value) != true)) {
                    this.ShowDelegateNamesField = value;
                    this.RaisePropertyChanged("ShowDelegateNames");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public System.Nullable<bool> ShowGroupNames {
            get {
                return this.ShowGroupNamesField;
            }
            set {
                if ((this.ShowGroupNamesField.Equals(value) != true)) {
                    this.ShowGroupNamesField = value;
                    this.RaisePropertyChanged("ShowGroupNames");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public System.Nullable<int> MeetingAuthenticationMod {
            get {
                return this.MeetingAuthenticationModField;
            }
            set {
                if ((this.MeetingAuthenticationModField.Equals(value) != true)) {
                    this.MeetingAuthenticationModField = value;
                    this.RaisePropertyChanged("MeetingAuthenticationMod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public System.Nullable<int> MeetingAuthenticationType {
            get {
                return this.MeetingAuthenticationTypeField;
            }
            set {
                if ((this.MeetingAuthenticationTypeField.Equals(value) != true)) {
                    this.MeetingAuthenticationTypeField = value;
                    this.RaisePropertyChanged("MeetingAuthenticationType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public bool IsAutostartTemplateMeeting {
            get {
                return this.IsAutostartTemplateMeetingField;
            }
            set {
                if ((this.IsAutostartTemplateMeetingField.Equals(value) != true)) {
                    this.IsAutostartTemplateMeetingField = value;
                    this.RaisePropertyChanged("IsAutostartTemplateMeeting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public bool NameplateEnabled {
            get {
                return this.NameplateEnabledField;
            }
            set {
                if ((this.NameplateEnabledField.Equals(value) != true)) {
                    this.NameplateEnabledField = value;
                    this.RaisePropertyChanged("NameplateEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public int FrontBitmap {
            get {
                return this.FrontBitmapField;
            }
            set {
                if ((this.FrontBitmapField.Equals(value) != true)) {
                    this.FrontBitmapField = value;
                    this.RaisePropertyChanged("FrontBitmap");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public int BackBitmap {
            get {
                return this.BackBitmapField;
            }
            set {
                if ((this.BackBitmapField.Equals(value) != true)) {
                    this.BackBitmapField = value;
                    this.RaisePropertyChanged("BackBitmap");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string Nameplate_Layout {
            get {
                return this.Nameplate_LayoutField;
            }
            set {
                if ((object.ReferenceEquals(this.Nameplate_LayoutField, value) != true)) {
                    this.Nameplate_LayoutField = value;
                    this.RaisePropertyChanged("Nameplate_Layout");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public int CoconAuthenticationMode {
            get {
                return this.CoconAuthenticationModeField;
            }
            set {
                if ((this.CoconAuthenticationModeField.Equals(value) != true)) {
                    this.CoconAuthenticationModeField = value;
                    this.RaisePropertyChanged("CoconAuthenticationMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public int LoginAuthenticationType {
            get {
                return this.LoginAuthenticationTypeField;
            }
            set {
                if ((this.LoginAuthenticationTypeField.Equals(value) != true)) {
                    this.LoginAuthenticationTypeField = value;
                    this.RaisePropertyChanged("LoginAuthenticationType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public System.Nullable<bool> UseInstantAdvancedSpeechTimer {
            get {
                return this.UseInstantAdvancedSpeechTimerField;
            }
            set {
                if ((this.UseInstantAdvancedSpeechTimerField.Equals(value) != true)) {
                    this.UseInstantAdvancedSpeechTimerField = value;
                    this.RaisePropertyChanged("UseInstantAdvancedSpeechTimer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public bool IsParticipantMandatory {
            get {
                return this.IsParticipantMandatoryField;
            }
            set {
                if ((this.IsParticipantMandatoryField.Equals(value) != true)) {
                    this.IsParticipantMandatoryField = value;
                    this.RaisePropertyChanged("IsParticipantMandatory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public SolnoRia.ClientFramework.EventPublisher.Language DefaultLanguage {
            get {
                return this.DefaultLanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultLanguageField, value) != true)) {
                    this.DefaultLanguageField = value;
                    this.RaisePropertyChanged("DefaultLanguage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MeetingRoom> MeetingRooms {
            get {
                return this.MeetingRoomsField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingRoomsField, value) != true)) {
                    this.MeetingRoomsField = value;
                    this.RaisePropertyChanged("MeetingRooms");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public SolnoRia.DataAccess.ConferenceSettings ConferenceSettings {
            get {
                return this.ConferenceSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.ConferenceSettingsField, value) != true)) {
                    this.ConferenceSettingsField = value;
                    this.RaisePropertyChanged("ConferenceSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MeetingGroup> MeetingGroups {
            get {
                return this.MeetingGroupsField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingGroupsField, value) != true)) {
                    this.MeetingGroupsField = value;
                    this.RaisePropertyChanged("MeetingGroups");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public SolnoRia.ClientFramework.EventPublisher.IndividualSpeechTimeSettings IndividualSpeechTimeSettings {
            get {
                return this.IndividualSpeechTimeSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.IndividualSpeechTimeSettingsField, value) != true)) {
                    this.IndividualSpeechTimeSettingsField = value;
                    this.RaisePropertyChanged("IndividualSpeechTimeSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public SolnoRia.ClientFramework.EventPublisher.MeetingSpeechTimeSettings MeetingSpeechTimeSettings {
            get {
                return this.MeetingSpeechTimeSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingSpeechTimeSettingsField, value) != true)) {
                    this.MeetingSpeechTimeSettingsField = value;
                    this.RaisePropertyChanged("MeetingSpeechTimeSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public SolnoRia.DataAccess.GroupSpeechTimeSettings GroupSpeechTimeSettings {
            get {
                return this.GroupSpeechTimeSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupSpeechTimeSettingsField, value) != true)) {
                    this.GroupSpeechTimeSettingsField = value;
                    this.RaisePropertyChanged("GroupSpeechTimeSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.SeatSpeechTimeSettings> SeatSpeechTimeSettings {
            get {
                return this.SeatSpeechTimeSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SeatSpeechTimeSettingsField, value) != true)) {
                    this.SeatSpeechTimeSettingsField = value;
                    this.RaisePropertyChanged("SeatSpeechTimeSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public SolnoRia.ClientFramework.EventPublisher.VotingAgendaTimeSettings VotingAgendaTimeSettings {
            get {
                return this.VotingAgendaTimeSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.VotingAgendaTimeSettingsField, value) != true)) {
                    this.VotingAgendaTimeSettingsField = value;
                    this.RaisePropertyChanged("VotingAgendaTimeSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Authority> AuthorityBadge {
            get {
                return this.AuthorityBadgeField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthorityBadgeField, value) != true)) {
                    this.AuthorityBadgeField = value;
                    this.RaisePropertyChanged("AuthorityBadge");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=47)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.ConferenceService> Services {
            get {
                return this.ServicesField;
            }
            set {
                if ((object.ReferenceEquals(this.ServicesField, value) != true)) {
                    this.ServicesField = value;
                    this.RaisePropertyChanged("Services");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=48)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=49)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.TimeStamp> PausedTimeStamps {
            get {
                return this.PausedTimeStampsField;
            }
            set {
                if ((object.ReferenceEquals(this.PausedTimeStampsField, value) != true)) {
                    this.PausedTimeStampsField = value;
                    this.RaisePropertyChanged("PausedTimeStamps");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=50)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MeetingSeatDetail> MeetingSeatDetails {
            get {
                return this.MeetingSeatDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingSeatDetailsField, value) != true)) {
                    this.MeetingSeatDetailsField = value;
                    this.RaisePropertyChanged("MeetingSeatDetails");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=51)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.DelegateLoginBehavior> DelegateLoginBehaviors {
            get {
                return this.DelegateLoginBehaviorsField;
            }
            set {
                if ((object.ReferenceEquals(this.DelegateLoginBehaviorsField, value) != true)) {
                    this.DelegateLoginBehaviorsField = value;
                    this.RaisePropertyChanged("DelegateLoginBehaviors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=52)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.DelegateLogoutBehavior> DelegateLogoutBehaviors {
            get {
                return this.DelegateLogoutBehaviorsField;
            }
            set {
                if ((object.ReferenceEquals(this.DelegateLogoutBehaviorsField, value) != true)) {
                    this.DelegateLogoutBehaviorsField = value;
                    this.RaisePropertyChanged("DelegateLogoutBehaviors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=53)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MicrophoneRequest> Requests {
            get {
                return this.RequestsField;
            }
            set {
                if ((object.ReferenceEquals(this.RequestsField, value) != true)) {
                    this.RequestsField = value;
                    this.RaisePropertyChanged("Requests");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=54)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MicrophoneSpeakBehavior> SpeakBehaviors {
            get {
                return this.SpeakBehaviorsField;
            }
            set {
                if ((object.ReferenceEquals(this.SpeakBehaviorsField, value) != true)) {
                    this.SpeakBehaviorsField = value;
                    this.RaisePropertyChanged("SpeakBehaviors");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Agenda", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class Agenda : SolnoRia.ClientFramework.EventPublisher.EntityObject {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateCreatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateLastModifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReferenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.EventPublisher.Meeting MeetingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.AgendaItem> AgendaItemsField;
        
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
        public System.DateTime DateCreated {
            get {
                return this.DateCreatedField;
            }
            set {
                if ((this.DateCreatedField.Equals(value) != true)) {
                    this.DateCreatedField = value;
                    this.RaisePropertyChanged("DateCreated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime DateLastModified {
            get {
                return this.DateLastModifiedField;
            }
            set {
                if ((this.DateLastModifiedField.Equals(value) != true)) {
                    this.DateLastModifiedField = value;
                    this.RaisePropertyChanged("DateLastModified");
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public SolnoRia.ClientFramework.EventPublisher.Meeting Meeting {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.AgendaItem> AgendaItems {
            get {
                return this.AgendaItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.AgendaItemsField, value) != true)) {
                    this.AgendaItemsField = value;
                    this.RaisePropertyChanged("AgendaItems");
                }
            }
        }
    }
}
