/*
 * Event naming the room and the newly active configuration.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Interpretation.Events
{
    /// <summary>
    /// Raised when active configuration changes.
    /// </summary>
    [DataContract(Name = "ActiveConfigurationChanged", Namespace = ns.ns_manager.NS_CoCon)]
    public class ActiveConfigurationChanged : ApplicationEvent
    {
        /// <summary>
        /// Optional on input and left out of the output when null.
        /// </summary>
        [DataMember(Name = "roomId", Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public string RoomId { get; set; }
        /// <summary>
        /// A string here, while the configuration models carry Id as an int; always written, even
        /// when null.
        /// </summary>
        [DataMember(Name = "configurationId", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public string ConfigurationId { get; set; }
    }
}
