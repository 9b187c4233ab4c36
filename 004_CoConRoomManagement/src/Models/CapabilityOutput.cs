/*
 * Abstract output base; KnownType lets serialization handle its audio and video subclasses.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    [KnownType(typeof(AudioOutputProperty))]
    [KnownType(typeof(VideoOutputProperty))]
    public abstract class CapabilityOutput {}
}
