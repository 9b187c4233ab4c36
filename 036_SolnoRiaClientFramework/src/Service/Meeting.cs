using ServerShared;
using SolnoRia.DataAccess;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using SolnoRia.ClientFramework.Mapping;
using SolnoRia.ClientFramework.Model;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Meeting", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class Meeting : EntityObject
    {
        #region Private Members
        private CoConClientTimer _speechTimer;
        private MeetingStatus _stateParsed;
        private bool _isConferenceSettingsDefined;
        private bool _isSpeechTimeSettingsDefined;
        private string _startTime;
        private string _endTime;
        private bool _hasBeenSaved;
        private bool _isSelected;
        private bool _isExpanded;
        private bool _isDetailExpanded;

        [OptionalField]
        private ObjectState CoCoSEditStateField;
        [OptionalField]
        private int IdField;
        [OptionalField]
        private string TitleField;
        [OptionalField]
        private string DescriptionField;
        [OptionalField]
        private DateTime? StartField;
        [OptionalField]
        private DateTime? EndField;
        [OptionalField]
        private string StateField;
        [OptionalField]
        private bool? IsTemporaryField;
        [OptionalField]
        private bool IsTemplateMeetingField;
        [OptionalField]
        private int DefaultLanguageIdField;
        [OptionalField]
        private TimeSpan? MeetingTimeField;
        [OptionalField]
        private TimeSpan? WantedMeetingTimeField;
        [OptionalField]
        private string TCastCodeField;
        [OptionalField]
        private bool? IsTCastedField;
        [OptionalField]
        private short? TcastProfileIndexField;
        [OptionalField]
        private bool? IsTitleEditableField;
        [OptionalField]
        private int? AgendaItemEditOptionField;
        [OptionalField]
        private bool? IsPrintField;
        [OptionalField]
        private string VoteMasterField;
        [OptionalField]
        private bool? IsVoteMasterUsedField;
        [OptionalField]
        private bool? ShowSeatNamesField;
        [OptionalField]
        private bool? ShowDelegateNamesField;
        [OptionalField]
        private bool? ShowGroupNamesField;
        [OptionalField]
        private int? MeetingAuthenticationModField;
        [OptionalField]
        private int? MeetingAuthenticationTypeField;
        [OptionalField]
        private bool IsAutostartTemplateMeetingField;
        [OptionalField]
        private bool NameplateEnabledField;
        [OptionalField]
        private int FrontBitmapField;
        [OptionalField]
        private int BackBitmapField;
        [OptionalField]
        private string Nameplate_LayoutField;
        [OptionalField]
        private int CoconAuthenticationModeField;
        [OptionalField]
        private int LoginAuthenticationTypeField;
        [OptionalField]
        private bool? UseInstantAdvancedSpeechTimerField;
        [OptionalField]
        private bool IsParticipantMandatoryField;
        [OptionalField]
        private Language DefaultLanguageField;
        [OptionalField]
        private Agenda AgendaField;
        [OptionalField]
        private ObservableCollection<MeetingUser> MeetingUsersField;
        [OptionalField]
        private ObservableCollection<MeetingRoom> MeetingRoomsField;
        [OptionalField]
        private ConferenceSettings ConferenceSettingsField;
        [OptionalField]
        private ObservableCollection<MeetingGroup> MeetingGroupsField;
        [OptionalField]
        private IndividualSpeechTimeSettings IndividualSpeechTimeSettingsField;
        [OptionalField]
        private MeetingSpeechTimeSettings MeetingSpeechTimeSettingsField;
        [OptionalField]
        private GroupSpeechTimeSettings GroupSpeechTimeSettingsField;
        [OptionalField]
        private AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettingsField;
        [OptionalField]
        private ObservableCollection<SeatSpeechTimeSettings> SeatSpeechTimeSettingsField;
        [OptionalField]
        private VotingAgendaTimeSettings VotingAgendaTimeSettingsField;
        [OptionalField]
        private ObservableCollection<Authority> AuthorityBadgeField;
        [OptionalField]
        private ObservableCollection<ConferenceService> ServicesField;
        [OptionalField]
        private ObservableCollection<Document> DocumentsField;
        [OptionalField]
        private ObservableCollection<TimeStamp> PausedTimeStampsField;
        [OptionalField]
        private ObservableCollection<MeetingSeatDetail> MeetingSeatDetailsField;
        [OptionalField]
        private ObservableCollection<DelegateLoginBehavior> DelegateLoginBehaviorsField;
        [OptionalField]
        private ObservableCollection<DelegateLogoutBehavior> DelegateLogoutBehaviorsField;
        [OptionalField]
        private ObservableCollection<MicrophoneRequest> RequestsField;
        [OptionalField]
        private ObservableCollection<MicrophoneSpeakBehavior> SpeakBehaviorsField;
        #endregion // Private Members

        #region Public Properties

        public bool IsAdvancedSpeechTimerUsed
        {
            get
            {
                if (!UseInstantAdvancedSpeechTimer.GetValueOrDefault())
                {
                    if (Agenda.ActiveAgendaItem != null && Agenda.CurrentAdvancedTimerItem != null)
                    {
                        return Agenda.CurrentAdvancedTimerItem.AdvancedSpeechTimerTemplateId
                            .GetValueOrDefault() != Guid.Empty;
                    }

                    return false;
                }

                return true;
            }
        }

        public CoConClientTimer SpeechTimer
        {
            get
            {
                return _speechTimer;
            }
            set
            {
                if (_speechTimer != null && _speechTimer.Equals(value)) return;

                _speechTimer = value;
                RaisePropertyChanged("SpeechTimer");
            }
        }

        public MeetingStatus StateParsed
        {
            get
            {
                return _stateParsed;
            }
            set
            {
                State = value.ToString();
                if (_stateParsed.Equals(value)) return;

                _stateParsed = value;
                RaisePropertyChanged("StateParsed");
            }
        }

        public bool IsConferenceSettingsDefined
        {
            get
            {
                return _isConferenceSettingsDefined;
            }
            set
            {
                if (_isConferenceSettingsDefined == value) return;

                _isConferenceSettingsDefined = value;
                RaisePropertyChanged("IsConferenceSettingsDefined");
            }
        }

        public bool IsSpeechTimeSettingsDefined
        {
            get
            {
                return _isSpeechTimeSettingsDefined;
            }
            set
            {
                if (_isSpeechTimeSettingsDefined == value) return;

                _isSpeechTimeSettingsDefined = value;
                RaisePropertyChanged("IsSpeechTimeSettingsDefined");
            }
        }

        public string StartTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                if (_startTime != null && _startTime.Equals(value)) return;

                _startTime = value;

                if (!Start.HasValue)
                    Start = DateTime.Now;

                RaisePropertyChanged("StartTime");
            }
        }

        public string EndTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                if (_endTime != null && _endTime.Equals(value)) return;

                _endTime = value;

                if (!End.HasValue)
                    End = DateTime.Now;

                RaisePropertyChanged("EndTime");
            }
        }

        public bool HasBeenSaved
        {
            get
            {
                return _hasBeenSaved;
            }
            set
            {
                if (_hasBeenSaved == value) return;

                _hasBeenSaved = value;
                RaisePropertyChanged("HasBeenSaved");
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected == value) return;

                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                if (_isExpanded == value) return;

                _isExpanded = value;
                RaisePropertyChanged("IsExpanded");
            }
        }

        public bool IsDetailExpanded
        {
            get { return _isDetailExpanded; }
            set
            {
                if (_isDetailExpanded == value) return;

                _isDetailExpanded = value;
                RaisePropertyChanged("IsDetailExpanded");
            }
        }
        #endregion

        #region Events
        public event DefaultLanguageChangedHandler DefaultLanguageChanged;

        public delegate void DefaultLanguageChangedHandler();

        protected void OnDefaultLanguageChanged()
        {
            DefaultLanguageChanged?.Invoke();
        }
        #endregion // Events

        #region Public Methods

        public bool IsPaused => State.Equals("paused", StringComparison.CurrentCultureIgnoreCase);

        public bool IsEnded => State.Equals("ended", StringComparison.CurrentCultureIgnoreCase);

        public bool IsOngoing => State.Equals("prepared", StringComparison.CurrentCultureIgnoreCase) ||
                                 State.Equals("running", StringComparison.CurrentCultureIgnoreCase);

        public bool CanShowBadgeIndication => MeetingLoginMethod != 1 && CoconAuthenticationMode != 1;

        public bool CanUnseatingInNonActiveStatus => MeetingAuthenticationMod != 1 && MeetingAuthenticationMod != 0;

        public Meeting()
        {
            StateParsed = MeetingStatus.New;
            FrontBitmap = 1;
            BackBitmap = 2;
            PropertyChanged += Meeting_PropertyChanged;
            Documents = new ObservableCollection<Document>();
        }

        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            try
            {
                if (!Enum.TryParse(State, true, out MeetingStatus status))
                {
                    StateParsed = MeetingStatus.New;
                }
                else
                {
                    StateParsed = status;
                }

                if (ConferenceSettings != null)
                {
                    IsConferenceSettingsDefined = true;
                }

                if (Start.HasValue)
                {
                    StartTime = Start.Value.ToShortTimeString();
                }
                if (End.HasValue)
                {
                    EndTime = End.Value.ToShortTimeString();
                }

                PropertyChanged += Meeting_PropertyChanged;

                SpeechTimer = new CoConClientTimer();
                if (MeetingSpeechTimeSettings != null)
                {
                    SpeechTimer.SpeechTime = MeetingSpeechTimeSettings.SpeechTime;
                    SpeechTimer.SpeechTimeUsed = MeetingSpeechTimeSettings.SpeechTimeUsed;
                    if (MeetingSpeechTimeSettings.HasBeenDisabled)
                        MeetingSpeechTimeSettings.IsEnabled = false;
                }
            }
            catch (Exception)
            { }
        }
        #endregion //Public Methods

        #region Private Methods

        private void Meeting_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Start" && Start.HasValue)
            {
                StartTime = Start.Value.ToShortTimeString();
            }
            if (e.PropertyName == "End" && End.HasValue)
            {
                EndTime = End.Value.ToShortTimeString();
            }
            if (e.PropertyName == "DefaultLanguageId")
            {
                OnDefaultLanguageChanged();
            }
        }
        #endregion

        #region LoginMethod
        public int MeetingLoginMethod
        {
            get
            {
                if (MeetingAuthenticationMod.GetValueOrDefault() == 1 && CoconAuthenticationMode == 1)
                    return 3;
                return MeetingAuthenticationMod.GetValueOrDefault();
            }
            set
            {
                if (value == 1)
                {
                    MeetingAuthenticationMod = value;
                    CoconAuthenticationMode = 0;
                    LoginAuthenticationType = 0;
                }
                else if (value == 0 || value == 2)
                {
                    MeetingAuthenticationMod = value;
                    CoconAuthenticationMode = 0;
                    LoginAuthenticationType = 1;
                }
                else if (value == 3)
                {
                    MeetingAuthenticationMod = 1;
                    CoconAuthenticationMode = 1;
                }

                RaisePropertyChanged("MeetingLoginMethod");
            }
        }
        #endregion // LoginMethod

        #region Users

        public ObservableCollection<MeetingUser> PresentDelegates => new ObservableCollection<MeetingUser>(
            PresentDelegatesList.OrderBy(o => o.User.Name));

        public int PresentDelegatesCount => PresentDelegatesList.Count();

        private IEnumerable<MeetingUser> PresentDelegatesList
        {
            get { return MeetingUsers?.Where(o => o.Seat != null && o.SeatId.HasValue) ?? new List<MeetingUser>(); }
        }

        public ObservableCollection<MeetingUser> AbsentDelegates => new ObservableCollection<MeetingUser>(
            AbsentDelegatesList.OrderBy(o => o.User.Name));

        public int AbsentDelegatesCount => AbsentDelegatesList.Count();

        private IEnumerable<MeetingUser> AbsentDelegatesList
        {
            get { return MeetingUsers?.Where(o => o.Seat == null || !o.SeatId.HasValue) ?? new List<MeetingUser>(); }
        }

        public void RefreshMeetingUsers()
        {
            RaisePropertyChanged("PresentDelegates");
            RaisePropertyChanged("PresentDelegatesCount");
            RaisePropertyChanged("AbsentDelegates");
            RaisePropertyChanged("AbsentDelegatesCount");
        }

        public void RefreshMeetingSettings()
        {
            RaisePropertyChanged("MeetingLoginMethod");
        }

        public void RemoveMeetingUserFromSeat(int seatNumber)
        {
            var seat = PresentDelegatesList.FirstOrDefault(o => o.Seat.Number == seatNumber);
            seat?.RemoveSeat();
        }
        #endregion

        #region Advanced speech timer
        public void ResetAdvancedSpeechTimers()
        {
            foreach (var meetingUser in MeetingUsers)
            {
                meetingUser.ResetAdvancedSpeechTimer();
            }

            foreach (var meetingGroup in MeetingGroups)
            {
                meetingGroup.ResetAdvancedSpeechTimer();
            }
        }

        public void ApplyDelegateAdvancedSpeechTimers(ICollection<AgendaDelegateSpeechTimer> speechTimers)
        {
            if (speechTimers == null)
                return;

            foreach (var meetingUser in MeetingUsers)
            {
                var speechTimer = speechTimers.SingleOrDefault(o => o.MeetingUserId == meetingUser.Id);
                if (speechTimer != null)
                {
                    if (Agenda.CanUseParentAdvancedSpeechTimer)
                        speechTimer.ApplyOnSubAgendaItem();

                    meetingUser.SetAdvancedSpeechTimer(speechTimer);
                }
            }
        }

        public void ApplyGroupAdvancedSpeechTimers(ICollection<AgendaGroupSpeechTimer> speechTimers)
        {
            if (speechTimers == null)
                return;

            foreach (var meetingGroup in MeetingGroups)
            {
                var speechTimer = speechTimers.SingleOrDefault(o => o.MeetingGroupId == meetingGroup.Id);
                if (speechTimer != null)
                {
                    if (Agenda.CanUseParentAdvancedSpeechTimer)
                        speechTimer.ApplyOnSubAgendaItem();

                    meetingGroup.SetAdvancedSpeechTimer(speechTimer);
                }
            }
        }

        public void ApplyMeetingUserSpeechTimers(Dictionary<int, CoConTimer> timers)
        {
            foreach (var timer in timers)
            {
                var meetingUser = MeetingUsers.SingleOrDefault(o => o.UserId == timer.Key);
                meetingUser?.SetSpeechTimer(timer.Value.Translate<CoConClientTimer>());
            }
        }

        public void ApplyMeetingGroupSpeechTimers(Dictionary<int, CoConGroupTimer> timers)
        {
            foreach (var timer in timers)
            {
                var meetingGroup = MeetingGroups.SingleOrDefault(o => o.GroupId == timer.Key);
                meetingGroup?.SetSpeechTimer(timer.Value.Translate<CoConClientTimer>());
            }
        }

        public void ResetCurrentAdvancedTimerItem()
        {
            foreach (var advancedActiveTimer in Agenda.GetAllAgendaItems().Where( o => o.IsParentOfActiveItem))
                advancedActiveTimer.SetParentOfActiveItem(false);
        }

        public void ApplyCurrentAdvancedTimerItem(int agendaItemId)
        {
            Agenda.ApplyCurrentAdvancedTimerItem(agendaItemId);
            IsAdvancedSpeechTimerUsedRaisePropertyChanged();
        }

        public void IsAdvancedSpeechTimerUsedRaisePropertyChanged()
        {
            RaisePropertyChanged("IsAdvancedSpeechTimerUsed");
        }

        #endregion

        #region Data Members

        [DataMember]
        public ObjectState CoCoSEditState
        {
            get { return CoCoSEditStateField; }
            set
            {
                if (CoCoSEditStateField.Equals(value)) return;

                CoCoSEditStateField = value;
                RaisePropertyChanged("CoCoSEditState");
            }
        }

        [DataMember]
        public int Id
        {
            get { return IdField; }
            set
            {
                if (IdField.Equals(value)) return;

                IdField = value;
                RaisePropertyChanged("Id");
            }
        }

        [DataMember]
        public string Title
        {
            get { return TitleField; }
            set
            {
                if (ReferenceEquals(TitleField, value)) return;

                TitleField = value;
                RaisePropertyChanged("Title");
            }
        }

        [DataMember(Order = 3)]
        public string Description
        {
            get { return DescriptionField; }
            set
            {
                if (ReferenceEquals(DescriptionField, value)) return;

                DescriptionField = value;
                RaisePropertyChanged("Description");
            }
        }

        [DataMember(Order = 4)]
        public DateTime? Start
        {
            get { return StartField; }
            set
            {
                if (StartField.Equals(value)) return;

                StartField = value;
                RaisePropertyChanged("Start");
            }
        }

        [DataMember(Order = 5)]
        public DateTime? End
        {
            get { return EndField; }
            set
            {
                if (EndField.Equals(value)) return;

                EndField = value;
                RaisePropertyChanged("End");
            }
        }

        [DataMember(Order = 6)]
        public string State
        {
            get { return StateField; }
            set
            {
                if (ReferenceEquals(StateField, value)) return;

                StateField = value;
                RaisePropertyChanged("State");
            }
        }

        [DataMember(Order = 7)]
        public bool? IsTemporary
        {
            get { return IsTemporaryField; }
            set
            {
                if (IsTemporaryField.Equals(value)) return;

                IsTemporaryField = value;
                RaisePropertyChanged("IsTemporary");
            }
        }

        [DataMember(Order = 8)]
        public bool IsTemplateMeeting
        {
            get { return IsTemplateMeetingField; }
            set
            {
                if (IsTemplateMeetingField.Equals(value)) return;

                IsTemplateMeetingField = value;
                RaisePropertyChanged("IsTemplateMeeting");
            }
        }

        [DataMember(Order = 9)]
        public int DefaultLanguageId
        {
            get { return DefaultLanguageIdField; }
            set
            {
                if (DefaultLanguageIdField.Equals(value)) return;

                DefaultLanguageIdField = value;
                RaisePropertyChanged("DefaultLanguageId");
            }
        }

        [DataMember(Order = 10)]
        public TimeSpan? MeetingTime
        {
            get { return MeetingTimeField; }
            set
            {
                if (MeetingTimeField.Equals(value)) return;

                MeetingTimeField = value;
                RaisePropertyChanged("MeetingTime");
            }
        }

        [DataMember(Order = 11)]
        public TimeSpan? WantedMeetingTime
        {
            get { return WantedMeetingTimeField; }
            set
            {
                if (WantedMeetingTimeField.Equals(value)) return;

                WantedMeetingTimeField = value;
                RaisePropertyChanged("WantedMeetingTime");
            }
        }

        [DataMember(Order = 12)]
        public string TCastCode
        {
            get { return TCastCodeField; }
            set
            {
                if (ReferenceEquals(TCastCodeField, value)) return;

                TCastCodeField = value;
                RaisePropertyChanged("TCastCode");
            }
        }

        [DataMember(Order = 13)]
        public bool? IsTCasted
        {
            get { return IsTCastedField; }
            set
            {
                if (IsTCastedField.Equals(value)) return;

                IsTCastedField = value;
                RaisePropertyChanged("IsTCasted");
            }
        }

        [DataMember(Order = 14)]
        public short? TcastProfileIndex
        {
            get { return TcastProfileIndexField; }
            set
            {
                if (TcastProfileIndexField.Equals(value)) return;

                TcastProfileIndexField = value;
                RaisePropertyChanged("TcastProfileIndex");
            }
        }

        [DataMember(Order = 15)]
        public bool? IsTitleEditable
        {
            get { return IsTitleEditableField; }
            set
            {
                if (IsTitleEditableField.Equals(value)) return;

                IsTitleEditableField = value;
                RaisePropertyChanged("IsTitleEditable");
            }
        }

        [DataMember(Order = 16)]
        public int? AgendaItemEditOption
        {
            get { return AgendaItemEditOptionField; }
            set
            {
                if (AgendaItemEditOptionField.Equals(value)) return;

                AgendaItemEditOptionField = value;
                RaisePropertyChanged("AgendaItemEditOption");
            }
        }

        [DataMember(Order = 17)]
        public bool? IsPrint
        {
            get { return IsPrintField; }
            set
            {
                if (IsPrintField.Equals(value)) return;

                IsPrintField = value;
                RaisePropertyChanged("IsPrint");
            }
        }

        [DataMember(Order = 18)]
        public string VoteMaster
        {
            get { return VoteMasterField; }
            set
            {
                if (ReferenceEquals(VoteMasterField, value)) return;

                VoteMasterField = value;
                RaisePropertyChanged("VoteMaster");
            }
        }

        [DataMember(Order = 19)]
        public bool? IsVoteMasterUsed
        {
            get { return IsVoteMasterUsedField; }
            set
            {
                if (IsVoteMasterUsedField.Equals(value)) return;

                IsVoteMasterUsedField = value;
                RaisePropertyChanged("IsVoteMasterUsed");
            }
        }

        [DataMember(Order = 20)]
        public bool? ShowSeatNames
        {
            get { return ShowSeatNamesField; }
            set
            {
                if (ShowSeatNamesField.Equals(value)) return;

                ShowSeatNamesField = value;
                RaisePropertyChanged("ShowSeatNames");
            }
        }

        [DataMember(Order = 21)]
        public bool? ShowDelegateNames
        {
            get { return ShowDelegateNamesField; }
            set
            {
                if (ShowDelegateNamesField.Equals(value)) return;

                ShowDelegateNamesField = value;
                RaisePropertyChanged("ShowDelegateNames");
            }
        }

        [DataMember(Order = 22)]
        public bool? ShowGroupNames
        {
            get { return ShowGroupNamesField; }
            set
            {
                if (ShowGroupNamesField.Equals(value)) return;

                ShowGroupNamesField = value;
                RaisePropertyChanged("ShowGroupNames");
            }
        }

        [DataMember(Order = 23)]
        public int? MeetingAuthenticationMod
        {
            get { return MeetingAuthenticationModField; }
            set
            {
                if (MeetingAuthenticationModField.Equals(value)) return;

                MeetingAuthenticationModField = value;
                RaisePropertyChanged("MeetingAuthenticationMod");
            }
        }

        [DataMember(Order = 24)]
        public int? MeetingAuthenticationType
        {
            get { return MeetingAuthenticationTypeField; }
            set
            {
                if (MeetingAuthenticationTypeField.Equals(value)) return;

                MeetingAuthenticationTypeField = value;
                RaisePropertyChanged("MeetingAuthenticationType");
            }
        }

        [DataMember(Order = 25)]
        public bool IsAutostartTemplateMeeting
        {
            get { return IsAutostartTemplateMeetingField; }
            set
            {
                if (IsAutostartTemplateMeetingField.Equals(value)) return;

                IsAutostartTemplateMeetingField = value;
                RaisePropertyChanged("IsAutostartTemplateMeeting");
            }
        }

        [DataMember(Order = 26)]
        public bool NameplateEnabled
        {
            get { return NameplateEnabledField; }
            set
            {
                if (NameplateEnabledField.Equals(value)) return;

                NameplateEnabledField = value;
                RaisePropertyChanged("NameplateEnabled");
            }
        }

        [DataMember(Order = 27)]
        public int FrontBitmap
        {
            get { return FrontBitmapField; }
            set
            {
                if (FrontBitmapField.Equals(value)) return;

                FrontBitmapField = value;
                RaisePropertyChanged("FrontBitmap");
            }
        }

        [DataMember(Order = 28)]
        public int BackBitmap
        {
            get { return BackBitmapField; }
            set
            {
                if (BackBitmapField.Equals(value)) return;

                BackBitmapField = value;
                RaisePropertyChanged("BackBitmap");
            }
        }

        [DataMember(Order = 29)]
        public string Nameplate_Layout
        {
            get { return Nameplate_LayoutField; }
            set
            {
                if (ReferenceEquals(Nameplate_LayoutField, value)) return;

                Nameplate_LayoutField = value;
                RaisePropertyChanged("Nameplate_Layout");
            }
        }

        [DataMember(Order = 30)]
        public int CoconAuthenticationMode
        {
            get { return CoconAuthenticationModeField; }
            set
            {
                if (CoconAuthenticationModeField.Equals(value)) return;

                CoconAuthenticationModeField = value;
                RaisePropertyChanged("CoconAuthenticationMode");
            }
        }

        [DataMember(Order = 31)]
        public int LoginAuthenticationType
        {
            get { return LoginAuthenticationTypeField; }
            set
            {
                if (LoginAuthenticationTypeField.Equals(value)) return;

                LoginAuthenticationTypeField = value;
                RaisePropertyChanged("LoginAuthenticationType");
            }
        }

        [DataMember(Order = 32)]
        public bool? UseInstantAdvancedSpeechTimer
        {
            get { return UseInstantAdvancedSpeechTimerField; }
            set
            {
                if (UseInstantAdvancedSpeechTimerField.Equals(value)) return;

                UseInstantAdvancedSpeechTimerField = value;
                RaisePropertyChanged("UseInstantAdvancedSpeechTimer");
            }
        }

        [DataMember(Order = 33)]
        public bool IsParticipantMandatory
        {
            get { return IsParticipantMandatoryField; }
            set
            {
                if (IsParticipantMandatoryField.Equals(value)) return;

                IsParticipantMandatoryField = value;
                RaisePropertyChanged("IsParticipantMandatory");
            }
        }

        [DataMember(Order = 34)]
        public Language DefaultLanguage
        {
            get { return DefaultLanguageField; }
            set
            {
                if (ReferenceEquals(DefaultLanguageField, value)) return;

                DefaultLanguageField = value;
                RaisePropertyChanged("DefaultLanguage");
            }
        }

        [DataMember(Order = 35)]
        public Agenda Agenda
        {
            get { return AgendaField; }
            set
            {
                if (ReferenceEquals(AgendaField, value)) return;

                AgendaField = value;
                RaisePropertyChanged("Agenda");
            }
        }

        [DataMember(Order = 36)]
        public ObservableCollection<MeetingUser> MeetingUsers
        {
            get { return MeetingUsersField; }
            set
            {
                if (ReferenceEquals(MeetingUsersField, value)) return;

                MeetingUsersField = value;
                RaisePropertyChanged("MeetingUsers");
            }
        }

        [DataMember(Order = 37)]
        public ObservableCollection<MeetingRoom> MeetingRooms
        {
            get { return MeetingRoomsField; }
            set
            {
                if (ReferenceEquals(MeetingRoomsField, value)) return;

                MeetingRoomsField = value;
                RaisePropertyChanged("MeetingRooms");
            }
        }

        [DataMember(Order = 38)]
        public ConferenceSettings ConferenceSettings
        {
            get { return ConferenceSettingsField; }
            set
            {
                if (ReferenceEquals(ConferenceSettingsField, value)) return;

                ConferenceSettingsField = value;
                RaisePropertyChanged("ConferenceSettings");
            }
        }

        [DataMember(Order = 39)]
        public ObservableCollection<MeetingGroup> MeetingGroups
        {
            get { return MeetingGroupsField; }
            set
            {
                if (ReferenceEquals(MeetingGroupsField, value)) return;

                MeetingGroupsField = value;
                RaisePropertyChanged("MeetingGroups");
            }
        }

        [DataMember(Order = 40)]
        public IndividualSpeechTimeSettings IndividualSpeechTimeSettings
        {
            get { return IndividualSpeechTimeSettingsField; }
            set
            {
                if (ReferenceEquals(IndividualSpeechTimeSettingsField, value)) return;

                IndividualSpeechTimeSettingsField = value;
                RaisePropertyChanged("IndividualSpeechTimeSettings");
            }
        }

        [DataMember(Order = 41)]
        public MeetingSpeechTimeSettings MeetingSpeechTimeSettings
        {
            get { return MeetingSpeechTimeSettingsField; }
            set
            {
                if (ReferenceEquals(MeetingSpeechTimeSettingsField, value)) return;

                MeetingSpeechTimeSettingsField = value;
                RaisePropertyChanged("MeetingSpeechTimeSettings");
            }
        }

        [DataMember(Order = 42)]
        public GroupSpeechTimeSettings GroupSpeechTimeSettings
        {
            get { return GroupSpeechTimeSettingsField; }
            set
            {
                if (ReferenceEquals(GroupSpeechTimeSettingsField, value)) return;

                GroupSpeechTimeSettingsField = value;
                RaisePropertyChanged("GroupSpeechTimeSettings");
            }
        }

        [DataMember(Order = 43)]
        public AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettings
        {
            get { return AgendaItemSpeechTimeSettingsField; }
            set
            {
                if (ReferenceEquals(AgendaItemSpeechTimeSettingsField, value)) return;

                AgendaItemSpeechTimeSettingsField = value;
                RaisePropertyChanged("AgendaItemSpeechTimeSettings");
            }
        }

        [DataMember(Order = 44)]
        public ObservableCollection<SeatSpeechTimeSettings> SeatSpeechTimeSettings
        {
            get { return SeatSpeechTimeSettingsField; }
            set
            {
                if (ReferenceEquals(SeatSpeechTimeSettingsField, value)) return;

                SeatSpeechTimeSettingsField = value;
                RaisePropertyChanged("SeatSpeechTimeSettings");
            }
        }

        [DataMember(Order = 45)]
        public VotingAgendaTimeSettings VotingAgendaTimeSettings
        {
            get { return VotingAgendaTimeSettingsField; }
            set
            {
                if (ReferenceEquals(VotingAgendaTimeSettingsField, value)) return;

                VotingAgendaTimeSettingsField = value;
                RaisePropertyChanged("VotingAgendaTimeSettings");
            }
        }

        [DataMember(Order = 46)]
        public ObservableCollection<Authority> AuthorityBadge
        {
            get { return AuthorityBadgeField; }
            set
            {
                if (ReferenceEquals(AuthorityBadgeField, value)) return;

                AuthorityBadgeField = value;
                RaisePropertyChanged("AuthorityBadge");
            }
        }

        [DataMember(Order = 47)]
        public ObservableCollection<ConferenceService> Services
        {
            get { return ServicesField; }
            set
            {
                if (ReferenceEquals(ServicesField, value)) return;

                ServicesField = value;
                RaisePropertyChanged("Services");
            }
        }

        [DataMember(Order = 48)]
        public ObservableCollection<Document> Documents
        {
            get { return DocumentsField; }
            set
            {
                if (ReferenceEquals(DocumentsField, value)) return;

                DocumentsField = value;
                RaisePropertyChanged("Documents");
            }
        }

        [DataMember(Order = 49)]
        public ObservableCollection<TimeStamp> PausedTimeStamps
        {
            get { return PausedTimeStampsField; }
            set
            {
                if (ReferenceEquals(PausedTimeStampsField, value)) return;

                PausedTimeStampsField = value;
                RaisePropertyChanged("PausedTimeStamps");
            }
        }

        [DataMember(Order = 50)]
        public ObservableCollection<MeetingSeatDetail> MeetingSeatDetails
        {
            get { return MeetingSeatDetailsField; }
            set
            {
                if (ReferenceEquals(MeetingSeatDetailsField, value)) return;

                MeetingSeatDetailsField = value;
                RaisePropertyChanged("MeetingSeatDetails");
            }
        }

        [DataMember(Order = 51)]
        public ObservableCollection<DelegateLoginBehavior> DelegateLoginBehaviors
        {
            get { return DelegateLoginBehaviorsField; }
            set
            {
                if (ReferenceEquals(DelegateLoginBehaviorsField, value)) return;

                DelegateLoginBehaviorsField = value;
                RaisePropertyChanged("DelegateLoginBehaviors");
            }
        }

        [DataMember(Order = 52)]
        public ObservableCollection<DelegateLogoutBehavior> DelegateLogoutBehaviors
        {
            get { return DelegateLogoutBehaviorsField; }
            set
            {
                if (ReferenceEquals(DelegateLogoutBehaviorsField, value)) return;

                DelegateLogoutBehaviorsField = value;
                RaisePropertyChanged("DelegateLogoutBehaviors");
            }
        }

        [DataMember(Order = 53)]
        public ObservableCollection<MicrophoneRequest> Requests
        {
            get { return RequestsField; }
            set
            {
                if (ReferenceEquals(RequestsField, value)) return;

                RequestsField = value;
                RaisePropertyChanged("Requests");
            }
        }

        [DataMember(Order = 54)]
        public ObservableCollection<MicrophoneSpeakBehavior> SpeakBehaviors
        {
            get { return SpeakBehaviorsField; }
            set
            {
                if (ReferenceEquals(SpeakBehaviorsField, value)) return;

                SpeakBehaviorsField = value;
                RaisePropertyChanged("SpeakBehaviors");
            }
        }

        #endregion

    }
}
