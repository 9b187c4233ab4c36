/*
 * Message published whenever a synoptic node's selection flips, carrying the new selected state
 * and the linked room node, which may be null.
 */
namespace CoCon.RoomConfiguration.RoomSynoptic.Events
{
    using RoomSynoptic;
    public class SynopticNodeSelectionChanged
    {
        public SynopticNodeSelectionChanged(bool isSelected, RoomNodeViewModel roomNode)
        {
            IsSelected = isSelected;
            RoomNode = roomNode;
        }

        public bool IsSelected { get; set; }
        public RoomNodeViewModel RoomNode { get; set; }
    }
}
