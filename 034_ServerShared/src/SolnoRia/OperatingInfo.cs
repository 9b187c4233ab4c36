/*
 * Serializable carrier for a mode number, an append flag and a configuration name.
 */
using System;
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    public class OperatingInfo
    {
        [DataMember]
        public int Mode { get; set; }
        [DataMember]
        public bool Append { get; set; }
        [DataMember]
        public String ConfigName { get; set; }
    }
}
