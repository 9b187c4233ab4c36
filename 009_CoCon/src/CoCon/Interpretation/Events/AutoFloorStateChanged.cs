/*
 * Event reporting a channel's autofloor on/off state for a room.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Events
{
    /// <summary>
    /// Raised when auto floor state changes.
    /// </summary>
    [DataContract(Name = "AutoFloorStateChanged", Namespace = ns.ns_manager.NS_CoCon)]
    public class AutoFloorStateChanged : ApplicationEvent
    {
        /// <summary>
        /// Left out of the output when null; optional on input.
        /// </summary>
        [DataMember(Name = "roomId", Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public string RoomId { get; set; }
        /// <summary>
        /// Always written, so channel 0 appears explicitly.
        /// </summary>
        [DataMember(Name = "channel", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public int Channel { get; set; }
        /// <summary>
        /// Written even when false.
        /// </summary>
        [DataMember(Name = "isActive", Order = 3, IsRequired = true, EmitDefaultValue = true)]
        public bool IsActive { get; set; }
        /// <summary>
        /// Booth 0 is dropped from the output because EmitDefaultValue is false, and a missing
        /// booth reads back as 0.
        /// </summary>
        [DataMember(Name = "booth", Order = 4, EmitDefaultValue = false)]
        public int Booth { get; set; }
    }
}
