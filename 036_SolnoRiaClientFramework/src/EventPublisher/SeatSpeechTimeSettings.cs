namespace SolnoRia.ClientFramework.EventPublisher {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SeatSpeechTimeSettings", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class SeatSpeechTimeSettings : SolnoRia.ClientFramework.EventPublisher.SpeechTimeSettings {
        [System.Runtime.Serialization.OptionalField()]
        private int MeetingIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsIndicateWarningOnMicrophoneField;
        
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.ClientFramework.EventPublisher.Seat SeatField;
        
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.ClientFramework.EventPublisher.Meeting MeetingField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MeetingId {
            get {
                return this.MeetingIdField;
            }
            set {
                if ((this.MeetingIdField.Equals(value) != true)) {
                    this.MeetingIdField = value;
                    this.RaisePropertyChanged("MeetingId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool IsIndicateWarningOnMicrophone {
            get {
                return this.IsIndicateWarningOnMicrophoneField;
            }
            set {
                if ((this.IsIndicateWarningOnMicrophoneField.Equals(value) != true)) {
                    this.IsIndicateWarningOnMicrophoneField = value;
                    this.RaisePropertyChanged("IsIndicateWarningOnMicrophone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public SolnoRia.ClientFramework.EventPublisher.Seat Seat {
            get {
                return this.SeatField;
            }
            set {
                if ((object.ReferenceEquals(this.SeatField, value) != true)) {
                    this.SeatField = value;
                    this.RaisePropertyChanged("Seat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public SolnoRia.ClientFramework.EventPublisher.Meeting Meeting {
            get {
                return this.MeetingField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingField, value) != true)) {
                    this.MeetingField = value;
                    this.RaisePropertyChanged("Meeting");
                }
            }
        }
    }
}
