/*
 * Identifies a plugin resource by device type, device address, sub-type and numeric sub-address.
 */
using System;
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    public class PluginResourceId
    {
        [DataMember]
        public String DeviceType { get; set; }

        [DataMember]
        public String DeviceAddr { get; set; }

        [DataMember]
        public String SubType { get; set; }

        [DataMember]
        public int SubAddr { get; set; }

        /// <summary>
        /// Has no parameterless constructor, so code must supply all four parts.
        /// </summary>
        public PluginResourceId(String devType, String devAddr, String subType, int subAddr)
        {
            this.DeviceType = devType;
            this.DeviceAddr = devAddr;
            this.SubType = subType;
            this.SubAddr = subAddr;
        }
    }
}
