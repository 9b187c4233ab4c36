/*
 * Holds camera-control connection settings as a serializable object that tells listeners when a
 * value changes. Each property setter compares the new value with its backing field. Only when
 * they differ does it store the value and call RaisePropertyChanged with the property's own name,
 * so a binding refreshes once per real change. Type picks the transport, Protocol the protocol
 * version, and the UDP, UDP-LED and UDP2 groups each carry their own on/off flag. ToString uses
 * Type to decide which connection values to put into its one-line summary.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace SolnoRia
{
    [DataContract]
    public class CameraControlSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the properties below. Only the properties carry [DataMember], so
        /// DataContractSerializer fills these through the setters, which also raise PropertyChanged
        /// on the new object.
        /// </summary>
        private int _CameraOnOff;
        private int _COMPort;
        private string _COMPort2500;
        private int _COMSpeed;
        private int _Type;
        private int _Protocol;
        private string _TCPAddress;
        private int _TCPPort;
        private int _UDPOnOff;
        private int _UDPProtocol;
        private string _UDPIPAddress;
        private int _UDPPort;
        private int _UDPLEDOnOff;
        private string _UDPLEDAddress;
        private int _UDPLEDLines;
        private int _UDPLEDCharacters;
        private int _UDP2OnOff;
        private int _UDP2Protocol;
        private string _UDP2IPAddress;
        private int _UDP2Port;
        /// <summary>
        /// Carries no [DataMember], so subscribers are never serialized with the settings and a
        /// deserialized copy starts with none.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String propertyName)
        {
            // Copying the delegate to a local first means a subscriber removed by another thread
            // between the null check and the call cannot turn the call into a null dereference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        // 0=Camera off, 1=Camera on
        [DataMember]
        public int CameraOnOff
        {
            get { return _CameraOnOff; }
            set
            {
                // Equal values return early, so assigning the current value raises no event and
                // causes no redundant UI refresh.
                if (_CameraOnOff == value)
                    return;
                _CameraOnOff = value;
                RaisePropertyChanged("CameraOnOff");
            }
        }
        
        // Communication: RS232 com port
        [DataMember]
        public int COMPort
        {
            get { return _COMPort; }
            set
            {
                if (_COMPort == value)
                    return;
                _COMPort = value;
                RaisePropertyChanged("COMPort");
            }
        }   
        [DataMember]
        public string COMPort2500
        {
            get { return _COMPort2500; }
            set
            {
                // The comparison only runs when a value is already stored. While the field is
                // null, every assignment raises the event, even an assignment of null.
                if (_COMPort2500 != null && _COMPort2500.Equals(value))
                    return;
                _COMPort2500 = value;
                RaisePropertyChanged("COMPort2500");
            }
        }
        [DataMember]
        public int COMSpeed
        {
            get { return _COMSpeed; }
            set
            {
                if (_COMSpeed == value)
                    return;
                _COMSpeed = value;
                RaisePropertyChanged("COMSpeed");
            }
        }
        [DataMember]
        public int Type
        {
            get { return _Type; }
            set
            {
                // Changing Type changes which values ToString reports; the other transport values
                // are kept as they are.
                if (_Type == value)
                    return;
                _Type = value;
                // 0="RS-232",1="TCP/IP",2="Remote UDP/IP"
                RaisePropertyChanged("Type");
            }
        }
        [DataMember]
        public int Protocol
        {
            get { return _Protocol; }
            set
            {
                // ToString prints this value plus one, so 0 is shown as TLVCAM1 and 1 as TLVCAM2.
                if (_Protocol == value)
                    return;
                _Protocol = value;
                // 0="TLVCAM1 1. version",1="TLVCAM2 2. version"
                RaisePropertyChanged("Protocol");
            }
        }

        [DataMember]
        public string TCPAddress
        {
            get { return _TCPAddress; }
            set
            {
                // Same null rule as COMPort2500: from a null start, any assignment raises
                // TCPAddress.
                if (_TCPAddress != null && _TCPAddress.Equals(value))
                    return;
                _TCPAddress = value;
                RaisePropertyChanged("TCPAddress");
            }
        }
        [DataMember]
        public int TCPPort
        {
            get { return _TCPPort; }
            set
            {
                if (_TCPPort == value)
                    return;
                _TCPPort = value;
                RaisePropertyChanged("TCPPort");
            }
        }
        
        [DataMember]
        public int UDPOnOff
        {
            get { return _UDPOnOff; }
            set
            {
                // UDPOnOff, UDPLEDOnOff and UDP2OnOff follow the CameraOnOff style of integer
                // flags and are checked independently of Type.
                if (_UDPOnOff == value)
                    return;
                _UDPOnOff = value;
                RaisePropertyChanged("UDPOnOff");
            }
        }
        [DataMember]
        public int UDPProtocol
        {
            get { return _UDPProtocol; }
            set
            {
                if (_UDPProtocol == value)
                    return;
                _UDPProtocol = value;
                // 0="TLVCAM1 1. version",1="TLVCAM2 2. version"
                RaisePropertyChanged("UDPProtocol");
            }
        }
        [DataMember]
        public string UDPIPAddress
        {
            get { return _UDPIPAddress; }
            set
            {
                if (_UDPIPAddress != null && _UDPIPAddress.Equals(value))
                    return;
                _UDPIPAddress = value;
                RaisePropertyChanged("UDPIPAddress");
            }
        }
        [DataMember]
        public int UDPPort
        {
            get { return _UDPPort; }
            set
            {
                if (_UDPPort == value)
                    return;
                _UDPPort = value;
                RaisePropertyChanged("UDPPort");
            }
        }
               
        [DataMember]
        public int UDPLEDOnOff
        {
            get { return _UDPLEDOnOff; }
            set
            {
                if (_UDPLEDOnOff == value)
                    return;
                _UDPLEDOnOff = value;
                RaisePropertyChanged("UDPLEDOnOff");
            }
        }
        [DataMember]
        public string UDPLEDAddress
        {
            get { return _UDPLEDAddress; }
            set
            {
                // UDPLEDAddress, UDPIPAddress and UDP2IPAddress use the same null-guarded string
                // comparison as the other string setters.
                if (_UDPLEDAddress != null && _UDPLEDAddress.Equals(value))
                    return;
                _UDPLEDAddress = value;
                RaisePropertyChanged("UDPLEDAddress");
            }
        }
        [DataMember]
        public int UDPLEDLines
        {
            get { return _UDPLEDLines; }
            set
            {
                // UDPLEDLines and UDPLEDCharacters are plain integers with no range check; any
                // value, including zero or negative, is stored and announced.
                if (_UDPLEDLines == value)
                    return;
                _UDPLEDLines = value;
                RaisePropertyChanged("UDPLEDLines");
            }
        }
        [DataMember]
        public int UDPLEDCharacters
        {
            get { return _UDPLEDCharacters; }
            set
            {
                if (_UDPLEDCharacters == value)
                    return;
                _UDPLEDCharacters = value;
                RaisePropertyChanged("UDPLEDCharacters");
            }
        }

        [DataMember]
        public int UDP2OnOff
        {
            get { return _UDP2OnOff; }
            set
            {
                if (_UDP2OnOff == value)
                    return;
                _UDP2OnOff = value;
                RaisePropertyChanged("UDP2OnOff");
            }
        }
        [DataMember]
        public int UDP2Protocol
        {
            get { return _UDP2Protocol; }
            set
            {
                if (_UDP2Protocol == value)
                    return;
                _UDP2Protocol = value;
                // 0="TLVCAM1 1. version",1="TLVCAM2 2. version"
                RaisePropertyChanged("UDP2Protocol");
            }
        }
        [DataMember]
        public string UDP2IPAddress
        {
            get { return _UDP2IPAddress; }
            set
            {
                if (_UDP2IPAddress != null && _UDP2IPAddress.Equals(value))
                    return;
                _UDP2IPAddress = value;
                RaisePropertyChanged("UDP2IPAddress");
            }
        }
        [DataMember]
        public int UDP2Port
        {
            get { return _UDP2Port; }
            set
            {
                if (_UDP2Port == value)
                    return;
                _UDP2Port = value;
                RaisePropertyChanged("UDP2Port");
            }
        }
        public override string ToString()
        {
            // Builds the summary in a fixed order: on/off, transport details, then protocol. A
            // Type outside 0 to 2 adds no transport details at all.
            string summary = "";
            // Any nonzero CameraOnOff counts as ON, not only 1.
            if (CameraOnOff == 0) { summary += "OFF"; } else { summary += "ON"; }
            summary += "; Communication: ";
            if (Type == 0)//("0"= "RS-232")
            {
                // Both COM values are shown. With the defaults and a null COMPort2500 this reads
                // "Local COM-Port: 1/", because concatenating null adds nothing.
                summary += "RS232; Local COM-Port: " + COMPort.ToString() + "/" + COMPort2500;
            }
            else if (Type == 1)//("1"= "TCP/IP")
            {
                summary += "TCP/IP; Local Listening Port: " + TCPPort.ToString();
            }
            else if (Type == 2)//("2"= "Remote UDP/IP")
            {
                summary += "UDP; Remote IP-address/Port: " + TCPAddress + "/" + TCPPort.ToString();
            }
            // Example: CameraOnOff 1, Type 1, TCPPort 5000, Protocol 1 gives "ON; Communication:
            // TCP/IP; Local Listening Port: 5000; Protocol: TLVCAM2".
            summary += "; Protocol: TLVCAM" + (Protocol + 1).ToString();
            return summary;
        }

        /// <summary>
        /// Defaults apply only to instances built with new. DataContractSerializer does not run
        /// constructors, so a deserialized object gets its values from the stream instead.
        /// </summary>
        public CameraControlSettings()
        {
            // Runs through the setters, but no handler can be attached yet, so these assignments
            // notify nobody.
            COMPort = 1;
            COMSpeed = 19200; 
        }
    }
}
