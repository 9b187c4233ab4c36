using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Interpretation.Events
{
    /// <summary>
    /// Raised when desk active channels change.
    /// </summary>
    [DataContract(Name = "DeskActiveChannelChanged", Namespace = ns.ns_manager.NS_CoCon)]
    [KnownType(typeof(DeskActiveOutputChannelChanged))]
    [KnownType(typeof(DeskActiveRelayChannelChanged))]
    public class DeskActiveChannelChanged : DeskEvent
    {
        /// <summary>
        /// Orders 3 and 4 repeat the ones used in DeskEvent; members are then sorted by name within
        /// each order.
        /// </summary>
        [DataMember(Name = "relay", Order = 3, IsRequired = false)]
        public int Relay { get; set; }
        /// <summary>
        /// Default-valued members are still emitted because EmitDefaultValue is not set.
        /// </summary>
        [DataMember(Name = "channel", Order = 4, IsRequired = false)]
        public int Channel { get; set; }
    }

    /// <summary>
    /// Raised when desk active output channel changes.
    /// </summary>
    [DataContract(Name = "DeskActiveOutputChannelChanged", Namespace = ns.ns_manager.NS_CoCon)]
    public class DeskActiveOutputChannelChanged : DeskActiveChannelChanged
    {
    }

    /// <summary>
    /// Raised when desk active relay changes.
    /// </summary>
    [DataContract(Name = "DeskActiveRelayChannelChanged", Namespace = ns.ns_manager.NS_CoCon)]
    public class DeskActiveRelayChannelChanged : DeskActiveChannelChanged
    {
    }
}
