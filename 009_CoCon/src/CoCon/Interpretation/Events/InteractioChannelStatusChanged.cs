using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Events
{
    /// <summary>
    /// Raised when interaction channel status changes.
    /// </summary>
    [DataContract(Name = "InteractioChannelStatusChanged", Namespace = ns.ns_manager.NS_CoCon)]
    public class InteractioChannelStatusChanged : ApplicationEvent
    {
        /// <summary>
        /// Destination channel id.
        /// </summary>
        [DataMember(Name = "destinationChannel", Order = 1, IsRequired = true, EmitDefaultValue = true)]
        public int DestinationChannel { get; set; }
        /// <summary>
        /// Relay channel id.
        /// </summary>
        [DataMember(Name = "relayChannel", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public int RelayChannel { get; set; }
        /// <summary>
        /// Indication if status is good or bad.
        /// </summary>
        [DataMember(Name = "status", Order = 3, IsRequired = true, EmitDefaultValue = true)]
        public bool Status { get; set; }

    }
}
