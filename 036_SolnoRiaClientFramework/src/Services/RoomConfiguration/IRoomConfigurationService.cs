using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;
using System.ComponentModel;

namespace SolnoRia.ClientFramework.Services.RoomConfiguration
{
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnicosTabConfiguration", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class UnicosTabConfiguration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.Services.RoomConfiguration.UnicosTab TabField;
        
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
        public bool Show {
            get {
                return this.ShowField;
            }
            set {
                if ((this.ShowField.Equals(value) != true)) {
                    this.ShowField = value;
                    this.RaisePropertyChanged("Show");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SolnoRia.ClientFramework.Services.RoomConfiguration.UnicosTab Tab {
            get {
                return this.TabField;
            }
            set {
                if ((this.TabField.Equals(value) != true)) {
                    this.TabField = value;
                    this.RaisePropertyChanged("Tab");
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
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SeatSensitivityOffset", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class SeatSensitivityOffset : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SeatNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SensitivityOffsetField;
        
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
        public int SeatNumber {
            get {
                return this.SeatNumberField;
            }
            set {
                if ((this.SeatNumberField.Equals(value) != true)) {
                    this.SeatNumberField = value;
                    this.RaisePropertyChanged("SeatNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RoomConfiguration", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class RoomConfiguration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ChairpersonShowReplyListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ChairpersonShowRequestListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ChairpersonShowSpeakerListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DelegateShowReplyListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DelegateShowRequestListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DelegateShowSpeakerListField;
        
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
        public bool ChairpersonShowReplyList {
            get {
                return this.ChairpersonShowReplyListField;
            }
            set {
                if ((this.ChairpersonShowReplyListField.Equals(value) != true)) {
                    this.ChairpersonShowReplyListField = value;
                    this.RaisePropertyChanged("ChairpersonShowReplyList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ChairpersonShowRequestList {
            get {
                return this.ChairpersonShowRequestListField;
            }
            set {
                if ((this.ChairpersonShowRequestListField.Equals(value) != true)) {
                    this.ChairpersonShowRequestListField = value;
                    this.RaisePropertyChanged("ChairpersonShowRequestList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ChairpersonShowSpeakerList {
            get {
                return this.ChairpersonShowSpeakerListField;
            }
            set {
                if ((this.ChairpersonShowSpeakerListField.Equals(value) != true)) {
                    this.ChairpersonShowSpeakerListField = value;
                    this.RaisePropertyChanged("ChairpersonShowSpeakerList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DelegateShowReplyList {
            get {
                return this.DelegateShowReplyListField;
            }
            set {
                if ((this.DelegateShowReplyListField.Equals(value) != true)) {
                    this.DelegateShowReplyListField = value;
                    this.RaisePropertyChanged("DelegateShowReplyList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DelegateShowRequestList {
            get {
                return this.DelegateShowRequestListField;
            }
            set {
                if ((this.DelegateShowRequestListField.Equals(value) != true)) {
                    this.DelegateShowRequestListField = value;
                    this.RaisePropertyChanged("DelegateShowRequestList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DelegateShowSpeakerList {
            get {
                return this.DelegateShowSpeakerListField;
            }
            set {
                if ((this.DelegateShowSpeakerListField.Equals(value) != true)) {
                    this.DelegateShowSpeakerListField = value;
                    this.RaisePropertyChanged("DelegateShowSpeakerList");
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

namespace SolnoRia.ClientFramework.Services.RoomConfiguration {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RoomConfigurationServiceClient : System.ServiceModel.ClientBase<IRoomConfigurationService>, IRoomConfigurationService {
        
        public RoomConfigurationServiceClient() {
        }
        
        public RoomConfigurationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RoomConfigurationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RoomConfigurationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RoomConfigurationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void ChangeDesksPerBooth(int desksPerBooth) {
            base.Channel.ChangeDesksPerBooth(desksPerBooth);
        }
        
        public System.Threading.Tasks.Task ChangeDesksPerBoothAsync(int desksPerBooth) {
            return base.Channel.ChangeDesksPerBoothAsync(desksPerBooth);
        }
        
        public void ChangeSeatPriority(int seatId, SolnoRia.ClientFramework.Services.RoomConfiguration.SeatPriority priority) {
            base.Channel.ChangeSeatPriority(seatId, priority);
        }
        
        public System.Threading.Tasks.Task ChangeSeatPriorityAsync(int seatId, SolnoRia.ClientFramework.Services.RoomConfiguration.SeatPriority priority) {
            return base.Channel.ChangeSeatPriorityAsync(seatId, priority);
        }
        
        public SolnoRia.ClientFramework.Services.RoomConfiguration.Room GetRoom() {
            return base.Channel.GetRoom();
        }
        
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Services.RoomConfiguration.Room> GetRoomAsync() {
            return base.Channel.GetRoomAsync();
        }
        
        public void MoveNodeToBooth(int nodeId, int booth, int desk) {
            base.Channel.MoveNodeToBooth(nodeId, booth, desk);
        }
        
        public System.Threading.Tasks.Task MoveNodeToBoothAsync(int nodeId, int booth, int desk) {
            return base.Channel.MoveNodeToBoothAsync(nodeId, booth, desk);
        }
        
        public void RemoveNodeFromBooth(int nodeId) {
            base.Channel.RemoveNodeFromBooth(nodeId);
        }
        
        public System.Threading.Tasks.Task RemoveNodeFromBoothAsync(int nodeId) {
            return base.Channel.RemoveNodeFromBoothAsync(nodeId);
        }
        
        public byte[] GetDefaultNameplate() {
            return base.Channel.GetDefaultNameplate();
        }
        
        public System.Threading.Tasks.Task<byte[]> GetDefaultNameplateAsync() {
            return base.Channel.GetDefaultNameplateAsync();
        }
        
        public void SaveDefaultNameplate(byte[] data) {
            base.Channel.SaveDefaultNameplate(data);
        }
        
        public System.Threading.Tasks.Task SaveDefaultNameplateAsync(byte[] data) {
            return base.Channel.SaveDefaultNameplateAsync(data);
        }
        
        public void RemoveDefaultNameplate() {
            base.Channel.RemoveDefaultNameplate();
        }
        
        public System.Threading.Tasks.Task RemoveDefaultNameplateAsync() {
            return base.Channel.RemoveDefaultNameplateAsync();
        }
        
        public int GetDesksPerBooth() {
            return base.Channel.GetDesksPerBooth();
        }
        
        public System.Threading.Tasks.Task<int> GetDesksPerBoothAsync() {
            return base.Channel.GetDesksPerBoothAsync();
        }
        
        public SolnoRia.ClientFramework.Services.RoomConfiguration.UnicosInterfaceLanguage[] GetUnicosInterfaceLanguages() {
            return base.Channel.GetUnicosInterfaceLanguages();
        }
        
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Services.RoomConfiguration.UnicosInterfaceLanguage[]> GetUnicosInterfaceLanguagesAsync() {
            return base.Channel.GetUnicosInterfaceLanguagesAsync();
        }
        
        public SolnoRia.ClientFramework.Services.RoomConfiguration.UnicosInterfaceLanguage GetSelectedUnicosInterfaceLanguage() {
            return base.Channel.GetSelectedUnicosInterfaceLanguage();
        }
        
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Services.RoomConfiguration.UnicosInterfaceLanguage> GetSelectedUnicosInterfaceLanguageAsync() {
            return base.Channel.GetSelectedUnicosInterfaceLanguageAsync();
        }
        
        public void SaveUnicosInterfaceLanguage(int id) {
            base.Channel.SaveUnicosInterfaceLanguage(id);
        }
        
        public System.Threading.Tasks.Task SaveUnicosInterfaceLanguageAsync(int id) {
            return base.Channel.SaveUnicosInterfaceLanguageAsync(id);
        }
        
        public SolnoRia.ClientFramework.Services.RoomConfiguration.UnicosTabConfiguration[] GetUnicosTabConfigurations() {
            return base.Channel.GetUnicosTabConfigurations();
        }
        
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Services.RoomConfiguration.UnicosTabConfiguration[]> GetUnicosTabConfigurationsAsync() {
            return base.Channel.GetUnicosTabConfigurationsAsync();
        }
        
        public void ChangeUnicosTabConfiguration(SolnoRia.ClientFramework.Services.RoomConfiguration.UnicosTabConfiguration c) {
            base.Channel.ChangeUnicosTabConfiguration(c);
        }
        
        public System.Threading.Tasks.Task ChangeUnicosTabConfigurationAsync(SolnoRia.ClientFramework.Services.RoomConfiguration.UnicosTabConfiguration c) {
            return base.Channel.ChangeUnicosTabConfigurationAsync(c);
        }
        
        public void ChangeSeatSensitivityOffset(int nodeId, int sensitivityOffset) {
            base.Channel.ChangeSeatSensitivityOffset(nodeId, sensitivityOffset);
        }
        
        public System.Threading.Tasks.Task ChangeSeatSensitivityOffsetAsync(int nodeId, int sensitivityOffset) {
            return base.Channel.ChangeSeatSensitivityOffsetAsync(nodeId, sensitivityOffset);
        }
        
        public void ChangeSeatCapability(int seatNumber, SolnoRia.ClientFramework.Services.RoomConfiguration.SeatCapability seatCapability, bool enabled) {
            base.Channel.ChangeSeatCapability(seatNumber, seatCapability, enabled);
        }
        
        public System.Threading.Tasks.Task ChangeSeatCapabilityAsync(int seatNumber, SolnoRia.ClientFramework.Services.RoomConfiguration.SeatCapability seatCapability, bool enabled) {
            return base.Channel.ChangeSeatCapabilityAsync(seatNumber, seatCapability, enabled);
        }
        
        public SolnoRia.ClientFramework.Services.RoomConfiguration.SeatSensitivityOffset[] GetSeatSensitivityOffsets() {
            return base.Channel.GetSeatSensitivityOffsets();
        }
        
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Services.RoomConfiguration.SeatSensitivityOffset[]> GetSeatSensitivityOffsetsAsync() {
            return base.Channel.GetSeatSensitivityOffsetsAsync();
        }
        
        public SolnoRia.ClientFramework.Services.RoomConfiguration.RoomConfiguration GetRoomConfiguration() {
            return base.Channel.GetRoomConfiguration();
        }
        
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Services.RoomConfiguration.RoomConfiguration> GetRoomConfigurationAsync() {
            return base.Channel.GetRoomConfigurationAsync();
        }
        
        public void SaveRoomConfiguration(SolnoRia.ClientFramework.Services.RoomConfiguration.RoomConfiguration configuration) {
            base.Channel.SaveRoomConfiguration(configuration);
        }
        
        public System.Threading.Tasks.Task SaveRoomConfigurationAsync(SolnoRia.ClientFramework.Services.RoomConfiguration.RoomConfiguration configuration) {
            return base.Channel.SaveRoomConfigurationAsync(configuration);
        }
    }
}
