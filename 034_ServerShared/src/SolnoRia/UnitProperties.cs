/*
 * A serializable description of a unit: serial number, port, family, type, version, battery and RF
 * status, metadata and capabilities. The two constructors fill the descriptive fields, one with a
 * port id and one without. Neither constructor sets batteryStatus or rfStatus, so those stay null
 * until assigned. Equals compares every string field ignoring case, then the capabilities. portID
 * is left out, so the same unit seen on different ports compares equal.
 */
using System;
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    public class UnitProperties
    {
        [DataMember]
        public String serialNumber { get; set; }

        [DataMember]
        public Int32 portID { get; set; }

        [DataMember]
        public String unitFamilyInfo { get; set; }

        [DataMember]
        public String unitTypeInfo { get; set; }

        [DataMember]
        public String versionInfo { get; set; }

        [DataMember]
        public String batteryStatus { get; set; }

        [DataMember]
        public String rfStatus { get; set; }

        [DataMember]
        public string metaData { get; set; }

        [DataMember]
        public UnitCapabilities capabilities { get; set; }

        public UnitProperties() { }

        public UnitProperties(String _unitFamilyInfo,
            String _unitTypeInfo,
            String _serialNumber,
            String _versionInfo,
            Int32 _portID,
            UnitCapabilities _capabilities,
            String _metaData
            )
        {
            this.unitFamilyInfo = _unitFamilyInfo;
            this.unitTypeInfo = _unitTypeInfo;
            this.serialNumber = _serialNumber;
            this.versionInfo = _versionInfo;
            this.portID = _portID;
            this.capabilities = _capabilities;
            metaData = _metaData;
        }

        /// <summary>
        /// Without a port argument, portID stays 0.
        /// </summary>
        public UnitProperties(String _unitFamilyInfo,
            String _unitTypeInfo,
            String _serialNumber,
            String _versionInfo,
            UnitCapabilities _capabilities,
            String _metaData)
        {
            this.unitFamilyInfo = _unitFamilyInfo;
            this.unitTypeInfo = _unitTypeInfo;
            this.serialNumber = _serialNumber;
            this.versionInfo = _versionInfo;
            this.capabilities = _capabilities;
            metaData = _metaData;
        }

        /// <summary>
        /// Returns false at the first difference and false for anything that is not a
        /// UnitProperties. Under String.Compare two null strings are equal, while null against any
        /// non-null string differs.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            UnitProperties objAsPart = obj as UnitProperties;
            if (objAsPart == null)
                return false;

            // The true argument ignores case, so the serials "ab12" and "AB12" match.
            if (String.Compare(this.serialNumber, objAsPart.serialNumber, true) != 0)
                return false;

            if (String.Compare(this.unitFamilyInfo, objAsPart.unitFamilyInfo, true) != 0)
                return false;

            if (String.Compare(this.unitTypeInfo, objAsPart.unitTypeInfo, true) != 0)
                return false;

            if (String.Compare(this.versionInfo, objAsPart.versionInfo, true) != 0)
                return false;

            if (String.Compare(this.batteryStatus, objAsPart.batteryStatus, true) != 0)
                return false;

            if (String.Compare(this.rfStatus, objAsPart.rfStatus, true) != 0)
                return false;

            if (String.Compare(this.metaData, objAsPart.metaData, true) != 0)
                return false;

            // Compares the capabilities through their own Equals. The call is made on this
            // instance's capabilities, so they must be set.
            if (!this.capabilities.Equals(objAsPart.capabilities))
                return false;

            return true;
        }
    }
}
