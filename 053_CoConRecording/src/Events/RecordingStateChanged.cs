/*
 * Application event carrying a recording state string, serialized through data contract
 * attributes.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Recording.Events
{
    [DataContract]
    public class RecordingStateChanged : ApplicationEvent
    {
        [DataMember]
        public string State { get; set; }
    }
}
