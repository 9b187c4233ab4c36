namespace SolnoRia.ClientFramework.EventPublisher {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VotingDetail", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class VotingDetail : SolnoRia.ClientFramework.EventPublisher.EntityObject {
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int SystemUnitIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<bool> IsAuthorityVoteField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<int> AuthorityByUserIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private double WeightField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime VoteTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.ClientFramework.EventPublisher.VotingAgendaItem VotingAgendaItemField;
        
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.ClientFramework.EventPublisher.VotingOption VotedOptionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.DataAccess.MeetingUser VoteUserField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SolnoRia.DataAccess.ObjectState CoCoSEditState {
            get {
                return this.CoCoSEditStateField;
            }
            set {
                if ((this.CoCoSEditStateField.Equals(value) != true)) {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SystemUnitId {
            get {
                return this.SystemUnitIdField;
            }
            set {
                if ((this.SystemUnitIdField.Equals(value) != true)) {
                    this.SystemUnitIdField = value;
                    this.RaisePropertyChanged("SystemUnitId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<bool> IsAuthorityVote {
            get {
                return this.IsAuthorityVoteField;
            }
            set {
                if ((this.IsAuthorityVoteField.Equals(value) != true)) {
                    this.IsAuthorityVoteField = value;
                    this.RaisePropertyChanged("IsAuthorityVote");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<int> AuthorityByUserId {
            get {
                return this.AuthorityByUserIdField;
            }
            set {
                if ((this.AuthorityByUserIdField.Equals(value) != true)) {
                    this.AuthorityByUserIdField = value;
                    this.RaisePropertyChanged("AuthorityByUserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double Weight {
            get {
                return this.WeightField;
            }
            set {
                if ((this.WeightField.Equals(value) != true)) {
                    this.WeightField = value;
                    this.RaisePropertyChanged("Weight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.DateTime VoteTime {
            get {
                return this.VoteTimeField;
            }
            set {
                if ((this.VoteTimeField.Equals(value) != true)) {
                    this.VoteTimeField = value;
                    this.RaisePropertyChanged("VoteTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public SolnoRia.ClientFramework.EventPublisher.VotingAgendaItem VotingAgendaItem {
            get {
                return this.VotingAgendaItemField;
            }
            set {
                if ((object.ReferenceEquals(this.VotingAgendaItemField, value) != true)) {
                    this.VotingAgendaItemField = value;
                    this.RaisePropertyChanged("VotingAgendaItem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public SolnoRia.ClientFramework.EventPublisher.VotingOption VotedOption {
            get {
                return this.VotedOptionField;
            }
            set {
                if ((object.ReferenceEquals(this.VotedOptionField, value) != true)) {
                    this.VotedOptionField = value;
                    this.RaisePropertyChanged("VotedOption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public SolnoRia.DataAccess.MeetingUser VoteUser {
            get {
                return this.VoteUserField;
            }
            set {
                if ((object.ReferenceEquals(this.VoteUserField, value) != true)) {
                    this.VoteUserField = value;
                    this.RaisePropertyChanged("VoteUser");
                }
            }
        }
    }
}
