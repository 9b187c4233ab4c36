/*
 * One capability of a node: its kind, its enabled state and an optional converted property, which
 * DefaultPropertyFactory leaves null.
 */
namespace CoCon.RoomManagement.Models
{
    public class NodeCapability
    {
        public Capability Type { get; set; }

        public bool IsEnabled { get; set; }

        public NodeCapabilityProperty property { get; set; }
    }
}
