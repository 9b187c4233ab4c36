/*
 * Video form of CapabilityInput, built by VideoRoutingPropertyFactory from an input's type string
 * and device type.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class VideoInputProperty : CapabilityInput
    {
        [DataMember]
        public VideoInputType Type { get; set; }
        [DataMember]
        public int DeviceType { get; set; }
    }
}
