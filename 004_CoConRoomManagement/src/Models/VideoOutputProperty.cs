/*
 * Video form of CapabilityOutput, built by VideoRoutingPropertyFactory from an output's type
 * string and device type.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class VideoOutputProperty : CapabilityOutput
    {
        [DataMember]
        public VideoOutputType Type { get; set; }
        [DataMember]
        public int DeviceType { get; set; }
    }
}
