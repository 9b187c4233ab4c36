/*
 * Per-desk model naming a booth and desk, with allowed output channels and relay and output preset
 * lists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    [DataContract(Name = "InterpretationDeskConfiguration", Namespace = ns.ns_manager.NS_CoCon)]
    public class InterpretationDeskConfiguration
    {
        [DataMember(Name = "booth", Order = 1, IsRequired = true, EmitDefaultValue = true)]
        public int Booth { get; set; }
        [DataMember(Name = "desk", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public int Desk { get; set; }
        /// <summary>
        /// Typed as ICollection, while both preset members are IList and so indexable.
        /// </summary>
        [DataMember(Name = "allowedOutputChannels", Order = 3, IsRequired = true, EmitDefaultValue = true)]
        public ICollection<int> AllowedOutputChannels { get; set; }
        /// <summary>
        /// All five members are required and are written even when null.
        /// </summary>
        [DataMember(Name = "relayChannelPresets", Order = 4, IsRequired = true, EmitDefaultValue = true)]
        public IList<int> RelayChannelPresets { get; set; }
        [DataMember(Name = "outputChannelPresets", Order = 5, IsRequired = true, EmitDefaultValue = true)]
        public IList<int> OutputChannelPresets { get; set; }
    }
}
