// Data contracts of the room service, with the names and namespaces of its types (CoCon.Discussion.Models).
namespace CoCon.Client.Framework.Services.Discussion
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "RoomConferenceSettings", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public partial class RoomConferenceSettings
    {
        [DataMember] public int MaximumNumberOfSpeakers { get; set; }
        [DataMember] public MicrophoneMode MicrophoneMode { get; set; }
        [DataMember] public MicrophoneActivationType MicrophoneActivationType { get; set; }
        [DataMember] public bool CanSpeakerOverrideOtherSpeaker { get; set; }
        [DataMember] public bool CanSpeakerCancelRequest { get; set; }
        [DataMember] public bool LowHeadphoneEabled { get; set; }
        [DataMember] public bool CanSwitchOff { get; set; }
        [DataMember] public bool EnableReply { get; set; }
        [DataMember] public bool EnableRequestSession { get; set; }
        [DataMember] public ReplyButtons ButtonReply { get; set; }
        [DataMember] public LedColors LedColorOn { get; set; }
        [DataMember] public LedColors LedColorRequest { get; set; }
        [DataMember] public LedColors LedColorReply { get; set; }
        [DataMember] public LedInactive LedInactive { get; set; }
        [DataMember] public NextPersonToSpeakIndication LedStateNextInLine { get; set; }
    }

    [DataContract(Name = "MicrophoneMode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum MicrophoneMode
    {
        [EnumMember] Direct_Access = 0,
        [EnumMember] Request = 1,
        [EnumMember] Group = 2,
        [EnumMember] Other = 3,
    }

    [DataContract(Name = "MicrophoneState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum MicrophoneState
    {
        [EnumMember] On = 0,
        [EnumMember] Off = 1,
    }

    [DataContract(Name = "MicrophoneActivationType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum MicrophoneActivationType
    {
        [EnumMember] Toggle = 0,
        [EnumMember] Push = 1,
        [EnumMember] Vox = 2,
    }

    [DataContract(Name = "SeatMicrophoneState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public partial class SeatMicrophoneState
    {
        [DataMember] public int SeatNumber { get; set; }
        [DataMember] public MicrophoneState MicrophoneState { get; set; }
        [DataMember] public bool IsRequestingToSpeak { get; set; }
        [DataMember] public bool IsRequestingToReply { get; set; }
    }

    [DataContract(Name = "SeatPriorityState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public partial class SeatPriorityState
    {
        [DataMember] public int SeatId { get; set; }
        [DataMember] public SeatRoleType Role { get; set; }
    }

    [DataContract(Name = "ReplyButtons", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum ReplyButtons
    {
        [EnumMember] Prior = 0,
        [EnumMember] Next = 1,
    }

    [DataContract(Name = "LedColors", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum LedColors
    {
        [EnumMember] Red = 0,
        [EnumMember] Green = 1,
    }

    [DataContract(Name = "LedInactive", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum LedInactive
    {
        [EnumMember] Off = 0,
        [EnumMember] Red = 1,
        [EnumMember] Green = 2,
    }

    [DataContract(Name = "NextPersonToSpeakIndication", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum NextPersonToSpeakIndication
    {
        [EnumMember] On = 0,
        [EnumMember] Off = 1,
    }

    [DataContract(Name = "SeatRoleType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum SeatRoleType
    {
        [EnumMember] Delegate = 0,
        [EnumMember] Vip = 1,
        [EnumMember] Chairman = 2,
    }

}
