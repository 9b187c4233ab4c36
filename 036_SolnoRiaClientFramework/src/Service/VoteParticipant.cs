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
    [DataContract(Name = "VoteParticipant", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class VoteParticipant : EntityObject
    {
        [OptionalField]
        private ObjectState CoCoSEditStateField;

        [OptionalField]
        private int IdField;

        [OptionalField]
        private int VotingAgendaItemIdField;

        [OptionalField]
        private int? SeatNumberField;

        [OptionalField]
        private bool IsPresentField;

        [OptionalField]
        private bool IsQuorumPresentField;

        [OptionalField]
        private int? MeetingUserIdField;

        [OptionalField]
        private MeetingUser MeetingUserField;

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
        public int VotingAgendaItemId
        {
            get { return VotingAgendaItemIdField; }
            set
            {
                if (VotingAgendaItemIdField.Equals(value)) return;
                VotingAgendaItemIdField = value;
                RaisePropertyChanged("VotingAgendaItemId");
            }
        }

        [DataMember(Order = 3)]
        public int? SeatNumber
        {
            get { return SeatNumberField; }
            set
            {
                if (SeatNumberField.Equals(value)) return;
                SeatNumberField = value;
                RaisePropertyChanged("SeatNumber");
            }
        }

        [DataMember(Order = 4)]
        public bool IsPresent
        {
            get { return IsPresentField; }
            set
            {
                if (IsPresentField.Equals(value)) return;
                IsPresentField = value;
                RaisePropertyChanged("IsPresent");
            }
        }

        [DataMember(Order = 5)]
        public bool IsQuorumPresent
        {
            get { return IsQuorumPresentField; }
            set
            {
                if (IsQuorumPresentField.Equals(value)) return;
                IsQuorumPresentField = value;
                RaisePropertyChanged("IsQuorumPresent");
            }
        }

        [DataMember(Order = 6)]
        public int? MeetingUserId
        {
            get { return MeetingUserIdField; }
            set
            {
                if (MeetingUserIdField.Equals(value)) return;
                MeetingUserIdField = value;
                RaisePropertyChanged("MeetingUserId");
            }
        }

        [DataMember(Order = 7)]
        public MeetingUser MeetingUser
        {
            get { return MeetingUserField; }
            set
            {
                if (ReferenceEquals(MeetingUserField, value)) return;
                MeetingUserField = value;
                RaisePropertyChanged("MeetingUser");
            }
        }
    }
}
