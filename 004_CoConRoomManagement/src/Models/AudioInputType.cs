/*
 * Audio input kinds; DataContract plus EnumMember on each value lets WCF serialize them by name.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public enum AudioInputType
    {
        [EnumMember]
        Microphone,
        [EnumMember]
        BalancedAux,
        [EnumMember]
        UnbalancedAux,
        [EnumMember]
        Dante,
        [EnumMember]
        Sine,
    }
}
