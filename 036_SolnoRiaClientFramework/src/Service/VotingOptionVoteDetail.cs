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
    [DataContract(Name = "VotingOptionVoteDetail", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class VotingOptionVoteDetail : EntityObject
    {
        [OptionalField]
        private ObjectState CoCoSEditStateField;

        [OptionalField]
        private int IdField;

        [OptionalField]
        private VotingWeight VotingWeightField;

        [OptionalField]
        private VotingOption VotingOptionField;

        [OptionalField]
        private VotingAgendaItemResult VotingAgendaItemResultField;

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
        public VotingWeight VotingWeight
        {
            get { return VotingWeightField; }
            set
            {
                if (ReferenceEquals(VotingWeightField, value)) return;
                VotingWeightField = value;
                RaisePropertyChanged("VotingWeight");
            }
        }

        [DataMember(Order = 3)]
        public VotingOption VotingOption
        {
            get { return VotingOptionField; }
            set
            {
                if (ReferenceEquals(VotingOptionField, value)) return;
                VotingOptionField = value;
                RaisePropertyChanged("VotingOption");
            }
        }

        [DataMember(Order = 4)]
        public VotingAgendaItemResult VotingAgendaItemResult
        {
            get { return VotingAgendaItemResultField; }
            set
            {
                if (ReferenceEquals(VotingAgendaItemResultField, value)) return;
                VotingAgendaItemResultField = value;
                RaisePropertyChanged("VotingAgendaItemResult");
            }
        }
    }
}
