/*
 * Serializable audio output description; unlike inputs, it carries only the output kind.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class AudioOutputProperty : CapabilityOutput
    {
        [DataMember]
        public AudioOutputType Type { get; set; }
    }
}
