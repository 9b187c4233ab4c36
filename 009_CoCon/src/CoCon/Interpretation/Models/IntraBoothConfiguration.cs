/*
 * Groups the intra-booth multi-channel flag with the intra-booth mode.
 */
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    [DataContract(Name = "IntraBoothConfiguration", Namespace = ns.ns_manager.NS_CoCon)]
    public class IntraBoothConfiguration
    {
        /// <summary>
        /// Both members are required, and false and Mixed (value 0) are still written.
        /// </summary>
        [DataMember(Name = "isMultipleChannelActivationAllowed", Order = 1, IsRequired = true, EmitDefaultValue = true)]
        public bool IsMultipleChannelActivationAllowed { get; set; }
        [DataMember(Name = "interpretationMode", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public IntraBoothInterpretationMode InterpretationMode { get; set; }

    }
}
