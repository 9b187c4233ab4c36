// Data contracts of the room service, with the names and namespaces of its types (BelroVik.Synoptic.Models).
namespace CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "RoomSynoptic", Namespace = "http://schemas.datacontract.org/2004/07/BelroVik.Synoptic.Models")]
    public partial class RoomSynoptic
    {
        /// <summary>
        /// The members are written alphabetically because no Order is set. A member missing from
        /// the XML keeps its default, 0 or null.
        /// </summary>
        [DataMember] public int Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public int Width { get; set; }
        [DataMember] public int Height { get; set; }
        [DataMember] public string BackgroundColor { get; set; }
        /// <summary>
        /// Nodes can deserialize as null rather than an empty array when the element is nil or
        /// absent, so code that reads it has to allow for both.
        /// </summary>
        [DataMember] public RoomSynopticNode[] Nodes { get; set; }
        /// <summary>
        /// BackgroundImage is a separate contract. It is null when the synoptic has no background
        /// image element.
        /// </summary>
        [DataMember] public BackgroundImage BackgroundImage { get; set; }
    }

    [DataContract(Name = "RoomSynopticNode", Namespace = "http://schemas.datacontract.org/2004/07/BelroVik.Synoptic.Models")]
    public partial class RoomSynopticNode
    {
        /// <summary>
        /// The node's position and size are ints, while BackgroundImage uses doubles, so combining
        /// the two means converting one of them.
        /// </summary>
        [DataMember] public int X { get; set; }
        [DataMember] public int Y { get; set; }
        [DataMember] public int Width { get; set; }
        [DataMember] public int Height { get; set; }
        [DataMember] public int NodeId { get; set; }
        [DataMember] public string Label { get; set; }
        [DataMember] public int LabelFontSize { get; set; }
        [DataMember] public int NodeIdFontSize { get; set; }
        /// <summary>
        /// SynopticNodeLabelLocation is another contract of the same service and is written by
        /// name, like the other enums of these files.
        /// </summary>
        [DataMember] public SynopticNodeLabelLocation LabelLocation { get; set; }
    }

    [DataContract(Name = "BackgroundImage", Namespace = "http://schemas.datacontract.org/2004/07/BelroVik.Synoptic.Models")]
    public partial class BackgroundImage
    {
        /// <summary>
        /// DataContractSerializer writes byte[] as base64 text, so large images make the message
        /// about a third larger than the raw bytes.
        /// </summary>
        [DataMember] public byte[] Data { get; set; }
        [DataMember] public double Width { get; set; }
        [DataMember] public double Height { get; set; }
        /// <summary>
        /// The offsets and size are doubles, unlike the int geometry of RoomSynoptic and its nodes.
        /// </summary>
        [DataMember] public double HorizontalOffset { get; set; }
        [DataMember] public double VerticalOffset { get; set; }
    }

}
