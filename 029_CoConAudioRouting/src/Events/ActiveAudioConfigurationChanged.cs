/*
 * Serializable application event naming a room and the newly active configuration; ConfigurationId
 * is a string, unlike the integer configuration Ids.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.AudioRouting.Events
{
    [DataContract]
    public class ActiveAudioConfigurationChanged : ApplicationEvent
	{
        [DataMember]
        public string RoomId { get; set; }

        [DataMember]
        public string ConfigurationId { get; set; }
    }
}
