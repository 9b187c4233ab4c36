// Data contracts of the room service, with the names and namespaces of its types (CoCon.AudioRouting.Events, CoCon.AudioRouting.Models, CoCon.Diagnostics.Events, CoCon.Diagnostics.Models, CoCon.Discussion.Data, CoCon.Discussion.Events, CoCon.Discussion.Models, CoCon.Framework.Events.Application, CoCon.Interpretation.Models, CoCon.RoomManagement.Events, CoCon.RoomManagement.Models).
namespace CoCon.Client.Framework.Services.EventPublisher
{
    using System;
    using System.Runtime.Serialization;

    // IEventPublisherServiceCallback.Handle declares only ApplicationEvent, so the serializer
    // picks the concrete class from the xsi:type on the incoming element. It accepts that class
    // only if its contract is listed among these known types or reachable through one of them; an
    // unlisted event type makes the callback message fail to deserialize. Wire names come from
    // each DataContract Name and Namespace, not from the C# class name, so changing those
    // attribute values breaks matching with the room service while renaming a class does not.
    [DataContract(Name = "ApplicationEvent", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Framework.Events.Application")]
    [KnownType(typeof(CentralUnitConnectionChanged))]
    [KnownType(typeof(HealthIssuesUpdated))]
    [KnownType(typeof(HealthIssueResolved))]
    [KnownType(typeof(HealthIssueOccurred))]
    [KnownType(typeof(UnitStateChanged))]
    [KnownType(typeof(SeatPriorityChanged))]
    [KnownType(typeof(SeatMicrophoneStateChanged))]
    [KnownType(typeof(LoudSpeakerVolumeChanged))]
    [KnownType(typeof(InteractioChannelStatusChanged))]
    [KnownType(typeof(InteractioConnectionStatusChanged))]
    [KnownType(typeof(DeskSlowndownRequested))]
    [KnownType(typeof(DeskSlowdownEnded))]
    [KnownType(typeof(DeskMicrophoneStateChanged))]
    [KnownType(typeof(DefaultChannelSelectorVolumeUpdate))]
    [KnownType(typeof(ChannelQualityChanged))]
    [KnownType(typeof(ChannelListenersUpdated))]
    [KnownType(typeof(BoothUpdated))]
    [KnownType(typeof(BoothDeleted))]
    [KnownType(typeof(BoothAdded))]
    [KnownType(typeof(AutoFloorStateChanged))]
    [KnownType(typeof(AudioRoutingNodesStateChanged))]
    [KnownType(typeof(AudioOutputEntryLevelChanged))]
    [KnownType(typeof(AudioInputEntryLevelChanged))]
    [KnownType(typeof(ActiveAudioConfigurationChanged))]
    [KnownType(typeof(ActiveConfigurationChanged))]
    [KnownType(typeof(DeskActiveRelayChannelChanged))]
    [KnownType(typeof(DeskActiveOutputChannelChanged))]
    [KnownType(typeof(DeskEvent))]
    [KnownType(typeof(DeskActiveChannelChanged))]
    public partial class ApplicationEvent
    {
        // Kept private; DataContractSerializer still reads private members marked DataMember, and
        // Name pins the element to TimeStamp so the public property below can use that name in C#.
        [DataMember(Name = "TimeStamp")] private DateTime TimeStampValue { get; set; }

        // Uses the implicit DateTime-to-DateTimeOffset conversion, which takes the offset from the
        // value's Kind. A Utc value of 12:00 becomes 12:00 +00:00, while a Local or Unspecified
        // value gets the host's local offset, so the same wire text can read differently on hosts
        // in different time zones.
        public DateTimeOffset TimeStamp => TimeStampValue;
    }

    [DataContract(Name = "CentralUnitConnectionChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Events")]
    public partial class CentralUnitConnectionChanged : ApplicationEvent
    {
        /// <summary>
        /// No member in this file is marked IsRequired, so an element missing from the message
        /// leaves its property at the type default, false here, instead of failing.
        /// </summary>
        [DataMember] public bool IsConnected { get; set; }
    }

    [DataContract(Name = "HealthIssuesUpdated", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Events")]
    public partial class HealthIssuesUpdated : ApplicationEvent
    {
    }

    [DataContract(Name = "HealthIssueResolved", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Events")]
    public partial class HealthIssueResolved : ApplicationEvent
    {
        /// <summary>
        /// HealthIssue itself holds OccurredEvent and ResolvedEvent, so this event can carry
        /// further ApplicationEvent instances nested inside it.
        /// </summary>
        [DataMember] public HealthIssue HealthIssue { get; set; }
    }

    [DataContract(Name = "HealthIssueOccurred", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Events")]
    public partial class HealthIssueOccurred : ApplicationEvent
    {
        [DataMember] public HealthIssue HealthIssue { get; set; }
    }

    [DataContract(Name = "UnitStateChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Events")]
    public partial class UnitStateChanged : ApplicationEvent
    {
        /// <summary>
        /// Unit has no known subtypes, so only the Unit contract itself can arrive here.
        /// </summary>
        [DataMember] public Unit Unit { get; set; }
    }

    [DataContract(Name = "SeatPriorityChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Events")]
    public partial class SeatPriorityChanged : ApplicationEvent
    {
        /// <summary>
        /// With no Order set, members are written in alphabetical order after the inherited
        /// TimeStamp: Priority, RoomId, SeatId.
        /// </summary>
        [DataMember] public string RoomId { get; set; }
        [DataMember] public int SeatId { get; set; }
        [DataMember] public SeatPriority Priority { get; set; }
    }

    [DataContract(Name = "SeatMicrophoneStateChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Events")]
    public partial class SeatMicrophoneStateChanged : ApplicationEvent
    {
        [DataMember] public string RoomId { get; set; }
        /// <summary>
        /// This is the SeatMicrophoneState class below, not the MicrophoneState enum; the enum sits
        /// one level deeper inside it.
        /// </summary>
        [DataMember] public SeatMicrophoneState MicrophoneState { get; set; }
    }

    [DataContract(Name = "LoudSpeakerVolumeChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Events")]
    public partial class LoudSpeakerVolumeChanged : ApplicationEvent
    {
        /// <summary>
        /// No range is checked on the client; whatever integer the service sends is kept.
        /// </summary>
        [DataMember] public int Volume { get; set; }
    }

    [DataContract(Name = "InteractioChannelStatusChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class InteractioChannelStatusChanged : ApplicationEvent
    {
        /// <summary>
        /// Explicit lower camel Names give the elements destinationChannel, relayChannel and
        /// status, and Order fixes that sequence. They follow the inherited TimeStamp because base
        /// class members are always written before derived ones.
        /// </summary>
        [DataMember(Name = "destinationChannel", Order = 1)] public int DestinationChannel { get; set; }
        [DataMember(Name = "relayChannel", Order = 2)] public int RelayChannel { get; set; }
        [DataMember(Name = "status", Order = 3)] public bool Status { get; set; }
    }

    [DataContract(Name = "InteractioConnectionStatusChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class InteractioConnectionStatusChanged : ApplicationEvent
    {
        /// <summary>
        /// With no sibling members, Order 3 only places status after the inherited TimeStamp.
        /// </summary>
        [DataMember(Name = "status", Order = 3)] public bool Status { get; set; }
    }

    [DataContract(Name = "DeskSlowdownRequested", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class DeskSlowndownRequested : DeskEvent
    {
    }

    [DataContract(Name = "DeskSlowdownEnded", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class DeskSlowdownEnded : DeskEvent
    {
    }

    [DataContract(Name = "DeskMicrophoneStateChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class DeskMicrophoneStateChanged : DeskEvent
    {
        // The interpretation reference's type: the same data contract.
        [DataMember(Name = "newMicrophoneState", Order = 3)] public Interpretation.DeskMicrophoneState NewMicrophoneState { get; set; }
    }

    [DataContract(Name = "DefaultChannelSelectorVolumeUpdate", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Events")]
    public partial class DefaultChannelSelectorVolumeUpdate : ApplicationEvent
    {
        [DataMember] public string RoomId { get; set; }
        /// <summary>
        /// The value arrives wrapped in DefaultChannelSelectorVolumeInfo, whose single gain member
        /// lives in the CoCon.Discussion.Data namespace, not in this event's namespace.
        /// </summary>
        [DataMember] public DefaultChannelSelectorVolumeInfo DefaultChannelSelectorVolumeInfo { get; set; }
    }

    [DataContract(Name = "ChannelQualityChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class ChannelQualityChanged : ApplicationEvent
    {
        [DataMember(Name = "roomId", Order = 1)] public string RoomId { get; set; }
        [DataMember(Name = "channel", Order = 2)] public int Channel { get; set; }
        /// <summary>
        /// Elements run roomId, channel, quality after TimeStamp; Quality is a bare int with no
        /// scale defined by this contract.
        /// </summary>
        [DataMember(Name = "quality", Order = 3)] public int Quality { get; set; }
    }

    [DataContract(Name = "ChannelListenersUpdated", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class ChannelListenersUpdated : ApplicationEvent
    {
        [DataMember(Name = "roomId", Order = 1)] public string RoomId { get; set; }
        /// <summary>
        /// Each ChannelListeners entry pairs a channel number with a listener count. If the element
        /// is absent, the array is null rather than empty.
        /// </summary>
        [DataMember(Name = "listeners", Order = 2)] public ChannelListeners[] Listeners { get; set; }
    }

    [DataContract(Name = "BoothUpdated", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Events")]
    public partial class BoothUpdated : ApplicationEvent
    {
        [DataMember] public string RoomId { get; set; }
        [DataMember] public int Booth { get; set; }
        /// <summary>
        /// BoothUpdated and BoothAdded share this RoomId, Booth and Desks shape but are distinct
        /// contracts, so a handler can tell them apart only by their type.
        /// </summary>
        [DataMember] public Desk[] Desks { get; set; }
    }

    [DataContract(Name = "BoothDeleted", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Events")]
    public partial class BoothDeleted : ApplicationEvent
    {
        [DataMember] public string RoomId { get; set; }
        /// <summary>
        /// A deleted booth is identified by RoomId and Booth number alone, without desks.
        /// </summary>
        [DataMember] public int Booth { get; set; }
    }

    [DataContract(Name = "BoothAdded", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Events")]
    public partial class BoothAdded : ApplicationEvent
    {
        [DataMember] public string RoomId { get; set; }
        [DataMember] public int Booth { get; set; }
        [DataMember] public Desk[] Desks { get; set; }
    }

    [DataContract(Name = "AutoFloorStateChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class AutoFloorStateChanged : ApplicationEvent
    {
        [DataMember(Name = "roomId", Order = 1)] public string RoomId { get; set; }
        [DataMember(Name = "channel", Order = 2)] public int Channel { get; set; }
        [DataMember(Name = "isActive", Order = 3)] public bool IsActive { get; set; }
        /// <summary>
        /// Order 4 places booth last, after isActive, even though it would sort first
        /// alphabetically.
        /// </summary>
        [DataMember(Name = "booth", Order = 4)] public int Booth { get; set; }
    }

    [DataContract(Name = "AudioRoutingNodesStateChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Events")]
    public partial class AudioRoutingNodesStateChanged : ApplicationEvent
    {
        [DataMember] public string RoomId { get; set; }
        /// <summary>
        /// SystemChannel is a string here, unlike the int channel numbers in the interpretation
        /// events.
        /// </summary>
        [DataMember] public string SystemChannel { get; set; }
        /// <summary>
        /// This is the AudioRoutingNode contract, unrelated to the RoomManagement Node class.
        /// </summary>
        [DataMember] public AudioRoutingNode Node { get; set; }
    }

    [DataContract(Name = "AudioOutputEntryLevelChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Events")]
    public partial class AudioOutputEntryLevelChanged : ApplicationEvent
    {
        [DataMember] public string RoomId { get; set; }
        [DataMember] public int AuxOutputNumber { get; set; }
        /// <summary>
        /// AuxOutputNumber and Level are bare ints; this contract defines no units or bounds for
        /// them.
        /// </summary>
        [DataMember] public int Level { get; set; }
    }

    [DataContract(Name = "AudioInputEntryLevelChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Events")]
    public partial class AudioInputEntryLevelChanged : ApplicationEvent
    {
        [DataMember] public string RoomId { get; set; }
        /// <summary>
        /// Same as AudioOutputEntryLevelChanged except for the contract name and AuxInputNumber in
        /// place of AuxOutputNumber.
        /// </summary>
        [DataMember] public int AuxInputNumber { get; set; }
        [DataMember] public int Level { get; set; }
    }

    [DataContract(Name = "ActiveAudioConfigurationChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Events")]
    public partial class ActiveAudioConfigurationChanged : ApplicationEvent
    {
        [DataMember] public string RoomId { get; set; }
        /// <summary>
        /// ActiveConfigurationChanged carries the same two values but is a separate contract in the
        /// Interpretation namespace with lower camel element names, so the two events cannot stand
        /// in for each other on the wire.
        /// </summary>
        [DataMember] public string ConfigurationId { get; set; }
    }

    [DataContract(Name = "ActiveConfigurationChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class ActiveConfigurationChanged : ApplicationEvent
    {
        [DataMember(Name = "roomId", Order = 1)] public string RoomId { get; set; }
        [DataMember(Name = "configurationId", Order = 2)] public string ConfigurationId { get; set; }
    }

    [DataContract(Name = "DeskActiveRelayChannelChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class DeskActiveRelayChannelChanged : DeskActiveChannelChanged
    {
    }

    [DataContract(Name = "DeskActiveOutputChannelChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class DeskActiveOutputChannelChanged : DeskActiveChannelChanged
    {
    }

    [DataContract(Name = "CentralUnitConnectionLost", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Models")]
    public partial class CentralUnitConnectionLost : HealthIssue
    {
    }

    [DataContract(Name = "UnitWentOffline", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Models")]
    public partial class UnitWentOffline : HealthIssue
    {
    }

    [DataContract(Name = "HealthIssue", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Models")]
    [KnownType(typeof(UnitWentOffline))]
    [KnownType(typeof(CentralUnitConnectionLost))]
    [KnownType(typeof(UnitStateChanged))]
    [KnownType(typeof(CentralUnitConnectionChanged))]
    public partial class HealthIssue
    {
        /// <summary>
        /// Both slots are declared as ApplicationEvent. The known types on this class let
        /// UnitStateChanged and CentralUnitConnectionChanged resolve in these slots, and let
        /// UnitWentOffline and CentralUnitConnectionLost resolve wherever a HealthIssue is
        /// declared.
        /// </summary>
        [DataMember] public ApplicationEvent OccurredEvent { get; set; }
        /// <summary>
        /// Either slot may be absent from the message, which leaves it null.
        /// </summary>
        [DataMember] public ApplicationEvent ResolvedEvent { get; set; }
    }

    [DataContract(Name = "Seat", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class Seat : Node
    {
        /// <summary>
        /// Seat adds only Priority and inherits Id, Units and Capabilities from Node; Node's
        /// KnownType for Seat lets a Seat arrive wherever a Node is declared.
        /// </summary>
        [DataMember] public SeatPriority Priority { get; set; }
    }

    [DataContract(Name = "Node", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    [KnownType(typeof(Seat))]
    public partial class Node
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public UnitInfo[] Units { get; set; }
        /// <summary>
        /// These are NodeCapability objects, distinct from the UnitCapability enum values that a
        /// Unit lists.
        /// </summary>
        [DataMember] public NodeCapability[] Capabilities { get; set; }
    }

    [DataContract(Name = "NodeCapability", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class NodeCapability
    {
        /// <summary>
        /// Type is a Capability enum value and property holds the inputs and outputs. With no Name
        /// set, the element keeps the lower-case member name property.
        /// </summary>
        [DataMember] public Capability Type { get; set; }
        [DataMember] public bool IsEnabled { get; set; }
        [DataMember] public NodeCapabilityProperty property { get; set; }
    }

    [DataContract(Name = "NodeCapabilityProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class NodeCapabilityProperty
    {
        /// <summary>
        /// Both arrays are declared with empty base classes. The concrete audio or video property
        /// class is resolved through the known types on CapabilityInput and CapabilityOutput, and
        /// any other type fails to deserialize.
        /// </summary>
        [DataMember] public CapabilityInput[] Inputs { get; set; }
        [DataMember] public CapabilityOutput[] Outputs { get; set; }
    }

    [DataContract(Name = "CapabilityInput", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    [KnownType(typeof(AudioInputProperty))]
    [KnownType(typeof(VideoInputProperty))]
    public partial class CapabilityInput
    {
    }

    [DataContract(Name = "CapabilityOutput", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    [KnownType(typeof(AudioOutputProperty))]
    [KnownType(typeof(VideoOutputProperty))]
    public partial class CapabilityOutput
    {
    }

    [DataContract(Name = "Desk", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class Desk
    {
        [DataMember] public int Number { get; set; }
        /// <summary>
        /// Node here is an int, not the Node class, so a desk points to its node by number.
        /// </summary>
        [DataMember] public int Node { get; set; }
    }

    [DataContract(Name = "Unit", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class Unit
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Type { get; set; }
        [DataMember] public string Serial { get; set; }
        [DataMember] public UnitCapability[] Capabilities { get; set; }
        /// <summary>
        /// Online is 0, so a Unit that arrives without a ConnectionStatus element reads as Online.
        /// </summary>
        [DataMember] public ConnectionStatus ConnectionStatus { get; set; }
    }

    /// <summary>
    /// Enum values travel as member names, not numbers: Backup is sent as the text Backup, not 2.
    /// Renaming a member changes the contract, and a name not listed here makes deserialization
    /// throw; the same holds for every enum in this file.
    /// </summary>
    [DataContract(Name = "AudioRoutingNodeState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioRoutingNodeState
    {
        [EnumMember] On = 0,
        [EnumMember] Off = 1,
        [EnumMember] Backup = 2,
    }

    [DataContract(Name = "MicrophoneActivationType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum MicrophoneActivationType
    {
        [EnumMember] Toggle = 0,
        [EnumMember] Push = 1,
        [EnumMember] Vox = 2,
    }

    [DataContract(Name = "MicrophoneMode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum MicrophoneMode
    {
        /// <summary>
        /// The underscore stays because the wire value is exactly the member name.
        /// </summary>
        [EnumMember] Direct_Access = 0,
        [EnumMember] Request = 1,
        [EnumMember] Group = 2,
        [EnumMember] Other = 3,
    }

    /// <summary>
    /// Separate from AudioRoutingNodeState although both start On = 0 and Off = 1; each resolves by
    /// its own contract name and namespace.
    /// </summary>
    [DataContract(Name = "MicrophoneState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum MicrophoneState
    {
        [EnumMember] On = 0,
        [EnumMember] Off = 1,
    }

    [DataContract(Name = "SeatPriority", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum SeatPriority
    {
        /// <summary>
        /// Delegate is 0, so a Priority missing from the message reads as Delegate.
        /// </summary>
        [EnumMember] Delegate = 0,
        [EnumMember] Vip = 1,
        [EnumMember] Chairman = 2,
    }

    [DataContract(Name = "SeatMicrophoneState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public partial class SeatMicrophoneState
    {
        [DataMember] public int SeatNumber { get; set; }
        /// <summary>
        /// On is 0 in MicrophoneState, so a missing MicrophoneState element reads as On, not Off.
        /// </summary>
        [DataMember] public MicrophoneState MicrophoneState { get; set; }
        /// <summary>
        /// The two request flags are independent booleans; this contract does not stop both from
        /// being true at once.
        /// </summary>
        [DataMember] public bool IsRequestingToSpeak { get; set; }
        [DataMember] public bool IsRequestingToReply { get; set; }
    }

    [DataContract(Name = "DeskEvent", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    [KnownType(typeof(DeskActiveChannelChanged))]
    [KnownType(typeof(DeskMicrophoneStateChanged))]
    [KnownType(typeof(DeskSlowndownRequested))]
    [KnownType(typeof(DeskSlowdownEnded))]
    public partial class DeskEvent : ApplicationEvent
    {
        /// <summary>
        /// Every desk event starts with roomId, booth and desk at Order 1 to 3. Members of derived
        /// classes, such as relay, channel or newMicrophoneState, are written after these whatever
        /// Order numbers they use, because base members come first.
        /// </summary>
        [DataMember(Name = "roomId", Order = 1)] public string RoomId { get; set; }
        [DataMember(Name = "booth", Order = 2)] public int Booth { get; set; }
        [DataMember(Name = "desk", Order = 3)] public int Desk { get; set; }
    }

    [DataContract(Name = "DefaultChannelSelectorVolumeInfo", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Data")]
    public partial class DefaultChannelSelectorVolumeInfo
    {
        /// <summary>
        /// With no Name set, the element keeps the lower-case member name gain.
        /// </summary>
        [DataMember] public int gain { get; set; }
    }

    [DataContract(Name = "ChannelListeners", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class ChannelListeners
    {
        [DataMember] public int Channel { get; set; }
        /// <summary>
        /// Listeners is the count for the single Channel in the same entry.
        /// </summary>
        [DataMember] public int Listeners { get; set; }
    }

    [DataContract(Name = "AudioRoutingNode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public partial class AudioRoutingNode
    {
        [DataMember] public string AudioInputGroupName { get; set; }
        /// <summary>
        /// State uses AudioRoutingNodeState, so a missing State element reads as On.
        /// </summary>
        [DataMember] public AudioRoutingNodeState State { get; set; }
        [DataMember] public int MixValue { get; set; }
        [DataMember] public bool IsLocked { get; set; }
    }

    [DataContract(Name = "DeskActiveChannelChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    [KnownType(typeof(DeskActiveOutputChannelChanged))]
    [KnownType(typeof(DeskActiveRelayChannelChanged))]
    public partial class DeskActiveChannelChanged : DeskEvent
    {
        /// <summary>
        /// Order numbers count only within this class, so the full element sequence is TimeStamp,
        /// roomId, booth, desk, relay, channel. The two subclasses add no members and differ from
        /// this class only by contract name.
        /// </summary>
        [DataMember(Name = "relay", Order = 3)] public int Relay { get; set; }
        [DataMember(Name = "channel", Order = 4)] public int Channel { get; set; }
    }

    [DataContract(Name = "UnitInfo", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class UnitInfo
    {
        /// <summary>
        /// UnitInfo carries only Id and Serial, a smaller shape than Unit.
        /// </summary>
        [DataMember] public int Id { get; set; }
        [DataMember] public string Serial { get; set; }
    }

    [DataContract(Name = "Capability", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum Capability
    {
        /// <summary>
        /// AudioRouting is 0, so a NodeCapability missing its Type element reads as AudioRouting.
        /// </summary>
        [EnumMember] AudioRouting = 0,
        [EnumMember] Discussion = 1,
        [EnumMember] Video = 2,
        [EnumMember] Interpretation = 3,
        [EnumMember] Intercom = 4,
        [EnumMember] Record = 5,
        [EnumMember] Nameplate = 6,
        [EnumMember] Voting = 7,
    }

    [DataContract(Name = "AudioInputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class AudioInputProperty : CapabilityInput
    {
        /// <summary>
        /// AudioInputType comes from the AudioRouting namespace although this class sits in
        /// RoomManagement; the serializer resolves each type by its own contract namespace.
        /// </summary>
        [DataMember] public AudioInputType Type { get; set; }
        [DataMember] public int Channel { get; set; }
        [DataMember] public int Gain { get; set; }
    }

    [DataContract(Name = "VideoInputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class VideoInputProperty : CapabilityInput
    {
        [DataMember] public VideoInputType Type { get; set; }
        /// <summary>
        /// DeviceType is a bare int beside the VideoInputType enum; this contract gives it no
        /// further meaning.
        /// </summary>
        [DataMember] public int DeviceType { get; set; }
    }

    [DataContract(Name = "AudioOutputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class AudioOutputProperty : CapabilityOutput
    {
        [DataMember] public AudioOutputType Type { get; set; }
    }

    [DataContract(Name = "VideoOutputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class VideoOutputProperty : CapabilityOutput
    {
        [DataMember] public VideoOutputType Type { get; set; }
        [DataMember] public int DeviceType { get; set; }
    }

    /// <summary>
    /// A Unit lists its capabilities as an array of these names, and a single unlisted name fails
    /// deserialization of the whole Unit.
    /// </summary>
    [DataContract(Name = "UnitCapability", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum UnitCapability
    {
        [EnumMember] Microphone = 0,
        [EnumMember] Chairman = 1,
        [EnumMember] AudioInputChannelSelection = 2,
        [EnumMember] AudioOutputChannelSelection = 3,
        [EnumMember] VideoInput = 4,
        [EnumMember] VideoInputChannelSelection = 5,
        [EnumMember] VideoOutput = 6,
        [EnumMember] Voting = 7,
        [EnumMember] Badge = 8,
        [EnumMember] Nameplate = 9,
        [EnumMember] AllowDiscussion = 10,
        [EnumMember] VerifyPersonalData = 11,
        [EnumMember] AllowIntercom = 12,
        [EnumMember] Lis = 13,
        [EnumMember] AS = 14,
        [EnumMember] PF = 15,
        [EnumMember] Wap = 16,
        [EnumMember] OperatingDevice = 17,
        [EnumMember] PushToSpeak = 18,
        [EnumMember] IntegratedRequest = 19,
    }

    [DataContract(Name = "ConnectionStatus", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum ConnectionStatus
    {
        [EnumMember] Online = 0,
        [EnumMember] Offline = 1,
    }

    /// <summary>
    /// AudioInputType and AudioOutputType share AuxBalanced, AuxUnbalanced and Dante at 0 to 2 and
    /// differ only from 3 on: Microphone and Sine here, Speaker in the output enum.
    /// </summary>
    [DataContract(Name = "AudioInputType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioInputType
    {
        [EnumMember] AuxBalanced = 0,
        [EnumMember] AuxUnbalanced = 1,
        [EnumMember] Dante = 2,
        [EnumMember] Microphone = 3,
        [EnumMember] Sine = 4,
    }

    [DataContract(Name = "VideoInputType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum VideoInputType
    {
        /// <summary>
        /// Webcam is 0, so a VideoInputProperty with no Type element reads as Webcam, not as the
        /// listed Unknown.
        /// </summary>
        [EnumMember] Webcam = 0,
        [EnumMember] InputBox = 1,
        [EnumMember] SDI = 2,
        [EnumMember] Unknown = 3,
    }

    [DataContract(Name = "AudioOutputType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioOutputType
    {
        [EnumMember] AuxBalanced = 0,
        [EnumMember] AuxUnbalanced = 1,
        [EnumMember] Dante = 2,
        [EnumMember] Speaker = 3,
    }

    /// <summary>
    /// Numbers differ from VideoInputType, where SDI is 2 and Unknown is 3, against 4 and 5 here.
    /// Only names go on the wire, but a cast by number between the two enums would mismatch them.
    /// </summary>
    [DataContract(Name = "VideoOutputType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum VideoOutputType
    {
        /// <summary>
        /// ID is 0, so an absent Type on a VideoOutputProperty reads as ID.
        /// </summary>
        [EnumMember] ID = 0,
        [EnumMember] MMU = 1,
        [EnumMember] Delu = 2,
        [EnumMember] OutputBox = 3,
        [EnumMember] SDI = 4,
        [EnumMember] Unknown = 5,
    }

}
