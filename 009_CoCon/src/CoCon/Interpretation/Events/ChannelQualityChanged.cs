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
        /// EmitDefaultValue false together with IsRequired means channel 0 is not written, which a
        /// strict reader would reject.
        /// </summary>
        [DataMember(Name = "channel", Order = 2, IsRequired = true, EmitDefaultValue = false)]
        public int Channel { get; set; }
        /// <summary>
        /// The same applies to quality 0.
        /// </summary>
        [DataMember(Name = "quality", Order = 3, IsRequired = true, EmitDefaultValue = false)]
        public int Quality { get; set; }
    }
}
