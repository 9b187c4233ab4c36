using ServerShared.Extensions;
using System;
using System.Runtime.Serialization;
using SolnoRia.ClientFramework.Extensions;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="GroupSpeechTimeSettings", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess")]
    public class GroupSpeechTimeSettings : SpeechTimeSettings
    {
        [OptionalField]
        private bool IsGlobalField;

        [OptionalField]
        private bool CountForEverySpeakerField;

        [OptionalField]
        private global::System.Collections.ObjectModel.ObservableCollection<Meeting> MeetingsField;

        [OptionalField]
        private global::System.Collections.ObjectModel.ObservableCollection<MeetingGroup> MeetingGroupsField;

        public GroupSpeechTimeSettings()
        {
        }

        public GroupSpeechTimeSettings CopyThisInstance()
        {
            return new GroupSpeechTimeSettings
            {
                AutoSwitchOff = AutoSwitchOff,
                CanGoNegative = CanGoNegative,
                CountForEverySpeaker = CountForEverySpeaker,
                IncludeChairman = IncludeChairman,
                IsEnabled = IsEnabled && !HasBeenDisabled,
                IsGlobal = IsGlobal,
                SpeechTime = SpeechTime,
                SpeechTimeUsed = SpeechTimeUsed,
                WarningTime = WarningTime,
                ResetAfterTurnOff = ResetAfterTurnOff,
                CountDown = CountDown
            };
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool CountForEverySpeaker
        {
            get
            {
                return this.CountForEverySpeakerField;
            }
            set
            {
                if ((this.CountForEverySpeakerField.Equals(value) != true))
                {
                    this.CountForEverySpeakerField = value;
                    this.RaisePropertyChanged("CountForEverySpeaker");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
        public global::System.Collections.ObjectModel.ObservableCollection<MeetingGroup> MeetingGroups
        {
            get
            {
                return this.MeetingGroupsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MeetingGroupsField, value) != true))
                {
                    this.MeetingGroupsField = value;
                    this.RaisePropertyChanged("MeetingGroups");
                }
            }
        }
    }
}
