// The room service's data contracts that this service reference uses, as the room service declares them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Services.RoomConfiguration
{
    /// <summary>
    /// A DataMember without Name keeps the property's name, and without Order the members are
    /// written alphabetically, so a Room's elements go Booths, Name, Nodes; none is required, so a
    /// missing collection stays null.
    /// </summary>
    [DataContract(Name = "Room", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class Room
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public ICollection<Node> Nodes { get; set; }
        [DataMember]
        public ICollection<Booth> Booths { get; set; }
    }

    /// <summary>
    /// Id and Name are both optional on the wire and are written in that order.
    /// </summary>
    [DataContract(Name = "UnicosInterfaceLanguage", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class UnicosInterfaceLanguage
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
    }

    /// <summary>
    /// Members are sorted by ordinal name, where capitals come before lowercase, so the elements go
    /// IsEnabled, Type, property.
    /// </summary>
    [DataContract(Name = "NodeCapability", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class NodeCapability
    {
        [DataMember]
        public Capability Type { get; set; }
        [DataMember]
        public bool IsEnabled { get; set; }
        /// <summary>
        /// The element is named property, in lowercase, the same as the property.
        /// </summary>
        [DataMember]
        public NodeCapabilityProperty property { get; set; }
    }

    [DataContract(Name = "NodeCapabilityProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class NodeCapabilityProperty
    {
        [DataMember]
        public ICollection<CapabilityInput> Inputs { get; set; }
        [DataMember]
        public ICollection<CapabilityOutput> Outputs { get; set; }
    }
    /// <summary>
    /// By the alphabetical rule the elements are written Desks, then Number.
    /// </summary>
    [DataContract(Name = "Booth", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class Booth
    {
        [DataMember]
        public int Number { get; set; }
        [DataMember]
        public List<Desk> Desks { get; set; }
    }

    /// <summary>
    /// KnownType lets a Seat be sent where a Node is declared, as in Room.Nodes, with its XML
    /// marked by its type; Node's own elements go Capabilities, Id, Units.
    /// </summary>
    [DataContract(Name = "Node", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    [KnownType(typeof(Seat))]
    public class Node
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public ICollection<UnitInfo> Units { get; set; }
        [DataMember]
        public ICollection<NodeCapability> Capabilities { get; set; }
    }
    [DataContract(Name = "Desk", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class Desk
    {
        [DataMember]
        public int Number { get; set; }
        /// <summary>
        /// Node here is an int, not a Node object.
        /// </summary>
        [DataMember]
        public int Node { get; set; }
    }

    /// <summary>
    /// A Seat's elements are written after those of its base Node: Capabilities, Id, Units, then
    /// Priority.
    /// </summary>
    [DataContract(Name = "Seat", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class Seat : Node
    {
        [DataMember]
        public SeatPriority Priority { get; set; }
    }
    /// <summary>
    /// Abstract, so the serializer cannot create it itself; an item of
    /// NodeCapabilityProperty.Inputs must name a known type in its XML to be read.
    /// </summary>
    [DataContract(Name = "CapabilityInput", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    [KnownType(typeof(AudioInputProperty))]
    [KnownType(typeof(VideoInputProperty))]
    public abstract class CapabilityInput
    {

    }

    /// <summary>
    /// Abstract in the same way, for the items of NodeCapabilityProperty.Outputs.
    /// </summary>
    [DataContract(Name = "CapabilityOutput", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    [KnownType(typeof(AudioOutputProperty))]
    [KnownType(typeof(VideoOutputProperty))]
    public abstract class CapabilityOutput
    {

    }
    /// <summary>
    /// Members without Order are written alphabetically: Channel, Gain, Type.
    /// </summary>
    [DataContract(Name = "AudioInputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class AudioInputProperty
    {
        [DataMember]
        public AudioInputType Type { get; set; }
        [DataMember]
        public int Channel { get; set; }
        [DataMember]
        public int Gain { get; set; }
    }

    [DataContract(Name = "AudioOutputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class AudioOutputProperty
    {
        [DataMember]
        public AudioOutputType Type { get; set; }
    }

    /// <summary>
    /// Written as DeviceType, then Type; VideoOutputProperty below has the same two members in the
    /// same order.
    /// </summary>
    [DataContract(Name = "VideoInputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class VideoInputProperty
    {
        [DataMember]
        public VideoInputType Type { get; set; }
        [DataMember]
        public int DeviceType { get; set; }
    }

    [DataContract(Name = "VideoOutputProperty", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class VideoOutputProperty
    {
        [DataMember]
        public VideoOutputType Type { get; set; }
        [DataMember]
        public int DeviceType { get; set; }
    }
}
