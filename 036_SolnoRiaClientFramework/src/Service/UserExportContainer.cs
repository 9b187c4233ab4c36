/*
 * Serializable data contract that carries user and group lists together as one object.
 */
using SolnoRia.DataAccess;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Service
{
    [DataContract]
    public class UserExportContainer
    {
        [DataMember]
        public List<User> Users { get; set; }
        [DataMember]
        public List<Group> Groups { get; set; }
    }
}
