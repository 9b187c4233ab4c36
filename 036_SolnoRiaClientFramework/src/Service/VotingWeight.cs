using SolnoRia.DataAccess;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "VotingWeight", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class VotingWeight : EntityObject
    {
        [OptionalField]
        private ObjectState CoCoSEditStateField;

        [OptionalField]
        private int IdField;

        [OptionalField]
        private int CountField;

        [OptionalField]
        private double WeightField;

        [OptionalField]
        private VotingAgendaItemResult VotingAgendaItemResult_TotalField;

        [OptionalField]
        private VotingAgendaItemResult VotingAgendaItemResult_VotedField;

        [OptionalField]
        private VotingAgendaItemResult VotingAgendaItemResult_NotVotedField;

        [OptionalField]
        private VotingOptionVoteDetail VotingOptionVoteDetailField;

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

        [DataMember(Order = 2)]
        public int Count
        {
            get { return CountField; }
            set
            {
                if (CountField.Equals(value)) return;
                CountField = value;
                RaisePropertyChanged("Count");
            }
        }

        [DataMember(Order = 3)]
        public double Weight
        {
            get { return WeightField; }
            set
            {
                if (WeightField.Equals(value)) return;
                WeightField = value;
                RaisePropertyChanged("Weight");
            }
        }

        [DataMember(Order = 4)]
        public VotingAgendaItemResult VotingAgendaItemResult_Total
        {
            get { return VotingAgendaItemResult_TotalField; }
            set
            {
                if (ReferenceEquals(VotingAgendaItemResult_TotalField, value)) return;
                VotingAgendaItemResult_TotalField = value;
                RaisePropertyChanged("VotingAgendaItemResult_Total");
            }
        }

        [DataMember(Order = 5)]
        public VotingAgendaItemResult VotingAgendaItemResult_Voted
        {
            get { return VotingAgendaItemResult_VotedField; }
            set
            {
                if (ReferenceEquals(VotingAgendaItemResult_VotedField, value)) return;
                VotingAgendaItemResult_VotedField = value;
                RaisePropertyChanged("VotingAgendaItemResult_Voted");
            }
        }

        [DataMember(Order = 6)]
        public VotingAgendaItemResult VotingAgendaItemResult_NotVoted
        {
            get { return VotingAgendaItemResult_NotVotedField; }
            set
            {
                if (ReferenceEquals(VotingAgendaItemResult_NotVotedField, value)) return;
                VotingAgendaItemResult_NotVotedField = value;
                RaisePropertyChanged("VotingAgendaItemResult_NotVoted");
            }
        }

        [DataMember(Order = 7)]
        public VotingOptionVoteDetail VotingOptionVoteDetail
        {
            get { return VotingOptionVoteDetailField; }
            set
            {
                if (ReferenceEquals(VotingOptionVoteDetailField, value)) return;
                VotingOptionVoteDetailField = value;
                RaisePropertyChanged("VotingOptionVoteDetail");
            }
        }
    }
}
