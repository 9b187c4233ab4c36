/*
 * Intra-booth modes, implicitly numbered 0 and 1; there is no Lock_A_Override_B member.
 */
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    [DataContract(Name = "IntraBoothInterpretationMode", Namespace = ns.ns_manager.NS_CoCon)]
    public enum IntraBoothInterpretationMode
    {
        [EnumMember]
        Mixed,
        [EnumMember]
        Override
    }
}
