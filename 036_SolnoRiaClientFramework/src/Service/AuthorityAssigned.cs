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
    [DataContract(Name = "AuthorityAssigned", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class AuthorityAssigned : EntityObject
    {
        [OptionalField]
        private ObjectState CoCoSEditStateField;

        [OptionalField]
        private int IdField;

        [OptionalField]
        private int PresentField;

        [OptionalField]
        private int votedField;

        [OptionalField]
        private int RegisterField;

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
        public int Present
        {
            get { return PresentField; }
            set
            {
                if (PresentField.Equals(value)) return;
                PresentField = value;
                RaisePropertyChanged("Present");
            }
        }

        [DataMember]
        public int voted
        {
            get { return votedField; }
            set
            {
                if (votedField.Equals(value)) return;
                votedField = value;
                RaisePropertyChanged("voted");
            }
        }

        [DataMember(Order = 4)]
        public int Register
        {
            get { return RegisterField; }
            set
            {
                if (RegisterField.Equals(value)) return;
                RegisterField = value;
                RaisePropertyChanged("Register");
            }
        }

        [DataMember(Order = 5)]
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
