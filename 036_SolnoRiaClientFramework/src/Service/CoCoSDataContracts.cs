namespace SolnoRia.ClientFramework.Service {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Represents a generic speech time setting.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SpeechTimeSettings", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.ClientFramework.Service.GroupSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.ClientFramework.Service.SeatSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.ClientFramework.Service.VotingAgendaTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.ClientFramework.Service.AgendaItemSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.ClientFramework.Service.MeetingSpeechTimeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings))]
    public class SpeechTimeSettings : SolnoRia.ClientFramework.Service.EntityObject {
        
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsEnabledField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.TimeSpan SpeechTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.TimeSpan WarningTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool AutoSwitchOffField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IncludeChairmanField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanGoNegativeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.TimeSpan SpeechTimeUsedField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool ResetAfterTurnOffField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CountDownField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsRunningField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.TimeSpan TotalSpeechTimeUsedField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool HasBeenDisabledField;

        [System.Runtime.Serialization.OptionalField()]
        private bool IsDifferentField;
        
        public SpeechTimeSettings() {
            this.SpeechTime = System.TimeSpan.FromMinutes(5);
            this.WarningTime = System.TimeSpan.FromMinutes(1);
        }

        public virtual SpeechTimeSettings Copy(SpeechTimeSettings settings) {
            this.AutoSwitchOff = settings.AutoSwitchOff;
            this.CanGoNegative = settings.CanGoNegative;
            this.IncludeChairman = settings.IncludeChairman;
            this.IsDifferent = settings.IsDifferent;
            this.IsEnabled = settings.IsEnabled;
            this.IsRunning = settings.IsRunning;
            this.ResetAfterTurnOff = settings.ResetAfterTurnOff;
            this.SpeechTime = settings.SpeechTime;
            this.WarningTime = settings.WarningTime;
            this.CountDown = settings.CountDown;
            this.SpeechTimeUsed = settings.SpeechTimeUsed;
            this.TotalSpeechTimeUsed = settings.TotalSpeechTimeUsed;
            this.HasBeenDisabled = settings.HasBeenDisabled;
            return this;
        }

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
        public bool IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                if ((this.IsEnabledField.Equals(value) != true)) {
                    this.IsEnabledField = value;
                    this.RaisePropertyChanged("IsEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan SpeechTime {
            get {
                return this.SpeechTimeField;
            }
            set {
                if ((this.SpeechTimeField.Equals(value) != true)) {
                    this.SpeechTimeField = value;
                    this.RaisePropertyChanged("SpeechTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan WarningTime {
            get {
                return this.WarningTimeField;
            }
            set {
                if ((this.WarningTimeField.Equals(value) != true)) {
                    this.WarningTimeField = value;
                    this.RaisePropertyChanged("WarningTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool AutoSwitchOff {
            get {
                return this.AutoSwitchOffField;
            }
            set {
                if ((this.AutoSwitchOffField.Equals(value) != true)) {
                    this.AutoSwitchOffField = value;
                    this.RaisePropertyChanged("AutoSwitchOff");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool IncludeChairman {
            get {
                return this.IncludeChairmanField;
            }
            set {
                if ((this.IncludeChairmanField.Equals(value) != true)) {
                    this.IncludeChairmanField = value;
                    this.RaisePropertyChanged("IncludeChairman");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool CanGoNegative {
            get {
                return this.CanGoNegativeField;
            }
            set {
                if ((this.CanGoNegativeField.Equals(value) != true)) {
                    this.CanGoNegativeField = value;
                    this.RaisePropertyChanged("CanGoNegative");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.TimeSpan SpeechTimeUsed {
            get {
                return this.SpeechTimeUsedField;
            }
            set {
                if ((this.SpeechTimeUsedField.Equals(value) != true)) {
                    this.SpeechTimeUsedField = value;
                    this.RaisePropertyChanged("SpeechTimeUsed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public bool ResetAfterTurnOff {
            get {
                return this.ResetAfterTurnOffField;
            }
            set {
                if ((this.ResetAfterTurnOffField.Equals(value) != true)) {
                    this.ResetAfterTurnOffField = value;
                    this.RaisePropertyChanged("ResetAfterTurnOff");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public bool CountDown {
            get {
                return this.CountDownField;
            }
            set {
                if ((this.CountDownField.Equals(value) != true)) {
                    this.CountDownField = value;
                    this.RaisePropertyChanged("CountDown");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public bool IsRunning {
            get {
                return this.IsRunningField;
            }
            set {
                if ((this.IsRunningField.Equals(value) != true)) {
                    this.IsRunningField = value;
                    this.RaisePropertyChanged("IsRunning");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.TimeSpan TotalSpeechTimeUsed {
            get {
                return this.TotalSpeechTimeUsedField;
            }
            set {
                if ((this.TotalSpeechTimeUsedField.Equals(value) != true)) {
                    this.TotalSpeechTimeUsedField = value;
                    this.RaisePropertyChanged("TotalSpeechTimeUsed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public bool HasBeenDisabled {
            get {
                return this.HasBeenDisabledField;
            }
            set {
                if ((this.HasBeenDisabledField.Equals(value) != true)) {
                    this.HasBeenDisabledField = value;
                    this.RaisePropertyChanged("HasBeenDisabled");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public bool IsDifferent {
            get {
                return this.IsDifferentField;
            }
            set {
                if ((this.IsDifferentField.Equals(value) != true)) {
                    this.IsDifferentField = value;
                    this.RaisePropertyChanged("IsDifferent");
                }
            }
        }
    }

    /// <summary>
    /// Represents speech time settings for a certain seat.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SeatSpeechTimeSettings", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess")]
    public class SeatSpeechTimeSettings : SolnoRia.ClientFramework.Service.SpeechTimeSettings {
        
        [System.Runtime.Serialization.OptionalField()]
        private int MeetingIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsIndicateWarningOnMicrophoneField;
        
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.ClientFramework.Service.Seat SeatField;
        
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.ClientFramework.Service.Meeting MeetingField;

        public SeatSpeechTimeSettings Copy(SeatSpeechTimeSettings settings) {
            this.AutoSwitchOff = settings.AutoSwitchOff;
            this.CanGoNegative = settings.CanGoNegative;
            this.IncludeChairman = settings.IncludeChairman;
            this.IsDifferent = settings.IsDifferent;
            this.IsEnabled = settings.IsEnabled;
            this.IsRunning = settings.IsRunning;
            this.ResetAfterTurnOff = settings.ResetAfterTurnOff;
            this.IsIndicateWarningOnMicrophone = settings.IsIndicateWarningOnMicrophone;
            this.SpeechTime = settings.SpeechTime;
            this.WarningTime = settings.WarningTime;
            this.CountDown = settings.CountDown;
            this.SpeechTimeUsed = settings.SpeechTimeUsed;
            this.TotalSpeechTimeUsed = settings.TotalSpeechTimeUsed;
            this.HasBeenDisabled = settings.HasBeenDisabled;
            return this;
        }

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
        public SolnoRia.ClientFramework.Service.Seat Seat {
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
        public SolnoRia.ClientFramework.Service.Meeting Meeting {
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

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Unit", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.ClientFramework.Service.IDeskUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.DataAccess.MicrophoneUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.ClientFramework.Service.VoteUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.DataAccess.ChannelSelectorUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.DataAccess.ScreenUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.DataAccess.VideoInBoxUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.DataAccess.CentreUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.DataAccess.VideoOutBoxUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.DataAccess.NetworkExtensionUnit))]
    public class Unit : SolnoRia.ClientFramework.Service.EntityObject {
        
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.UnitState StateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid IdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int RoomIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string UnitFamilyInfoField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string UnitTypeInfoField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string SerialNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string VersionInfoField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool WirelessCapabilityField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string SystemMetadataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string SystemUnitTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int SystemUnitIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string UnitCapabilitiesInfoField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int InitializationOrderField;
        
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.ClientFramework.Service.Room RoomField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Seat> SeatsField;
        
        private string _HexSerialNumber;

        private Status _BadgeStatus;

        public string HexSerialNumber {
            get {
                return this._HexSerialNumber;
            }
            set {
                if (((this._HexSerialNumber != null) 
                            && this._HexSerialNumber.Equals(value))) {
                    return;
                }
                this._HexSerialNumber = value;
                this.RaisePropertyChanged("HexSerialNumber");
            }
        }

        public Status BadgeStatus {
            get {
                return this._BadgeStatus;
            }
            set {
                if ((this._BadgeStatus == value)) {
                    return;
                }
                this._BadgeStatus = value;
                this.RaisePropertyChanged("BadgeStatus");
            }
        }
        
        /// <summary>
        /// This method is called by the serializer, after an object got deserialized. Do not remove.
        /// </summary>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context) {
            this.BadgeStatus = Status.Disable;
            if (int.TryParse(this.SerialNumber, out var intValue)) {
                this.HexSerialNumber = intValue.ToString("X");
            }
        }

        public bool IsBroken {
            get {
                return (this.State == UnitState.BROKEN) 
                        || (this.State == UnitState.OFFLINE);
            }
        }

        /// <summary>
        ///     Indicates whether a unit is capable of dection microphone button
        /// </summary>
        /// <value><c>true</c> if this instance is microphone unit; otherwise, <c>false</c>.</value>
        public bool IsMicrophoneUnit => this.UnitCapabilitiesInfo.Contains("M");

        public bool BadgeCapability => this.UnitCapabilitiesInfo.Contains("B");

        public bool VotingCapability => this.UnitCapabilitiesInfo.Contains("V");

        [System.Runtime.Serialization.DataMemberAttribute()]
        public SolnoRia.UnitState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid Id {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int RoomId {
            get {
                return this.RoomIdField;
            }
            set {
                if ((this.RoomIdField.Equals(value) != true)) {
                    this.RoomIdField = value;
                    this.RaisePropertyChanged("RoomId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string UnitFamilyInfo {
            get {
                return this.UnitFamilyInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitFamilyInfoField, value) != true)) {
                    this.UnitFamilyInfoField = value;
                    this.RaisePropertyChanged("UnitFamilyInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string UnitTypeInfo {
            get {
                return this.UnitTypeInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitTypeInfoField, value) != true)) {
                    this.UnitTypeInfoField = value;
                    this.RaisePropertyChanged("UnitTypeInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.SerialNumberField, value) != true)) {
                    this.SerialNumberField = value;
                    this.RaisePropertyChanged("SerialNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string VersionInfo {
            get {
                return this.VersionInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionInfoField, value) != true)) {
                    this.VersionInfoField = value;
                    this.RaisePropertyChanged("VersionInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool WirelessCapability {
            get {
                return this.WirelessCapabilityField;
            }
            set {
                if ((this.WirelessCapabilityField.Equals(value) != true)) {
                    this.WirelessCapabilityField = value;
                    this.RaisePropertyChanged("WirelessCapability");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string SystemMetadata {
            get {
                return this.SystemMetadataField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemMetadataField, value) != true)) {
                    this.SystemMetadataField = value;
                    this.RaisePropertyChanged("SystemMetadata");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string SystemUnitType {
            get {
                return this.SystemUnitTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemUnitTypeField, value) != true)) {
                    this.SystemUnitTypeField = value;
                    this.RaisePropertyChanged("SystemUnitType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string UnitCapabilitiesInfo {
            get {
                return this.UnitCapabilitiesInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitCapabilitiesInfoField, value) != true)) {
                    this.UnitCapabilitiesInfoField = value;
                    this.RaisePropertyChanged("UnitCapabilitiesInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public int InitializationOrder {
            get {
                return this.InitializationOrderField;
            }
            set {
                if ((this.InitializationOrderField.Equals(value) != true)) {
                    this.InitializationOrderField = value;
                    this.RaisePropertyChanged("InitializationOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public SolnoRia.ClientFramework.Service.Room Room {
            get {
                return this.RoomField;
            }
            set {
                if ((object.ReferenceEquals(this.RoomField, value) != true)) {
                    this.RoomField = value;
                    this.RaisePropertyChanged("Room");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Seat> Seats {
            get {
                return this.SeatsField;
            }
            set {
                if ((object.ReferenceEquals(this.SeatsField, value) != true)) {
                    this.SeatsField = value;
                    this.RaisePropertyChanged("Seats");
                }
            }
        }
    }
}
