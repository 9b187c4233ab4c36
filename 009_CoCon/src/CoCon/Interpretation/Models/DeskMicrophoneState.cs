/*
 * Desk microphone states; On is 0, so an unset value reads as On.
 */
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    [DataContract(Name = "DeskMicrophoneState", Namespace = ns.ns_manager.NS_CoCon)]
    public enum DeskMicrophoneState
    {
        [EnumMember]
        On,
        [EnumMember]
        Off,
        [EnumMember]
        Mute
    }
}
