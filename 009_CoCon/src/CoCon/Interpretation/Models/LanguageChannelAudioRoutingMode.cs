/*
 * Routing modes numbered 0 to 2; their names match the routing strings listed on the Data Channel
 * class.
 */
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    [DataContract(Name = "LanguageChannelAudioRoutingMode", Namespace = ns.ns_manager.NS_CoCon)]
    public enum LanguageChannelAudioRoutingMode
    {
        [System.Runtime.Serialization.EnumMember]
        Disabled = 0,
        [System.Runtime.Serialization.EnumMember]
        Booths = 1,
        [System.Runtime.Serialization.EnumMember]
        External = 2
    }
}
