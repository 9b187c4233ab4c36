/*
 * Event carrying one volume value with no range check. DataContractSerializer can rebuild it
 * without a parameterless constructor.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.RoomManagement.Events
{
    [DataContract]
    public class LoudSpeakerVolumeChanged : ApplicationEvent
    {
        [DataMember]
        public int Volume { get; set; }

        public LoudSpeakerVolumeChanged(int volume)
        {
            Volume = volume;
        }
    }
}
