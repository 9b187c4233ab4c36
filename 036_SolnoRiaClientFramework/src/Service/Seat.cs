using ServerShared.Extensions;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Services.RoomConfiguration;
using NLog;

namespace SolnoRia.ClientFramework.Service
{
    [DataContract(Name = "Seat", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true), Serializable()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThrough]
    public class Seat : RoomNode
    {
        private CoConClientTimer _SpeechTimer;
        private string _VotingColor;
        private bool _VotingCapability;
        private bool _BadgeCapability;
        private bool _IsContainMic;
        private MicrophoneState _MicrophoneState;
        private ObservableCollection<SeatService> _seatService;
        private BadgeStatus _BadgeInsertStatus;
        private bool _IsPresenceChecked;
        private string _VotingResult;
        private string _VotingResultShow;

        [OptionalField]
        private UnitLoginState SeatLoginStateField;
        [OptionalField]
        private int SpeakPriorityField;
        [OptionalField]
        private int? NumberField;
        [OptionalField]
        private int SensitivityOffsetField;
        [OptionalField]
        private ObservableCollection<Unit> UnitsField;
        [OptionalField]
        private ObservableCollection<MeetingUser> MeetingUsersField;
        [OptionalField]
        private ObservableCollection<SeatSpeechTimeSettings> SeatSpeechTimeSettingsField;

        /// <summary>
        /// Gets or sets the speech timer.
        /// </summary>
        /// <value>The speech timer.</value>
        public CoConClientTimer SpeechTimer
        {
            get => _SpeechTimer;
            set
            {
                if (_SpeechTimer != null && _SpeechTimer.Equals(value))
                {
                    return;
                }

                _SpeechTimer = value;
                RaisePropertyChanged("SpeechTimer");
            }
        }


        public bool IsScheduled => SeatingDelegate?.IsScheduled == true;

        public Seat()
        {
            MicrophoneState = MicrophoneState.Off;
            MeetingUsers = new ObservableCollection<MeetingUser>();
            SubscribeEvents();
        }

        private void MeetingUsers_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged("MeetingUsers");
        }

        public Unit MicrophoneUnit => Units?.FirstOrDefault(x => x.IsMicrophoneUnit);

        public Unit VoteUnit => Units?.FirstOrDefault(x => x.VotingCapability);

        public SeatStatus Status
        {
            get
            {
                var brokenUnits = Units.Where(x => x.State == UnitState.BROKEN).ToList();
                if (brokenUnits.Any())
                {
                    SeatStatus status = SeatStatus.None;
                    if (brokenUnits.Any(x => x.UnitCapabilitiesInfo.EqualsIgnoreCase("N")))
                    {
                        status |= SeatStatus.NameplateBroken;
                    }
                    if (brokenUnits.Any(x => x.IsMicrophoneUnit))
                    {
                        status |= SeatStatus.MicrophoneBroken;
                    }

                    return status;
                }
                return MicrophoneState == MicrophoneState.On ? SeatStatus.Online | SeatStatus.Microphone : SeatStatus.Online;
            }
        }
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            try
            {
                base.OnDeserialized(context);
                SpeechTimer = new CoConClientTimer();
                BadgeInsertStatus = BadgeStatus.NotInsert;
                MicrophoneState = MicrophoneState.Off;
                if (Units != null)
                {
                    if (this.MicrophoneUnit != null)
                    {
                        IsContainMic = true;
                    }
                    else
                    {
                        IsContainMic = false;
                    }
                    BadgeInsertStatus = BadgeStatus.NotInsert;
                    VotingCapability = Units.Any(x => x.VotingCapability);
                    BadgeCapability = Units.Any(x => x.BadgeCapability);
                    SubscribeEvents();
                }
            }
            catch (Exception)
            {
            }
        }
        private void SubscribeEvents()
        {
            MeetingUsers.CollectionChanged += MeetingUsers_CollectionChanged;
            SeatServicer.CollectionChanged += SeatServicerCollectionChanged;
        }

        private void SeatServicerCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged("SeatServicer");
            if (e.NewItems == null || e.NewItems.Count == 0) return;
            foreach (
                var newSeatService in e.NewItems.OfType<SeatService>().Where(s => s != null)) newSeatService.PropertyChanged += SeatServicePropertyChanged;
        }

        private void SeatServicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged("SeatServicer");
        }

        public void UpdateUnitState(int systemUnidId, UnitState state)
        {
            var unit = Units.FirstOrDefault(x => x.SystemUnitId == systemUnidId);
            if (unit != null)
            {
                unit.State = state;
            }
            RaisePropertyChanged("Status");
        }

        /// <summary>
        /// Gets or sets the color of the voting.
        /// </summary>
        /// <value>The color of the voting.</value>
        public string VotingColor
        {
            get => _VotingColor;
            set
            {
                if (_VotingColor != null && _VotingColor.Equals(value))
                {
                    return;
                }

                _VotingColor = value;
                RaisePropertyChanged("VotingColor");
            }
        }

        public bool VotingCapability
        {
            get => _VotingCapability;
            set
            {
                if (_VotingCapability == value)
                {
                    return;
                }

                _VotingCapability = value;
                RaisePropertyChanged("VotingCapability");
            }
        }

        public bool BadgeCapability
        {
            get => _BadgeCapability;
            set
            {
                if (_BadgeCapability == value)
                {
                    return;
                }

                _BadgeCapability = value;
                RaisePropertyChanged("BadgeCapability");
            }
        }

        public bool IsContainMic
        {
            get => _IsContainMic;
            set
            {
                if (_IsContainMic == value)
                {
                    return;
                }

                _IsContainMic = value;
                RaisePropertyChanged("IsContainMic");
            }
        }

        public MicrophoneState MicrophoneState
        {
            get => _MicrophoneState;
            set
            {
                if (_MicrophoneState == value)
                {
                    return;
                }

                _MicrophoneState = value;
                RaisePropertyChanged("MicrophoneState");
            }
        }

        /// <summary>
        /// 用来管理的CoConService.
        /// </summary>
        /// <value>The seat servicer.</value>
        public ObservableCollection<SeatService> SeatServicer
        {
            get => _seatService ?? (_seatService = new ObservableCollection<SeatService>());

            set
            {
                if (_seatService != null && _seatService.Equals(value))
                {
                    return;
                }

                _seatService = value;
                RaisePropertyChanged("SeatServicer");
            }
        }

        public BadgeStatus BadgeInsertStatus
        {
            get => _BadgeInsertStatus;
            set
            {
                if (_BadgeInsertStatus == value)
                {
                    return;
                }
                _BadgeInsertStatus = value;
                RaisePropertyChanged("BadgeInsertStatus");
            }
        }

        public bool IsPresenceChecked
        {
            get => _IsPresenceChecked;
            set
            {
                if (_IsPresenceChecked == value)
                {
                    return;
                }
                _IsPresenceChecked = value;
                RaisePropertyChanged("IsPresenceChecked");
            }
        }

        public string VotingResult
        {
            get => _VotingResult;
            set
            {
                if (_VotingResult != null && _VotingResult.Equals(value))
                {
                    return;
                }
                _VotingResult = value;
                RaisePropertyChanged("VotingResult");
            }
        }

        public string VotingResultShow
        {
            get => _VotingResultShow;
            set
            {
                if (_VotingResultShow != null && _VotingResultShow.Equals(value))
                {
                    return;
                }
                _VotingResultShow = value;
                RaisePropertyChanged("VotingResultShow");
            }
        }
        public bool IsChairman => SeatPriority == Services.Discussion.SeatRoleType.Chairman || SeatPriority == Services.Discussion.SeatRoleType.Vip;
        public MeetingUser SeatingDelegate
        {
            get
            {
                var meetingUsers = MeetingUsers;
                return meetingUsers?.FirstOrDefault();
            }
        }

        private Services.Discussion.SeatRoleType _seatPriority;
        private System.Collections.Generic.ICollection<NodeCapability> _capabilities;
        public Services.Discussion.SeatRoleType SeatPriority
        {
            get => _seatPriority;
            set
            {
                _seatPriority = value;
                RaisePropertyChanged("SeatPriority");
            }
        }

        public System.Collections.Generic.ICollection<NodeCapability> Capabilities
        {
            get => _capabilities;
            set
            {
                _capabilities = value;
                RaisePropertyChanged("Capabilities");
                RaisePropertyChanged("CanDiscussion");
            }
        }

        public bool CanDiscussion => Capabilities.Select(o => o.Type).Contains(Services.RoomConfiguration.Capability.Discussion);

        /// <summary>
        /// Replaces the meeting user of the seat.
        /// </summary>
        /// <param name="meetingUser">meetingUser</param>
        public void AddMeetingUser(MeetingUser meetingUser)
        {
            RemoveMeetingUser();
            MeetingUsers.Add(meetingUser);
        }

        /// <summary>
        /// Removes the sitzungsteilnehmer.
        /// </summary>
        public void RemoveMeetingUser()
        {
            MeetingUsers.Clear();
        }

        /// <summary>
        /// Sets the speech timer.
        /// </summary>
        /// <param name="timer">The timer.</param>
        public void SetSpeechTimer(CoConClientTimer timer)
        {
            if (SpeechTimer != null)
            {
                SpeechTimer.SpeechTime = timer.SpeechTime;
                SpeechTimer.WarningTime = timer.WarningTime;
                SpeechTimer.SpeechTimeUsed = timer.SpeechTimeUsed;
                SpeechTimer.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
            }
        }

        public void SetMicrophoneState(MicrophoneState state)
        {
            MicrophoneState = state;
        }

        [DataMember]
        public UnitLoginState SeatLoginState
        {
            get => SeatLoginStateField;
            set
            {
                if (!SeatLoginStateField.Equals(value))
                {
                    SeatLoginStateField = value;
                    RaisePropertyChanged("SeatLoginState");
                }
            }
        }

        [DataMember]
        public int SpeakPriority
        {
            get => SpeakPriorityField;
            set
            {
                if (!SpeakPriorityField.Equals(value))
                {
                    SpeakPriorityField = value;
                    RaisePropertyChanged("SpeakPriority");
                }
            }
        }

        [DataMember(Order = 2)]
        public int? Number
        {
            get => NumberField;
            set
            {
                if (!NumberField.Equals(value))
                {
                    NumberField = value;
                    RaisePropertyChanged("Number");
                }
            }
        }

        [DataMember(Order = 3)]
        public int SensitivityOffset
        {
            get => SensitivityOffsetField;
            set
            {
                if (!SensitivityOffsetField.Equals(value))
                {
                    SensitivityOffsetField = value;
                    RaisePropertyChanged("SensitivityOffset");
                }
            }
        }

        [DataMember(Order = 4)]
        public ObservableCollection<Unit> Units
        {
            get => UnitsField;
            set
            {
                if (!ReferenceEquals(UnitsField, value))
                {
                    UnitsField = value;
                    RaisePropertyChanged("Units");
                }
            }
        }

        [DataMember(Order = 5)]
        public ObservableCollection<MeetingUser> MeetingUsers
        {
            get => MeetingUsersField;
            set
            {
                if (!ReferenceEquals(MeetingUsersField, value))
                {
                    MeetingUsersField = value;
                    RaisePropertyChanged("MeetingUsers");
                }
            }
        }

        [DataMember(Order = 6)]
        public ObservableCollection<SeatSpeechTimeSettings> SeatSpeechTimeSettings
        {
            get => SeatSpeechTimeSettingsField;
            set
            {
                if (!ReferenceEquals(SeatSpeechTimeSettingsField, value))
                {
                    SeatSpeechTimeSettingsField = value;
                    RaisePropertyChanged("SeatSpeechTimeSettings");
                }
            }
        }
    }
}
