/*
 * Wraps a single configuration description string and has no behaviour.
 */
namespace prideren.src.Data.UniCosData
{
    public class UniCosConfigurationDescriptor
    {
        public string desc { get; set; }
    }
}
