/*
 * Code-behind for a WPF control that shows a room synoptic and changes its layout and input
 * handling with an edit mode. Dependency properties carry the view model, the modes, sizes and
 * flags. Setting EditMode runs ApplyMode, which rebinds the scroll viewer's background and sets
 * scroll bar and zoom box visibility. Zoom requests from commands, the mouse wheel and the
 * keyboard go to the zoombox element, and its slider scale is written back into the view model's
 * RoomData. Once ViewModel is set, the control listens to voting events and, in MeetingManager
 * mode, shows a localized hung-voting message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.ViewModel;
using NLog;
using System.ComponentModel;
using System.Windows.Data;
using NodeEditType = SolnoRia.ClientFramework.Service.NodeEditType;

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// Interaction logic for SynopticEditor.xaml
    /// </summary>
    public partial class SynopticEditor : INotifyPropertyChanged
    {
        #region Member variables

        /// <summary>
        /// One NLog logger shared by every instance; the zoom and voting handlers log caught
        /// exceptions here instead of letting them reach the caller.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Dependency properties

        /// <summary>
        /// Has no default, so it is null until assigned; OnPropertyChanged attaches the voting
        /// handlers when it receives a non-null value.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(SynopticEditor));
        public static readonly DependencyProperty ViewModeProperty = DependencyProperty.Register("ViewMode", typeof(NodeViewType), typeof(SynopticEditor), new UIPropertyMetadata(NodeViewType.ConferenceRoom));
        /// <summary>
        /// Defaults to MeetingPreparation. WPF does not run OnEditMode for the metadata default,
        /// which is why the constructor calls ApplyMode for that mode itself.
        /// </summary>
        public static readonly DependencyProperty EditModeProperty = DependencyProperty.Register("EditMode", typeof(NodeEditType), typeof(SynopticEditor), new UIPropertyMetadata(NodeEditType.MeetingPreparation, OnEditMode));
        public static readonly DependencyProperty NormalFontSizeProperty = DependencyProperty.Register("NormalFontSize", typeof(double), typeof(SynopticEditor));
        /// <summary>
        /// Starts as null; GetHungVotingMsg assigns the resolved localized text.
        /// </summary>
        public static readonly DependencyProperty HungVotingMessageProperty = DependencyProperty.Register("HungVotingMessage", typeof(String), typeof(SynopticEditor), new PropertyMetadata(null));
        public static readonly DependencyProperty CanvasWidthProperty = DependencyProperty.Register("CanvasWidth", typeof(int), typeof(SynopticEditor), new PropertyMetadata(0));
        public static readonly DependencyProperty CanvasHeightProperty = DependencyProperty.Register("CanvasHeight", typeof(int), typeof(SynopticEditor), new PropertyMetadata(0));
        public static readonly DependencyProperty AddDelegateByClickProperty = DependencyProperty.Register("AddDelegateByClick", typeof(bool), typeof(SynopticEditor), new PropertyMetadata(false));
        /// <summary>
        /// Starts collapsed; ApplyMode changes it with SetCurrentValue, so any binding placed on it
        /// is kept rather than replaced.
        /// </summary>
        public static readonly DependencyProperty ZoomBoxVisibilityProperty = DependencyProperty.Register("ZoomBoxVisibility", typeof(Visibility), typeof(SynopticEditor), new UIPropertyMetadata(Visibility.Collapsed));
        public static readonly DependencyProperty IsMirrorModeProperty = DependencyProperty.Register("IsMirrorMode", typeof(Boolean), typeof(SynopticEditor));

        /// <summary>
        /// Used by the plain CLR properties BackgroundImagePath and HungVotingMessageVisibility,
        /// which notify through INotifyPropertyChanged instead of the dependency property system.
        /// The null check skips raising the event when nothing is subscribed.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public NodeViewType ViewMode
        {
            get { return (NodeViewType)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        public NodeEditType EditMode
        {
            get => (NodeEditType)GetValue(EditModeProperty);
            set => SetValue(EditModeProperty, value);
        }

        /// <summary>
        /// Property-changed callback for EditMode. It casts the sender back to the control and
        /// forwards the new mode to ApplyMode.
        /// </summary>
        static void OnEditMode(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (SynopticEditor)d;
            NodeEditType newval = (NodeEditType)e.NewValue;
            if (e.NewValue != e.OldValue)
                control.ApplyMode(newval);
        }

        public double NormalFontSize
        {
            get { return (double)GetValue(NormalFontSizeProperty); }
            set { SetValue(NormalFontSizeProperty, value); }
        }

        public string HungVotingMessage
        {
            get { return (string)GetValue(HungVotingMessageProperty); }
            set { SetValue(HungVotingMessageProperty, value); }
        }

        /// <summary>
        /// Each of the three known modes disables drop on the items control, clears the editor
        /// margin and binds the scroll viewer background one way to the current room synoptic's
        /// brush. The binding has no explicit source, so its path resolves against the scroll
        /// viewer's DataContext, which must expose a ViewModel property. MeetingPreparation hides
        /// the scroll bars and the zoom box. MeetingManager and SynopticEditor show them. Any other
        /// value throws ArgumentOutOfRangeException.
        /// </summary>
        void ApplyMode(NodeEditType editMode)
        {
            switch (editMode)
            {
                case NodeEditType.MeetingPreparation:

                    EditorItemsControl.AllowDrop = false;

                    EditorArea.Margin = new Thickness(0);
                    Binding binding = new Binding();
                    binding.Path = new PropertyPath("ViewModel.RoomData.CurrentRoomSynoptic.BackgroundBrush");
                    binding.Mode = BindingMode.OneWay;
                    SynopticScrollViewer.SetBinding(BackgroundProperty, binding);
                    // SetCurrentValue changes the value without removing any binding or style
                    // setter on the property.
                    SynopticScrollViewer.SetCurrentValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Hidden);
                    SynopticScrollViewer.SetCurrentValue(ScrollViewer.VerticalScrollBarVisibilityProperty, ScrollBarVisibility.Hidden);
                    SetCurrentValue(ZoomBoxVisibilityProperty, Visibility.Collapsed);
                    break;

                case NodeEditType.MeetingManager:

                    EditorItemsControl.AllowDrop = false;

                    EditorArea.Margin = new Thickness(0);
                    Binding binding2 = new Binding();
                    binding2.Path = new PropertyPath("ViewModel.RoomData.CurrentRoomSynoptic.BackgroundBrush");
                    binding2.Mode = BindingMode.OneWay;
                    SynopticScrollViewer.SetBinding(BackgroundProperty, binding2);
                    SynopticScrollViewer.SetCurrentValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Visible);
                    SynopticScrollViewer.SetCurrentValue(ScrollViewer.VerticalScrollBarVisibilityProperty, ScrollBarVisibility.Visible);
                    SetCurrentValue(ZoomBoxVisibilityProperty, Visibility.Visible);
                    break;

                case NodeEditType.SynopticEditor:
                    EditorItemsControl.AllowDrop = false;
                    EditorArea.Margin = new Thickness(0);
                    Binding binding3 = new Binding();
                    binding3.Path = new PropertyPath("ViewModel.RoomData.CurrentRoomSynoptic.BackgroundBrush");
                    binding3.Mode = BindingMode.OneWay;
                    SynopticScrollViewer.SetBinding(BackgroundProperty, binding3);
                    SynopticScrollViewer.SetCurrentValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Visible);
                    SynopticScrollViewer.SetCurrentValue(ScrollViewer.VerticalScrollBarVisibilityProperty, ScrollBarVisibility.Visible);
                    SetCurrentValue(ZoomBoxVisibilityProperty, Visibility.Visible);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("editMode");
            }
        }

        public int CanvasWidth
        {
            get { return (int)GetValue(CanvasWidthProperty); }
            set { SetValue(CanvasWidthProperty, value); }
        }

        public int CanvasHeight
        {
            get { return (int)GetValue(CanvasHeightProperty); }
            set { SetValue(CanvasHeightProperty, value); }
        }

        public bool AddDelegateByClick
        {
            get { return (bool)GetValue(AddDelegateByClickProperty); }
            set { SetValue(AddDelegateByClickProperty, value); }
        }

        public Visibility ZoomBoxVisibility
        {
            get { return (Visibility)GetValue(ZoomBoxVisibilityProperty); }
            set { SetValue(ZoomBoxVisibilityProperty, value); }
        }

        /// <summary>
        /// Property for showing mirrored Synoptic View
        /// </summary>
        public bool IsMirrorMode
        {
            get { return (bool)GetValue(IsMirrorModeProperty); }
            set { SetValue(IsMirrorModeProperty, value); }
        }

        private BitmapSource _BackgroundImagePath;
        public BitmapSource BackgroundImagePath
        {
            get
            {
                return this._BackgroundImagePath;
            }
            set
            {
                this._BackgroundImagePath = value;
                this.RaisePropertyChanged("BackgroundImagePath");
            }
        }

        #endregion

        /// <summary>
        /// InitializeComponent must run first, because ApplyMode and the event hookup use named
        /// elements that it creates.
        /// </summary>
        public SynopticEditor()
        {
            this.InitializeComponent();

            ApplyMode(NodeEditType.MeetingPreparation);

            // The handler writes through ViewModel.RoomData, so ViewModel and its RoomData must be
            // set before the slider reports a scale.
            zoombox.SliderScaleChanged += zoombox_SliderScaleChanged;
        }

        private void zoombox_SliderScaleChanged(double scale)
        {
            ViewModel.RoomData.SliderScale = scale;
        }

        /// <summary>
        /// Keeps the background image's aspect ratio when a width is given. It derives the matching
        /// height as width × (source height / source width), rounds it and takes its absolute
        /// value, then stores it in BackgroundImageSizeY. Example: a 800×600 source and value 400
        /// give ratio 0.75 and a size Y of 300. The input is returned unchanged, and without an
        /// image source nothing is stored.
        /// </summary>
        public double SetBackgroundWidth(double value)
        {
            double convertedValue = value;
            if (this.EditorBackgroundImage.Source != null)
            {
                double ratio = this.EditorBackgroundImage.Source.Height / this.EditorBackgroundImage.Source.Width;
                this.ViewModel.RoomData.CurrentRoomSynoptic.BackgroundImageSizeY = Math.Abs(Math.Round(value * ratio));
            }
            return convertedValue;
        }
        /// <summary>
        /// Mirror of SetBackgroundWidth: it derives the width from a height. Example: a 800×600
        /// source and value 300 give ratio 1.333… and a size X of 400 after rounding. The value is
        /// returned as given.
        /// </summary>
        public double SetBackgroundHeight(double value)
        {
            double convertedValue = value;
            if (this.EditorBackgroundImage.Source != null)
            {
                double ratio = this.EditorBackgroundImage.Source.Width / this.EditorBackgroundImage.Source.Height;
                this.ViewModel.RoomData.CurrentRoomSynoptic.BackgroundImageSizeX = Math.Abs(Math.Round(value * ratio));
            }

            return convertedValue;
        }

        #region Override events and handlers
        /// <summary>
        /// Moves keyboard focus to the control when the pointer enters, so the numpad zoom keys
        /// reach KeyDownEvent without a click first.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            this.Focus();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
        }

        private RelayCommand _ZoomToFitCmd;
        public ICommand ZoomToFitCmd
        {
            get
            {
                // The command is created on first access and cached, so bindings always get the
                // same instance; the command parameter is ignored.
                return _ZoomToFitCmd ?? (_ZoomToFitCmd = new RelayCommand((param) => ZoomToFit()));
            }
        }

        /// <summary>
        /// Exceptions thrown by the zoombox are logged and swallowed, so a failed zoom never
        /// reaches the caller.
        /// </summary>
        public void ZoomToFit()
        {
            try
            {
                logger.Info("Zooming to fit");
                this.zoombox.ZoomToFit();
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }
        /// <summary>
        /// Same as the parameterless overload, except that the given scale is passed on to the
        /// zoombox.
        /// </summary>
        public void ZoomToFit(double scale)
        {
            try
            {
                logger.Info("Zooming to fit");
                this.zoombox.ZoomToFit(scale);
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Delegates to the zoombox's meeting-manager variant with the given scale, with the same
        /// log-and-swallow handling.
        /// </summary>
        public void ZoomToFitForMeetingManager(double scale)
        {
            try
            {
                logger.Info("Zooming to fit");
                this.zoombox.ZoomToFitForMeetingManager(scale);
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        private RelayCommand _SelectAllCmd;
        public ICommand SelectAllCmd
        {
            get
            {
                return _SelectAllCmd ?? (_SelectAllCmd = new RelayCommand((param) => SelectAll()));
            }
        }

        public void SelectAll()
        {
        }

        private RelayCommand _DeselectAllCmd;
        public ICommand DeselectAllCmd
        {
            get
            {
                return _DeselectAllCmd ?? (_DeselectAllCmd = new RelayCommand((param) => DeselectAll()));
            }
        }

        public void DeselectAll()
        {
        }

        /// <summary>
        /// Zooms only outside MeetingPreparation and only while Ctrl or Shift is held; either key
        /// alone is enough. Without those keys the event stays unhandled, so the scroll viewer
        /// scrolls as usual.
        /// </summary>
        private void MouseWheelEvent(object sender, MouseWheelEventArgs e)
        {
            if (this.EditMode != NodeEditType.MeetingPreparation && (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0)
            {
                // Zooming happens only when the wheel event came from a Canvas. The zoom centre is
                // the pointer position on that canvas, and the origin is the same pointer position
                // relative to the scroll viewer.
                var canvas = e.OriginalSource as Canvas;
                if (canvas != null)
                {
                    Point zoomPoint = e.GetPosition(canvas);
                    Point origin = e.GetPosition(this.SynopticScrollViewer);
                    // A positive delta, meaning the wheel turned away from the user, zooms in;
                    // zero or negative zooms out.
                    if (e.Delta > 0)
                        zoombox.IncrementZoom(zoomPoint, origin);
                    else
                        zoombox.DecrementZoom(zoomPoint, origin);
                }
                // Marked handled even when the source was not a canvas, so a modifier plus wheel
                // never scrolls the view.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reacts only to the numpad Add and Subtract keys, and only outside MeetingPreparation. It
        /// does not mark the event handled, so other handlers still see the key.
        /// </summary>
        private void KeyDownEvent(object sender, KeyEventArgs e) 
        {
            if (this.EditMode != NodeEditType.MeetingPreparation)
            {
                if (e.Key == Key.Add)
                    zoombox.IncrementZoom();
                else if (e.Key == Key.Subtract)
                    zoombox.DecrementZoom();
            }
        }

        /// <summary>
        /// Each time ViewModel changes to a non-null value, handlers are attached to that view
        /// model's Voting events. Voting must therefore be non-null when the view model is
        /// assigned.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == ViewModelProperty && ViewModel != null)
            {
                ViewModel.Voting.HungVotingHappened += Voting_HungVotingHappened;
                ViewModel.Voting.FinishHungVoting += Voting_FinishHungVoting;
            }
        }

        /// <summary>
        /// Hides the hung-voting message when the view model reports that the hung voting is
        /// finished.
        /// </summary>
        private void Voting_FinishHungVoting()
        {
            this.HungVotingMessageVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Starts collapsed. The setter returns early when the value is unchanged, so bindings are
        /// notified only on a real change.
        /// </summary>
        Visibility _HungVotingMessageVisibility = Visibility.Collapsed;
        public Visibility HungVotingMessageVisibility
        {
            get
            {
                return this._HungVotingMessageVisibility;
            }
            set
            {
                if (this._HungVotingMessageVisibility.Equals(value))
                    return;

                this._HungVotingMessageVisibility = value;
                this.RaisePropertyChanged("HungVotingMessageVisibility");
            }
        }

        /// <summary>
        /// Builds the hung-voting text from the opened meeting's active voting agenda item.
        /// </summary>
        public void GetHungVotingMsg()
        {
            try
            {
                string vHungVotingMsg = "";
                // If there is no opened meeting, agenda or active voting item, or the item has no
                // HungVoteSetting, the method returns and leaves HungVotingMessage as it was. A
                // null ViewModel or MeetingData is not checked here; it lands in the catch block
                // and is logged.
                if (this.ViewModel.MeetingData.OpenedMeeting == null ||
                    this.ViewModel.MeetingData.OpenedMeeting.Agenda == null ||
                    this.ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem == null ||
                    (!this.ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.HungVoteSetting.HasValue))
                    return;

                // Settings 1 to 5 each select their own localization key; for example, 3 resolves
                // the Option_3 text. Any other number leaves the text empty.
                switch (this.ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.HungVoteSetting.Value)
                {
                    case 1:
                        var WithChairman = new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:HungVotesolutionOption_1_WithChairman");
                        WithChairman.ResolveLocalizedValue(out vHungVotingMsg);
                        break;
                    case 2:
                        var option2 = new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:HungVotesolutionOption_2");
                        option2.ResolveLocalizedValue(out vHungVotingMsg);
                        break;
                    case 3:
                        var option3 = new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:HungVotesolutionOption_3");
                        option3.ResolveLocalizedValue(out vHungVotingMsg);
                        break;
                    case 4:
                        var option4 = new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:HungVotesolutionOption_4");
                        option4.ResolveLocalizedValue(out vHungVotingMsg);
                        break;
                    case 5:
                        var option5 = new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:HungVotesolutionOption_5");
                        option5.ResolveLocalizedValue(out vHungVotingMsg);
                        break;
                    default:
                        break;
                }
                // For an unmapped setting this assigns the empty string, which clears any earlier
                // message.
                this.HungVotingMessage = vHungVotingMsg;
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }

        }

        /// <summary>
        /// Raised by the view model when a hung voting occurs. The message is shown only in
        /// MeetingManager mode. The text is refreshed before the visibility changes, so the message
        /// appears with its content already set. If GetHungVotingMsg returns early, the previous
        /// text is shown.
        /// </summary>
        private void Voting_HungVotingHappened()
        {
            try
            {
                if (this.EditMode == NodeEditType.MeetingManager)
                {
                    GetHungVotingMsg();
                    this.HungVotingMessageVisibility = Visibility.Visible;
                }
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }

        /// <summary>
        /// In SynopticEditor mode, a left click on the canvas clears the room selection. The
        /// null-conditional calls make the click do nothing when the view model or its RoomData is
        /// not set.
        /// </summary>
        private void EditorCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (EditMode == NodeEditType.SynopticEditor)
            {
                ViewModel?.RoomData?.UnselectAll();
            }
        }
        #endregion
    }
}
