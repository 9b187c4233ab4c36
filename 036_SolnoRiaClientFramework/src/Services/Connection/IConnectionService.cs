using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;
using System.ComponentModel;

namespace SolnoRia.ClientFramework.Services.Connection
{
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemStatus", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Models")]
    public class SystemStatus : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCentralUnitConnectedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDatabaseConnectedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSystemReadyField;
        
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
        public bool IsCentralUnitConnected {
            get {
                return this.IsCentralUnitConnectedField;
            }
            set {
                if ((this.IsCentralUnitConnectedField.Equals(value) != true)) {
                    this.IsCentralUnitConnectedField = value;
                    this.RaisePropertyChanged("IsCentralUnitConnected");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDatabaseConnected {
            get {
                return this.IsDatabaseConnectedField;
            }
            set {
                if ((this.IsDatabaseConnectedField.Equals(value) != true)) {
                    this.IsDatabaseConnectedField = value;
                    this.RaisePropertyChanged("IsDatabaseConnected");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSystemReady {
            get {
                return this.IsSystemReadyField;
            }
            set {
                if ((this.IsSystemReadyField.Equals(value) != true)) {
                    this.IsSystemReadyField = value;
                    this.RaisePropertyChanged("IsSystemReady");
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

namespace SolnoRia.ClientFramework.Services.Connection {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ConnectionServiceClient : System.ServiceModel.ClientBase<SolnoRia.ClientFramework.Services.Connection.IConnectionService>, SolnoRia.ClientFramework.Services.Connection.IConnectionService {
        
        public ConnectionServiceClient() {
        }
        
        public ConnectionServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ConnectionServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConnectionServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConnectionServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public SolnoRia.ClientFramework.Services.Connection.SystemStatus GetSystemStatus() {
            return base.Channel.GetSystemStatus();
        }
        
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Services.Connection.SystemStatus> GetSystemStatusAsync() {
            return base.Channel.GetSystemStatusAsync();
        }
        
        public string GetRoomName() {
            return base.Channel.GetRoomName();
        }
        
        public System.Threading.Tasks.Task<string> GetRoomNameAsync() {
            return base.Channel.GetRoomNameAsync();
        }
    }
}
