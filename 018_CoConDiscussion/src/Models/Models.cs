/*
 * Data contracts exchanged through IDiscussionService. SeatMicrophoneState splits the module's
 * single text state into a microphone state and two request flags. RoomConferenceSettings flattens
 * the nested DiscussionSettings, and SeatPriorityState pairs a seat with its role.
 */
using CoCon.Framework.Extensions;
using System.Runtime.Serialization;

namespace CoCon.Discussion.Models
{
    [DataContract]
    public class SeatMicrophoneState
    {
        [DataMember]
        public int SeatNumber { get; set; }

        [DataMember]
        public MicrophoneState MicrophoneState { get; set; }

        /// <summary>
        /// When the microphone is on, ToUnit keeps this flag as "requeston" but drops
        /// IsRequestingToReply.
        /// </summary>
        [DataMember]
        public bool IsRequestingToSpeak { get; set; }

        [DataMember]
        public bool IsRequestingToReply { get; set; }
    }

    [DataContract]
    public class RoomConferenceSettings
    {
        [DataMember]
        public int MaximumNumberOfSpeakers { get; set; }

        [DataMember]
        public MicrophoneMode MicrophoneMode { get; set; }

        [DataMember]
        public MicrophoneActivationType MicrophoneActivationType { get; set; }

        [DataMember]
        public bool CanSpeakerOverrideOtherSpeaker { get; set; }

        [DataMember]
        public bool CanSpeakerCancelRequest { get; set; }

        [DataMember]
        public bool LowHeadphoneEabled { get; set; }

        [DataMember]
        public bool CanSwitchOff { get; set; }

        [DataMember]
        public bool EnableReply { get; set; }

        [DataMember]
        public bool EnableRequestSession { get; set; }

        [DataMember]
        public ReplyButtons ButtonReply { get; set; }

        [DataMember]
        public LedColors LedColorOn { get; set; }

        [DataMember]
        public LedColors LedColorRequest { get; set; }

        [DataMember]
        public LedColors LedColorReply { get; set; }

        /// <summary>
        /// This combines two module fields: Off stands for an inactive LED that is switched off,
        /// and Red or Green is the color of an LED that is lit.
        /// </summary>
        [DataMember]
        public LedInactive LedInactive { get; set; }

        /// <summary>
        /// This is stored on the module as a blinking pace: On maps to Medium and Off maps to the
        /// On pace.
        /// </summary>
        [DataMember]
        public NextPersonToSpeakIndication LedStateNextInLine { get; set; }
    }

    [DataContract]
    public class SeatPriorityState
    {
        [DataMember]
        public int SeatId { get; set; }

        [DataMember]
        public SeatRoleType Role { get; set; }
    }
}
