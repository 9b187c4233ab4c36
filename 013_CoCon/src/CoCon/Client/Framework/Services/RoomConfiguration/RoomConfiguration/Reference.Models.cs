// Data contracts of the room service, with the names and namespaces of its types (CoCon.RoomManagement.Models).
namespace CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "Room", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class Room
    {
        /// <summary>
        /// Written in ordinal order as Booths, Name, Nodes. Entries in Nodes can be Seat instances,
        /// which arrive marked with their xsi:type and come back as Seat objects.
        /// </summary>
        [DataMember] public string Name { get; set; }
        [DataMember] public Node[] Nodes { get; set; }
        [DataMember] public Booth[] Booths { get; set; }
    }

    [DataContract(Name = "RoomConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class RoomConfiguration
    {
        /// <summary>
        /// The six flags are written in ordinal order: ChairpersonShowReplyList,
        /// ChairpersonShowRequestList, ChairpersonShowSpeakerList, DelegateShowReplyList,
        /// DelegateShowRequestList, DelegateShowSpeakerList. Any flag missing from a reply stays
        /// false, because deserialization runs no constructor.
        /// </summary>
        [DataMember] public bool DelegateShowSpeakerList { get; set; }
        [DataMember] public bool DelegateShowRequestList { get; set; }
        [DataMember] public bool DelegateShowReplyList { get; set; }
        [DataMember] public bool ChairpersonShowSpeakerList { get; set; }
        [DataMember] public bool ChairpersonShowRequestList { get; set; }
        [DataMember] public bool ChairpersonShowReplyList { get; set; }
    }

    [DataContract(Name = "Seat", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class Seat : Node
    {
        /// <summary>
        /// The inherited Node members (Capabilities, Id, Units) are written first, then Priority. A
        /// Seat whose Priority is never set reports Delegate, value 0.
        /// </summary>
        [DataMember] public SeatPriority Priority { get; set; }
    }

    [DataContract(Name = "Node", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    [KnownType(typeof(Seat))]
    public partial class Node
    {
        /// <summary>
        /// The [KnownType(typeof(Seat))] above lets a Node-typed member or array carry a Seat. A
        /// subtype not listed there cannot be deserialized into a Node slot.
        /// </summary>
        [DataMember] public int Id { get; set; }
        [DataMember] public UnitInfo[] Units { get; set; }
        [DataMember] public NodeCapability[] Capabilities { get; set; }
    }

    [DataContract(Name = "Desk", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class Desk
    {
        [DataMember] public int Number { get; set; }
        /// <summary>
        /// Written in ordinal order: Node, then Number.
        /// </summary>
        [DataMember] public int Node { get; set; }
    }

    [DataContract(Name = "Booth", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class Booth
    {
        /// <summary>
        /// Written as Desks, then Number. A Booth with no Desks element keeps Desks null.
        /// </summary>
        [DataMember] public int Number { get; set; }
        [DataMember] public Desk[] Desks { get; set; }
    }

    /// <summary>
    /// Sent by name. ChangeSeatPriority takes these values, and new Seat instances start as
    /// Delegate.
    /// </summary>
    [DataContract(Name = "SeatPriority", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum SeatPriority
    {
        [EnumMember] Delegate = 0,
        [EnumMember] Vip = 1,
        [EnumMember] Chairman = 2,
    }

    [DataContract(Name = "UnicosInterfaceLanguage", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class UnicosInterfaceLanguage
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Name { get; set; }
    }

    [DataContract(Name = "UnicosTabConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class UnicosTabConfiguration
    {
        /// <summary>
        /// Written as Show, then Tab, by ordinal order.
        /// </summary>
        [DataMember] public UnicosTab Tab { get; set; }
        [DataMember] public bool Show { get; set; }
    }

    [DataContract(Name = "SeatSensitivityOffset", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class SeatSensitivityOffset
    {
        [DataMember] public int SeatNumber { get; set; }
        [DataMember] public int SensitivityOffset { get; set; }
    }

    [DataContract(Name = "NodeCapability", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class NodeCapability
    {
        /// <summary>
        /// Ordinal order puts capitals first, so the wire order is IsEnabled, Type, property, with
        /// the element name kept lowercase as written. Renaming the member to Property would change
        /// both its element name and its position to IsEnabled, Property, Type.
        /// </summary>
        [DataMember] public Capability Type { get; set; }
        [DataMember] public bool IsEnabled { get; set; }
        [DataMember] public NodeCapabilityProperty property { get; set; }
    }

    [DataContract(Name = "NodeCapabilityProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class NodeCapabilityProperty
    {
        /// <summary>
        /// The declared element types carry no members. Each entry is an audio or video subtype
        /// named by xsi:type, and callers reach the data only by testing the runtime type, for
        /// example "is AudioInputProperty".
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

    /// <summary>
    /// Capability values go on the wire by name. Type defaults to AudioRouting (0) in an instance
    /// built in code.
    /// </summary>
    [DataContract(Name = "Capability", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum Capability
    {
        [EnumMember] AudioRouting = 0,
        [EnumMember] Discussion = 1,
        [EnumMember] Video = 2,
        [EnumMember] Interpretation = 3,
        [EnumMember] Intercom = 4,
        [EnumMember] Record = 5,
        [EnumMember] Nameplate = 6,
        [EnumMember] Voting = 7,
    }

    [DataContract(Name = "UnitInfo", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class UnitInfo
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Serial { get; set; }
    }

    [DataContract(Name = "AudioInputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class AudioInputProperty : CapabilityInput
    {
        /// <summary>
        /// The empty base contributes no elements, so only Channel, Gain and Type are written, in
        /// that ordinal order. This type can appear in Inputs only because CapabilityInput lists it
        /// as a KnownType.
        /// </summary>
        [DataMember] public AudioInputType Type { get; set; }
        [DataMember] public int Channel { get; set; }
        [DataMember] public int Gain { get; set; }
    }

    [DataContract(Name = "VideoInputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class VideoInputProperty : CapabilityInput
    {
        /// <summary>
        /// Written as DeviceType, then Type.
        /// </summary>
        [DataMember] public VideoInputType Type { get; set; }
        [DataMember] public int DeviceType { get; set; }
    }

    [DataContract(Name = "AudioOutputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class AudioOutputProperty : CapabilityOutput
    {
        /// <summary>
        /// Like its audio input counterpart, this type travels in Outputs only through the
        /// KnownType on CapabilityOutput.
        /// </summary>
        [DataMember] public AudioOutputType Type { get; set; }
    }

    [DataContract(Name = "VideoOutputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class VideoOutputProperty : CapabilityOutput
    {
        /// <summary>
        /// Written as DeviceType, then Type, after the empty base's nothing.
        /// </summary>
        [DataMember] public VideoOutputType Type { get; set; }
        [DataMember] public int DeviceType { get; set; }
    }

    /// <summary>
    /// AudioInputType and AudioOutputType share the names BalancedAux, UnbalancedAux and Dante with
    /// equal numbers 1 to 3. A numeric cast between them keeps those three, maps Microphone to
    /// Speaker, and leaves Sine (4) with no named output value.
    /// </summary>
    [DataContract(Name = "AudioInputType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum AudioInputType
    {
        [EnumMember] Microphone = 0,
        [EnumMember] BalancedAux = 1,
        [EnumMember] UnbalancedAux = 2,
        [EnumMember] Dante = 3,
        [EnumMember] Sine = 4,
    }

    [DataContract(Name = "AudioOutputType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum AudioOutputType
    {
        [EnumMember] Speaker = 0,
        [EnumMember] BalancedAux = 1,
        [EnumMember] UnbalancedAux = 2,
        [EnumMember] Dante = 3,
    }

}
