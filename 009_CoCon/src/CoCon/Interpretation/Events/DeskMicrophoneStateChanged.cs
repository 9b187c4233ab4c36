/*
 * Desk event reporting a new microphone state.
 */
using CoCon.Framework.Events.Application;
using CoCon.Interpretation.Models;
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Events
{
    /// <summary>
    /// Raised when microphone state is changed.
    /// </summary>
    [DataContract(Name = "DeskMicrophoneStateChanged", Namespace = ns.ns_manager.NS_CoCon)]
    public class DeskMicrophoneStateChanged : DeskEvent
    {
        /// <summary>
        /// No EmitDefaultValue is set, so On (value 0) is still written; base members serialize
        /// before this one even though it shares Order 3 with desk.
        /// </summary>
        [DataMember(Name = "newMicrophoneState", Order = 3, IsRequired = true)]
        public DeskMicrophoneState NewMicrophoneState { get; set; }
    }
}
