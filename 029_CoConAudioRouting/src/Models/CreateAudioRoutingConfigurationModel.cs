/*
 * Create request; Required with AllowEmptyStrings false rejects null, empty or whitespace-only
 * names.
 */
using System.ComponentModel.DataAnnotations;

namespace CoCon.AudioRouting.Models
{
    public class CreateAudioRoutingConfigurationModel
    {
        [Required(AllowEmptyStrings = false)]
        public string Name { get; set; }
    }
}
