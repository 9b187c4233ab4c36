/*
 * DataContract model of a full interpretation configuration: identity, lock and
 * audience-indication settings, intra-booth and inter-booth modes, the slowdown flag, language
 * channels and per-desk settings. Members are written in Order 1 to 11. Every member except
 * description is required, so reading a payload that lacks any of them fails in
 * DataContractSerializer.
 */
using CoCon.Framework.Json;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    [DataContract(Name = "InterpretationConfiguration", Namespace = ns.ns_manager.NS_CoCon)]
    public class InterpretationConfiguration
    {
        /// <summary>
        /// Json.NET applies IntToStringConverter to Id; DataContractSerializer ignores that
        /// attribute and keeps the int.
        /// </summary>
        [JsonConverter(typeof(IntToStringConverter))]
        [DataMember(Name = "id", Order = 1, IsRequired = true, EmitDefaultValue = true)]
        public int Id { get; set; }
        [DataMember(Name = "name", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public string Name { get; set; }
        /// <summary>
        /// Optional on input and left out of the output when null.
        /// </summary>
        [DataMember(Name = "description", Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public string Description { get; set; }
        [DataMember(Name = "isLocked", Order = 4, IsRequired = true, EmitDefaultValue = true)]
        public bool IsLocked { get; set; }
        [DataMember(Name = "isAudienceIndicationEnabled", Order = 5, IsRequired = true, EmitDefaultValue = true)]
        public bool IsAudienceIndicationEnabled { get; set; }
        [DataMember(Name = "audienceIndicationUpdateInterval", Order = 6, IsRequired = true, EmitDefaultValue = true)]
        public int AudienceIndicationUpdateInterval { get; set; }
        /// <summary>
        /// Nested object holding the multi-channel flag and the intra-booth mode.
        /// </summary>
        [DataMember(Name = "intraBoothConfiguration", Order = 7, IsRequired = true, EmitDefaultValue = true)]
        public IntraBoothConfiguration IntraBoothConfiguration { get; set; }
        [DataMember(Name = "interBoothInterpretationMode", Order = 8, IsRequired = true, EmitDefaultValue = true)]
        public InterBoothInterpretationMode InterBoothInterpretationMode { get; set; }
        [DataMember(Name = "isSlowdownEnabled", Order = 9, IsRequired = true, EmitDefaultValue = true)]
        public bool IsSlowdownEnabled { get; set; }
        /// <summary>
        /// Null lists are still written, as nil, because EmitDefaultValue is true.
        /// </summary>
        [DataMember(Name = "channels", Order = 10, IsRequired = true, EmitDefaultValue = true)]
        public List<LanguageChannel> Channels { get; set; }
        [DataMember(Name = "deskConfigurations", Order = 11, IsRequired = true, EmitDefaultValue = true)]
        public List<InterpretationDeskConfiguration> DeskConfigurations { get; set; }

    }
}
