/*
 * Wraps the agenda tree and edits its items in place. Folding and lookups walk the whole tree
 * through Flatten. A move swaps an item with its neighbour among its siblings and renumbers them
 * through MeetingData. A type change builds a new item of the wanted kind, which takes the old
 * one's place. A selection change raises UnSelecteFileInList and then SelectionChanged. ViewModel
 * must be set before any call that reaches MeetingData or the voting template.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;

    /// <summary>
    /// The agenda of the opened meeting as a tree (ItemsSource: its top agenda items); selection and folding are the
    /// items' own IsSelected and IsExpanded. An item's documents menu asks the tool to list the documents
    /// (SelecteFileInList).
    /// </summary>
    public partial class SolnoRiaAgendaControl
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<AgendaItem>), typeof(SolnoRiaAgendaControl));

        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(SolnoRiaAgendaControl));

        public delegate void SelecteFileInListHandler(Fluent.MenuItem sender);

        public SolnoRiaAgendaControl()
        {
            InitializeComponent();
        }

        public ObservableCollection<AgendaItem> ItemsSource
        {
            get => (ObservableCollection<AgendaItem>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public ClientViewModel ViewModel
        {
            get => (ClientViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        public AgendaItem SelectedItem => AgendaTree.SelectedItem as AgendaItem;

        public event Action SelectionChanged;

        public event SelecteFileInListHandler SelecteFileInList;

        public event Action UnSelecteFileInList;

        public void ClearAgendaSelection() => ViewModel.MeetingData.ClearAgendaSelection(ItemsSource);

        public void SelectAgendaItem(int id) => ViewModel.MeetingData.SelectAgendaItem(ItemsSource, id);

        /// <summary>Folds every agenda item.</summary>
        public void RemoveAllExpandItems()
        {
            // A null ItemsSource folds nothing.
            foreach (var item in ItemsSource?.SelectMany(Flatten) ?? Enumerable.Empty<AgendaItem>())
                item.IsExpanded = false;
        }

        /// <summary>Folds the agenda item Id.</summary>
        public void RemoveExpandItem(int id)
        {
            // Searches every level; with duplicate ids, only the first in depth-first order is
            // folded.
            var item = ItemsSource?.SelectMany(Flatten).FirstOrDefault(i => i.Id == id);
            if (item != null) item.IsExpanded = false;
        }

        public void MoveAgendaItemUp(AgendaItem item) => Move(item, -1);

        public void MoveAgendaItemDown(AgendaItem item) => Move(item, 1);

        /// <summary>
        /// The selected item becomes a discussion (0), lecture (1) or voting item (2), in its place in the agenda
        /// and with its title, text, order, sub-items and speech time.
        /// </summary>
        public void ChangeAgendaItemType(int type)
        {
            var item = SelectedItem;
            if (item == null) return;
            // Any type other than 1 or 2 yields a plain AgendaItem; a voting item starts from the
            // voting's AgendaItemTemplate, or from a new template when that is null.
            var changed = type == 1 ? new LecturerAgendaItem { Users = new ObservableCollection<User>() }
                : type == 2 ? new VotingAgendaItem(ViewModel.Voting.AgendaItemTemplate ?? new VotingTemplate())
                : new AgendaItem();
            // Asking for the type the item already has changes nothing.
            if (changed.GetType() == item.GetType()) return;
            changed.Id = item.Id;
            changed.Title = item.Title;
            changed.Description = item.Description;
            changed.State = item.State;
            changed.Sequence = item.Sequence;
            changed.SequenceString = item.SequenceString;
            changed.Agenda = item.Agenda;
            changed.Parent = item.Parent;
            changed.Children = item.Children;
            changed.AgendaItemSpeechTimeSettings = item.AgendaItemSpeechTimeSettings;
            // The new object is marked Added and, like the other items, reports its changes to
            // MeetingData's property handler.
            changed.CoCoSEditState = DataAccess.ObjectState.Added;
            changed.PropertyChanged += ViewModel.MeetingData.AgendaItemPropertyChanged;
            var siblings = Siblings(item);
            // Replacing by index keeps the item's place among its siblings.
            siblings[siblings.IndexOf(item)] = changed;
            // Selected only after it is placed, so the tree selects the new object.
            changed.IsSelected = true;
        }

        /// <summary>
        /// Top-level items live in ItemsSource, the others in their parent's Children.
        /// </summary>
        private ObservableCollection<AgendaItem> Siblings(AgendaItem item) => item.Parent != null ? item.Parent.Children : ItemsSource;

        /// <summary>The item changes place with its neighbour among the items of its parent; the order is numbered again.</summary>
        private void Move(AgendaItem item, int direction)
        {
            var siblings = Siblings(item).OrderBy(i => i.Sequence).ToList();
            var index = siblings.IndexOf(item);
            // Moving the first item up or the last one down does nothing.
            if (index + direction < 0 || index + direction >= siblings.Count) return;
            siblings.RemoveAt(index);
            siblings.Insert(index + direction, item);
            ViewModel.MeetingData.ResetAgendaSequences(siblings);
            var list = Siblings(item);
            // Example: siblings A, B, C with sequences 1, 2, 3 and B moved up. The ordered copy
            // becomes B, A, C, and siblings[1] is A, so B moves to A's place in the live
            // collection.
            list.Move(list.IndexOf(item), list.IndexOf(siblings[index]));
        }

        /// <summary>
        /// Pre-order: the item first, then each child's subtree; null Children yields the item
        /// alone.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<AgendaItem> Flatten(AgendaItem item) =>
            new[] { item }.Concat(item.Children?.SelectMany(Flatten) ?? Enumerable.Empty<AgendaItem>());

        private void AgendaTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The documents list is dropped before listeners hear of the new selection.
            UnSelecteFileInList?.Invoke();
            SelectionChanged?.Invoke();
        }

        private void Documents_Click(object sender, RoutedEventArgs e)
        {
            // Passes the menu item on, or null if the sender is not a Fluent menu item.
            SelecteFileInList?.Invoke(sender as Fluent.MenuItem);
        }
    }
}
