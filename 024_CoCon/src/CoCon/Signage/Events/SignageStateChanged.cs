using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;
using CoCon.Signage.Models;

namespace CoCon.Signage.Events
{
    /// <summary>
    /// An event that is published when the signage state in a room was changed
    /// </summary>
    [DataContract]
    public class SignageStateChanged : ApplicationEvent
    {
        /// <summary>
        /// The id of the room for which the state was changed
        /// </summary>
        [DataMember]
        public string RoomId { get; set; }
        /// <summary>
        /// The all the relevant aspects of the new state
        /// </summary>
        [DataMember]
        public SignageState NewState { get; set; }
    }
}
