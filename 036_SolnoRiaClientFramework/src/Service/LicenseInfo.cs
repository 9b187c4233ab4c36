/*
 * Data contracts for licence details: an expiry string and a list of modules, each with an enabled
 * flag, a name, string parameters and an optional expiry date.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Service
{
    // The reference's copies of the server's licence data contracts (034 ServerShared), whose members are the server's private fields.

    [DataContract(Name = "LicenseInfo", Namespace = "http://schemas.datacontract.org/2004/07/ServerShared")]
    public class LicenseInfo
    {
        [DataMember]
        public string ExpDate { get; set; }

        [DataMember]
        public List<LicenseModule> Modules { get; set; }
    }

    [DataContract(Name = "LicenseModule", Namespace = "http://schemas.datacontract.org/2004/07/ServerShared")]
    public class LicenseModule
    {
        /// <summary>
        /// A data member's name follows its property name, so these lower-case names are the wire
        /// names and must not be renamed.
        /// </summary>
        [DataMember]
        public bool enabled { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public Dictionary<string, string> parameters { get; set; }

        [DataMember]
        public DateTime? expiryDate { get; set; }
    }
}
