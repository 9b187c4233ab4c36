/*
 * Serializable event carrying a room, an aux input number and its new entry level, the same values
 * SetAudioInputEntryLevel takes.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.AudioRouting.Events
{
    [DataContract]
    public class AudioInputEntryLevelChanged : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }

        [DataMember]
        public int AuxInputNumber { get; set; }

        [DataMember]
        public int Level { get; set; }
    }
}
