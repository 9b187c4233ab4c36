/*
 * Abstract input base; KnownType lets serialization handle the audio and video subclasses.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    [KnownType(typeof(AudioInputProperty))]
    [KnownType(typeof(VideoInputProperty))]
    public abstract class CapabilityInput {}
}
