using System.Collections;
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
    /// The delegates of the opened meeting (ItemsSource: meeting users), numbered in their row headers, with their
    /// seats; the chosen ones are SelectedDelegates and can be dragged away as a collection of meeting users.
    /// </summary>
    public class MeetingDelegateView : DataGrid
    {
        private Point _dragStart;

        public MeetingDelegateView()
        {
            AutoGenerateColumns = false;
            IsReadOnly = true;
            Columns.Add(new DataGridTextColumn { Header = "Name", Binding = new Binding("User.Name") });
            Columns.Add(new DataGridTextColumn { Header = "First name", Binding = new Binding("User.FirstName") });
            Columns.Add(new DataGridTextColumn { Header = "Seat", Binding = new Binding("Seat.Number") });
            LoadingRow += (s, e) => e.Row.Header = e.Row.GetIndex() + 1;
        }

        public ClientViewModel ViewModel { get; private set; }

        public ObservableCollection<MeetingUser> SelectedDelegates => new ObservableCollection<MeetingUser>(SelectedItems.OfType<MeetingUser>());

        public MeetingUser SelectedDelegate => SelectedItem as MeetingUser;

        /// <summary>The delegates' fields are those of the view model's delegates.</summary>
        public void GetFieldsTypes(ClientViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>Numbers the rows again, after delegates left the list.</summary>
        public void UpdateAllRowHeaders()
        {
            Items.Refresh();
        }

        /// <summary>
        /// Seats the delegates without a seat in list order on the free seats of seats (indexed by seat number, gaps
        /// are null), the lowest seat number first.
        /// </summary>
        public void AllocateAllDelegatesToSeatNodes(ArrayList seats)
        {
            var freeSeats = seats.OfType<Seat>().Where(s => s.MeetingUsers == null || s.MeetingUsers.Count == 0).ToList();
            var unseated = Items.OfType<MeetingUser>().Where(u => u.Seat == null).ToList();
            for (var i = 0; i < freeSeats.Count && i < unseated.Count; i++)
            {
                ViewModel.MeetingData.AssignMeetingUserToSeatNode_Local(freeSeats[i], unseated[i]);
            }
        }

        /// <summary>The same for the seats of a meeting prepared without the server.</summary>
        public void OfflineAllocateAllDelegatesToSeatNodes(ArrayList seats) => AllocateAllDelegatesToSeatNodes(seats);

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            _dragStart = e.GetPosition(this);
            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            var moved = e.GetPosition(this) - _dragStart;
            if (e.LeftButton == MouseButtonState.Pressed && SelectedItems.Count > 0
                && (System.Math.Abs(moved.X) > SystemParameters.MinimumHorizontalDragDistance || System.Math.Abs(moved.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                DragDrop.DoDragDrop(this, new DataObject(typeof(ObservableCollection<MeetingUser>), SelectedDelegates), DragDropEffects.Move);
            }
        }
    }
}
