/*
 * Serializable description of one audio input: its kind, channel and gain, as filled in by the
 * audio routing factory.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class AudioInputProperty : CapabilityInput
    {
        [DataMember]
        public AudioInputType Type { get; set; }

        [DataMember]
        public int Channel { get; set; }

        [DataMember]
        public int Gain { get; set; }
    }
}
