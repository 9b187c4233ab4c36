/*
 * Same settings as the Models configuration, minus Id and the serialization attributes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CoCon.Interpretation.Models
{
    public class InterpretationConfigurationData
    {
        /// <summary>
        /// DataAnnotations validation rejects null, "" and "   ", because AllowEmptyStrings is
        /// false and whitespace-only strings count as empty.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsLocked { get; set; }
        public bool IsAudienceIndicationEnabled { get; set; }
        public int AudienceIndicationUpdateInterval { get; set; }
        public IntraBoothConfiguration IntraBoothConfiguration { get; set; }
        public InterBoothInterpretationMode InterBoothInterpretationMode { get; set; }
        public bool IsSlowdownEnabled { get; set; }
        public List<LanguageChannel> Channels { get; set; }
        public List<InterpretationDeskConfiguration> DeskConfigurations { get; set; }
    }
}
