/*
 * Shows a list of seats waiting to reply and lets the operator open or close their microphones
 * through the view model's microphone service. Click handlers take the seat from the sender's data
 * context. NextSpeaker, also exposed as a lazily created command, opens the microphone of the
 * first item in lstReply. For dragging, the mouse-down position is recorded first; once the
 * pointer moves more than 10 units with the left button held, the seat under the pointer is
 * wrapped in a DataObject and a move-or-copy drag starts.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.ViewModel;

namespace SolnoRia.App.OperatorsTool.Controls
{
    using SeatStatus = SolnoRia.ClientFramework.Service.SeatStatus;
    using MicrophoneState = SolnoRia.MicrophoneState;
    using Seat = SolnoRia.ClientFramework.Service.Seat;
    /// <summary>
    /// Interaction logic for SolnoRiaReplyList.xaml
    /// </summary>
    public partial class SolnoRiaReplyList
    {
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(SolnoRiaReplyList));
        /// <summary>
        /// Bindable flag that defaults to false.
        /// </summary>
        public static readonly DependencyProperty ShowSeatNumberProperty = DependencyProperty.Register("ShowSeatNumber", typeof(Boolean), typeof(SolnoRiaReplyList), new PropertyMetadata(false));

        /// <summary>
        /// Built on the first read of NextSpeakerCmd and reused on every later read.
        /// </summary>
        private RelayCommand _NextSpeakerCmd;

        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        /// <value>The view model.</value>
        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        /// <summary>
        /// Change la valeur de affichage du numero des sieges
        /// </summary>
        public bool ShowSeatNumber
        {
            get { return (bool)GetValue(ShowSeatNumberProperty); }
            set { SetValue(ShowSeatNumberProperty, value); }
        }

        public SolnoRiaReplyList()
        {
            InitializeComponent();
         }

        /// <summary>
        /// Actions sur le micro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TurnOffSpeaker(object sender, RoutedEventArgs e)
        {
            // Casts the data context to Seat and reads Number.Value, so the seat must carry a
            // number; Off is sent without checking the current microphone state.
            ViewModel.Microphone.SetMicrophoneState(((Seat)((FrameworkElement)sender).DataContext).Number.Value, MicrophoneState.Off);
        }

        private void TurnOnSpeaker(object sender, RoutedEventArgs e)
        {
            var speaker = ((FrameworkElement)sender).DataContext as Seat;

            // Skips when no seat is bound, when discussion is not allowed for it, or when its
            // status already has the Microphone flag, so an open microphone is not activated
            // again.
            if (speaker == null || !speaker.CanDiscussion || speaker.Status.HasFlag(SeatStatus.Microphone))
            {
                return;
            }

            ViewModel.Microphone.ActivateMicrophone(speaker);
        }

        public ICommand NextSpeakerCmd
        {
            get
            {
                if (_NextSpeakerCmd == null)
                {
                    // Only an execute action is passed, and it ignores its parameter.
                    _NextSpeakerCmd = new RelayCommand((param) =>
                    {
                        this.NextSpeaker();
                    });
                }
                return _NextSpeakerCmd;
            }
        }

        /// <summary>
        /// Ouverture du micro pour le prochain orateur
        /// </summary>
        public void NextSpeaker()
        {
            // An empty list does nothing; otherwise item 0, the head of the list as displayed,
            // gets the same checks as in TurnOnSpeaker.
            if (lstReply.Items.Count > 0)
            {
                Seat next_spk = (Seat)lstReply.Items[0];
                if (next_spk != null && next_spk.CanDiscussion && !next_spk.Status.HasFlag(SeatStatus.Microphone))
                {
                    ViewModel.Microphone.ActivateMicrophone(next_spk);
                }
            }
        }

        #region Drag & Drop
        /// <summary>
        /// Récupérer les coordonnées pendant que la souris descend
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBoxOnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Measured against the root element, like the position in the move handler, so the two
            // points can be subtracted.
            startPoint = e.GetPosition(null);
        }

        /// <summary>
        /// Vérifier qu'on peut bien déplacer l'élément, ici
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBoxOnDragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("myFormat") || sender == e.Source)
                e.Effects = DragDropEffects.None;
        }

        /// <summary>
        /// Written on each left button press and read while the mouse moves.
        /// </summary>
        private Point startPoint;

        /// <summary>
        /// Grab the data of the element/seat
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBoxOnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            Point pos = e.GetPosition(null);
            Vector diff = startPoint - pos;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Example: a press at (100,100) followed by a move to (108,112) gives |dy| = 12,
                // which starts a drag; a move to (105,105) does not.
                if (Math.Abs(diff.X) > 10 || Math.Abs(diff.Y) > 10)
                {
                    //get the dragged ListViewItem
                    var listView = sender as ListBox;
                    // Walks up from the element under the pointer to its ListBoxItem; if the
                    // pointer is not over an item, or the sender is not a ListBox, no drag starts.
                    var listViewItem = VisualTree.FindAnchestor<ListBoxItem>((DependencyObject)e.OriginalSource);
                    if (listView == null || listViewItem == null) return;

                    // Maps the item container back to the Seat bound to it.
                    var seat = (Seat)listView.ItemContainerGenerator.ItemFromContainer(listViewItem);
                    var data = new DataObject("mySeat", seat);

                    //Start drag and drop
                    DragDrop.DoDragDrop(listViewItem, data, DragDropEffects.Move | DragDropEffects.Copy);
                }
            }
        }

        #endregion
    }
}
