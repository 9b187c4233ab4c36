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
    [DataContract(Name = "AdvancedDelegateSpeechTimerSettings", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class AdvancedDelegateSpeechTimerSettings : AdvancedSpeechTimerSettings
    {
        [OptionalField]
        private int UserIdField;

        [OptionalField]
        private Guid TemplateIdField;

        [OptionalField]
        private bool ResetAfterTurnOffField;

        [OptionalField]
        private bool IndicationOnWarningField;

        [DataMember]
        public int UserId
        {
            get { return UserIdField; }
            set
            {
                if (UserIdField.Equals(value)) return;
                UserIdField = value;
                RaisePropertyChanged("UserId");
            }
        }

        [DataMember(Order = 1)]
        public Guid TemplateId
        {
            get { return TemplateIdField; }
            set
            {
                if (TemplateIdField.Equals(value)) return;
                TemplateIdField = value;
                RaisePropertyChanged("TemplateId");
            }
        }

        [DataMember(Order = 2)]
        public bool ResetAfterTurnOff
        {
            get { return ResetAfterTurnOffField; }
            set
            {
                if (ResetAfterTurnOffField.Equals(value)) return;
                ResetAfterTurnOffField = value;
                RaisePropertyChanged("ResetAfterTurnOff");
            }
        }

        [DataMember(Order = 3)]
        public bool IndicationOnWarning
        {
            get { return IndicationOnWarningField; }
            set
            {
                if (IndicationOnWarningField.Equals(value)) return;
                IndicationOnWarningField = value;
                RaisePropertyChanged("IndicationOnWarning");
            }
        }
    }
}
