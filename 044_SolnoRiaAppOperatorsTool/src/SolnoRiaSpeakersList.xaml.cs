/*
 * A WPF control that shows a ClientViewModel's speakers list and lets the operator act on seats.
 * Row buttons turn a seat's microphone off and pause, resume or restart its individual speech
 * timer. Dragging a row packs its Seat under the "mySeat" format. Dropping it puts the seat
 * through SwitchMicrophoneActive, unless the seat is already in SpeakersList. The mouse-down and
 * mouse-move handlers share startPoint, so a press must be recorded before movement can start a
 * drag.
 */
namespace SolnoRia.App.OperatorsTool
{
    using MicrophoneState = SolnoRia.MicrophoneState;
    using SpeechTimeType = SolnoRia.ClientFramework.Service.SpeechTimeType;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;

    using SolnoRia.ClientControls;
    using SolnoRia.ClientFramework;
    using SolnoRia.ClientFramework.EventPublisher;
    using SolnoRia.ClientFramework.Service;
    using Seat = SolnoRia.ClientFramework.Service.Seat;

    using NLog;

    public partial class SolnoRiaSpeakersList : UserControl
    {
        /// <summary>
        /// NLog.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Properties.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel",
            typeof(ClientViewModel),
            typeof(SolnoRiaSpeakersList));

        /// <summary>
        /// Defaults to false when nothing sets it.
        /// </summary>
        public static readonly DependencyProperty IsSelectionAllowedProperty =
            DependencyProperty.Register(
            "IsSelectionAllowed", 
            typeof(bool), 
            typeof(SolnoRiaSpeakersList),
            new PropertyMetadata(false));

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public bool IsSelectionAllowed
        {
            get { return (bool)GetValue(IsSelectionAllowedProperty); }
            set { SetValue(IsSelectionAllowedProperty, value); }
        }

        /// <summary>
        /// Filled by the one-way binding made in the Loaded handler, not by code in this class.
        /// </summary>
        public static readonly DependencyProperty ListSizeProperty = DependencyProperty.Register(
            "ListSize",
            typeof(MicrophoneGlobalSettings),
            typeof(SolnoRiaSpeakersList),
            new UIPropertyMetadata(null, OnListSize));

        public MicrophoneGlobalSettings ListSize
        {
            get => (MicrophoneGlobalSettings)GetValue(ListSizeProperty);
            set => SetValue(ListSizeProperty, value);
        }

        private static void OnListSize(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            
        }

        public static readonly DependencyProperty ShowSeatNumberProperty = DependencyProperty.Register(
            "ShowSeatNumber",
            typeof(bool),
            typeof(SolnoRiaSpeakersList),
            new PropertyMetadata(false));

        public bool ShowSeatNumber
        {
            get => (bool)GetValue(ShowSeatNumberProperty);
            set => SetValue(ShowSeatNumberProperty, value);
        }

        /// <summary>
        /// Press position, measured with GetPosition(null) like the move position, so subtracting
        /// the two gives the drag distance.
        /// </summary>
        private Point startPoint;

        public SolnoRiaSpeakersList()
        {
            InitializeComponent();

            Loaded += SolnoRiaSpeakersList_Loaded;
        }

        private void SolnoRiaSpeakersList_Loaded(object sender, RoutedEventArgs e)
        {
            // The binding is only made if ViewModel is already set when the control loads; a
            // ViewModel assigned later leaves ListSize unbound. The Binding has no Source, so its
            // path resolves against the DataContext.
            if (ViewModel != null)
            {
                var b = new Binding();
                b.Path = new PropertyPath("ViewModel.Microphone.Settings");
                b.Mode = BindingMode.OneWay;
                SetBinding(ListSizeProperty, b);
            }
        }

        #region Buttons

        private void TurnOffSpeaker(object sender, RoutedEventArgs e)
        {
            // Assumes the button's DataContext is a Seat; the unguarded casts throw otherwise.
            ViewModel.Microphone.SetMicrophoneState(((Seat)((FrameworkElement)sender).DataContext).Number.Value, MicrophoneState.Off);
        }

        private void PauseResumeSeatSpeechTimer(Seat seat)
        {
            // Passes the negation of the current pause flag, so this toggles: a running timer
            // (IsPaused false) sends true, and a paused one sends false. The seat is identified by
            // its Id as a string.
            ViewModel.MeetingData.SpeechTimePauseResume(
                SpeechTimeType.Individual,
                seat.Id.ToString(),
                !seat.SpeechTimer.IsPaused);
        }

        /// <summary>
        /// Clicks from a sender that is not a FrameworkElement, or whose DataContext is not a Seat,
        /// are ignored silently.
        /// </summary>
        private void PauseSpeechTimer(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement element)
            {
                if (element.DataContext is Seat seat)
                {
                    PauseResumeSeatSpeechTimer(seat);
                }
            }
        }

        private void RestartTimer(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement element)
            {
                if (element.DataContext is Seat seat)
                {
                    RestartSpeechTimer(seat);
                }
            }
        }

        private void RestartSpeechTimer(Seat seat)
        {
            ViewModel.Microphone.RestartSpeechTimer(seat);
        }

        #endregion

        #region Drag&Drop

        private void ListBoxOnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startPoint = e.GetPosition(null);
        }

        private void ListBoxOnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            var mousePos = e.GetPosition(null);
            var diff = startPoint - mousePos;

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // A drag starts only with the left button held and a move of more than 10 units on
                // either axis. Example: a press at (100,100) and a move to (105,112) give diff
                // (-5,-12); the Y value exceeds 10, so a drag begins.
                if (Math.Abs(diff.X) > 10 || Math.Abs(diff.Y) > 10)
                {
                    var listView = sender as ListBox;
                    // Walks up from the element under the pointer to its ListBoxItem; this is null
                    // over empty list space, and the handler then returns.
                    var listViewItem = VisualTree.FindAnchestor<ListBoxItem>((DependencyObject)e.OriginalSource);

                    if (listView is null || listViewItem is null)
                    {
                        return;
                    }

                    var seat = (Seat)listView.ItemContainerGenerator.ItemFromContainer(listViewItem);

                    var dragData = new DataObject("mySeat", seat);
                    // DoDragDrop runs the whole drag operation before it returns.
                    DragDrop.DoDragDrop(listViewItem, dragData, DragDropEffects.Move);
                }
            }
        }

        private void ListBoxOnDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("mySeat"))
            {
                var source = e.Data.GetData("mySeat") as Seat;
                if (source is null)
                {
                    return;
                }

                // A seat already in the speakers list is not activated again.
                if (ViewModel.Microphone.SpeakersList.Contains(source))
                {
                    return;
                }

                SwitchMicrophoneActive(source);
            }
        }

        private void ListBoxOnDragEnter(object sender, DragEventArgs e)
        {
            // Sets the effect to None when the data is not a dragged seat, or when the sender is
            // the drag's event source. In all other cases the effects are left as they are.
            if (!e.Data.GetDataPresent("mySeat") || sender == e.Source)
            {
                e.Effects = DragDropEffects.None;
            }
        }
        #endregion

        #region Helpers

        private void SwitchMicrophoneActive(Seat seat)
        {
            // Seats without the discussion right, or muted by the chairman, are left unchanged.
            if (!seat.CanDiscussion || seat.Status.HasFlag(SeatStatus.MuteByChairman))
            {
                return;
            }

            // OnMuted is switched straight to On, while On and Request go through
            // ActivateMicrophone. Every other state falls through the switch and does nothing.
            switch (seat.MicrophoneState)
            {
                case MicrophoneState.OnMuted:
                    ViewModel.Microphone.SetMicrophoneState(seat.Number.Value, MicrophoneState.On);
                    break;
                case MicrophoneState.On:
                case MicrophoneState.Request:
                    ViewModel.Microphone.ActivateMicrophone(seat);
                    break;
            }
        }
        #endregion
    }
}
