using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;
using CoCon.Interpretation.Models;

namespace CoCon.Interpretation.Events
{
    /// <summary>
    /// Raised when audience indicator changes.
    /// </summary>
    [DataContract(Name = "ChannelListenersUpdated", Namespace = ns.ns_manager.NS_CoCon)]
    public class ChannelListenersUpdated : ApplicationEvent
    {
        /// <summary>
        /// specifier of room from which the event comes
        /// </summary>
        [DataMember(Name = "roomId", Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public string RoomId { get; set; }

        /// <summary>
        /// Required but with EmitDefaultValue false, so a null list is not written; a strict reader
        /// would reject such a message.
        /// </summary>
        [DataMember(Name = "listeners", Order = 2, IsRequired = true, EmitDefaultValue = false)]
        public List<ChannelListeners> Listeners { get; set; }
    }
}
