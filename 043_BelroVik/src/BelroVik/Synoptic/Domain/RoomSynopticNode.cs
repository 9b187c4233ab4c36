/*
 * Node placed on a synoptic at X, Y for a given node id, always 60 by 60 when constructed.
 * Position, size and id are set only at construction, while label text, font sizes and label
 * location can be set freely.
 */
namespace BelroVik.Synoptic.Domain
{
    public class RoomSynopticNode
    {
        public int X { get; private set; }

        public int Y { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public int NodeId { get; private set; }

        public string Label { get; set; }

        public int LabelFontSize { get; set; }

        public int NodeIdFontSize { get; set; }

        public SynopticNodeLabelLocation LabelLocation { get; set; }

        public RoomSynopticNode(int x, int y, int nodeId)
        {
            X = x;
            Y = y;

            Width = 60;
            Height = 60;

            NodeId = nodeId;
        }
    }

    public enum SynopticNodeLabelLocation
    {
        below,
        above,
        left,
        right
    }
}
