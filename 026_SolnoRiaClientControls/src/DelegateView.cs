/*
 * A read-only grid of delegates, with name and first-name columns, that starts its own drags. A
 * left press stores the press point. A move with the button held and rows chosen, past the system
 * drag distance, drags the whole view. The drop target then reads the chosen users from
 * SelectedDelegates.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;

    /// <summary>
    /// A list of delegates (ItemsSource: users); the chosen ones are SelectedDelegates. Dragging them hands on this view,
    /// which a drop target reads them from.
    /// </summary>
    public class DelegateView : DataGrid
    {
        /// <summary>
        /// Where the left button went down, in this view's coordinates; the drag distance is
        /// measured from here.
        /// </summary>
        private Point _dragStart;

        public DelegateView()
        {
            AutoGenerateColumns = false;
            IsReadOnly = true;
            Columns.Add(new DataGridTextColumn { Header = "Name", Binding = new Binding("Name") });
            Columns.Add(new DataGridTextColumn { Header = "First name", Binding = new Binding("FirstName") });
        }

        public ClientViewModel ViewModel { get; private set; }

        /// <summary>
        /// A new collection on every read, holding the chosen rows that are users; other row items
        /// are skipped.
        /// </summary>
        public ObservableCollection<User> SelectedDelegates => new ObservableCollection<User>(SelectedItems.OfType<User>());

        /// <summary>The delegates' fields are those of the view model's delegates.</summary>
        public void GetFieldsTypes(ClientViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            _dragStart = e.GetPosition(this);
            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            // Example: pressed at (10, 10) and moved to (10, 15), the Y distance of 5 starts a
            // drag only if it exceeds MinimumVerticalDragDistance.
            var moved = e.GetPosition(this) - _dragStart;
            if (e.LeftButton == MouseButtonState.Pressed && SelectedItems.Count > 0
                && (System.Math.Abs(moved.X) > SystemParameters.MinimumHorizontalDragDistance || System.Math.Abs(moved.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                DragDrop.DoDragDrop(this, new DataObject(typeof(DelegateView), this), DragDropEffects.Copy);
            }
        }
    }
}
