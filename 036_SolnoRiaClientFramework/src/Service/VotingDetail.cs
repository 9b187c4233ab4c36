using SolnoRia.DataAccess;
using System;
using System.Runtime.Serialization;
using SolnoRia.ClientFramework.Model.Voting;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "VotingDetail", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class VotingDetail : EntityObject
    {
        private int? _seatNumber;

        [OptionalField]
        private ObjectState CoCoSEditStateField;

        [OptionalField]
        private int IdField;

        [OptionalField]
        private int SystemUnitIdField;

        [OptionalField]
        private bool? IsAuthorityVoteField;

        [OptionalField]
        private int? AuthorityByUserIdField;

        [OptionalField]
        private double WeightField;

        [OptionalField]
        private DateTime VoteTimeField;

        [OptionalField]
        private VotingAgendaItem VotingAgendaItemField;

        [OptionalField]
        private VotingOption VotedOptionField;

        [OptionalField]
        private MeetingUser VoteUserField;

        public int? SeatNumber
        {
            get
            {
                return _seatNumber;
            }
            set
            {
                if (_seatNumber.HasValue && _seatNumber.Equals(value)) return;
                _seatNumber = value;
                RaisePropertyChanged("SeatNumber");
            }
        }

        [DataMember]
        public ObjectState CoCoSEditState
        {
            get { return CoCoSEditStateField; }
            set
            {
                if (!CoCoSEditStateField.Equals(value))
                {
                    CoCoSEditStateField = value;
                    RaisePropertyChanged("CoCoSEditState");
                }
            }
        }

        [DataMember]
        public int Id
        {
            get { return IdField; }
            set
            {
                if (!IdField.Equals(value))
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public int SystemUnitId
        {
            get { return SystemUnitIdField; }
            set
            {
                if (!SystemUnitIdField.Equals(value))
                {
                    SystemUnitIdField = value;
                    RaisePropertyChanged("SystemUnitId");
                }
            }
        }

        [DataMember(Order = 3)]
        public bool? IsAuthorityVote
        {
            get { return IsAuthorityVoteField; }
            set
            {
                if (!IsAuthorityVoteField.Equals(value))
                {
                    IsAuthorityVoteField = value;
                    RaisePropertyChanged("IsAuthorityVote");
                }
            }
        }

        [DataMember(Order = 4)]
        public int? AuthorityByUserId
        {
            get { return AuthorityByUserIdField; }
            set
            {
                if (!AuthorityByUserIdField.Equals(value))
                {
                    AuthorityByUserIdField = value;
                    RaisePropertyChanged("AuthorityByUserId");
                }
            }
        }

        [DataMember(Order = 5)]
        public double Weight
        {
            get { return WeightField; }
            set
            {
                if (!WeightField.Equals(value))
                {
                    WeightField = value;
                    RaisePropertyChanged("Weight");
                }
            }
        }

        [DataMember(Order = 6)]
        public DateTime VoteTime
        {
            get { return VoteTimeField; }
            set
            {
                if (!VoteTimeField.Equals(value))
                {
                    VoteTimeField = value;
                    RaisePropertyChanged("VoteTime");
                }
            }
        }

        [DataMember(Order = 7)]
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

        [DataMember(Order = 8)]
        public VotingOption VotedOption
        {
            get { return VotedOptionField; }
            set
            {
                if (!object.ReferenceEquals(VotedOptionField, value))
                {
                    VotedOptionField = value;
                    RaisePropertyChanged("VotedOption");
                }
            }
        }

        [DataMember(Order = 9)]
        public MeetingUser VoteUser
        {
            get { return VoteUserField; }
            set
            {
                if (!object.ReferenceEquals(VoteUserField, value))
                {
                    VoteUserField = value;
                    RaisePropertyChanged("VoteUser");
                }
            }
        }
    }
}
