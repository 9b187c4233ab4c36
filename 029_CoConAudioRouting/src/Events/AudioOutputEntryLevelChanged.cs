/*
 * Serializable event carrying a room, an aux output number and its new entry level, the same
 * values SetAudioOutputEntryLevel takes.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.AudioRouting.Events
{
    [DataContract]
    public class AudioOutputEntryLevelChanged : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }

        [DataMember]
        public int AuxOutputNumber { get; set; }

        [DataMember]
        public int Level { get; set; }
    }
}
