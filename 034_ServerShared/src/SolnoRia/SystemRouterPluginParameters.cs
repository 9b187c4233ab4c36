/*
 * Describes how a plugin connects and what it supports, as a serializable object that reports
 * changes through PropertyChanged. It also defines a name/value parameter type that is kept in its
 * OtherParameters list. Most setters store and notify only when the value differs.
 * EnabledErsConnection also rewrites Port, and CuVersion recomputes IsCompatibleWithCoCon by
 * comparing against the running assembly's version through VersionJudgment. Generic parameters
 * added through AddGenericParameter have their change events re-raised here, and both types
 * provide copy constructors that build new lists and arrays instead of sharing the originals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace SolnoRia
{
    //Classes for generic plugin parameter handling

    [DataContract]
    public class SystemRouterPluginParameters : INotifyPropertyChanged
    {
        // BEGIN NOTIFY PROPERTY CHANGED SUPPORT

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        // END NOTIFY PROPERTY CHANGED SUPPORT

        // Static Parameter
        private bool m_SupportsTCPIP;
        [DataMember]
        public bool SupportsTCPIP //defines if this plugin supports TCPIP, if not only serial is supported
        {
            get
            {
                return m_SupportsTCPIP;
            }
            set
            {
                if (m_SupportsTCPIP == value)
                {
                    return;
                }
                m_SupportsTCPIP = value; 
                RaisePropertyChanged("SupportsTCPIP");
            }
        }

        
        private bool _SupportsMultipleRooms;
        [DataMember]
        public bool SupportsMultipleRooms //defines if this plugin supports multiple rooms
        {
            get
            {
                return _SupportsMultipleRooms;
            }
            set
            {
                if (_SupportsMultipleRooms == value)
                {
                    return;
                }
                _SupportsMultipleRooms = value;
                RaisePropertyChanged("SupportsMultipleRooms");
            }
        }

        /// <summary>
        /// The field starts false, but Port is only written when the property is assigned, so a
        /// freshly built object has Port 0 until then.
        /// </summary>
        private bool _enabledErsConnection = false;
        public bool EnabledErsConnection
        {
            get
            {
                return _enabledErsConnection;
            }
            set
            {
                // There is no equality guard here. Every assignment rewrites Port, to 5111 when
                // true and 5011 when false, and that raises "Port" only if the number actually
                // changes. "EnabledErsConnection" is raised afterwards. A Port set earlier is
                // overwritten, while one set later wins.
                _enabledErsConnection = value;
                if (_enabledErsConnection == true)
                {
                    Port = 5111;
                }
                else
                {
                    Port = 5011;
                }
                RaisePropertyChanged("EnabledErsConnection");
            }
        }

        /// <summary>
        /// IsCuVersionWithErs, NumberOfRoomsOnCU, EnabledErsConnection, CuVersion and
        /// IsCompatibleWithCoCon carry no DataMember, so they are not part of the data contract.
        /// </summary>
        private bool _isCuVersionWithErs;
        public bool IsCuVersionWithErs
        {
            get
            {
                return _isCuVersionWithErs;
            }
            set
            {
                if (_isCuVersionWithErs == value)
                {
                    return;
                }
                _isCuVersionWithErs = value;
                RaisePropertyChanged("IsCuVersionWithErs");
            }
        }

        private int _NumberOfRoomsOnCU;
        public int NumberOfRoomsOnCU
        {
            get
            {
                return _NumberOfRoomsOnCU;
            }
            set
            {
                if (_NumberOfRoomsOnCU == value)
                {
                    return;
                }
                _NumberOfRoomsOnCU = value;
                RaisePropertyChanged("NumberOfRoomsOnCU");
            }
        }

        private bool m_SupportsRS232;
        [DataMember]
        public bool SupportsRS232  //defines if this plugin supports RS232, if not only TCPIP is supported
        {
            get
            {
                return m_SupportsRS232;
            }
            set
            {
                if (m_SupportsRS232 == value)
                {
                    return;
                }
                m_SupportsRS232 = value; 
                RaisePropertyChanged("SupportsRS232");
            }
        }

        /// <summary>
        /// If the plugin supports badge option.
        /// </summary>
        private bool _SupportsBadgeOption;
        [DataMember]
        public bool SupportsBadgeOption 
        {
            get
            {
                return _SupportsBadgeOption;
            }
            set
            {
                if (_SupportsBadgeOption == value)
                {
                    return;
                }
                _SupportsBadgeOption = value;
                RaisePropertyChanged("SupportsBadgeOption");
            }
        }

        /// <summary>
        /// If the plugin supports badge type.
        /// </summary>
        private bool _SupportsBadgeType;
        [DataMember]
        public bool SupportsBadgeType
        {
            get
            {
                return _SupportsBadgeType;
            }
            set
            {
                if (_SupportsBadgeType == value)
                {
                    return;
                }
                _SupportsBadgeType = value;
                RaisePropertyChanged("SupportsBadgeType");
            }
        }

        private bool _SupportsVotingButtonOption;
        [DataMember]
        public bool SupportsVotingButtonOption
        {
            get
            {
                return _SupportsVotingButtonOption;
            }
            set
            {
                if (_SupportsVotingButtonOption == value)
                {
                    return;
                }
                _SupportsVotingButtonOption = value;
                RaisePropertyChanged("SupportsVotingButtonOption");
            }
        }

        private bool _SupportsNfs;
        [DataMember]
        public bool SupportsNfs
        {
            get
            {
                return _SupportsNfs;
            }
            set
            {
                if (_SupportsNfs == value)
                {
                    return;
                }
                _SupportsNfs = value;
                RaisePropertyChanged("SupportsNfs");
            }
        }

        private bool _SupportsRequestSessionMode;
        [DataMember]
        public bool SupportsRequestSessionMode
        {
            get
            {
                return _SupportsRequestSessionMode;
            }
            set
            {
                if (_SupportsRequestSessionMode == value)
                {
                    return;
                }
                _SupportsRequestSessionMode = value;
                RaisePropertyChanged("SupportsRequestSessionMode");
            }
        }
        
        //TCPIP PARAMETERS

        string m_IP;
        [DataMember]
        public string IP
        {
            get
            {
                return m_IP;
            }
            set
            {
                // The guard needs a non-null stored value, so while m_IP is null every assignment
                // stores and raises, even null over null. string.Equals here is ordinal and
                // case-sensitive, so "Host" replacing "host" counts as a change.
                if (m_IP != null && m_IP.Equals(value))
                {
                    return;
                }
                m_IP = value;
                RaisePropertyChanged("IP");
            }
        }

        /// <summary>
        /// This is written directly or through EnabledErsConnection. As a value comparison,
        /// reassigning the current number raises nothing.
        /// </summary>
        int m_Port;
        [DataMember]
        public int Port
        {
            get
            {
                return m_Port;
            }
            set
            {
                if (m_Port == value)
                {
                    return;
                }
                m_Port = value;
                RaisePropertyChanged("Port");
            }
        }

        int m_RoomId;
        [DataMember]
        public int RoomId
        {
            get
            {
                return m_RoomId;
            }
            set
            {
                if (m_RoomId == value)
                {
                    return;
                }
                m_RoomId = value;
                RaisePropertyChanged("RoomId");
            }
        }

        //RS232 PARAMETERS

        private string _COMPort;
        [DataMember]
        public string COMPort
        {
            get
            {
                return _COMPort;
            }
            set
            {
                // The same null-first rule as IP applies here and to ShareFoldName: only a stored
                // non-null string can skip an equal assignment.
                if (_COMPort != null && _COMPort.Equals(value))
                {
                    return;
                }
                _COMPort = value;
                RaisePropertyChanged("COMPort");
            }
        }

        private string _ShareFoldName;
        [DataMember]
        public string ShareFoldName //defines a general name of the share folder to receive the attachments
        {
            get
            {
                return _ShareFoldName;
            }
            set
            {
                if (_ShareFoldName != null && _ShareFoldName.Equals(value))
                {
                    return;
                }
                _ShareFoldName = value;
                RaisePropertyChanged("ShareFoldName");
            }
        }

        private string _CuVersion;
        public string CuVersion
        {
            get
            {
                return _CuVersion;
            }
            set
            {
                _CuVersion = value;
                RaisePropertyChanged("CuVersion");
                if (!string.IsNullOrEmpty(value))
                {
                    this.IsCompatibleWithCoCon = this.VersionJudgment(Assembly.GetExecutingAssembly().GetName().Version.ToString());
                }
            }
        }
        /// <summary>
        /// Starts true, so an object whose CuVersion has never been set to a non-empty value counts
        /// as compatible.
        /// </summary>
        private bool _IsCompatibleWithCoCon = true;
        public bool IsCompatibleWithCoCon
        {
            get
            {
                return _IsCompatibleWithCoCon;
            }
            set
            {
                _IsCompatibleWithCoCon = value;
                RaisePropertyChanged("IsCompatibleWithCoCon");
            }
        }
        /// <summary>
        /// The serial settings and OtherParameters below are plain auto-properties. Assigning them
        /// raises no PropertyChanged.
        /// </summary>
        [DataMember]
        public int BaudRate { get; set; }
        
        [DataMember]
        public System.IO.Ports.Parity Parity { get; set; }
       
        [DataMember]
        public int StartBits { get; set; }
        
        [DataMember]
        public System.IO.Ports.StopBits StopBits { get; set; }
        
        [DataMember]
        public bool AutomaticReconnect { get; set; }

        [DataMember]
        public List<SystemRouterPluginGenericParameter> OtherParameters { get; set; }

        // Constructors

        public SystemRouterPluginParameters()
        {
            // The list exists from construction, so AddGenericParameter can append without a null
            // check.
            OtherParameters = new List<SystemRouterPluginGenericParameter>();
        }
        
        /// <summary>
        /// Requires origParams and its OtherParameters to be non-null. Only the connection, room
        /// and serial settings are carried over. The badge, voting, NFS and request-session flags,
        /// ShareFoldName, CuVersion and the ERS-related properties keep their defaults in the copy,
        /// and IsCompatibleWithCoCon stays true.
        /// </summary>
        public SystemRouterPluginParameters(SystemRouterPluginParameters origParams)
        {
            this.SupportsTCPIP = origParams.SupportsTCPIP;
            this.SupportsRS232 = origParams.SupportsRS232;
            this.SupportsMultipleRooms = origParams.SupportsMultipleRooms;
            this.IP = origParams.IP;
            this.Port = origParams.Port;
            this.RoomId = origParams.RoomId;
            this.NumberOfRoomsOnCU = origParams.NumberOfRoomsOnCU;
            this.COMPort = origParams.COMPort;
            this.BaudRate = origParams.BaudRate;
            this.Parity = origParams.Parity;
            this.StartBits = origParams.StartBits;
            this.StopBits = origParams.StopBits;
            this.AutomaticReconnect = origParams.AutomaticReconnect;
            this.OtherParameters = new List<SystemRouterPluginGenericParameter>();
            foreach (SystemRouterPluginGenericParameter param in origParams.OtherParameters)
            {
                // Each generic parameter is cloned, so edits in the copy do not reach the
                // original. The clones are added straight to the list rather than through
                // AddGenericParameter, so this object does not re-raise their changes.
                this.OtherParameters.Add(new SystemRouterPluginGenericParameter(param));
            }
        }

        //Methods

        public void AddGenericParameter(SystemRouterPluginGenericParameter parameter)
        {
            // The parameter is appended first and then subscribed to. Adding the same parameter
            // twice lists it twice and forwards each of its changes twice.
            OtherParameters.Add(parameter);

            // The inner property name is forwarded unchanged, such as "Value" or "PossibleValues",
            // with this object as the sender. Listeners therefore cannot tell which generic
            // parameter changed, nor tell its "Name" apart from other properties with the same
            // name.
            parameter.PropertyChanged += (sender, args)  => { RaisePropertyChanged(args.PropertyName); };
        }

        //Overrides

        public override bool Equals(object obj)
        {
            // If parameter is null or of another type return false.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            // The cast is valid because the check above requires an exact type match, so a derived
            // instance never equals a base one.
            SystemRouterPluginParameters compParams = (SystemRouterPluginParameters)obj;
            // Ten connection and serial fields decide equality. RoomId, SupportsMultipleRooms, the
            // badge, voting, NFS and request-session flags, ShareFoldName and OtherParameters play
            // no part. The static string.Equals treats two null strings as equal and a null as
            // unequal to any string.
            if (this.SupportsTCPIP == compParams.SupportsTCPIP
                && this.SupportsRS232 == compParams.SupportsRS232
                && string.Equals(this.IP, compParams.IP)
                && this.Port == compParams.Port
                && string.Equals(this.COMPort, compParams.COMPort)
                && this.BaudRate == compParams.BaudRate
                && this.Parity == compParams.Parity
                && this.StartBits == compParams.StartBits
                && this.StopBits == compParams.StopBits
                && this.AutomaticReconnect == compParams.AutomaticReconnect)
                return true;
            else
                return false;
        }
       
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// 判断是否兼容版本，目前只判断主要版本号和次要版本号。
        /// </summary>
        /// <param name="serverVersion">连接的CU的版本号</param>
        /// <returns></returns>
        public bool VersionJudgment(string serverVersion)
        {
            // Without a CuVersion the answer is false whatever serverVersion holds.
            if (string.IsNullOrEmpty(this.CuVersion))
            {
                return false;
            }
            // Splitting on dots drops empty pieces, so "3..2" yields the two pieces "3" and "2".
            // Both strings need at least two pieces, or the indexing below throws.
            string[] tcV = this.CuVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            string[] serV = serverVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if ((tcV[0] + tcV[1]).Equals(serV[0] + serV[1]))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Holds a named string value with a description and optional allowed values. None of its
    /// setters compares old and new values, so every assignment raises, including the assignments
    /// made in each constructor.
    /// </summary>
    [DataContract]
    public class SystemRouterPluginGenericParameter : INotifyPropertyChanged
    {
        // BEGIN NOTIFY PROPERTY CHANGED SUPPORT

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        // END NOTIFY PROPERTY CHANGED SUPPORT

        private string _Name;
        [DataMember]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string _Value;
        [DataMember]
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
                RaisePropertyChanged("Value");
            }
        }

        private string _Description;
        [DataMember]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
                RaisePropertyChanged("Description");
            }
        }

        private string[] _PossibleValues;
        [DataMember]
        public string[] PossibleValues
        {
            get
            {
                return _PossibleValues;
            }
            set
            {
                _PossibleValues = value;
                RaisePropertyChanged("PossibleValues");
            }
        }

        /// <summary>
        /// Every argument has a default, so this also serves as the parameterless constructor.
        /// PossibleValues defaults to null and the three strings to empty.
        /// </summary>
        public SystemRouterPluginGenericParameter(string Name = "", string Value = "", string Description = "", string[] PossibleValues = null)
        {
            this.Name = Name;
            this.Value = Value;
            this.Description = Description;
            this.PossibleValues = PossibleValues;
        }

        public SystemRouterPluginGenericParameter(SystemRouterPluginGenericParameter origParams)
        {
            this.Name = origParams.Name;
            this.Value = origParams.Value;
            this.Description = origParams.Description;

            // PossibleValues is copied only when the source has entries. A null or empty source
            // leaves the copy's PossibleValues null, not empty. Count() on an array equals its
            // Length, so ["On","Off"] produces a new two-element array.
            if(origParams.PossibleValues != null && origParams.PossibleValues.Count() > 0)
            {
                this.PossibleValues = new string[origParams.PossibleValues.Count()];
                // Array.Copy fills the new array with the same string references. Because the
                // array itself is new, replacing an element in one copy does not change the other.
                Array.Copy(origParams.PossibleValues, this.PossibleValues, origParams.PossibleValues.Count());
            }
        }
    }
}
