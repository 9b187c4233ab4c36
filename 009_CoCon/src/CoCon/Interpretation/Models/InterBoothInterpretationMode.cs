/*
 * Inter-booth modes with fixed numbers 0 to 2; the serializer writes the member names.
 */
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    [DataContract(Name = "InterBoothInterpretationMode", Namespace = ns.ns_manager.NS_CoCon)]
    public enum InterBoothInterpretationMode
    {
        [EnumMember]
        Mixed = 0,
        [EnumMember]
        Override = 1,
        [EnumMember]
        Lock_A_Override_B = 2,
    }
}
