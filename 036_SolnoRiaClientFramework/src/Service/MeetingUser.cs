namespace SolnoRia.ClientFramework.Service {
    using ServerShared.Extensions;
    using SolnoRia.DataAccess;
    using System.Runtime.Serialization;
    using SolnoRia.ClientFramework.Extensions;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MeetingUser", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class MeetingUser : EntityObject, IMessageContact , System.ComponentModel.INotifyPropertyChanged {

        private SolnoRia.ClientFramework.Model.CoConClientTimer _speechTimer;

        private string _groupString;

        private bool _isSelected;

        private int _nrMicActivation;

        private System.Nullable<System.DateTime> _lastMicActiveTime;

        private int _nrMicRequest;

        private System.Nullable<System.DateTime> _lastMicRequestTime;

        private int _nrLogin;

        private System.Nullable<System.DateTime> _lastLoginTime;

        private SolnoRia.ClientFramework.Partial_extensions.AuthorityDelegate _authorityDelegate;

        private string _authorityExpired;

        private SolnoRia.ClientFramework.Service.AgendaDelegateSpeechTimer _advancedSpeechTimer;

        private bool _isSelectAsContact;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastLoginStartTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastMicActivationStartTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastMicRequestStartTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LoginNumField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MicActivationNumField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MicRequestNumField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> UserProfileIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MeetingIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> SeatIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsScheduledField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Nameplate_LayoutField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.TimeSpan> TotalSpeechTimeUsedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.Service.Meeting MeetingField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.Service.User UserField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.Service.Seat SeatField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings IndividualSpeechTimeSettingsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<MeetingGroup> MeetingGroupsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.VotingDetail> VotingDetailField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.VoteParticipant> VoteParticipantsField;

        public SolnoRia.ClientFramework.Model.CoConClientTimer SpeechTimer {
            get {
                return this._speechTimer;
            }
            set {
                if (((this._speechTimer != null) 
                            && this._speechTimer.Equals(value))) {
                    return;
                }
                this._speechTimer = value;
                RaisePropertyChanged("SpeechTimer");
            }
        }

        public string GroupString {
            get {
                return this._groupString;
            }
            set {
                if (((this._groupString != null) 
                            && this._groupString.Equals(value))) {
                    return;
                }
                this._groupString = value;
                RaisePropertyChanged("GroupString");
            }
        }

        public bool IsSelected {
            get {
                return this._isSelected;
            }
            set {
                if ((this._isSelected == value)) {
                    return;
                }
                this._isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        public int NrMicActivation {
            get {
                return this._nrMicActivation;
            }
            set {
                if ((this._nrMicActivation.Equals(value) == true)) {
                    return;
                }
                this._nrMicActivation = value;
                RaisePropertyChanged("NrMicActivation");
            }
        }

        public System.Nullable<System.DateTime> LastMicActiveTime {
            get {
                return this._lastMicActiveTime;
            }
            set {
                if (((this._lastMicActiveTime.HasValue == true) 
                            && (this._lastMicActiveTime.Equals(value) == true))) {
                    return;
                }
                this._lastMicActiveTime = value;
                RaisePropertyChanged("LastMicActiveTime");
            }
        }

        public int NrMicRequest {
            get {
                return this._nrMicRequest;
            }
            set {
                if ((this._nrMicRequest.Equals(value) == true)) {
                    return;
                }
                this._nrMicRequest = value;
                RaisePropertyChanged("NrMicRequest");
            }
        }

        public System.Nullable<System.DateTime> LastMicRequestTime {
            get {
                return this._lastMicRequestTime;
            }
            set {
                if (((this._lastMicRequestTime.HasValue == true) 
                            && (this._lastMicRequestTime.Equals(value) == true))) {
                    return;
                }
                this._lastMicRequestTime = value;
                RaisePropertyChanged("LastMicRequestTime");
            }
        }

        public int NrLogin {
            get {
                return this._nrLogin;
            }
            set {
                if ((this._nrLogin.Equals(value) == true)) {
                    return;
                }
                this._nrLogin = value;
                RaisePropertyChanged("NrLogin");
            }
        }

        public System.Nullable<System.DateTime> LastLoginTime {
            get {
                return this._lastLoginTime;
            }
            set {
                if (((this._lastLoginTime.HasValue == true) 
                            && (this._lastLoginTime.Equals(value) == true))) {
                    return;
                }
                this._lastLoginTime = value;
                RaisePropertyChanged("LastLoginTime");
            }
        }

        public SolnoRia.ClientFramework.Partial_extensions.AuthorityDelegate AuthorityDelegate {
            get {
                return this._authorityDelegate;
            }
            set {
                if (((this._authorityDelegate != null) 
                            && this._authorityDelegate.Equals(value))) {
                    return;
                }
                this._authorityDelegate = value;
                RaisePropertyChanged("AuthorityDelegate");
            }
        }

        public string AuthorityExpired {
            get {
                return this._authorityExpired;
            }
            set {
                if (((this._authorityExpired != null) 
                            && this._authorityExpired.Equals(value))) {
                    return;
                }
                this._authorityExpired = value;
                RaisePropertyChanged("AuthorityExpired");
            }
        }

        public AgendaDelegateSpeechTimer AdvancedSpeechTimer {
            get {
                return this._advancedSpeechTimer;
            }
            set {
                if ((this._advancedSpeechTimer == value)) {
                    return;
                }
                this._advancedSpeechTimer = value;
                RaisePropertyChanged("AdvancedSpeechTimer");
            }
        }

        public bool IsSeated {
            get {
                return (this.Seat != null);
            }
        }
        
        [System.Runtime.Serialization.OnDeserialized()]
        public void OnDeserialized(StreamingContext context) {
            try {
                this.SpeechTimer = new SolnoRia.ClientFramework.Model.CoConClientTimer() { IsPaused = true };
                if (this.IndividualSpeechTimeSettings != null) {
                    this.SpeechTimer.Context = this.Id;
                    this.SpeechTimer.SpeechTime = this.IndividualSpeechTimeSettings.SpeechTime;
                    this.SpeechTimer.TotalSpeechTimeUsed = this.IndividualSpeechTimeSettings.TotalSpeechTimeUsed;
                    this.SpeechTimer.SpeechTimeUsed = this.IndividualSpeechTimeSettings.SpeechTimeUsed;
                    this.SpeechTimer.IsNegative = this.IndividualSpeechTimeSettings.CanGoNegative;
                    if (this.IndividualSpeechTimeSettings.HasBeenDisabled) {
                        this.IndividualSpeechTimeSettings.IsEnabled = false;
                    }
                }
                this.NrMicActivation = this.MicActivationNum;
                this.LastMicActiveTime = this.LastMicActivationStartTime;
                this.NrMicRequest = this.MicRequestNum;
                this.LastMicRequestTime = this.LastMicRequestStartTime;
                this.NrLogin = this.LoginNum;
                this.LastLoginTime = this.LastLoginStartTime;
                this.SubscribeEvents();
            } catch (System.Exception) {
            }
        }

        public MeetingUser() {
            this.SpeechTimer = new SolnoRia.ClientFramework.Model.CoConClientTimer() { IsPaused = true };
            this.MeetingGroups = new System.Collections.ObjectModel.ObservableCollection<MeetingGroup>();
            this.SubscribeMeetingGroupsCollectionChangeEvent();
        }

        public MeetingUser(int muId, Meeting meeting, User user) : this() {
            this.Id = muId;
            this.Meeting = meeting;
            this.MeetingId = meeting.Id;
            this.User = user;
            this.UserId = user.Id;
            this.IndividualSpeechTimeSettings = new IndividualSpeechTimeSettings() {
                IncludeChairman = false,
                IsGlobal = false,
                CountDown = true,
                IsRunning = true,
                ResetAfterTurnOff = true,
                IsIndicateWarningOnMicrophone = true,
                SpeechTime = new System.TimeSpan(0,5,0),
                WarningTime = new System.TimeSpan(0,1,0)
            };
        }

        public void AddMeetingGroup(MeetingGroup mg) {
            this.MeetingGroups.Add(mg);
            SubscribeMeetingGroupEvent(mg);
        }

        public string FullName {
            get {
                return this.User.FirstName + " " + this.User.Name;
            }
        }

        public string ContactID {
            get {
                return this.Id.ToString();
            }
        }

        public bool IsSelectAsContact
        {
            get
            {
                return this._isSelectAsContact;
            }
            set
            {
                if ((this._isSelectAsContact.Equals(value) == true))
                {
                    return;
                }
                this._isSelectAsContact = value;
                this.RaisePropertyChanged("IsSelectAsContact");
            }
        }

        private void SubscribeEvents() {
            if (MeetingGroups != null) {
                foreach(MeetingGroup mg in MeetingGroups) {
                    SubscribeMeetingGroupEvent(mg);
                }
                SubscribeMeetingGroupsCollectionChangeEvent();
            }                
        }

        private void SubscribeMeetingGroupEvent(MeetingGroup meetingGroup) {
            meetingGroup.PropertyChanged -= this.Mg_PropertyChanged;
            meetingGroup.PropertyChanged += this.Mg_PropertyChanged;
        }

        private void MeetingGroups_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
            MeetingGroupsRaisePropertyChange();
        }

        private void SubscribeMeetingGroupsCollectionChangeEvent() {
            MeetingGroups.CollectionChanged -= MeetingGroups_CollectionChanged;
            MeetingGroups.CollectionChanged += MeetingGroups_CollectionChanged;
        }

        private void Mg_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if(string.Equals(e.PropertyName, "MeetingGroup")) {
                MeetingGroupsRaisePropertyChange();
            }
        }

        private void MeetingGroupsRaisePropertyChange() {
            this.RaisePropertyChanged("MeetingGroups");
        }

        public void RemoveSeat() {
            if (this.Seat?.SpeechTimer != null) {
                this.Seat.SpeechTimer.TimespanChanged -= this.SpeechTimer_TimespanChanged;
            }
            this.Seat = null;
            this.SeatId = null;
        }

        public void AddSeat(Seat s) {
            this.Seat = s;
            this.SeatId = s.Id;
            if (this.Seat?.SpeechTimer != null) {
                this.Seat.SpeechTimer.TimespanChanged += this.SpeechTimer_TimespanChanged;
            }
        }

        private void SpeechTimer_TimespanChanged(SolnoRia.ClientFramework.Model.CoConClientTimer sender, System.TimeSpan timeLeft) {
            this.SpeechTimer.SpeechTime = sender.SpeechTime;
            this.SpeechTimer.WarningTime = sender.WarningTime;
            this.SpeechTimer.SpeechTimeUsed = sender.SpeechTimeUsed;
            this.SpeechTimer.TotalSpeechTimeUsed = sender.TotalSpeechTimeUsed;
        }

        public void ResetAdvancedSpeechTimer() {
            this.SetAdvancedSpeechTimer(null);
        }

        public void SetAdvancedSpeechTimer(AgendaDelegateSpeechTimer timer) {
            this.AdvancedSpeechTimer = timer;
            if (timer != null) {
                this.SpeechTimer.SpeechTime = timer.SpeechTime;
                this.SpeechTimer.WarningTime = timer.WarningTime;
                this.SpeechTimer.SpeechTimeUsed = timer.SpeechTimeUsed;
                this.SpeechTimer.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
                this.Seat?.SetSpeechTimer(this.SpeechTimer);
            }
        }

        public void SetSpeechTimer(SolnoRia.ClientFramework.Model.CoConClientTimer timer) {
            this.Seat?.SetSpeechTimer(timer);
            this.SpeechTimer.SpeechTime = timer.SpeechTime;
            this.SpeechTimer.WarningTime = timer.WarningTime;
            this.SpeechTimer.SpeechTimeUsed = timer.SpeechTimeUsed;
            this.SpeechTimer.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
        }

        public string MeetingGroupsToString() {
            return (this.MeetingGroups!= null  && System.Linq.Enumerable.Any(this.MeetingGroups)) ? string.Join(", ",System.Linq.Enumerable.Select(this.MeetingGroups, g=> g.FullName)) : string.Empty;
        }

        public string SpeechTimeAvailable
        {
            get
            {
                if (this.SpeechTimer == null)
                    return string.Empty;


                if (this.IndividualSpeechTimeSettings == null || !this.IndividualSpeechTimeSettings.IsEnabled)
                    return string.Empty;

                if (this.SpeechTimer.SpeechTime.TotalSeconds < 1)
                    return string.Empty;


                if (this.SpeechTimer.SpeechTime < this.SpeechTimer.SpeechTimeUsed)
                    return "00:00:00";

                var roundedUsedTime = this.SpeechTimer.SpeechTimeUsed.Round();
                return this.SpeechTimer.SpeechTime.Subtract(roundedUsedTime).ToDalvatorString();
            }
        }

        public void SetAuthority() {

        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastLoginStartTime {
            get {
                return this.LastLoginStartTimeField;
            }
            set {
                if ((this.LastLoginStartTimeField.Equals(value) != true)) {
                    this.LastLoginStartTimeField = value;
                    this.RaisePropertyChanged("LastLoginStartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastMicActivationStartTime {
            get {
                return this.LastMicActivationStartTimeField;
            }
            set {
                if ((this.LastMicActivationStartTimeField.Equals(value) != true)) {
                    this.LastMicActivationStartTimeField = value;
                    this.RaisePropertyChanged("LastMicActivationStartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastMicRequestStartTime {
            get {
                return this.LastMicRequestStartTimeField;
            }
            set {
                if ((this.LastMicRequestStartTimeField.Equals(value) != true)) {
                    this.LastMicRequestStartTimeField = value;
                    this.RaisePropertyChanged("LastMicRequestStartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LoginNum {
            get {
                return this.LoginNumField;
            }
            set {
                if ((this.LoginNumField.Equals(value) != true)) {
                    this.LoginNumField = value;
                    this.RaisePropertyChanged("LoginNum");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((this.UserIdField.Equals(value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<int> UserProfileId {
            get {
                return this.UserProfileIdField;
            }
            set {
                if ((this.UserProfileIdField.Equals(value) != true)) {
                    this.UserProfileIdField = value;
                    this.RaisePropertyChanged("UserProfileId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int MeetingId {
            get {
                return this.MeetingIdField;
            }
            set {
                if ((this.MeetingIdField.Equals(value) != true)) {
                    this.MeetingIdField = value;
                    this.RaisePropertyChanged("MeetingId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Nullable<System.Guid> SeatId {
            get {
                return this.SeatIdField;
            }
            set {
                if ((this.SeatIdField.Equals(value) != true)) {
                    this.SeatIdField = value;
                    this.RaisePropertyChanged("SeatId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<bool> IsScheduled {
            get {
                return this.IsScheduledField;
            }
            set {
                if ((this.IsScheduledField.Equals(value) != true)) {
                    this.IsScheduledField = value;
                    this.RaisePropertyChanged("IsScheduled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.Nullable<System.TimeSpan> TotalSpeechTimeUsed {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public SolnoRia.ClientFramework.Service.Meeting Meeting {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public SolnoRia.ClientFramework.Service.User User {
            get {
                return this.UserField;
            }
            set {
                if ((object.ReferenceEquals(this.UserField, value) != true)) {
                    this.UserField = value;
                    this.RaisePropertyChanged("User");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public SolnoRia.ClientFramework.Service.Seat Seat {
            get {
                return this.SeatField;
            }
            set {
                if ((object.ReferenceEquals(this.SeatField, value) != true)) {
                    this.SeatField = value;
                    this.RaisePropertyChanged("Seat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings IndividualSpeechTimeSettings {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Collections.ObjectModel.ObservableCollection<MeetingGroup> MeetingGroups {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.VotingDetail> VotingDetail {
            get {
                return this.VotingDetailField;
            }
            set {
                if ((object.ReferenceEquals(this.VotingDetailField, value) != true)) {
                    this.VotingDetailField = value;
                    this.RaisePropertyChanged("VotingDetail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.VoteParticipant> VoteParticipants {
            get {
                return this.VoteParticipantsField;
            }
            set {
                if ((object.ReferenceEquals(this.VoteParticipantsField, value) != true)) {
                    this.VoteParticipantsField = value;
                    this.RaisePropertyChanged("VoteParticipants");
                }
            }
        }
    }
}
