using System.Collections.Generic;
using System.Runtime.Serialization;

// The clients' WCF reference reads these data contracts from the namespace the module had under its CoCon name.
[assembly: ContractNamespace("http://schemas.datacontract.org/2004/07/CoCon.Synoptic.Models", ClrNamespace = "BelroVik.Synoptic.Models")]

namespace BelroVik.Synoptic.Models
{
    /// <summary>
    /// A value type representing a synoptic with detailed information.
    /// </summary>
    [DataContract]
    public class RoomSynoptic
    {
        /// <summary>
        /// The id of the RoomSynoptic.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// The name of the RoomSynoptic.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// The purpose of the RoomSynoptic.
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// The width in pixels of the created synoptic.
        /// </summary>
        [DataMember]
        public int Width { get; set; }

        /// <summary>
        /// The height in pixels of the created synoptic.
        /// </summary>
        [DataMember]
        public int Height { get; set; }

        /// <summary>
        /// Each synoptic has a background color to contrast the nodes and
        /// other controls present in the display.
        /// Valid values include name values (such as yellow, red, green, blue), hex values (as defined on http://en.wikipedia.org/wiki/Web_colors, eg. #ff4aff for pink) and "transparent" is also a valid color.
        /// </summary>
        [DataMember]
        public string BackgroundColor { get; set; }

        /// <summary>
        /// Synoptic nodes to display.
        /// </summary>
        [DataMember]
        public List<RoomSynopticNode> Nodes { get; set; }

        /// <summary>
        /// Each synoptic may include a background image that is shown beneath all synoptic nodes.
        /// Use the synoptics/background service to upload a new background image.
        /// </summary>
        [DataMember]
        public BackgroundImage BackgroundImage { get; set; }
    }

    /// <summary>
    /// Allows to store a background image for a synoptic.
    /// </summary>
    [DataContract]
    public class BackgroundImage
    {
        /// <summary>
        /// Contains the image data. Should be a png file.
        /// </summary>
        [DataMember]
        public byte[] Data { get; set; }

        /// <summary>
        /// The width of the image.
        /// </summary>
        [DataMember]
        public double Width { get; set; }

        /// <summary>
        /// The height of the image.
        /// </summary>
        [DataMember]
        public double Height { get; set; }

        /// <summary>
        /// The horizontal offset.
        /// </summary>
        [DataMember]
        public double HorizontalOffset { get; set; }

        /// <summary>
        /// The vertical offset.
        /// </summary>
        [DataMember]
        public double VerticalOffset { get; set; }
    }
    
    /// <summary>
    /// Allows to store a background image for a synoptic.
    /// </summary>
    public class BackgroundImageInfo
    {
        /// <summary>
        /// A resource id. Internal use only.
        /// </summary>
        public string ResourceId { get; set; }

        /// <summary>
        /// The width of the image.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// The height of the image.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// The horizontal offset.
        /// </summary>
        public int HorizontalOffset { get; set; }

        /// <summary>
        /// The vertical offset.
        /// </summary>
        public int VerticalOffset { get; set; }
    }

    /// <summary>
    /// A value type representing a single room synoptic node
    /// with its configuration data.
    /// </summary>
    [DataContract]
    public class RoomSynopticNode
    {
        /// <summary>
        /// The x-position of the node definition, relative to the synoptic width.
        /// Valid values include all values between 0 and the
        /// synoptic width.
        /// </summary>
        [DataMember]
        public int X { get; set; }

        /// <summary>
        /// The y-position of the node definition, relative to the synoptic height.
        /// Valid values include all values between 0 and the
        ///  synoptic height.
        /// </summary>
        [DataMember]
        public int Y { get; set; }

        /// <summary>
        /// The width of the node definition.
        /// Valid values include all values between 1 and
        /// half the synoptic width.
        /// </summary>
        [DataMember]
        public int Width { get; set; }

        /// <summary>
        /// The height of the node definition.
        /// Valid values include all values between 1 and
        /// half the synoptic height.
        /// </summary>
        [DataMember]
        public int Height { get; set; }

        /// <summary>
        /// The id of the node definition.
        /// Valid values include all values between 1 and
        /// Int32.MaxValue.
        /// </summary>
        [DataMember]
        public int NodeId { get; set; }

        /// <summary>
        /// The label of the synoptic node.
        /// </summary>
        [DataMember]
        public string Label { get; set; }

        /// <summary>
        /// The font size of the label.
        /// </summary>
        [DataMember]
        public int LabelFontSize { get; set; }

        /// <summary>
        /// The font size of the id label.
        /// </summary>
        [DataMember]
        public int NodeIdFontSize { get; set; }

        /// <summary>
        /// The location of the synoptic node label.
        /// If unspecified "TopCenter" will be assumed.
        /// </summary>
        [DataMember]
        public SynopticNodeLabelLocation LabelLocation { get; set; }
    }
}
