using System;
using System.Security.Cryptography;
using System.Windows.Threading;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO.Ports;
using System.ServiceModel;
using System.Net.NetworkInformation;
using System.ServiceModel.Description;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using NLog;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SystemRouterPluginParameters", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class SystemRouterPluginParameters : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private bool AutomaticReconnectField;
        [OptionalField]
        private int BaudRateField;
        [OptionalField]
        private string COMPortField;
        [OptionalField]
        private string IPField;
        [OptionalField]
        private ObservableCollection<SystemRouterPluginGenericParameter> OtherParametersField;
        [OptionalField]
        private Parity ParityField;
        [OptionalField]
        private int PortField;
        [OptionalField]
        private int RoomIdField;
        [OptionalField]
        private string ShareFoldNameField;
        [OptionalField]
        private int StartBitsField;
        [OptionalField]
        private StopBits StopBitsField;
        [OptionalField]
        private bool SupportsBadgeOptionField;
        [OptionalField]
        private bool SupportsBadgeTypeField;
        [OptionalField]
        private bool SupportsMultipleRoomsField;
        [OptionalField]
        private bool SupportsNfsField;
        [OptionalField]
        private bool SupportsRS232Field;
        [OptionalField]
        private bool SupportsRequestSessionModeField;
        [OptionalField]
        private bool SupportsTCPIPField;
        [OptionalField]
        private bool SupportsVotingButtonOptionField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public bool AutomaticReconnect
        {
            get { return AutomaticReconnectField; }
            set
            {
                if (AutomaticReconnectField.Equals(value) != true)
                {
                    AutomaticReconnectField = value;
                    RaisePropertyChanged("AutomaticReconnect");
                }
            }
        }

        [DataMember]
        public int BaudRate
        {
            get { return BaudRateField; }
            set
            {
                if (BaudRateField.Equals(value) != true)
                {
                    BaudRateField = value;
                    RaisePropertyChanged("BaudRate");
                }
            }
        }

        [DataMember]
        public string COMPort
        {
            get { return COMPortField; }
            set
            {
                if (object.ReferenceEquals(COMPortField, value) != true)
                {
                    COMPortField = value;
                    RaisePropertyChanged("COMPort");
                }
            }
        }

        [DataMember]
        public string IP
        {
            get { return IPField; }
            set
            {
                if (object.ReferenceEquals(IPField, value) != true)
                {
                    IPField = value;
                    RaisePropertyChanged("IP");
                }
            }
        }

        [DataMember]
        public ObservableCollection<SystemRouterPluginGenericParameter> OtherParameters
        {
            get { return OtherParametersField; }
            set
            {
                if (object.ReferenceEquals(OtherParametersField, value) != true)
                {
                    OtherParametersField = value;
                    RaisePropertyChanged("OtherParameters");
                }
            }
        }

        [DataMember]
        public Parity Parity
        {
            get { return ParityField; }
            set
            {
                if (ParityField.Equals(value) != true)
                {
                    ParityField = value;
                    RaisePropertyChanged("Parity");
                }
            }
        }

        [DataMember]
        public int Port
        {
            get { return PortField; }
            set
            {
                if (PortField.Equals(value) != true)
                {
                    PortField = value;
                    RaisePropertyChanged("Port");
                }
            }
        }

        [DataMember]
        public int RoomId
        {
            get { return RoomIdField; }
            set
            {
                if (RoomIdField.Equals(value) != true)
                {
                    RoomIdField = value;
                    RaisePropertyChanged("RoomId");
                }
            }
        }

        [DataMember]
        public string ShareFoldName
        {
            get { return ShareFoldNameField; }
            set
            {
                if (object.ReferenceEquals(ShareFoldNameField, value) != true)
                {
                    ShareFoldNameField = value;
                    RaisePropertyChanged("ShareFoldName");
                }
            }
        }

        [DataMember]
        public int StartBits
        {
            get { return StartBitsField; }
            set
            {
                if (StartBitsField.Equals(value) != true)
                {
                    StartBitsField = value;
                    RaisePropertyChanged("StartBits");
                }
            }
        }

        [DataMember]
        public StopBits StopBits
        {
            get { return StopBitsField; }
            set
            {
                if (StopBitsField.Equals(value) != true)
                {
                    StopBitsField = value;
                    RaisePropertyChanged("StopBits");
                }
            }
        }

        [DataMember]
        public bool SupportsBadgeOption
        {
            get { return SupportsBadgeOptionField; }
            set
            {
                if (SupportsBadgeOptionField.Equals(value) != true)
                {
                    SupportsBadgeOptionField = value;
                    RaisePropertyChanged("SupportsBadgeOption");
                }
            }
        }

        [DataMember]
        public bool SupportsBadgeType
        {
            get { return SupportsBadgeTypeField; }
            set
            {
                if (SupportsBadgeTypeField.Equals(value) != true)
                {
                    SupportsBadgeTypeField = value;
                    RaisePropertyChanged("SupportsBadgeType");
                }
            }
        }

        [DataMember]
        public bool SupportsMultipleRooms
        {
            get { return SupportsMultipleRoomsField; }
            set
            {
                if (SupportsMultipleRoomsField.Equals(value) != true)
                {
                    SupportsMultipleRoomsField = value;
                    RaisePropertyChanged("SupportsMultipleRooms");
                }
            }
        }

        [DataMember]
        public bool SupportsNfs
        {
            get { return SupportsNfsField; }
            set
            {
                if (SupportsNfsField.Equals(value) != true)
                {
                    SupportsNfsField = value;
                    RaisePropertyChanged("SupportsNfs");
                }
            }
        }

        [DataMember]
        public bool SupportsRS232
        {
            get { return SupportsRS232Field; }
            set
            {
                if (SupportsRS232Field.Equals(value) != true)
                {
                    SupportsRS232Field = value;
                    RaisePropertyChanged("SupportsRS232");
                }
            }
        }

        [DataMember]
        public bool SupportsRequestSessionMode
        {
            get { return SupportsRequestSessionModeField; }
            set
            {
                if (SupportsRequestSessionModeField.Equals(value) != true)
                {
                    SupportsRequestSessionModeField = value;
                    RaisePropertyChanged("SupportsRequestSessionMode");
                }
            }
        }

        [DataMember]
        public bool SupportsTCPIP
        {
            get { return SupportsTCPIPField; }
            set
            {
                if (SupportsTCPIPField.Equals(value) != true)
                {
                    SupportsTCPIPField = value;
                    RaisePropertyChanged("SupportsTCPIP");
                }
            }
        }

        [DataMember]
        public bool SupportsVotingButtonOption
        {
            get { return SupportsVotingButtonOptionField; }
            set
            {
                if (SupportsVotingButtonOptionField.Equals(value) != true)
                {
                    SupportsVotingButtonOptionField = value;
                    RaisePropertyChanged("SupportsVotingButtonOption");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SystemRouterPluginGenericParameter", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class SystemRouterPluginGenericParameter : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private string DescriptionField;
        [OptionalField]
        private string NameField;
        [OptionalField]
        private ObservableCollection<string> PossibleValuesField;
        [OptionalField]
        private string ValueField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string Description
        {
            get { return DescriptionField; }
            set
            {
                if (object.ReferenceEquals(DescriptionField, value) != true)
                {
                    DescriptionField = value;
                    RaisePropertyChanged("Description");
                }
            }
        }

        [DataMember]
        public string Name
        {
            get { return NameField; }
            set
            {
                if (object.ReferenceEquals(NameField, value) != true)
                {
                    NameField = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public ObservableCollection<string> PossibleValues
        {
            get { return PossibleValuesField; }
            set
            {
                if (object.ReferenceEquals(PossibleValuesField, value) != true)
                {
                    PossibleValuesField = value;
                    RaisePropertyChanged("PossibleValues");
                }
            }
        }

        [DataMember]
        public string Value
        {
            get { return ValueField; }
            set
            {
                if (object.ReferenceEquals(ValueField, value) != true)
                {
                    ValueField = value;
                    RaisePropertyChanged("Value");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Plugin", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class Plugin : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private string DescriptionField;
        [OptionalField]
        private int IdField;
        [OptionalField]
        private bool IsSelectedField;
        [OptionalField]
        private string NameField;
        [OptionalField]
        private SystemRouterPluginParameters ParametersField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string Description
        {
            get { return DescriptionField; }
            set
            {
                if (object.ReferenceEquals(DescriptionField, value) != true)
                {
                    DescriptionField = value;
                    RaisePropertyChanged("Description");
                }
            }
        }

        [DataMember]
        public int Id
        {
            get { return IdField; }
            set
            {
                if (IdField.Equals(value) != true)
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public bool IsSelected
        {
            get { return IsSelectedField; }
            set
            {
                if (IsSelectedField.Equals(value) != true)
                {
                    IsSelectedField = value;
                    RaisePropertyChanged("IsSelected");
                }
            }
        }

        [DataMember]
        public string Name
        {
            get { return NameField; }
            set
            {
                if (object.ReferenceEquals(NameField, value) != true)
                {
                    NameField = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public SystemRouterPluginParameters Parameters
        {
            get { return ParametersField; }
            set
            {
                if (object.ReferenceEquals(ParametersField, value) != true)
                {
                    ParametersField = value;
                    RaisePropertyChanged("Parameters");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DatabaseSettings", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class DatabaseSettings : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private DatabaseAuthenticationMode AuthenticationModeField;
        [OptionalField]
        private string CoCoSDBVersionField;
        [OptionalField]
        private string LoginField;
        [OptionalField]
        private string PasswordField;
        [OptionalField]
        private string ServerNameField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public DatabaseAuthenticationMode AuthenticationMode
        {
            get { return AuthenticationModeField; }
            set
            {
                if (AuthenticationModeField.Equals(value) != true)
                {
                    AuthenticationModeField = value;
                    RaisePropertyChanged("AuthenticationMode");
                }
            }
        }

        [DataMember]
        public string CoCoSDBVersion
        {
            get { return CoCoSDBVersionField; }
            set
            {
                if (object.ReferenceEquals(CoCoSDBVersionField, value) != true)
                {
                    CoCoSDBVersionField = value;
                    RaisePropertyChanged("CoCoSDBVersion");
                }
            }
        }

        [DataMember]
        public string Login
        {
            get { return LoginField; }
            set
            {
                if (object.ReferenceEquals(LoginField, value) != true)
                {
                    LoginField = value;
                    RaisePropertyChanged("Login");
                }
            }
        }

        [DataMember]
        public string Password
        {
            get { return PasswordField; }
            set
            {
                if (object.ReferenceEquals(PasswordField, value) != true)
                {
                    PasswordField = value;
                    RaisePropertyChanged("Password");
                }
            }
        }

        [DataMember]
        public string ServerName
        {
            get { return ServerNameField; }
            set
            {
                if (object.ReferenceEquals(ServerNameField, value) != true)
                {
                    ServerNameField = value;
                    RaisePropertyChanged("ServerName");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ConnectionStates", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public struct ConnectionStates : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private bool DbConnectionField;
        [OptionalField]
        private bool IsErsConnectionField;
        [OptionalField]
        private PluginState SystemConnectionField;

        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public bool DbConnection
        {
            get { return DbConnectionField; }
            set
            {
                if (DbConnectionField.Equals(value) != true)
                {
                    DbConnectionField = value;
                    RaisePropertyChanged("DbConnection");
                }
            }
        }

        [DataMember]
        public bool IsErsConnection
        {
            get { return IsErsConnectionField; }
            set
            {
                if (IsErsConnectionField.Equals(value) != true)
                {
                    IsErsConnectionField = value;
                    RaisePropertyChanged("IsErsConnection");
                }
            }
        }

        [DataMember]
        public PluginState SystemConnection
        {
            get { return SystemConnectionField; }
            set
            {
                if (SystemConnectionField.Equals(value) != true)
                {
                    SystemConnectionField = value;
                    RaisePropertyChanged("SystemConnection");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LinguaUnitFault", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class LinguaUnitFault : ConferenceUnitFault
    {
        [OptionalField]
        private int BoothOrderField;
        [OptionalField]
        private int DeskOrderField;
        [OptionalField]
        private string SerialNumberField;

        [DataMember]
        public int BoothOrder
        {
            get { return BoothOrderField; }
            set
            {
                if (BoothOrderField.Equals(value) != true)
                {
                    BoothOrderField = value;
                    RaisePropertyChanged("BoothOrder");
                }
            }
        }

        [DataMember]
        public int DeskOrder
        {
            get { return DeskOrderField; }
            set
            {
                if (DeskOrderField.Equals(value) != true)
                {
                    DeskOrderField = value;
                    RaisePropertyChanged("DeskOrder");
                }
            }
        }

        [DataMember]
        public string SerialNumber
        {
            get { return SerialNumberField; }
            set
            {
                if (object.ReferenceEquals(SerialNumberField, value) != true)
                {
                    SerialNumberField = value;
                    RaisePropertyChanged("SerialNumber");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ConferenceUnitFault", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    [KnownType(typeof(LinguaUnitFault))]
    [KnownType(typeof(MicUnitFault))]
    [KnownType(typeof(ChannelSelectorUnitFault))]
    [KnownType(typeof(VideoInBoxUnitFault))]
    [KnownType(typeof(VideoOutBoxUnitFault))]
    [KnownType(typeof(NetworkExtensionUnitFault))]
    public class ConferenceUnitFault : Fault
    {
        [OptionalField]
        private int SystemUnitIdField;
        [OptionalField]
        private Guid UnitIdField;
        [OptionalField]
        private UnitType unitTypeField;

        [DataMember]
        public int SystemUnitId
        {
            get { return SystemUnitIdField; }
            set
            {
                if (SystemUnitIdField.Equals(value) != true)
                {
                    SystemUnitIdField = value;
                    RaisePropertyChanged("SystemUnitId");
                }
            }
        }

        [DataMember]
        public Guid UnitId
        {
            get { return UnitIdField; }
            set
            {
                if (UnitIdField.Equals(value) != true)
                {
                    UnitIdField = value;
                    RaisePropertyChanged("UnitId");
                }
            }
        }

        [DataMember]
        public UnitType unitType
        {
            get { return unitTypeField; }
            set
            {
                if (unitTypeField.Equals(value) != true)
                {
                    unitTypeField = value;
                    RaisePropertyChanged("unitType");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "MicUnitFault", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class MicUnitFault : ConferenceUnitFault
    {
        [OptionalField]
        private bool IsChairmanField;
        [OptionalField]
        private int SeatNumberField;
        [OptionalField]
        private string SerialNumberField;

        [DataMember]
        public bool IsChairman
        {
            get { return IsChairmanField; }
            set
            {
                if (IsChairmanField.Equals(value) != true)
                {
                    IsChairmanField = value;
                    RaisePropertyChanged("IsChairman");
                }
            }
        }

        [DataMember]
        public int SeatNumber
        {
            get { return SeatNumberField; }
            set
            {
                if (SeatNumberField.Equals(value) != true)
                {
                    SeatNumberField = value;
                    RaisePropertyChanged("SeatNumber");
                }
            }
        }

        [DataMember]
        public string SerialNumber
        {
            get { return SerialNumberField; }
            set
            {
                if (object.ReferenceEquals(SerialNumberField, value) != true)
                {
                    SerialNumberField = value;
                    RaisePropertyChanged("SerialNumber");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ChannelSelectorUnitFault", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class ChannelSelectorUnitFault : ConferenceUnitFault
    {
        [OptionalField]
        private string SerialNumberField;

        [DataMember]
        public string SerialNumber
        {
            get { return SerialNumberField; }
            set
            {
                if (object.ReferenceEquals(SerialNumberField, value) != true)
                {
                    SerialNumberField = value;
                    RaisePropertyChanged("SerialNumber");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "VideoInBoxUnitFault", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class VideoInBoxUnitFault : ConferenceUnitFault
    {
        [OptionalField]
        private string SerialNumberField;

        [DataMember]
        public string SerialNumber
        {
            get { return SerialNumberField; }
            set
            {
                if (object.ReferenceEquals(SerialNumberField, value) != true)
                {
                    SerialNumberField = value;
                    RaisePropertyChanged("SerialNumber");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "VideoOutBoxUnitFault", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class VideoOutBoxUnitFault : ConferenceUnitFault
    {
        [OptionalField]
        private string SerialNumberField;

        [DataMember]
        public string SerialNumber
        {
            get { return SerialNumberField; }
            set
            {
                if (object.ReferenceEquals(SerialNumberField, value) != true)
                {
                    SerialNumberField = value;
                    RaisePropertyChanged("SerialNumber");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "NetworkExtensionUnitFault", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class NetworkExtensionUnitFault : ConferenceUnitFault
    {
        [OptionalField]
        private string SerialNumberField;

        [DataMember]
        public string SerialNumber
        {
            get { return SerialNumberField; }
            set
            {
                if (object.ReferenceEquals(SerialNumberField, value) != true)
                {
                    SerialNumberField = value;
                    RaisePropertyChanged("SerialNumber");
                }
            }
        }
    }
}
