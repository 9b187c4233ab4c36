using ServerShared.Extensions;
using System;
using System.Runtime.Serialization;
using SolnoRia.ClientFramework.Extensions;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IndividualSpeechTimeSettings", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    public class IndividualSpeechTimeSettings : SpeechTimeSettings
    {
        [OptionalField]
        private bool IsGlobalField;

        [OptionalField]
        private bool IsIndicateWarningOnMicrophoneField;

        [OptionalField]
        private global::System.Collections.ObjectModel.ObservableCollection<Meeting> MeetingsField;

        [OptionalField]
        private global::System.Collections.ObjectModel.ObservableCollection<MeetingUser> MeetingUsersField;

        public IndividualSpeechTimeSettings()
        {
            IncludeChairman = false;
            IsGlobal = true;
            CountDown = true;
            IsRunning = false;
        }

        public IndividualSpeechTimeSettings CopyThisInstance()
        {
            return new IndividualSpeechTimeSettings
            {
                AutoSwitchOff = AutoSwitchOff,
                CanGoNegative = CanGoNegative,
                IncludeChairman = IncludeChairman,
                IsEnabled = IsEnabled && !HasBeenDisabled,
                IsGlobal = IsGlobal,
                SpeechTime = SpeechTime,
                SpeechTimeUsed = SpeechTimeUsed,
                WarningTime = WarningTime,
                ResetAfterTurnOff = ResetAfterTurnOff,
                IsIndicateWarningOnMicrophone = IsIndicateWarningOnMicrophone,
                CountDown = CountDown
            };
        }

        public SeatSpeechTimeSettings CopyThisInstanceToSeatSpeechTimeSettings()
        {
            return new SeatSpeechTimeSettings
            {
                AutoSwitchOff = AutoSwitchOff,
                CanGoNegative = CanGoNegative,
                IncludeChairman = IncludeChairman,
                IsEnabled = IsEnabled && !HasBeenDisabled,
                SpeechTime = SpeechTime,
                SpeechTimeUsed = SpeechTimeUsed,
                WarningTime = WarningTime,
                ResetAfterTurnOff = ResetAfterTurnOff,
                IsIndicateWarningOnMicrophone = IsIndicateWarningOnMicrophone,
                CountDown = CountDown
            };
        }

        public void CopyFromSeatSettings(SeatSpeechTimeSettings settings)
        {
            AutoSwitchOff = settings.AutoSwitchOff;
            CanGoNegative = settings.CanGoNegative;
            IncludeChairman = settings.IncludeChairman;
            IsEnabled = settings.IsEnabled;
            SpeechTime = settings.SpeechTime;
            SpeechTimeUsed = settings.SpeechTimeUsed;
            WarningTime = settings.WarningTime;
            ResetAfterTurnOff = settings.ResetAfterTurnOff;
            IsIndicateWarningOnMicrophone = settings.IsIndicateWarningOnMicrophone;
            CountDown = settings.CountDown;
            HasBeenDisabled = settings.HasBeenDisabled;
        }

        public void Copy(IndividualSpeechTimeSettings settings)
        {
            AutoSwitchOff = settings.AutoSwitchOff;
            CanGoNegative = settings.CanGoNegative;
            IncludeChairman = settings.IncludeChairman;
            IsEnabled = settings.IsEnabled;
            SpeechTime = settings.SpeechTime;
            WarningTime = settings.WarningTime;
            ResetAfterTurnOff = settings.ResetAfterTurnOff;
            IsIndicateWarningOnMicrophone = settings.IsIndicateWarningOnMicrophone;
            CountDown = settings.CountDown;
        }

        public TimeSpan AvailableTime
        {
            get
            {
                return SpeechTime.Subtract(SpeechTimeUsed.Round());
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGlobal
        {
            get
            {
                return this.IsGlobalField;
            }
            set
            {
                if ((this.IsGlobalField.Equals(value) != true))
                {
                    this.IsGlobalField = value;
                    this.RaisePropertyChanged("IsGlobal");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIndicateWarningOnMicrophone
        {
            get
            {
                return this.IsIndicateWarningOnMicrophoneField;
            }
            set
            {
                if ((this.IsIndicateWarningOnMicrophoneField.Equals(value) != true))
                {
                    this.IsIndicateWarningOnMicrophoneField = value;
                    this.RaisePropertyChanged("IsIndicateWarningOnMicrophone");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.ObjectModel.ObservableCollection<Meeting> Meetings
        {
            get
            {
                return this.MeetingsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MeetingsField, value) != true))
                {
                    this.MeetingsField = value;
                    this.RaisePropertyChanged("Meetings");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
