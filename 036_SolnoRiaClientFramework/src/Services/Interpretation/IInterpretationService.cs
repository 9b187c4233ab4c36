namespace SolnoRia.ClientFramework.Services.Interpretation
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="InterpretationConfiguration", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    [SerializableAttribute()]
    public partial class InterpretationConfiguration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private int AudienceIndicationUpdateIntervalField;
        
        [OptionalFieldAttribute()]
        private LanguageChannel[] ChannelsField;
        
        [OptionalFieldAttribute()]
        private string DescriptionField;
        
        [OptionalFieldAttribute()]
        private InterpretationDeskConfiguration[] DeskConfigurationsField;
        
        [OptionalFieldAttribute()]
        private int IdField;
        
        [OptionalFieldAttribute()]
        private InterBoothInterpretationMode InterBoothInterpretationModeField;
        
        [OptionalFieldAttribute()]
        private IntraBoothConfiguration IntraBoothConfigurationField;
        
        [OptionalFieldAttribute()]
        private bool IsAudienceIndicationEnabledField;
        
        [OptionalFieldAttribute()]
        private bool IsLockedField;
        
        [OptionalFieldAttribute()]
        private bool IsSlowdownEnabledField;
        
        [OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(Name = "audienceIndicationUpdateInterval", Order = 6, IsRequired = true, EmitDefaultValue = true)]
        public int AudienceIndicationUpdateInterval {
            get {
                return this.AudienceIndicationUpdateIntervalField;
            }
            set {
                if ((this.AudienceIndicationUpdateIntervalField.Equals(value) != true)) {
                    this.AudienceIndicationUpdateIntervalField = value;
                    this.RaisePropertyChanged("AudienceIndicationUpdateInterval");
                }
            }
        }
        
        [DataMemberAttribute(Name = "channels", Order = 10, IsRequired = true, EmitDefaultValue = true)]
        public LanguageChannel[] Channels {
            get {
                return this.ChannelsField;
            }
            set {
                if ((object.ReferenceEquals(this.ChannelsField, value) != true)) {
                    this.ChannelsField = value;
                    this.RaisePropertyChanged("Channels");
                }
            }
        }
        
        [DataMemberAttribute(Name = "description", Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [DataMemberAttribute(Name = "deskConfigurations", Order = 11, IsRequired = true, EmitDefaultValue = true)]
        public InterpretationDeskConfiguration[] DeskConfigurations {
            get {
                return this.DeskConfigurationsField;
            }
            set {
                if ((object.ReferenceEquals(this.DeskConfigurationsField, value) != true)) {
                    this.DeskConfigurationsField = value;
                    this.RaisePropertyChanged("DeskConfigurations");
                }
            }
        }
        
        [DataMemberAttribute(Name = "id", Order = 1, IsRequired = true, EmitDefaultValue = true)]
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
        
        [DataMemberAttribute(Name = "interBoothInterpretationMode", Order = 8, IsRequired = true, EmitDefaultValue = true)]
        public InterBoothInterpretationMode InterBoothInterpretationMode {
            get {
                return this.InterBoothInterpretationModeField;
            }
            set {
                if ((this.InterBoothInterpretationModeField.Equals(value) != true)) {
                    this.InterBoothInterpretationModeField = value;
                    this.RaisePropertyChanged("InterBoothInterpretationMode");
                }
            }
        }
        
        [DataMemberAttribute(Name = "intraBoothConfiguration", Order = 7, IsRequired = true, EmitDefaultValue = true)]
        public IntraBoothConfiguration IntraBoothConfiguration {
            get {
                return this.IntraBoothConfigurationField;
            }
            set {
                if ((object.ReferenceEquals(this.IntraBoothConfigurationField, value) != true)) {
                    this.IntraBoothConfigurationField = value;
                    this.RaisePropertyChanged("IntraBoothConfiguration");
                }
            }
        }
        
        [DataMemberAttribute(Name = "isAudienceIndicationEnabled", Order = 5, IsRequired = true, EmitDefaultValue = true)]
        public bool IsAudienceIndicationEnabled {
            get {
                return this.IsAudienceIndicationEnabledField;
            }
            set {
                if ((this.IsAudienceIndicationEnabledField.Equals(value) != true)) {
                    this.IsAudienceIndicationEnabledField = value;
                    this.RaisePropertyChanged("IsAudienceIndicationEnabled");
                }
            }
        }
        
        [DataMemberAttribute(Name = "isLocked", Order = 4, IsRequired = true, EmitDefaultValue = true)]
        public bool IsLocked {
            get {
                return this.IsLockedField;
            }
            set {
                if ((this.IsLockedField.Equals(value) != true)) {
                    this.IsLockedField = value;
                    this.RaisePropertyChanged("IsLocked");
                }
            }
        }
        
        [DataMemberAttribute(Name = "isSlowdownEnabled", Order = 9, IsRequired = true, EmitDefaultValue = true)]
        public bool IsSlowdownEnabled {
            get {
                return this.IsSlowdownEnabledField;
            }
            set {
                if ((this.IsSlowdownEnabledField.Equals(value) != true)) {
                    this.IsSlowdownEnabledField = value;
                    this.RaisePropertyChanged("IsSlowdownEnabled");
                }
            }
        }
        
        [DataMemberAttribute(Name = "name", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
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
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="IntraBoothConfiguration", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    [SerializableAttribute()]
    public partial class IntraBoothConfiguration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private IntraBoothInterpretationMode InterpretationModeField;
        
        [OptionalFieldAttribute()]
        private bool IsMultipleChannelActivationAllowedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(Name = "interpretationMode", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public IntraBoothInterpretationMode InterpretationMode {
            get {
                return this.InterpretationModeField;
            }
            set {
                if ((this.InterpretationModeField.Equals(value) != true)) {
                    this.InterpretationModeField = value;
                    this.RaisePropertyChanged("InterpretationMode");
                }
            }
        }
        
        [DataMemberAttribute(Name = "isMultipleChannelActivationAllowed", Order = 1, IsRequired = true, EmitDefaultValue = true)]
        public bool IsMultipleChannelActivationAllowed {
            get {
                return this.IsMultipleChannelActivationAllowedField;
            }
            set {
                if ((this.IsMultipleChannelActivationAllowedField.Equals(value) != true)) {
                    this.IsMultipleChannelActivationAllowedField = value;
                    this.RaisePropertyChanged("IsMultipleChannelActivationAllowed");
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
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="LanguageChannel", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    [SerializableAttribute()]
    public partial class LanguageChannel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private bool AutoFloorField;
        
        [OptionalFieldAttribute()]
        private int[] BoothsField;
        
        [OptionalFieldAttribute()]
        private string DisplayTextField;
        
        [OptionalFieldAttribute()]
        private bool IsRecordedField;
        
        [OptionalFieldAttribute()]
        private string LanguageField;
        
        [OptionalFieldAttribute()]
        private int OrderField;
        
        [OptionalFieldAttribute()]
        private LanguageChannelAudioRoutingMode RoutingModeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(Name = "autoFloor", Order = 6, IsRequired = true, EmitDefaultValue = true)]
        public bool AutoFloor {
            get {
                return this.AutoFloorField;
            }
            set {
                if ((this.AutoFloorField.Equals(value) != true)) {
                    this.AutoFloorField = value;
                    this.RaisePropertyChanged("AutoFloor");
                }
            }
        }
        
        [DataMemberAttribute(Name = "booths", Order = 5, IsRequired = true, EmitDefaultValue = true)]
        public int[] Booths {
            get {
                return this.BoothsField;
            }
            set {
                if ((object.ReferenceEquals(this.BoothsField, value) != true)) {
                    this.BoothsField = value;
                    this.RaisePropertyChanged("Booths");
                }
            }
        }
        
        [DataMemberAttribute(Name = "displayText", Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public string DisplayText {
            get {
                return this.DisplayTextField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayTextField, value) != true)) {
                    this.DisplayTextField = value;
                    this.RaisePropertyChanged("DisplayText");
                }
            }
        }
        
        [DataMemberAttribute(Name = "isRecorded", Order = 7, IsRequired = true, EmitDefaultValue = true)]
        public bool IsRecorded {
            get {
                return this.IsRecordedField;
            }
            set {
                if ((this.IsRecordedField.Equals(value) != true)) {
                    this.IsRecordedField = value;
                    this.RaisePropertyChanged("IsRecorded");
                }
            }
        }
        
        [DataMemberAttribute(Name = "language", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguageField, value) != true)) {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }
        
        [DataMemberAttribute(Name = "order", Order = 1, IsRequired = true, EmitDefaultValue = true)]
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                if ((this.OrderField.Equals(value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        [DataMemberAttribute(Name = "routingMode", Order = 4, IsRequired = true, EmitDefaultValue = true)]
        public LanguageChannelAudioRoutingMode RoutingMode {
            get {
                return this.RoutingModeField;
            }
            set {
                if ((this.RoutingModeField.Equals(value) != true)) {
                    this.RoutingModeField = value;
                    this.RaisePropertyChanged("RoutingMode");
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
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="InterpretationDeskConfiguration", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    [SerializableAttribute()]
    public partial class InterpretationDeskConfiguration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private int[] AllowedOutputChannelsField;
        
        [OptionalFieldAttribute()]
        private int BoothField;
        
        [OptionalFieldAttribute()]
        private int DeskField;
        
        [OptionalFieldAttribute()]
        private int[] OutputChannelPresetsField;
        
        [OptionalFieldAttribute()]
        private int[] RelayChannelPresetsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(Name = "allowedOutputChannels", Order = 3, IsRequired = true, EmitDefaultValue = true)]
        public int[] AllowedOutputChannels {
            get {
                return this.AllowedOutputChannelsField;
            }
            set {
                if ((object.ReferenceEquals(this.AllowedOutputChannelsField, value) != true)) {
                    this.AllowedOutputChannelsField = value;
                    this.RaisePropertyChanged("AllowedOutputChannels");
                }
            }
        }
        
        [DataMemberAttribute(Name = "booth", Order = 1, IsRequired = true, EmitDefaultValue = true)]
        public int Booth {
            get {
                return this.BoothField;
            }
            set {
                if ((this.BoothField.Equals(value) != true)) {
                    this.BoothField = value;
                    this.RaisePropertyChanged("Booth");
                }
            }
        }
        
        [DataMemberAttribute(Name = "desk", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public int Desk {
            get {
                return this.DeskField;
            }
            set {
                if ((this.DeskField.Equals(value) != true)) {
                    this.DeskField = value;
                    this.RaisePropertyChanged("Desk");
                }
            }
        }
        
        [DataMemberAttribute(Name = "outputChannelPresets", Order = 5, IsRequired = true, EmitDefaultValue = true)]
        public int[] OutputChannelPresets {
            get {
                return this.OutputChannelPresetsField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputChannelPresetsField, value) != true)) {
                    this.OutputChannelPresetsField = value;
                    this.RaisePropertyChanged("OutputChannelPresets");
                }
            }
        }
        
        [DataMemberAttribute(Name = "relayChannelPresets", Order = 4, IsRequired = true, EmitDefaultValue = true)]
        public int[] RelayChannelPresets {
            get {
                return this.RelayChannelPresetsField;
            }
            set {
                if ((object.ReferenceEquals(this.RelayChannelPresetsField, value) != true)) {
                    this.RelayChannelPresetsField = value;
                    this.RaisePropertyChanged("RelayChannelPresets");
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
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="DeskState", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    [SerializableAttribute()]
    public partial class DeskState : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private int ActiveOutputField;
        
        [OptionalFieldAttribute()]
        private int ActiveRelayField;
        
        [OptionalFieldAttribute()]
        private int BoothField;
        
        [OptionalFieldAttribute()]
        private int[] CurrentOutputChannelPresetsField;
        
        [OptionalFieldAttribute()]
        private int[] CurrentRelayChannelPresetsField;
        
        [OptionalFieldAttribute()]
        private int DeskField;
        
        [OptionalFieldAttribute()]
        private bool IsSlowdownActiveField;
        
        [OptionalFieldAttribute()]
        private DeskMicrophoneState MicrophoneStateField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int ActiveOutput {
            get {
                return this.ActiveOutputField;
            }
            set {
                if ((this.ActiveOutputField.Equals(value) != true)) {
                    this.ActiveOutputField = value;
                    this.RaisePropertyChanged("ActiveOutput");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int ActiveRelay {
            get {
                return this.ActiveRelayField;
            }
            set {
                if ((this.ActiveRelayField.Equals(value) != true)) {
                    this.ActiveRelayField = value;
                    this.RaisePropertyChanged("ActiveRelay");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int Booth {
            get {
                return this.BoothField;
            }
            set {
                if ((this.BoothField.Equals(value) != true)) {
                    this.BoothField = value;
                    this.RaisePropertyChanged("Booth");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int[] CurrentOutputChannelPresets {
            get {
                return this.CurrentOutputChannelPresetsField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentOutputChannelPresetsField, value) != true)) {
                    this.CurrentOutputChannelPresetsField = value;
                    this.RaisePropertyChanged("CurrentOutputChannelPresets");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int[] CurrentRelayChannelPresets {
            get {
                return this.CurrentRelayChannelPresetsField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentRelayChannelPresetsField, value) != true)) {
                    this.CurrentRelayChannelPresetsField = value;
                    this.RaisePropertyChanged("CurrentRelayChannelPresets");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int Desk {
            get {
                return this.DeskField;
            }
            set {
                if ((this.DeskField.Equals(value) != true)) {
                    this.DeskField = value;
                    this.RaisePropertyChanged("Desk");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool IsSlowdownActive {
            get {
                return this.IsSlowdownActiveField;
            }
            set {
                if ((this.IsSlowdownActiveField.Equals(value) != true)) {
                    this.IsSlowdownActiveField = value;
                    this.RaisePropertyChanged("IsSlowdownActive");
                }
            }
        }
        
        [DataMemberAttribute()]
        public DeskMicrophoneState MicrophoneState {
            get {
                return this.MicrophoneStateField;
            }
            set {
                if ((this.MicrophoneStateField.Equals(value) != true)) {
                    this.MicrophoneStateField = value;
                    this.RaisePropertyChanged("MicrophoneState");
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
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="ChannelQuality", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    [SerializableAttribute()]
    public partial class ChannelQuality : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private int ChannelField;
        
        [OptionalFieldAttribute()]
        private int QualityField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int Channel {
            get {
                return this.ChannelField;
            }
            set {
                if ((this.ChannelField.Equals(value) != true)) {
                    this.ChannelField = value;
                    this.RaisePropertyChanged("Channel");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int Quality {
            get {
                return this.QualityField;
            }
            set {
                if ((this.QualityField.Equals(value) != true)) {
                    this.QualityField = value;
                    this.RaisePropertyChanged("Quality");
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
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="ChannelListeners", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    [SerializableAttribute()]
    public partial class ChannelListeners : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private int ChannelField;
        
        [OptionalFieldAttribute()]
        private int ListenersField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int Channel {
            get {
                return this.ChannelField;
            }
            set {
                if ((this.ChannelField.Equals(value) != true)) {
                    this.ChannelField = value;
                    this.RaisePropertyChanged("Channel");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int Listeners {
            get {
                return this.ListenersField;
            }
            set {
                if ((this.ListenersField.Equals(value) != true)) {
                    this.ListenersField = value;
                    this.RaisePropertyChanged("Listeners");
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
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="AutoFloorState", Namespace="http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    [SerializableAttribute()]
    public partial class AutoFloorState : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private int BoothField;
        
        [OptionalFieldAttribute()]
        private int ChannelField;
        
        [OptionalFieldAttribute()]
        private bool IsActiveField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int Booth {
            get {
                return this.BoothField;
            }
            set {
                if ((this.BoothField.Equals(value) != true)) {
                    this.BoothField = value;
                    this.RaisePropertyChanged("Booth");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int Channel {
            get {
                return this.ChannelField;
            }
            set {
                if ((this.ChannelField.Equals(value) != true)) {
                    this.ChannelField = value;
                    this.RaisePropertyChanged("Channel");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool IsActive {
            get {
                return this.IsActiveField;
            }
            set {
                if ((this.IsActiveField.Equals(value) != true)) {
                    this.IsActiveField = value;
                    this.RaisePropertyChanged("IsActive");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class InterpretationServiceClient : System.ServiceModel.ClientBase<IInterpretationService>, IInterpretationService {
        
        public InterpretationServiceClient() {
        }
        
        public InterpretationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public InterpretationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InterpretationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InterpretationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Language[] GetLanguages() {
            return base.Channel.GetLanguages();
        }
        
        public System.Threading.Tasks.Task<Language[]> GetLanguagesAsync() {
            return base.Channel.GetLanguagesAsync();
        }
        
        public void SaveLanguages(Language[] languages) {
            base.Channel.SaveLanguages(languages);
        }
        
        public System.Threading.Tasks.Task SaveLanguagesAsync(Language[] languages) {
            return base.Channel.SaveLanguagesAsync(languages);
        }
        
        public InterpretationConfigurationDescription[] GetInterpretationConfigurations() {
            return base.Channel.GetInterpretationConfigurations();
        }
        
        public System.Threading.Tasks.Task<InterpretationConfigurationDescription[]> GetInterpretationConfigurationsAsync() {
            return base.Channel.GetInterpretationConfigurationsAsync();
        }
        
        public InterpretationConfiguration GetInterpretationConfiguration(int id) {
            return base.Channel.GetInterpretationConfiguration(id);
        }
        
        public System.Threading.Tasks.Task<InterpretationConfiguration> GetInterpretationConfigurationAsync(int id) {
            return base.Channel.GetInterpretationConfigurationAsync(id);
        }
        
        public InterpretationConfiguration CreateInterpretationConfiguration(InterpretationConfiguration config) {
            return base.Channel.CreateInterpretationConfiguration(config);
        }
        
        public System.Threading.Tasks.Task<InterpretationConfiguration> CreateInterpretationConfigurationAsync(InterpretationConfiguration config) {
            return base.Channel.CreateInterpretationConfigurationAsync(config);
        }
        
        public InterpretationConfiguration UpdateInterpretationConfiguration(InterpretationConfiguration config) {
            return base.Channel.UpdateInterpretationConfiguration(config);
        }
        
        public System.Threading.Tasks.Task<InterpretationConfiguration> UpdateInterpretationConfigurationAsync(InterpretationConfiguration config) {
            return base.Channel.UpdateInterpretationConfigurationAsync(config);
        }
        
        public void DeleteInterpretationConfiguration(int id) {
            base.Channel.DeleteInterpretationConfiguration(id);
        }
        
        public System.Threading.Tasks.Task DeleteInterpretationConfigurationAsync(int id) {
            return base.Channel.DeleteInterpretationConfigurationAsync(id);
        }
        
        public InterpretationConfiguration GetActiveConfiguration() {
            return base.Channel.GetActiveConfiguration();
        }
        
        public System.Threading.Tasks.Task<InterpretationConfiguration> GetActiveConfigurationAsync() {
            return base.Channel.GetActiveConfigurationAsync();
        }
        
        public void ChangeActiveConfiguration(int id) {
            base.Channel.ChangeActiveConfiguration(id);
        }
        
        public System.Threading.Tasks.Task ChangeActiveConfigurationAsync(int id) {
            return base.Channel.ChangeActiveConfigurationAsync(id);
        }
        
        public DeskState[] GetDeskStates() {
            return base.Channel.GetDeskStates();
        }
        
        public System.Threading.Tasks.Task<DeskState[]> GetDeskStatesAsync() {
            return base.Channel.GetDeskStatesAsync();
        }
        
        public ChannelQuality[] GetChannelQualities() {
            return base.Channel.GetChannelQualities();
        }
        
        public System.Threading.Tasks.Task<ChannelQuality[]> GetChannelQualitiesAsync() {
            return base.Channel.GetChannelQualitiesAsync();
        }
        
        public ChannelListeners[] GetChannelListeners() {
            return base.Channel.GetChannelListeners();
        }
        
        public System.Threading.Tasks.Task<ChannelListeners[]> GetChannelListenersAsync() {
            return base.Channel.GetChannelListenersAsync();
        }
        
        public void SendMessage(string message, bool beep, int[] booths) {
            base.Channel.SendMessage(message, beep, booths);
        }
        
        public System.Threading.Tasks.Task SendMessageAsync(string message, bool beep, int[] booths) {
            return base.Channel.SendMessageAsync(message, beep, booths);
        }
        
        public string GetFloorName() {
            return base.Channel.GetFloorName();
        }
        
        public System.Threading.Tasks.Task<string> GetFloorNameAsync() {
            return base.Channel.GetFloorNameAsync();
        }
        
        public string SetFloorName(string name) {
            return base.Channel.SetFloorName(name);
        }
        
        public System.Threading.Tasks.Task<string> SetFloorNameAsync(string name) {
            return base.Channel.SetFloorNameAsync(name);
        }
        
        public AutoFloorState GetAutoFloorState() {
            return base.Channel.GetAutoFloorState();
        }
        
        public System.Threading.Tasks.Task<AutoFloorState> GetAutoFloorStateAsync() {
            return base.Channel.GetAutoFloorStateAsync();
        }
        
        public void ResetInterpretationConfiguration(int id) {
            base.Channel.ResetInterpretationConfiguration(id);
        }
        
        public System.Threading.Tasks.Task ResetInterpretationConfigurationAsync(int id) {
            return base.Channel.ResetInterpretationConfigurationAsync(id);
        }
    }
}
