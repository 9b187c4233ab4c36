using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using SolnoRia.ClientFramework.Model.Voting;
namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "VotingAgendaTimeSettings", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess")]
    public class VotingAgendaTimeSettings : SpeechTimeSettings
    {
        [OptionalField]
        private VotingAgendaItem VotingAgendaItemField;

        [OptionalField]
        private ObservableCollection<Meeting> MeetingsField;

        [OptionalField]
        private VotingTemplate VotingTemplateField;

        public bool IgnorPropertyChanged { get; set; }

        public override SpeechTimeSettings Copy(SpeechTimeSettings settings)
        {
            IgnorPropertyChanged = true;

            base.Copy(settings);

            IgnorPropertyChanged = false;

            return this;
        }

        [DataMember]
        public VotingAgendaItem VotingAgendaItem
        {
            get { return VotingAgendaItemField; }
            set
            {
                if (!object.ReferenceEquals(VotingAgendaItemField, value))
                {
                    VotingAgendaItemField = value;
                    RaisePropertyChanged("VotingAgendaItem");
                }
            }
        }

        [DataMember(Order = 1)]
        public ObservableCollection<Meeting> Meetings
        {
            get { return MeetingsField; }
            set
            {
                if (!object.ReferenceEquals(MeetingsField, value))
                {
                    MeetingsField = value;
                    RaisePropertyChanged("Meetings");
                }
            }
        }

        [DataMember(Order = 2)]
        public VotingTemplate VotingTemplate
        {
            get { return VotingTemplateField; }
            set
            {
                if (!object.ReferenceEquals(VotingTemplateField, value))
                {
                    VotingTemplateField = value;
                    RaisePropertyChanged("VotingTemplate");
                }
            }
        }
    }
}
