/*
 * Wraps one service Desk for binding: it copies the desk's node id and desk number, and each
 * setter raises a change notification.
 */
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using Caliburn.Micro;

namespace CoCon.RoomConfiguration.EditBooth.BoothConfiguration
{
    public class InterpreterDeskViewModel : PropertyChangedBase
    {
        private int _deskNumber;
        private int _nodeId;

        public InterpreterDeskViewModel(Desk desk)
        {
            // Node id is what the drag behaviors collect and what IsAssociated compares.
            NodeId = desk.Node;
            DeskNumber = desk.Number;
        }

        public int DeskNumber
        {
            get { return _deskNumber; }
            set
            {
                // Notifies on every assignment, even when the value is unchanged.
                _deskNumber = value;
                NotifyOfPropertyChange(() => DeskNumber);
            }
        }

        public int NodeId
        {
            get { return _nodeId; }
            set
            {
                _nodeId = value;
                NotifyOfPropertyChange(() => NodeId);
            }
        }
    }
}
