/*
 * Audio output kinds, serialized by name like AudioInputType; it has Speaker instead of Microphone
 * and no Sine.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public enum AudioOutputType
    {
        [EnumMember]
        Speaker,
        [EnumMember]
        BalancedAux,
        [EnumMember]
        UnbalancedAux,
        [EnumMember]
        Dante,
    }
}
