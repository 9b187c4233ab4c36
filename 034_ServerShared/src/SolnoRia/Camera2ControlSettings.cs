/*
 * Holds camera control settings as a serializable object that reports changes to its six integer
 * settings through PropertyChanged. Every setter compares the new value with the stored one and
 * returns early when they are equal. Otherwise it stores the value and raises the event with the
 * property's name, so listeners see one event per real change. The constructor gives COMPort and
 * COMSpeed non-zero starting values, and every other setting starts at 0.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    public class Camera2ControlSettings : INotifyPropertyChanged
    {
        // BEGIN NOTIFY PROPERTY CHANGED SUPPORT
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The delegate is copied into a local before the null test, so a handler removed on
        /// another thread between the test and the call cannot cause a null dereference. With no
        /// subscribers nothing happens.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        // END NOTIFY PROPERTY CHANGED SUPPORT

        private int _CameraOnOff;
        /// <summary>
        /// Off:0,On:1
        /// </summary>
        [DataMember]
        public int CameraOnOff
        {
            get { return this._CameraOnOff; }
            set
            {
                // Assigning the value already held returns here before the store, so it raises
                // nothing. Every setter in this class uses the same guard.
                if (this._CameraOnOff == value)
                {
                    return;
                }
                this._CameraOnOff = value;
                this.RaisePropertyChanged("CameraOnOff");
            }
        }

        private int _COMPort;
        [DataMember]
        public int COMPort
        {
            get { return this._COMPort; }
            set
            {
                if (this._COMPort == value)
                {
                    return;
                }
                this._COMPort = value;
                this.RaisePropertyChanged("COMPort");
            }
        }

        private int _COMSpeed;
        [DataMember]
        public int COMSpeed
        {
            get { return this._COMSpeed; }
            set
            {
                if (this._COMSpeed == value)
                {
                    return;
                }
                this._COMSpeed = value;
                this.RaisePropertyChanged("COMSpeed");
            }
        }

        private int _Type;
        /// <summary>
        /// COM:0,TCP/IP:1
        /// </summary>
        [DataMember]
        public int Type
        {
            get { return this._Type; }
            set
            {
                if (this._Type == value)
                {
                    return;
                }
                this._Type = value;
                this.RaisePropertyChanged("Type");
            }
        }

        private int _Protocol;
        /// <summary>
        /// PanasonicAW-HE50S:1,PanasonicAW-HE600G:2,PanasonicAW-500S:3,Cisco EX90:4
        /// </summary>
        [DataMember]
        public int Protocol
        {
            get { return this._Protocol; }
            set
            {
                if (this._Protocol == value)
                {
                    return;
                }
                this._Protocol = value;
                this.RaisePropertyChanged("Protocol");
            }
        }

        private int _TCPPort;
        [DataMember]
        public int TCPPort
        {
            get { return this._TCPPort; }
            set
            {
                if (this._TCPPort == value)
                {
                    return;
                }
                this._TCPPort = value;
                this.RaisePropertyChanged("TCPPort");
            }
        }

        public Camera2ControlSettings()
        {
            // These go through the setters and so raise PropertyChanged, but no handler can be
            // attached while the constructor runs. All other fields stay 0, so Type starts at the
            // COM code and CameraOnOff at the off code, while Protocol 0 matches none of its
            // documented codes.
            this.COMPort = 1;
            this.COMSpeed = 19200;
        }
    }
}
