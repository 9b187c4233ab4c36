using SolnoRia.DataAccess;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "VotingAgendaItemResult", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class VotingAgendaItemResult : EntityObject
    {
        [OptionalField]
        private ObjectState CoCoSEditStateField;

        [OptionalField]
        private int IdField;

        [OptionalField]
        private string MessageField;

        [OptionalField]
        private bool? IsHungVotingField;

        [OptionalField]
        private VotingAgendaItem VotingAgendaItemField;

        [OptionalField]
        private VotingWeight TotalField;

        [OptionalField]
        private VotingWeight VotedField;

        [OptionalField]
        private VotingWeight NotVotedField;

        [OptionalField]
        private VotingOption VotingResultOptionField;

        [OptionalField]
        private ObservableCollection<VotingOptionVoteDetail> VotingOptionVoteDetailsField;

        [OptionalField]
        private AuthorityAssigned AuthorityAssignedField;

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
        public string Message
        {
            get { return MessageField; }
            set
            {
                if (ReferenceEquals(MessageField, value)) return;
                MessageField = value;
                RaisePropertyChanged("Message");
            }
        }

        [DataMember(Order = 3)]
        public bool? IsHungVoting
        {
            get { return IsHungVotingField; }
            set
            {
                if (IsHungVotingField.Equals(value)) return;
                IsHungVotingField = value;
                RaisePropertyChanged("IsHungVoting");
            }
        }

        [DataMember(Order = 4)]
        public VotingAgendaItem VotingAgendaItem
        {
            get { return VotingAgendaItemField; }
            set
            {
                if (ReferenceEquals(VotingAgendaItemField, value)) return;
                VotingAgendaItemField = value;
                RaisePropertyChanged("VotingAgendaItem");
            }
        }

        [DataMember(Order = 5)]
        public VotingWeight Total
        {
            get { return TotalField; }
            set
            {
                if (ReferenceEquals(TotalField, value)) return;
                TotalField = value;
                RaisePropertyChanged("Total");
            }
        }

        [DataMember(Order = 6)]
        public VotingWeight Voted
        {
            get { return VotedField; }
            set
            {
                if (ReferenceEquals(VotedField, value)) return;
                VotedField = value;
                RaisePropertyChanged("Voted");
            }
        }

        [DataMember(Order = 7)]
        public VotingWeight NotVoted
        {
            get { return NotVotedField; }
            set
            {
                if (ReferenceEquals(NotVotedField, value)) return;
                NotVotedField = value;
                RaisePropertyChanged("NotVoted");
            }
        }

        [DataMember(Order = 8)]
        public VotingOption VotingResultOption
        {
            get { return VotingResultOptionField; }
            set
            {
                if (ReferenceEquals(VotingResultOptionField, value)) return;
                VotingResultOptionField = value;
                RaisePropertyChanged("VotingResultOption");
            }
        }

        [DataMember(Order = 9)]
        public ObservableCollection<VotingOptionVoteDetail> VotingOptionVoteDetails
        {
            get { return VotingOptionVoteDetailsField; }
            set
            {
                if (ReferenceEquals(VotingOptionVoteDetailsField, value)) return;
                VotingOptionVoteDetailsField = value;
                RaisePropertyChanged("VotingOptionVoteDetails");
            }
        }

        [DataMember(Order = 10)]
        public AuthorityAssigned AuthorityAssigned
        {
            get { return AuthorityAssignedField; }
            set
            {
                if (ReferenceEquals(AuthorityAssignedField, value)) return;
                AuthorityAssignedField = value;
                RaisePropertyChanged("AuthorityAssigned");
            }
        }
    }
}
