using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AgendaItemSpeechTimeSettings", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess")]
    public class AgendaItemSpeechTimeSettings : SpeechTimeSettings
    {
        [OptionalField]
        private bool IsGlobalField;

        [OptionalField]
        private bool CountForEverySpeakerField;

        [OptionalField]
        private AgendaItem AgendaItemField;

        [OptionalField]
        private ObservableCollection<Meeting> MeetingField;

        [OptionalField]
        private VotingTemplate VotingTemplateField;

        /// <summary>
        /// For ignore the property changed before the actural property changed will be raise.
        /// </summary>
        public bool IgnorPropertyChanged { get; set; }

        /// <summary>
        /// Copy a SpeechTimeSettings.
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public AgendaItemSpeechTimeSettings Copy(AgendaItemSpeechTimeSettings settings)
        {
            IgnorPropertyChanged = true;
            base.Copy(settings);
            IsGlobal = settings.IsGlobal;
            CountForEverySpeaker = settings.CountForEverySpeaker;
            IgnorPropertyChanged = false;

            return this;
        }

        /// <summary>
        /// Create a SpeechTimeSettings object with a default value.
        /// </summary>
        /// <returns></returns>
        public static AgendaItemSpeechTimeSettings CreateDefaultSetting()
        {
            return new AgendaItemSpeechTimeSettings
            {
                IsEnabled = false,
                SpeechTime = TimeSpan.FromMinutes(5),
                WarningTime = TimeSpan.FromMinutes(1),
                CountDown = true
            };
        }

        [DataMember]
        public bool IsGlobal
        {
            get { return IsGlobalField; }
            set
            {
                if (!IsGlobalField.Equals(value))
                {
                    IsGlobalField = value;
                    RaisePropertyChanged("IsGlobal");
                }
            }
        }

        [DataMember(Order = 1)]
        public bool CountForEverySpeaker
        {
            get { return CountForEverySpeakerField; }
            set
            {
                if (!CountForEverySpeakerField.Equals(value))
                {
                    CountForEverySpeakerField = value;
                    RaisePropertyChanged("CountForEverySpeaker");
                }
            }
        }

        [DataMember(Order = 2)]
        public AgendaItem AgendaItem
        {
            get { return AgendaItemField; }
            set
            {
                if (!ReferenceEquals(AgendaItemField, value))
                {
                    AgendaItemField = value;
                    RaisePropertyChanged("AgendaItem");
                }
            }
        }

        [DataMember(Order = 3)]
        public ObservableCollection<Meeting> Meeting
        {
            get { return MeetingField; }
            set
            {
                if (!ReferenceEquals(MeetingField, value))
                {
                    MeetingField = value;
                    RaisePropertyChanged("Meeting");
                }
            }
        }

        [DataMember(Order = 4)]
        public VotingTemplate VotingTemplate
        {
            get { return VotingTemplateField; }
            set
            {
                if (!ReferenceEquals(VotingTemplateField, value))
                {
                    VotingTemplateField = value;
                    RaisePropertyChanged("VotingTemplate");
                }
            }
        }
    }
}
