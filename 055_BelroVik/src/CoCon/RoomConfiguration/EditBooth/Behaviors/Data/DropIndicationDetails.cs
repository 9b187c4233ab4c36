/*
 * Holds two bindable values, a DraggedData item and an untyped object, each raising a
 * Caliburn.Micro property-change notification only when assigned a different value, so setting the
 * same value again stays silent.
 */
using Caliburn.Micro;

namespace CoCon.RoomConfiguration.EditBooth.Behaviors.Data
{
    public class DropIndicationDetails : PropertyChangedBase
    {
        private DraggedData _currentDraggedItem;
        public DraggedData CurrentDraggedItem
        {
            get { return _currentDraggedItem; }
            set
            {
            if (_currentDraggedItem != value)
            {
                _currentDraggedItem = value;
                    NotifyOfPropertyChange(() => CurrentDraggedItem);
                }
            }
        }

        private object _currentDraggedOverItem;
        public object CurrentDraggedOverItem
        {
            get { return _currentDraggedOverItem; }
            set
            {
                // Object comparison is by reference, so an equal but distinct instance still
                // notifies.
                if (_currentDraggedOverItem != value)
                {
                    _currentDraggedOverItem = value;
                    NotifyOfPropertyChange(() => CurrentDraggedOverItem);
                }
            }
        }
    }
}
