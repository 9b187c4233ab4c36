/*
 * Event reporting the Interactio connection status as a boolean.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Events
{
    /// <summary>
    /// Raised when interaction connection status changes.
    /// </summary>
    [DataContract(Name = "InteractioConnectionStatusChanged", Namespace = ns.ns_manager.NS_CoCon)]
    public class InteractioConnectionStatusChanged : ApplicationEvent
    {
        /// <summary>
        /// The only member; false is written, and unlike the other events here there is no roomId.
        /// </summary>
        [DataMember(Name = "status", Order = 3, IsRequired = true, EmitDefaultValue = true)]
        public bool Status { get; set; }

    }
}
