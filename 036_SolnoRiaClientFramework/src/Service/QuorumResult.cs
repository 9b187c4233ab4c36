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
    [DataContract(Name = "QuorumResult", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class QuorumResult : EntityObject
    {
        [OptionalField]
        private ObjectState CoCoSEditStateField;

        [OptionalField]
        private int IdField;

        [OptionalField]
        private bool IsReachedField;

        [OptionalField]
        private int TotalField;

        [OptionalField]
        private int PresenceField;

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
        public bool IsReached
        {
            get { return IsReachedField; }
            set
            {
                if (IsReachedField.Equals(value)) return;
                IsReachedField = value;
                RaisePropertyChanged("IsReached");
            }
        }

        [DataMember]
        public int Total
        {
            get { return TotalField; }
            set
            {
                if (TotalField.Equals(value)) return;
                TotalField = value;
                RaisePropertyChanged("Total");
            }
        }

        [DataMember(Order = 4)]
        public int Presence
        {
            get { return PresenceField; }
            set
            {
                if (PresenceField.Equals(value)) return;
                PresenceField = value;
                RaisePropertyChanged("Presence");
            }
        }
    }
}
