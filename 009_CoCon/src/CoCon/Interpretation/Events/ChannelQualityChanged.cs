using System.Linq;
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Interpretation.Events
{
    /// <summary>
    /// Raised when channel quality changes.
    /// </summary>
    [DataContract(Name = "ChannelQualityChanged", Namespace = ns.ns_manager.NS_CoCon)]
    public class ChannelQualityChanged : ApplicationEvent
    {
        /// <summary>
        /// specifier of room from which the event comes
        /// </summary>
        [DataMember(Name = "roomId", Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public string RoomId { get; set; }

        /// <summary>
        /// Channel number; channel 0 (the floor channel) is always written.
        /// </summary>
        [DataMember(Name = "channel", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public int Channel { get; set; }
        /// <summary>
        /// Channel quality; quality 0 is always written.
        /// </summary>
        [DataMember(Name = "quality", Order = 3, IsRequired = true, EmitDefaultValue = true)]
        public int Quality { get; set; }
    }
}
