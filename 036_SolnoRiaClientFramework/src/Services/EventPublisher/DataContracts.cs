// The room service's data contracts that this service reference uses, as the room service declares them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Services.EventPublisher
{
    /// <summary>
    /// Base of every event contract in this file. The KnownType list lets DataContractSerializer
    /// read a subclass where ApplicationEvent is declared, so a new event type must be added to it
    /// or its messages fail to deserialize.
    /// </summary>
    [DataContract(Name = "ApplicationEvent", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Framework.Events.Application")]
    [KnownType(typeof(AuthorityRegistered)), KnownType(typeof(AuthorityUpdated)), KnownType(typeof(AuthorityDeleted)), KnownType(typeof(AuthoritiesDeleted))]
    [KnownType(typeof(SeatPriorityChanged)), KnownType(typeof(SeatPriorityTemporaryChanged)), KnownType(typeof(SeatMicrophoneStateChanged))]
    [KnownType(typeof(Conversation)), KnownType(typeof(ConversationAccepted)), KnownType(typeof(ConversationEnded))]
    [KnownType(typeof(SeatSensitivityOffsetChanged)), KnownType(typeof(DelegateNameplateGenerated)), KnownType(typeof(CentralUnitConnectionChanged))]
    public class ApplicationEvent
    {
        /// <summary>
        /// The only member that every event shares.
        /// </summary>
        [DataMember]
        public DateTime TimeStamp { get; set; }
    }
    /// <summary>
    /// Has the same members as Discussion.SeatRoleType but is a separate contract in its own
    /// namespace. SeatPriorityChanged uses this enum and SeatPriorityTemporaryChanged uses the
    /// other, so code handling both events has to map between them by value or name.
    /// </summary>
    [DataContract(Name = "SeatPriority", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum SeatPriority
    {
        [EnumMember]
        Delegate,
        [EnumMember]
        Vip,
        [EnumMember]
        Chairman
    }

    [DataContract(Name = "SeatPriorityChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Events")]
    public class SeatPriorityChanged : ApplicationEvent
    {
        /// <summary>
        /// Room ids arrive as strings here, while seat ids are ints.
        /// </summary>
        [DataMember]
        public string RoomId { get; set; }
        [DataMember]
        public int SeatId { get; set; }
        [DataMember]
        public SeatPriority Priority { get; set; }
    }

    [DataContract(Name = "SeatSensitivityOffsetChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Meeting.Events")]
    public class SeatSensitivityOffsetChanged : ApplicationEvent
    {
        /// <summary>
        /// MeetingId is a string in this event but an int in DelegateNameplateGenerated, so the two
        /// cannot be compared without conversion.
        /// </summary>
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public int SeatNumber { get; set; }
        /// <summary>
        /// Passed through without any range check here.
        /// </summary>
        [DataMember]
        public int SensitivityOffset { get; set; }
    }

    [DataContract(Name = "DelegateNameplateGenerated", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Meeting.Events")]
    public class DelegateNameplateGenerated : ApplicationEvent
    {
        [DataMember]
        public int MeetingId { get; set; }
        [DataMember]
        public int MeetingDelegateId { get; set; }
    }

    [DataContract(Name = "CentralUnitConnectionChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Events")]
    public class CentralUnitConnectionChanged : ApplicationEvent
    {
        /// <summary>
        /// Carries only the new state, not the previous one.
        /// </summary>
        [DataMember]
        public bool IsConnected { get; set; }
    }

    [DataContract(Name = "SeatPriorityTemporaryChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Events")]
    public class SeatPriorityTemporaryChanged : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }
        [DataMember]
        public int SeatId { get; set; }
        /// <summary>
        /// Has the same shape as SeatPriorityChanged except for the enum type of Role.
        /// </summary>
        [DataMember]
        public Discussion.SeatRoleType Role { get; set; }
    }

    [DataContract(Name = "SeatMicrophoneStateChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Events")]
    public class SeatMicrophoneStateChanged : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }
        /// <summary>
        /// Carries the whole SeatMicrophoneState, so the seat number sits inside it rather than on
        /// the event.
        /// </summary>
        [DataMember]
        public Discussion.SeatMicrophoneState MicrophoneState { get; set; }
    }

    /// <summary>
    /// The misspelt name is part of the contract name, and the member names are written on the
    /// wire, so none of them may be renamed.
    /// </summary>
    [DataContract(Name = "AuthorityRegisterationType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Authorities")]
    public enum AuthorityRegisterationType
    {
        [EnumMember]
        VoteDuplication,
        [EnumMember]
        PreRegistration,
        [EnumMember]
        PreRegistrationWithBadge
    }

    /// <summary>
    /// The content of a newly registered authority. It has an Id but no IsExpired, whereas
    /// AuthorityData has IsExpired but no Id.
    /// </summary>
    [DataContract(Name = "AuthorityInfo", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Authorities")]
    public class AuthorityInfo
    {
        [DataMember]
        public string Id { get; set; }
        /// <summary>
        /// Start and end may each be null; nothing here checks how they relate to IsTimePeriod.
        /// </summary>
        [DataMember]
        public DateTime? StartTime { get; set; }
        [DataMember]
        public DateTime? EndTime { get; set; }
        [DataMember]
        public string BadgeNumber { get; set; }
        [DataMember]
        public bool IsTimePeriod { get; set; }
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public string DelegateFromId { get; set; }
        [DataMember]
        public string DelegateToId { get; set; }
        /// <summary>
        /// Tells whether the authority is a vote duplication or a pre-registration, with or without
        /// a badge.
        /// </summary>
        [DataMember]
        public AuthorityRegisterationType Type { get; set; }
    }

    /// <summary>
    /// Used by AuthorityUpdated, which carries the id next to this data rather than inside it.
    /// </summary>
    [DataContract(Name = "AuthorityData", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Authorities")]
    public class AuthorityData
    {
        [DataMember]
        public DateTime? StartTime { get; set; }
        [DataMember]
        public DateTime? EndTime { get; set; }
        [DataMember]
        public string BadgeNumber { get; set; }
        [DataMember]
        public bool IsTimePeriod { get; set; }
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public string DelegateFromId { get; set; }
        [DataMember]
        public string DelegateToId { get; set; }
        [DataMember]
        public AuthorityRegisterationType Type { get; set; }
        /// <summary>
        /// Sent as a value; nothing here computes it from EndTime.
        /// </summary>
        [DataMember]
        public bool IsExpired { get; set; }
    }

    [DataContract(Name = "AuthorityRegistered", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Authorities.Events")]
    public class AuthorityRegistered : ApplicationEvent
    {
        [DataMember]
        public AuthorityInfo RegisteredContent { get; set; }
    }

    [DataContract(Name = "AuthorityUpdated", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Authorities.Events")]
    public class AuthorityUpdated : ApplicationEvent
    {
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public AuthorityData UpdatedAuthority { get; set; }
    }

    [DataContract(Name = "AuthorityDeleted", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Authorities.Events")]
    public class AuthorityDeleted : ApplicationEvent
    {
        /// <summary>
        /// Removes one authority by its string id; AuthoritiesDeleted covers several at once.
        /// </summary>
        [DataMember]
        public string Id { get; set; }
    }

    [DataContract(Name = "AuthoritiesDeleted", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Authorities.Events")]
    public class AuthoritiesDeleted : ApplicationEvent
    {
        /// <summary>
        /// Null rather than empty when the message omits the list, since initializers do not run on
        /// deserialization.
        /// </summary>
        [DataMember]
        public List<string> DeletedIds { get; set; }
    }

    // The intercom conversations between two seats; no module of the room service in this repository publishes them.
    [DataContract(Name = "Conversation", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Intercom.Events")]
    public class Conversation : ApplicationEvent
    {
        /// <summary>
        /// Conversation, ConversationAccepted and ConversationEnded have the same two fields, so
        /// only the event type tells them apart.
        /// </summary>
        [DataMember]
        public int FromSeat { get; set; }
        [DataMember]
        public int ToSeat { get; set; }
    }

    [DataContract(Name = "ConversationAccepted", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Intercom.Events")]
    public class ConversationAccepted : ApplicationEvent
    {
        [DataMember]
        public int FromSeat { get; set; }
        [DataMember]
        public int ToSeat { get; set; }
    }

    [DataContract(Name = "ConversationEnded", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Intercom.Events")]
    public class ConversationEnded : ApplicationEvent
    {
        /// <summary>
        /// Seat numbers are ints, as with SeatSensitivityOffsetChanged's SeatNumber.
        /// </summary>
        [DataMember]
        public int FromSeat { get; set; }
        [DataMember]
        public int ToSeat { get; set; }
    }
}
