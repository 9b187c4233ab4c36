using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "VoteUnit", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class VoteUnit : Unit
    {
        private VoteState _VoteState;

        public VoteState VoteState
        {
            get { return _VoteState; }
            set
            {
                if (_VoteState == value) return;
                _VoteState = value;
                RaisePropertyChanged("VoteState");
            }
        }

        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            VoteState = VoteState.Ok;
        }
    }
}
