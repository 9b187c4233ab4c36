/*
 * Two serializable records: DatabaseSettings holds the server name, authentication mode,
 * credentials and database version needed to reach a database, and DatabaseServer describes one
 * server by name, address and version. Login and Password are public fields rather than
 * properties, but DataMember still puts them in the contract.
 */
using System;
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    public class DatabaseSettings
    {
        [DataMember]
        public string ServerName { get; set; }
        
        [DataMember]
        public DatabaseAuthenticationMode AuthenticationMode { get; set; }
       
        [DataMember]
        public string Login;
        
        [DataMember]
        public string Password;

        [DataMember]
        public string CoCoSDBVersion { get; set; }

        
    }   

    [DataContract]
    public class DatabaseServer
    {
        [DataMember]
        public string Name { get; set; }
        
        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Version { get; set; }
    }
}
