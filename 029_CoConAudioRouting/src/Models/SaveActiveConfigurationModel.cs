/*
 * Name and description for saving the active configuration, with no validation attributes.
 */
namespace CoCon.AudioRouting.Models
{
    public class SaveActiveConfigurationModel
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }
}
