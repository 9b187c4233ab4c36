/*
 * One language channel of a configuration: order, language, display text, routing mode, booths,
 * autofloor and recording flags.
 */
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    [DataContract(Name = "LanguageChannel", Namespace = ns.ns_manager.NS_CoCon)]
    public class LanguageChannel
    {
        /// <summary>
        /// Written first and required; 0 appears explicitly.
        /// </summary>
        [DataMember(Name = "order", Order = 1, IsRequired = true, EmitDefaultValue = true)]
        public int Order { get; set; }
        [DataMember(Name = "language", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public string Language { get; set; }
        /// <summary>
        /// The only optional member; left out of the output when null.
        /// </summary>
        [DataMember(Name = "displayText", Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public string DisplayText { get; set; }
        /// <summary>
        /// Serialized by member name, for example Booths.
        /// </summary>
        [DataMember(Name = "routingMode", Order = 4, IsRequired = true, EmitDefaultValue = true)]
        public LanguageChannelAudioRoutingMode RoutingMode { get; set; }
        /// <summary>
        /// An array; null is written as nil rather than dropped.
        /// </summary>
        [DataMember(Name = "booths", Order = 5, IsRequired = true, EmitDefaultValue = true)]
        public int[] Booths { get; set; }
        [DataMember(Name = "autoFloor", Order = 6, IsRequired = true, EmitDefaultValue = true)]
        public bool AutoFloor { get; set; }
        [DataMember(Name = "isRecorded", Order = 7, IsRequired = true, EmitDefaultValue = true)]
        public bool IsRecorded { get; set; }
        
    }
}
