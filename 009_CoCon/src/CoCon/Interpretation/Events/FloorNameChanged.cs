using CoCon.Framework.Events.Application;
using System.Linq;
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Events
{
    /// <summary>
    /// Raised when floor name changes.
    /// </summary>

    [DataContract(Name = "FloorNameChanged", Namespace = ns.ns_manager.NS_CoCon)]
    public class FloorNameChanged : ApplicationEvent
    {
        /// <summary>
        /// specifier of room from which the event comes
        /// </summary>
        [DataMember(Name = "roomId", Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public string RoomId { get; set; }

        /// <summary>
        /// Required but not emitted when null, so a null name yields a message a strict reader
        /// rejects.
        /// </summary>
        [DataMember(Name = "floorName", Order = 2, IsRequired = true, EmitDefaultValue = false)]
        public string FloorName { get; set; }
    }
}
