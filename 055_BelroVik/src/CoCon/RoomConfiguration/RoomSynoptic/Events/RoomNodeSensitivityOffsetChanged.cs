/*
 * Message published on the UI thread by SynopticNodeViewModel, carrying the node passed to
 * SensitivityOffsetChanged.
 */
namespace CoCon.RoomConfiguration.RoomSynoptic.Events
{
    using RoomSynoptic;
    public class RoomNodeSensitivityOffsetChanged
    {
        public SynopticNodeViewModel Node { get; }

        public RoomNodeSensitivityOffsetChanged(SynopticNodeViewModel node)
        {
            Node = node;
        }
    }
}
