namespace SolnoRia.Processor.Services.SystemHealth {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HealthIssue", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Models")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.Processor.Services.SystemHealth.UnitWentOffline))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.Processor.Services.SystemHealth.CentralUnitConnectionLost))]
    public class HealthIssue : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.Processor.Services.SystemHealth.ApplicationEvent OccurredEventField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.Processor.Services.SystemHealth.ApplicationEvent ResolvedEventField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SolnoRia.Processor.Services.SystemHealth.ApplicationEvent OccurredEvent {
            get {
                return this.OccurredEventField;
            }
            set {
                if ((object.ReferenceEquals(this.OccurredEventField, value) != true)) {
                    this.OccurredEventField = value;
                    this.RaisePropertyChanged("OccurredEvent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SolnoRia.Processor.Services.SystemHealth.ApplicationEvent ResolvedEvent {
            get {
                return this.ResolvedEventField;
            }
            set {
                if ((object.ReferenceEquals(this.ResolvedEventField, value) != true)) {
                    this.ResolvedEventField = value;
                    this.RaisePropertyChanged("ResolvedEvent");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace SolnoRia.Processor.Services.SystemHealth {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitStateChanged", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Events")]
    public class UnitStateChanged : SolnoRia.Processor.Services.SystemHealth.ApplicationEvent {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.Processor.Services.SystemHealth.Unit UnitField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SolnoRia.Processor.Services.SystemHealth.Unit Unit {
            get {
                return this.UnitField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitField, value) != true)) {
                    this.UnitField = value;
                    this.RaisePropertyChanged("Unit");
                }
            }
        }
    }
}

namespace SolnoRia.Processor.Services.SystemHealth {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CentralUnitConnectionChanged", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Events")]
    public class CentralUnitConnectionChanged : SolnoRia.Processor.Services.SystemHealth.ApplicationEvent {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsConnectedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsConnected {
            get {
                return this.IsConnectedField;
            }
            set {
                if ((this.IsConnectedField.Equals(value) != true)) {
                    this.IsConnectedField = value;
                    this.RaisePropertyChanged("IsConnected");
                }
            }
        }
    }
}
