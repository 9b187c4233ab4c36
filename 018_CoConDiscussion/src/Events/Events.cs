/*
 * Application events describing discussion changes in a room. Each one carries a RoomId, and all
 * of their properties are marked as data members for serialization. DiscussionService publishes
 * most of them from module events or after a seat priority change.
 */
using CoCon.Discussion.Data;
using CoCon.Discussion.Models;
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Discussion.Events
{
    [DataContract]
    public class ConferenceSettingsChanged : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }

        [DataMember]
        public RoomConferenceSettings Settings { get; set; }
    }

    [DataContract]
    public class DefaultConferenceSettingsChanged : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }

        [DataMember]
        public RoomConferenceSettings Settings { get; set; }
    }

    [DataContract]
    public class DefaultChannelSelectorVolumeUpdate : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }

        /// <summary>
        /// The module's payload is passed along as received, so this holds the raw gain value.
        /// </summary>
        [DataMember]
        public DefaultChannelSelectorVolumeInfo DefaultChannelSelectorVolumeInfo { get; set; }
    }

    [DataContract]
    public class LowHeadphoneEabledChanged : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }

        [DataMember]
        public bool LowHeadphoneEabled { get; set; }
    }

    [DataContract]
    public class SeatMicrophoneStateChanged : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }

        /// <summary>
        /// This is built by ToSeatMicrophoneState from the module's text state, so both request
        /// flags can be set.
        /// </summary>
        [DataMember]
        public SeatMicrophoneState MicrophoneState { get; set; }
    }

    /// <summary>
    /// Published only after the module accepts the new seat properties, with the role the caller
    /// asked for.
    /// </summary>
    [DataContract]
    public class SeatPriorityTemporaryChanged : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }

        [DataMember]
        public int SeatId { get; set; }

        [DataMember]
        public SeatRoleType Role { get; set; }
    }
}
