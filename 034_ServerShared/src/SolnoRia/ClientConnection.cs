/*
 * Identifies one connected client and holds its type, name, id, connection state, connection
 * properties, plugin name and last-seen time, with change notification for each. Unlike the other
 * settings types, none of these setters compares the old and new values, so every assignment
 * raises PropertyChanged even when nothing changed. Each new instance gets a unique id at
 * construction.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SolnoRia
{
     /// <summary>
     /// Describes the generic client connection identifier
     /// </summary>
     [DataContract]
     public class ClientConnection : INotifyPropertyChanged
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

        private object _clientType;
        [DataMember]
        public object ClientType
        {
            get { return _clientType; }
            set
            {
                _clientType = value;
                RaisePropertyChanged("ClientType");
            }
        }

        private object _clientName;
        [DataMember]
        public object ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }

        private string _Id;
        [DataMember]
        public string Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                RaisePropertyChanged("Id");
            }
        }

        private bool _Connected;
        [DataMember]
        public bool Connected
        {
            get { return _Connected; }
            set
            {
                _Connected = value;
                RaisePropertyChanged("Connected");
            }
        }

        private string _ConnectionProperties;
        [DataMember]
        public string ConnectionProperties
        {
            get { return _ConnectionProperties; }
            set
            {
                _ConnectionProperties = value;
                RaisePropertyChanged("ConnectionProperties");
            }
        }

        private string _PluginName;
        [DataMember]
        public string PluginName
        {
            get { return _PluginName; }
            set
            {
                _PluginName = value;
                RaisePropertyChanged("PluginName");
            }
        }

        private DateTime _LastSeen;
        /// <summary>
        /// LastSeen carries no DataMember, so it is left out of the data contract while every other
        /// property here is part of it.
        /// </summary>
        public DateTime LastSeen
        {
            get { return _LastSeen; }
            set
            {
                _LastSeen = value;
                RaisePropertyChanged("LastSeen");
            }
        }

        public ClientConnection()
        {
            // This goes through the setter, so it raises "Id". Guid.NewGuid().ToString() gives a
            // 36-character text of 32 hex digits and four hyphens, so ids stay distinct between
            // instances until a caller overwrites Id.
            this.Id = Guid.NewGuid().ToString();
        }
     }
}
