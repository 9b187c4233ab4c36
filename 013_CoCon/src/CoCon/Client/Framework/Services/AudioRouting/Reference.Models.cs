// Data contracts of the room service, with the names and namespaces of its types (CoCon.AudioRouting.Models, CoCon.RoomManagement.Models).
namespace CoCon.Client.Framework.Services.AudioRouting
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "AudioRoutingDescription", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public partial class AudioRoutingDescription
    {
        /// <summary>
        /// No DataMember here or below sets a Name, so each property's C# name is its element name
        /// on the wire, and renaming a property breaks the exchange with the room service. None
        /// sets Order either, so the serializer writes members in alphabetical order.
        /// </summary>
        [DataMember] public int Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public bool IsPredefined { get; set; }
    }

    [DataContract(Name = "AudioRoutingConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public partial class AudioRoutingConfiguration
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        /// <summary>
        /// No member is IsRequired, so an array the sender leaves out comes in as null rather than
        /// empty. Code that walks InputGroups, Channels or OutputGroups has to allow for that.
        /// </summary>
        [DataMember] public AudioInputGroup[] InputGroups { get; set; }
        [DataMember] public Channel[] Channels { get; set; }
        [DataMember] public AudioOutputGroup[] OutputGroups { get; set; }
        [DataMember] public bool IsPredefined { get; set; }
        [DataMember] public bool IsLocked { get; set; }
        [DataMember] public bool IsMultipleFloor { get; set; }
        [DataMember] public bool IsInterpreterFloor { get; set; }
    }

    [DataContract(Name = "AudioInput", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public partial class AudioInput
    {
        [DataMember] public int NodeId { get; set; }
        [DataMember] public AudioInputType InputType { get; set; }
        [DataMember] public int InputNumber { get; set; }
        [DataMember] public int Gain { get; set; }
    }

    [DataContract(Name = "AudioOutput", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public partial class AudioOutput
    {
        [DataMember] public int NodeId { get; set; }
        [DataMember] public AudioOutputType OutputType { get; set; }
        [DataMember] public int OutputNumber { get; set; }
    }

    [DataContract(Name = "AudioRoutingNode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public partial class AudioRoutingNode
    {
        [DataMember] public string AudioInputGroupName { get; set; }
        [DataMember] public AudioRoutingNodeState State { get; set; }
        [DataMember] public int MixValue { get; set; }
        [DataMember] public bool IsLocked { get; set; }
    }

    [DataContract(Name = "DelegateSeatsWithDisabledDynamicsModel", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public partial class DelegateSeatsWithDisabledDynamicsModel
    {
        /// <summary>
        /// Seats may arrive null for the same reason, even when DisableDynamicsOfAllSeats is set.
        /// </summary>
        [DataMember] public int[] Seats { get; set; }
        [DataMember] public bool DisableDynamicsOfAllSeats { get; set; }
    }

    [DataContract(Name = "Node", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class Node
    {
        /// <summary>
        /// The DataContract namespace decides which service type this binds to, not the C#
        /// namespace. So this class pairs with the room service's RoomManagement type even though
        /// it is declared here.
        /// </summary>
        [DataMember] public int Id { get; set; }
        [DataMember] public UnitInfo[] Units { get; set; }
        [DataMember] public NodeCapability[] Capabilities { get; set; }
    }

    [DataContract(Name = "AudioInputGroup", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public partial class AudioInputGroup
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public AudioInputGroupType Type { get; set; }
        [DataMember] public AudioInput[] Inputs { get; set; }
    }

    [DataContract(Name = "Channel", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public partial class Channel
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public AudioRoutingNode[] InputNodes { get; set; }
        /// <summary>
        /// A channel names its output groups as plain strings, and each of its input nodes names an
        /// input group by string. Nothing in these classes checks those strings against InputGroups
        /// or OutputGroups.
        /// </summary>
        [DataMember] public string[] OutputGroups { get; set; }
    }

    [DataContract(Name = "AudioOutputGroup", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public partial class AudioOutputGroup
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public AudioOutputGroupType Type { get; set; }
        [DataMember] public AudioOutput[] Outputs { get; set; }
    }

    [DataContract(Name = "UnitInfo", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class UnitInfo
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Serial { get; set; }
    }

    [DataContract(Name = "NodeCapability", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class NodeCapability
    {
        [DataMember] public Capability Type { get; set; }
        [DataMember] public bool IsEnabled { get; set; }
        /// <summary>
        /// The lower-case property name is the element name on the wire, so capitalizing it would
        /// stop the value from binding.
        /// </summary>
        [DataMember] public NodeCapabilityProperty property { get; set; }
    }

    /// <summary>
    /// Enum contracts travel by member name, not number, and only members marked EnumMember can be
    /// read or written. A value from the service that is not listed here makes deserialization
    /// fail.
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

    [DataContract(Name = "NodeCapabilityProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class NodeCapabilityProperty
    {
        /// <summary>
        /// Inputs and Outputs are declared by base type, and the concrete items are the subclasses
        /// named in the KnownType attributes on CapabilityInput and CapabilityOutput. The
        /// serializer needs that list to read or write a subclass in a base-typed slot, so a new
        /// subclass must be added there as well.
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

    [DataContract(Name = "AudioInputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class AudioInputProperty : CapabilityInput
    {
        [DataMember] public AudioInputType Type { get; set; }
        [DataMember] public int Channel { get; set; }
        [DataMember] public int Gain { get; set; }
    }

    [DataContract(Name = "VideoInputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class VideoInputProperty : CapabilityInput
    {
        /// <summary>
        /// Type here is a VideoInputType, while AudioInputProperty.Type is an AudioInputType. Code
        /// has to test the item's class before reading Type.
        /// </summary>
        [DataMember] public VideoInputType Type { get; set; }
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
    /// Unknown is an ordinary member, with value 3 here and 5 in VideoOutputType. The two enums
    /// must therefore not be compared or cast into each other by number.
    /// </summary>
    [DataContract(Name = "VideoInputType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum VideoInputType
    {
        [EnumMember] Webcam = 0,
        [EnumMember] InputBox = 1,
        [EnumMember] SDI = 2,
        [EnumMember] Unknown = 3,
    }

    [DataContract(Name = "VideoOutputType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum VideoOutputType
    {
        [EnumMember] ID = 0,
        [EnumMember] MMU = 1,
        [EnumMember] Delu = 2,
        [EnumMember] OutputBox = 3,
        [EnumMember] SDI = 4,
        [EnumMember] Unknown = 5,
    }

}
