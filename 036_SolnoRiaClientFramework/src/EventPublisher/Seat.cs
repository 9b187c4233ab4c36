namespace SolnoRia.ClientFramework.EventPublisher {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Seat", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class Seat : SolnoRia.DataAccess.RoomNode {
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.UnitLoginState SeatLoginStateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int SpeakPriorityField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<int> NumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int SensitivityOffsetField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Unit> UnitsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MeetingUser> MeetingUsersField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.SeatSpeechTimeSettings> SeatSpeechTimeSettingsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SolnoRia.UnitLoginState SeatLoginState {
            get {
                return this.SeatLoginStateField;
            }
            set {
                if ((this.SeatLoginStateField.Equals(value) != true)) {
                    this.SeatLoginStateField = value;
                    this.RaisePropertyChanged("SeatLoginState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SpeakPriority {
            get {
                return this.SpeakPriorityField;
            }
            set {
                if ((this.SpeakPriorityField.Equals(value) != true)) {
                    this.SpeakPriorityField = value;
                    this.RaisePropertyChanged("SpeakPriority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<int> Number {
            get {
                return this.NumberField;
            }
            set {
                if ((this.NumberField.Equals(value) != true)) {
                    this.NumberField = value;
                    this.RaisePropertyChanged("Number");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int SensitivityOffset {
            get {
                return this.SensitivityOffsetField;
            }
            set {
                if ((this.SensitivityOffsetField.Equals(value) != true)) {
                    this.SensitivityOffsetField = value;
                    this.RaisePropertyChanged("SensitivityOffset");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Unit> Units {
            get {
                return this.UnitsField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitsField, value) != true)) {
                    this.UnitsField = value;
                    this.RaisePropertyChanged("Units");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.MeetingUser> MeetingUsers {
            get {
                return this.MeetingUsersField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingUsersField, value) != true)) {
                    this.MeetingUsersField = value;
                    this.RaisePropertyChanged("MeetingUsers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.EventPublisher.SeatSpeechTimeSettings> SeatSpeechTimeSettings {
            get {
                return this.SeatSpeechTimeSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SeatSpeechTimeSettingsField, value) != true)) {
                    this.SeatSpeechTimeSettingsField = value;
                    this.RaisePropertyChanged("SeatSpeechTimeSettings");
                }
            }
        }
    }
}
