/*
 * Defines the license contents for data-contract serialization. LicenseInfo holds an expiry string
 * and a list of modules. Each LicenseModule keeps its name, enabled flag, optional expiry date and
 * string parameters in private fields marked DataMember. Callers read these through getter
 * methods, since there are no public setters.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ServerShared
{
   [DataContract]
    public class LicenseInfo
    {
        [DataMember]
        public String ExpDate { get; set; }

        [DataMember]
        public List<LicenseModule> Modules { get; set; }
    }

    [DataContract]
    public class LicenseModule
    {
        [DataMember]
        private readonly bool enabled;
        [DataMember]
        private readonly String name;
        [DataMember]
        private readonly Dictionary<String, String> parameters;
        [DataMember]
        private DateTime? expiryDate;

        public LicenseModule(String name, bool enabled, DateTime? expiryDate, Dictionary<String, String> parameters)
        {
            this.name = name;
            this.enabled = enabled;
            this.parameters = parameters;
            this.expiryDate = expiryDate;
        }

        public String GetName()
        {
            return this.name;
        }

        public bool IsEnabled()
        {
            return this.enabled;
        }

        public Dictionary<String, String> GetParameters()
        {
            // Returns the stored dictionary itself, so a caller's edits change this module's
            // parameters.
            return this.parameters;
        }

        public DateTime? GetExpiryDate()
        {
            return this.expiryDate;
        }

        public override String ToString()
        {
            // A null expiry date formats as empty text, for example "Audio: True; expires: ".
            String str = String.Format("{0}: {1}; expires: {2}", this.name, this.enabled, this.expiryDate);
            // Adds one new line per parameter, indented with a tab: a parameter Seats=10 appends
            // "Seats: 10".
            foreach(String key in this.parameters.Keys)
            {
                str = str + "\n\t" + key + ": " + this.parameters[key];
            }
            return str;
        }
    }
}
