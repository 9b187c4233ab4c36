using ServerShared.Extensions;
using SolnoRia.DataAccess;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using System;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "MeetingGroup", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class MeetingGroup : EntityObject, IMessageContact, System.ComponentModel.INotifyPropertyChanged
    {
        [OptionalField]
        private ObjectState CoCoSEditStateField;

        [OptionalField]
        private int IdField;

        [OptionalField]
        private int GroupIdField;

        [OptionalField]
        private int GroupSpeechTimeSettingsIdField;

        [OptionalField]
        private Meeting MeetingField;

        [OptionalField]
        private GroupSpeechTimeSettings GroupSpeechTimeSettingsField;

        [OptionalField]
        private Group GroupField;

        [OptionalField]
        private global::System.Collections.ObjectModel.ObservableCollection<MeetingUser> MeetingUsersField;

        private CoConClientTimer _SpeechTimer;
        public CoConClientTimer SpeechTimer
        {
            get => _SpeechTimer;
            set
            {
                if (_SpeechTimer is not null && _SpeechTimer.Equals(value))
                    return;
                _SpeechTimer = value;

                this.RaisePropertyChanged("SpeechTimer");
            }
        }

        public string FullName => Group.Name;

        public string ContactID => Id.ToString();

        private bool _isSelectAsContact;
        public bool IsSelectAsContact
        {
            get => _isSelectAsContact;
            set
            {
                if (_isSelectAsContact.Equals(value))
                {
                    return;
                }
                _isSelectAsContact = value;
                RaisePropertyChanged("IsSelectAsContact");
            }
        }

        private AgendaGroupSpeechTimer _AdvancedSpeechTimer;
        public AgendaGroupSpeechTimer AdvancedSpeechTimer
        {
            get => _AdvancedSpeechTimer;
            set
            {
                if (_AdvancedSpeechTimer == value)
                    return;
                _AdvancedSpeechTimer = value;

                RaisePropertyChanged("AdvancedSpeechTimer");
            }
        }

        [OnDeserialized()]
        public void OnDeserialized(StreamingContext context)
        {
            try
            {
                SpeechTimer = new CoConClientTimer();
                if (GroupSpeechTimeSettings is not null && GroupSpeechTimeSettings.HasBeenDisabled)
                {
                    GroupSpeechTimeSettings.IsEnabled = false;

                }
                if (GroupSpeechTimeSettings is not null && GroupSpeechTimeSettings.IsEnabled)
                {
                    SpeechTimer.SpeechTime = GroupSpeechTimeSettings.SpeechTime;
                    SpeechTimer.SpeechTimeUsed = GroupSpeechTimeSettings.SpeechTimeUsed;
                    SpeechTimer.WarningTime = GroupSpeechTimeSettings.WarningTime;
                    SpeechTimer.CountDown = GroupSpeechTimeSettings.CountDown;
                    SpeechTimer.IsNegative = GroupSpeechTimeSettings.CanGoNegative;
                    SpeechTimer.IsEnable = GroupSpeechTimeSettings.IsEnabled;
                    SpeechTimer.TotalSpeechTimeUsed = GroupSpeechTimeSettings.TotalSpeechTimeUsed;
                }
                SubscribeEvents();
            }
            catch (Exception)
            {
               
            }
        }

        public MeetingGroup()
        {
            SubscribeEvents();
        }

        public void RaiseChangedOnSpeechTimer()
        {
            SpeechTimer = new CoConClientTimer();
            if (GroupSpeechTimeSettings is not null && GroupSpeechTimeSettings.HasBeenDisabled)
            {
                GroupSpeechTimeSettings.IsEnabled = false;
            }
            if (GroupSpeechTimeSettings is not null && GroupSpeechTimeSettings.IsEnabled)
            {
                SpeechTimer.SpeechTime = GroupSpeechTimeSettings.SpeechTime;
                SpeechTimer.SpeechTimeUsed = GroupSpeechTimeSettings.SpeechTimeUsed;
                SpeechTimer.WarningTime = GroupSpeechTimeSettings.WarningTime;
                SpeechTimer.CountDown = GroupSpeechTimeSettings.CountDown;
                SpeechTimer.IsNegative = GroupSpeechTimeSettings.CanGoNegative;
                SpeechTimer.IsEnable = GroupSpeechTimeSettings.IsEnabled;
                SpeechTimer.TotalSpeechTimeUsed = GroupSpeechTimeSettings.TotalSpeechTimeUsed;
            }
        }

        public override string ToString()
        {
            if (Group is null) return string.Empty;
            return Group.Name;
        }

        private void SubscribeEvents()
        {
            PropertyChanged -= MeetingGroup_PropertyChanged;
            PropertyChanged += MeetingGroup_PropertyChanged;
        }

        private void MeetingGroup_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Group")
            {
                RaisePropertyChanged("MeetingGroup");
            }
        }

        public void ResetAdvancedSpeechTimer()
        {
            SetAdvancedSpeechTimer(null);
        }

        public void SetAdvancedSpeechTimer(AgendaGroupSpeechTimer timer)
        {
            AdvancedSpeechTimer = timer;
            if (timer != null)
            {
                SpeechTimer.SpeechTime = timer.SpeechTime;
                SpeechTimer.WarningTime = timer.WarningTime;
                SpeechTimer.SpeechTimeUsed = timer.SpeechTimeUsed;
                SpeechTimer.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
            }
        }

        public void SetSpeechTimer(CoConClientTimer timer)
        {
            SpeechTimer.SpeechTime = timer.SpeechTime;
            SpeechTimer.SpeechTimeUsed = timer.SpeechTimeUsed;
            SpeechTimer.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
        }

        public void ApplyAdvancedSpeechTimer(AgendaGroupSpeechTimer timer)
        {
            AdvancedSpeechTimer?.Apply(timer);

            if (SpeechTimer is not null)
            {
                SpeechTimer.SpeechTime = timer.SpeechTime;
                SpeechTimer.WarningTime = timer.WarningTime;
            }
        }

        public string SpeechTimeAvailable
        {
            get
            {

                if ((SpeechTimer is not null ? SpeechTimer.SpeechTime : (TimeSpan?)null) is TimeSpan &&
                    GroupSpeechTimeSettings is not null &&
                    GroupSpeechTimeSettings.IsEnabled &&
                    SpeechTimer.SpeechTime.TotalSeconds >= 1)
                {
                    if (SpeechTimer.SpeechTime < SpeechTimer.SpeechTimeUsed)
                        return "00:00:00";
                    return SpeechTimer.SpeechTime.Subtract(SpeechTimer.SpeechTimeUsed.Round()).ToDalvatorString();
                }
                return string.Empty;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectState CoCoSEditState
        {
            get
            {
                return this.CoCoSEditStateField;
            }
            set
            {
                if ((this.CoCoSEditStateField.Equals(value) != true))
                {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int GroupId
        {
            get
            {
                return this.GroupIdField;
            }
            set
            {
                if ((this.GroupIdField.Equals(value) != true))
                {
                    this.GroupIdField = value;
                    this.RaisePropertyChanged("GroupId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int GroupSpeechTimeSettingsId
        {
            get
            {
                return this.GroupSpeechTimeSettingsIdField;
            }
            set
            {
                if ((this.GroupSpeechTimeSettingsIdField.Equals(value) != true))
                {
                    this.GroupSpeechTimeSettingsIdField = value;
                    this.RaisePropertyChanged("GroupSpeechTimeSettingsId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public Meeting Meeting
        {
            get
            {
                return this.MeetingField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MeetingField, value) != true))
                {
                    this.MeetingField = value;
                    this.RaisePropertyChanged("Meeting");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public GroupSpeechTimeSettings GroupSpeechTimeSettings
        {
            get
            {
                return this.GroupSpeechTimeSettingsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.GroupSpeechTimeSettingsField, value) != true))
                {
                    this.GroupSpeechTimeSettingsField = value;
                    this.RaisePropertyChanged("GroupSpeechTimeSettings");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public Group Group
        {
            get
            {
                return this.GroupField;
            }
            set
            {
                if ((object.ReferenceEquals(this.GroupField, value) != true))
                {
                    this.GroupField = value;
                    this.RaisePropertyChanged("Group");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public global::System.Collections.ObjectModel.ObservableCollection<MeetingUser> MeetingUsers
        {
            get
            {
                return this.MeetingUsersField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MeetingUsersField, value) != true))
                {
                    this.MeetingUsersField = value;
                    this.RaisePropertyChanged("MeetingUsers");
                }
            }
        }
    }
}
