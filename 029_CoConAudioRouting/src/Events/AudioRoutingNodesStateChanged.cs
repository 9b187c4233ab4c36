/*
 * Serializable event carrying a room, a system channel name and the node for it, the same pair
 * SetAudioRoutingInputNodeState takes.
 */
using CoCon.AudioRouting.Models;
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.AudioRouting.Events
{
    [DataContract]
    public class AudioRoutingNodesStateChanged : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }

        [DataMember]
        public string SystemChannel { get; set; }

        [DataMember]
        public AudioRoutingNode Node { get; set; }
    }
}
