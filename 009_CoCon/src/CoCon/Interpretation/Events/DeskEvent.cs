/*
 * Abstract base carrying room, booth and desk for every desk event. The KnownType list lets
 * DataContractSerializer accept the listed subclasses wherever a DeskEvent is declared, so a new
 * subclass must be listed here or serializing it through this base fails.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Interpretation.Events
{
    /// <summary>
    /// Base type of events raised by an interpretation desk.
    /// </summary>
    [DataContract(Name = "DeskEvent", Namespace = ns.ns_manager.NS_CoCon)]
    [KnownType(typeof(DeskActiveChannelChanged))]
    [KnownType(typeof(DeskMicrophoneStateChanged))]
    [KnownType(typeof(DeskSlowndownRequested))]
    [KnownType(typeof(DeskSlowdownEnded))]
    public abstract class DeskEvent : ApplicationEvent
    {
        /// <summary>
        /// Left out when null; booth and desk are always written, 0 included.
        /// </summary>
        [DataMember(Name = "roomId", Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public string RoomId { get; set; }
        /// <summary>
        /// Booth specifier.
        /// </summary>
        [DataMember(Name = "booth", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public int Booth { get; set; }
        /// <summary>
        /// Desk specifier.
        /// </summary>
        [DataMember(Name = "desk", Order = 3, IsRequired = true, EmitDefaultValue = true)]
        public int Desk { get; set; }

    }
}
