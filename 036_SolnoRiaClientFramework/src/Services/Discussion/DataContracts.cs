// The room service's data contracts that this service reference uses, as the room service declares them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Services.Discussion
{
    /// <summary>
    /// The microphone state of one seat, keyed by seat number, with separate flags for a request to
    /// speak and a request to reply. Nothing here stops both flags from being true at once.
    /// </summary>
    [DataContract(Name = "SeatMicrophoneState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public class SeatMicrophoneState
    {
        [DataMember]
        public int SeatNumber { get; set; }
        [DataMember]
        public MicrophoneState MicrophoneState { get; set; }
        [DataMember]
        public bool IsRequestingToSpeak { get; set; }
        [DataMember]
        public bool IsRequestingToReply { get; set; }
    }

    /// <summary>
    /// Room-wide discussion settings as one contract; MaximumNumberOfSpeakers is an int with no
    /// range enforced here.
    /// </summary>
    [DataContract(Name = "RoomConferenceSettings", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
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
        /// <summary>
        /// The misspelt name is this member's wire name, so it has to stay as it is for the value
        /// to arrive.
        /// </summary>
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
        /// <summary>
        /// All three LED colour members use LedColors, which allows only Red or Green; LedInactive
        /// is a separate enum that adds Off.
        /// </summary>
        [DataMember]
        public LedColors LedColorOn { get; set; }
        [DataMember]
        public LedColors LedColorRequest { get; set; }
        [DataMember]
        public LedColors LedColorReply { get; set; }
        [DataMember]
        public LedInactive LedInactive { get; set; }
        [DataMember]
        public NextPersonToSpeakIndication LedStateNextInLine { get; set; }
    }

    /// <summary>
    /// Keyed by SeatId, whereas SeatMicrophoneState uses SeatNumber; nothing here relates the two
    /// numbers.
    /// </summary>
    [DataContract(Name = "SeatPriorityState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public class SeatPriorityState
    {
        [DataMember]
        public int SeatId { get; set; }
        [DataMember]
        public SeatRoleType Role { get; set; }
    }

    /// <summary>
    /// SeatPriorityTemporaryChanged in the event publisher contracts uses this enum. Its members
    /// match SeatPriority there, but the two are distinct contract types, so converting between
    /// them needs an explicit cast or mapping.
    /// </summary>
    [DataContract(Name = "SeatRoleType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum SeatRoleType
    {
        [EnumMember]
        Delegate,
        [EnumMember]
        Vip,
        [EnumMember]
        Chairman
    }

    /// <summary>
    /// Like every enum in this file, it is serialized by member name, so renaming a member breaks
    /// the exchange with the room service.
    /// </summary>
    [DataContract(Name = "MicrophoneActivationType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum MicrophoneActivationType
    {
        [EnumMember]
        Toggle,
        [EnumMember]
        Push,
        [EnumMember]
        Vox
    }

    [DataContract(Name = "NextPersonToSpeakIndication", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum NextPersonToSpeakIndication
    {
        [EnumMember]
        On,
        [EnumMember]
        Off
    }

    [DataContract(Name = "ReplyButtons", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum ReplyButtons
    {
        [EnumMember]
        Prior,
        [EnumMember]
        Next
    }

    [DataContract(Name = "LedColors", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum LedColors
    {
        [EnumMember]
        Red,
        [EnumMember]
        Green
    }

    /// <summary>
    /// Off is the first member, so it is the default value of a LedInactive that is never set.
    /// </summary>
    [DataContract(Name = "LedInactive", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum LedInactive
    {
        [EnumMember]
        Off,
        [EnumMember]
        Red,
        [EnumMember]
        Green
    }

    /// <summary>
    /// Has only On and Off; a seat's request flags sit beside it in SeatMicrophoneState.
    /// </summary>
    [DataContract(Name = "MicrophoneState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum MicrophoneState
    {
        [EnumMember]
        On,
        [EnumMember]
        Off
    }
}
