/*
 * Pairs a capability name string with a flag saying whether it is enabled.
 */
namespace UniCosPlugin.Data.Room
{
    public class UnicosSeatCapability
    {
        public string SeatCapabilityName { get; set; }
        public bool Enabled { get; set; }
    }
}
