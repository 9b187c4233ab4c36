/*
 * Editable configuration content, without Id or IsPredefined. Name must pass DataAnnotations
 * validation, where Required with AllowEmptyStrings false rejects null, empty and whitespace-only
 * names.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CoCon.AudioRouting.Models
{
    public class AudioRoutingConfigurationData
    {
        [Required(AllowEmptyStrings = false)]
        public string Name { get; set; }

        public string Description { get; set; }

		public List<AudioInputGroup> InputGroups { get; set; }

		public List<Channel> Channels { get; set; }

		public List<AudioOutputGroup> OutputGroups { get; set; }

        public bool IsLocked { get; set; }

        public bool IsMultipleFloor { get; set; }

        public bool IsInterpreterFloor { get; set; }
    }

   
}
