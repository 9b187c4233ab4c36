/*
 * Code-behind for a seat icon in a room synoptic view. It reads its seat through a
 * RoomSynopticNode set as DataContext and sends clicks, drops, context-menu openings and menu
 * commands to the ClientViewModel dependency property, which makes the microphone, meeting-user,
 * priority and service calls. Dependency-property callbacks swap application-resource styles when
 * ShowDetails changes and recompute the badge offsets when Size changes, raising PropertyChanged
 * so bindings pick up the new values. Commands are created on first access and cached in private
 * fields, so each getter returns the same RelayCommand. Two converters turn a seat's meeting
 * groups into colour strings, and a seat's services plus a has-user flag into a bool.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Services.Discussion;
using SolnoRia.ClientFramework.ViewModel;
using System.Windows.Media;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
	/// <summary>
	/// SeatImageIcon.xaml 的互動邏輯
	/// </summary>
	public partial class SeatImageIcon : UserControl, INotifyPropertyChanged
	{
		#region PropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Copies the event into a local before the null check, so a handler removed between the
		/// check and the call cannot cause a null invocation.
		/// </summary>
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Null whenever DataContext is not a RoomSynopticNode; the handlers that read it check for
		/// null first.
		/// </summary>
		private RoomSynopticNode SynopticNode => DataContext as RoomSynopticNode;

		public static readonly DependencyProperty IsToolTipServiceEnabledProperty =
			 DependencyProperty.Register("IsToolTipServiceEnabled", typeof(bool), typeof(SeatImageIcon), new PropertyMetadata(false));
		public bool IsToolTipServiceEnabled
		{
			get { return (bool)GetValue(IsToolTipServiceEnabledProperty); }
			set { SetValue(IsToolTipServiceEnabledProperty, value); }
		}

		/// <summary>
		/// No default is registered, so this is null until set or bound. The click and drop
		/// handlers check it; the commands and the microphone handlers expect it to be present.
		/// </summary>
		public static readonly DependencyProperty ViewModelProperty =
			 DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(SeatImageIcon));
		public ClientViewModel ViewModel
		{
			get { return (ClientViewModel)GetValue(ViewModelProperty); }
			set { SetValue(ViewModelProperty, value); }
		}

		/// <summary>
		/// Selects the click behaviour: Read toggles the microphone and Edit assigns users and
		/// selects nodes. With the default Undefined, a left click does nothing except mark the
		/// event handled.
		/// </summary>
		public static readonly DependencyProperty EditModeProperty =
			 DependencyProperty.Register("EditMode", typeof(NodeEditType), typeof(SeatImageIcon), new PropertyMetadata(NodeEditType.Undefined));
		public NodeEditType EditMode
		{
			get { return (NodeEditType)GetValue(EditModeProperty); }
			set { SetValue(EditModeProperty, value); }
		}

		/// <summary>
		/// Defaults to true, and the callback runs only on a change, so the initial detailed look
		/// must come from the XAML itself.
		/// </summary>
		public static readonly DependencyProperty ShowDetailsProperty =
			 DependencyProperty.Register("ShowDetails", typeof(bool), typeof(SeatImageIcon), new PropertyMetadata(true, OnShowDetailsChanged));
		public bool ShowDetails
		{
			get { return (bool)GetValue(ShowDetailsProperty); }
			set { SetValue(ShowDetailsProperty, value); }
		}

		/// <summary>
		/// Looks up styles by key in Application.Current.Resources. A key that is missing or not a
		/// Style is skipped, and that part keeps its previous style. True gives the badge, info and
		/// seat parts their synoptic styles; false collapses both grids with one shared style and
		/// gives the seat the data-grid node style.
		/// </summary>
		private static void OnShowDetailsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			SeatImageIcon iconControl = sender as SeatImageIcon;
			if (iconControl != null)
			{
				if (iconControl.ShowDetails)
				{
					Style badgeStyle = Application.Current.Resources["SynopticBadgeStyle"] as Style;
					if (badgeStyle != null)
						iconControl.BadgeGrid.Style = badgeStyle;

					Style infoStyle = Application.Current.Resources["SynopticInfoStyle"] as Style;
					if (infoStyle != null)
						iconControl.InfoGrid.Style = infoStyle;

					Style nodeStyle = Application.Current.Resources["SynopticNodeStyle"] as Style;
					if (nodeStyle != null)
						iconControl.SeatControl.Style = nodeStyle;
				}
				else
				{
					Style collapsedStyle = Application.Current.Resources["GridCollapsedStyle"] as Style;
					if (collapsedStyle != null)
					{
						iconControl.BadgeGrid.Style = collapsedStyle;
						iconControl.InfoGrid.Style = collapsedStyle;
					}

					Style nodeStyle = Application.Current.Resources["DataGridNodeStyle"] as Style;
					if (nodeStyle != null)
						iconControl.SeatControl.Style = nodeStyle;
				}
			}
		}

		/// <summary>
		/// The default 0.0 does not fire the callback, so both badge offsets stay 0 until Size is
		/// set to some other value.
		/// </summary>
		public static readonly DependencyProperty SizeProperty =
			 DependencyProperty.Register("Size", typeof(double), typeof(SeatImageIcon), new PropertyMetadata(0.0, OnSizeChanged));
		public double Size
		{
			get { return (double)GetValue(SizeProperty); }
			set { SetValue(SizeProperty, value); }
		}

		/// <summary>
		/// Places the badge relative to the icon size. For Size 40, left becomes 40-5 = 35 and top
		/// becomes 40/2-10 = 10. Both values go through the CLR setters, which raise
		/// PropertyChanged.
		/// </summary>
		private static void OnSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			SeatImageIcon iconControl = sender as SeatImageIcon;
			if (iconControl != null)
			{
				iconControl.BadgeIndicationLeft = iconControl.Size - 5;
				iconControl.BadgeIndicationTop = iconControl.Size / 2 - 10;
			}
		}

		private RelayCommand _RemoveMeetingUserInMeetingManagerCmd;
		public ICommand RemoveMeetingUserInMeetingManagerCmd
		{
			get
			{
				return _RemoveMeetingUserInMeetingManagerCmd ?? (_RemoveMeetingUserInMeetingManagerCmd = new RelayCommand(param => this.RemoveMeetingUserInMeetingManager(), CanRemoveMeetingUserInMeetingManager));
			}
		}

		/// <summary>
		/// Asks for confirmation using localized texts. On OK it calls RemoveSelectedSeatUsers,
		/// which takes no seat argument, so MeetingData decides which seats are affected.
		/// </summary>
		private void RemoveMeetingUserInMeetingManager()
		{
			if (CoCosMessageBox.Show(LocalTextHelper.GetLocText("SureToClearAssociations"), LocalTextHelper.GetLocText("ConfirmDelete"), MessageButtonOption.OKCancel, MessageType.Question) == MessageBoxResult.OK)
			{
				ViewModel.MeetingData.RemoveSelectedSeatUsers();
			}
		}

		/// <summary>
		/// Non-seat nodes are dropped by OfType. An empty seat list, or a null
		/// CurrentRoomSynopticNodes, gives false. Otherwise the result is true as soon as one
		/// selected seat has at least one meeting user.
		/// </summary>
		private bool CanRemoveMeetingUserInMeetingManager(object parameter)
		{
			if (ViewModel.RoomData.CurrentRoomSynopticNodes != null)
			{
				var seatlist = ViewModel.RoomData.SelectedRoomSynopticNodes.Select(o => o.RoomNode).OfType<Seat>().ToList();
				if (seatlist.Count == 0)
					return false;

				foreach (var item in seatlist)
				{
					if (item != null && item.MeetingUsers != null && item.MeetingUsers.Count > 0)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Activates the microphone only for a seat that is not flagged Broken, allows discussion
		/// and is currently On or Listen; in any other state nothing happens.
		/// </summary>
		private void TurnOnMicrophone(object sender, RoutedEventArgs e)
		{
			if (this.SynopticNode == null)
				return;

			Seat seat = this.SynopticNode.RoomNode as Seat;
			if (seat == null)
				return;

			if (seat.Status.HasFlag(SeatStatus.Broken))
				return;

			if (!seat.CanDiscussion || (seat.MicrophoneState != MicrophoneState.On && seat.MicrophoneState != MicrophoneState.Listen))
				return;

			ViewModel.Microphone.ActivateMicrophone(seat);
		}
		/// <summary>
		/// Sets a Listen or Requested seat back to On by its number. Precondition: seat.Number has
		/// a value, because .Value is read directly.
		/// </summary>
		private void TurnOffMicrophone(object sender, RoutedEventArgs e)
		{
			if (this.SynopticNode == null)
				return;

			Seat seat = this.SynopticNode.RoomNode as Seat;
			if (seat == null)
				return;

			if (!seat.CanDiscussion || (seat.MicrophoneState != MicrophoneState.Listen && seat.MicrophoneState != MicrophoneState.Requested))
				return;

			ViewModel.Microphone.SetMicrophoneState(seat.Number.Value, MicrophoneState.On);
		}

        /// <summary>
        /// Moves a Requested or On seat to Listen, addressed by its number in the same way as
        /// TurnOffMicrophone.
        /// </summary>
        private void RequestMicrophone(object sender, RoutedEventArgs e)
        {
            if (this.SynopticNode == null)
                return;

            Seat seat = this.SynopticNode.RoomNode as Seat;
            if (seat == null)
                return;

            if (!seat.CanDiscussion || (seat.MicrophoneState != MicrophoneState.Requested && seat.MicrophoneState != MicrophoneState.On))
                return;

            ViewModel.Microphone.SetMicrophoneState(seat.Number.Value, MicrophoneState.Listen);
        }

		private RelayCommand _resetDisplayCmd;
		public ICommand ResetDisplayCmd
		{
			get
			{
				return _resetDisplayCmd ?? (_resetDisplayCmd = new RelayCommand(param => this.ResetDisplay()));
			}
		}

		/// <summary>
		/// Returns without any call when there is no seat or no Units collection; otherwise it
		/// sends ResetDisplay with each unit's SystemUnitId in turn.
		/// </summary>
		private void ResetDisplay()
		{
			if (this.SynopticNode == null)
				return;

			Seat seat = this.SynopticNode.RoomNode as Seat;
			if (seat == null || seat.Units == null)
				return;

			foreach (var item in seat.Units)
			{
				if (item == null)
					return;
				ViewModel.Microphone.ResetDisplay(item.SystemUnitId);
			}
		}


		private RelayCommand _removeMeetingUserInOperatorCmd;
		public ICommand RemoveMeetingUserInOperatorCmd
		{
			get
			{
				return _removeMeetingUserInOperatorCmd ?? (_removeMeetingUserInOperatorCmd = new RelayCommand(param => this.RemoveMeetingUserInOperator(), CanRemoveMeetingUserInOperator));
			}
		}

		/// <summary>
		/// Shows two independent prompts. The first removes the meeting users of this seat on OK.
		/// The second does not depend on the answer to the first.
		/// </summary>
		private void RemoveMeetingUserInOperator()
		{
			if (SynopticNode == null)
				return;
			if (CoCosMessageBox.Show(LocalTextHelper.GetLocText("SureToClearAssociations"), LocalTextHelper.GetLocText("ConfirmDelete"), MessageButtonOption.OKCancel, MessageType.Question) == MessageBoxResult.OK)
			{
				var seat = SynopticNode.RoomNode as Seat;

				ViewModel.MeetingData.RemoveMeetingUserFromSeat(seat);
			}

			// When a meeting is open and its MeetingLoginMethod is neither 1 nor 3, the method
			// stops here. With no open meeting, or method 1 or 3, it asks whether to switch to
			// edit mode and calls EnableEditMode on OK.
			if (ViewModel.MeetingData.OpenedMeeting != null && (ViewModel.MeetingData.OpenedMeeting.MeetingLoginMethod != 1 && ViewModel.MeetingData.OpenedMeeting.MeetingLoginMethod != 3))
				return;

			if (CoCosMessageBox.Show(LocalTextHelper.GetLocText("SureToSwitchToEditMode"), LocalTextHelper.GetLocText("Confirm"), MessageButtonOption.OKCancel, MessageType.Question) == MessageBoxResult.OK)
			{
				Task.FromResult(ViewModel.MeetingData.EnableEditMode());
			}
		}

		/// <summary>
		/// Disabled when no meeting is open, or while VotingStatus is anything but Disable.
		/// Otherwise it is enabled only if this node holds a seat with at least one meeting user.
		/// </summary>
		private bool CanRemoveMeetingUserInOperator(object parameter)
		{
			if (ViewModel.MeetingData.OpenedMeeting != null)
			{
				if (this.ViewModel.Voting.VotingStatus != VotingStatus.Disable)
				{
					return false;
				}
				if (SynopticNode == null)
					return false;

				var seat = SynopticNode.RoomNode as Seat;
				if (seat != null && seat.MeetingUsers != null && seat.MeetingUsers.Any())
				{
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// The three role commands share ChangePriority and pass no CanExecute predicate; they
		/// differ only in the target SeatRoleType.
		/// </summary>
		private RelayCommand _MakeChairmanCommand;
		public ICommand MakeChairmanCommand
		{
			get { return _MakeChairmanCommand ?? (_MakeChairmanCommand = new RelayCommand(param => ChangePriority(SeatRoleType.Chairman))); }
		}

		private RelayCommand _MakeDelegateCommand;
		public ICommand MakeDelegateCommand
		{
			get { return _MakeDelegateCommand ?? (_MakeDelegateCommand = new RelayCommand(param => ChangePriority(SeatRoleType.Delegate))); }
		}

		private RelayCommand _MakeVipCommand;
		public ICommand MakeVipCommand
		{
			get { return _MakeVipCommand ?? (_MakeVipCommand = new RelayCommand(param => ChangePriority(SeatRoleType.VIP))); }
		}

		/// <summary>
		/// Sends the seat number and the target role to MeetingData; a seat without a number is
		/// sent as 0.
		/// </summary>
		private void ChangePriority(SeatRoleType to)
		{
			if (SynopticNode != null)
			{
				Seat seat = SynopticNode.RoomNode as Seat;
				if (seat != null)
				{
					ViewModel.MeetingData.SetSeatPriority(seat.Number ?? 0, to);
				}
			}
		}

		/// <summary>
		/// Plain CLR property that notifies through INotifyPropertyChanged. It is written by
		/// OnSizeChanged, and the setter raises the event even when the value does not change.
		/// </summary>
		private double _BadgeIndicationLeft;
		public double BadgeIndicationLeft
		{
			get { return _BadgeIndicationLeft; }
			set
			{
				_BadgeIndicationLeft = value;
				RaisePropertyChanged("BadgeIndicationLeft");
			}
		}

		private double _BadgeIndicationTop;
		public double BadgeIndicationTop
		{
			get { return _BadgeIndicationTop; }
			set
			{
				_BadgeIndicationTop = value;
				RaisePropertyChanged("BadgeIndicationTop");
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Subscribes to Drop in code; the handler acts only in Edit mode.
		/// </summary>
		public SeatImageIcon()
		{
			InitializeComponent();
			this.Drop += SeatImageIcon_Drop;
		}

		/// <summary>
		/// Acts only when a view model is set and the system is connected. The event is marked
		/// handled in every case, so the click does not bubble further.
		/// </summary>
		private void SeatImageIcon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
            if (ViewModel != null && ViewModel.IsSystemConnected)
            {
                switch (this.EditMode)
                {
                    case NodeEditType.Read:
                        if (this.SynopticNode?.SeatNode != null)
                        {
                            SwitchMicrophoneActive(this.SynopticNode.SeatNode);
                        }
                        break;
                    case NodeEditType.Edit:
                        if (ViewModel.RoomData.MakeSeatsByClick)
                        {
                            Seat seat = this.SynopticNode?.SeatNode;
                            // Takes the first meeting user with IsSelected. A null OpenedMeeting
                            // yields null and skips the assignment. Assignment also needs an empty
                            // seat and a user who has no seat yet.
                            MeetingUser user = ViewModel.MeetingData.OpenedMeeting?.MeetingUsers.FirstOrDefault(y => y.IsSelected);
                            if (seat != null && seat.MeetingUsers.Count == 0 && user is not null && user.Seat is null)
                            {
                                ViewModel.MeetingData.AssignMeetingUserToSeatNode_Local(seat, user);
                            }
                        }
                        break;
                }
            }

            e.Handled = true;
        }

		/// <summary>
		/// Gated on the XAML element basic_seat being enabled, the seat allowing discussion, and
		/// the seat not being Broken. On, Listen and CantRequestIdle lead to ActivateMicrophone.
		/// CantRequest and Requested are set back to On. Any other state is left unchanged.
		/// </summary>
		private void SwitchMicrophoneActive(Seat seat)
		{
			if (basic_seat.IsEnabled && seat.CanDiscussion && !seat.Status.HasFlag(SeatStatus.Broken))
			{
				switch (seat.MicrophoneState)
				{
					case MicrophoneState.On:
					case MicrophoneState.Listen:
                    case MicrophoneState.CantRequestIdle:
                        ViewModel.Microphone.ActivateMicrophone(seat);
                        break;
                    case MicrophoneState.CantRequest:
                    case MicrophoneState.Requested:
                        ViewModel.Microphone.SetMicrophoneState(seat.Number.Value, MicrophoneState.On);
						break;
				}
			}
		}

		/// <summary>
		/// Reacts only to data stored under the "meetinguser" format in Edit mode. The payload is
		/// cast with as, so an object that is not a MeetingUser is passed on as null.
		/// </summary>
		private void SeatImageIcon_Drop(object sender, DragEventArgs e)
		{
			if (EditMode == NodeEditType.Edit)
			{
				if (ViewModel != null && SynopticNode != null && SynopticNode.SeatNode != null)
				{
					Seat seat = SynopticNode.SeatNode;
					if (e.Data.GetDataPresent("meetinguser"))
					{
						MeetingUser user = e.Data.GetData("meetinguser") as MeetingUser;
						ViewModel.MeetingData.AssignMeetingUserToSeatNode_Local(seat, user);
					}
				}
			}
		}

		/// <summary>
		/// Expects the sender grid's DataContext to be the SeatImageIcon itself. A Ctrl+click adds
		/// this node to the selection; a plain click clears all selections first and then selects
		/// it. Handled is set to false, so the press keeps routing.
		/// </summary>
		private void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			if (EditMode == NodeEditType.Edit)
			{
				var icon = (sender as Grid).DataContext as SeatImageIcon;
				if (icon != null)
				{
					var synopticSeat = icon.DataContext as RoomSynopticNode;
					if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
					{
						synopticSeat?.Select();
					}
					else
					{
						icon.ViewModel?.RoomData?.UnselectAll();
						synopticSeat?.Select();
					}
				}
				e.Handled = false;
			}
			base.OnPreviewMouseDown(e);
		}

		/// <summary>
		/// Rebuilds the ServiceManagement submenu each time the menu opens, so it lists the seat's
		/// current SeatServicer entries. The method returns early, leaving the old items in place,
		/// if the sender is not a Grid, there is no seat, or no submenu with that name is found.
		/// </summary>
		private void Grid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			var grid = sender as Grid;
			if (grid == null)
				return;
			if (this.SynopticNode == null)
				return;

			Seat seat = this.SynopticNode.SeatNode;
			if (seat == null)
				return;

			var menu = LogicalTreeHelper.FindLogicalNode(grid.ContextMenu, "ServiceManagement") as MenuItem;
			if (menu == null)
				return;

			menu.Items.Clear();
			foreach (var item in seat.SeatServicer)
			{
				// The command parameter is a new SeatService with the same service and unit but
				// state Free, which is handed to SetServiceStateCmd.
				MenuItem mnuChild = new MenuItem
				{
					Header = item.CoConService.Name,
					Icon = item.CoConService.Picture,
					Command = ViewModel.CoConService.SetServiceStateCmd,
					CommandParameter = new SeatService
					{
						CoConService = item.CoConService,
						ServiceState = CoConServiceState.Free,
						UnitID = item.UnitID
					}
				};
				menu.Items.Add(mnuChild);
			}
		}

		/// <summary>
		/// Sends the seat number (0 if it has none) and the node's current SensitivityOffset to
		/// MeetingData.
		/// </summary>
		private void SliderMenuItem_SensitivityOffsetChanged(object sender, EventArgs e)
		{
			RoomSynopticNode synNode = this.DataContext as RoomSynopticNode;

			if (synNode != null && synNode.SeatNode != null)
				ViewModel.MeetingData.ChangeSeatSensitivityOffset(synNode.SeatNode.Number.GetValueOrDefault(), synNode.SensitivityOffset);
		}

		/// <summary>
		/// Makes the same call as the slider handler, for a routed event.
		/// </summary>
		private void ChangeSensitivityOffset(object sender, RoutedEventArgs e)
		{
			RoomSynopticNode synNode = this.DataContext as RoomSynopticNode;

			if (synNode != null && synNode.SeatNode != null)
				ViewModel.MeetingData.ChangeSeatSensitivityOffset(synNode.SeatNode.Number.GetValueOrDefault(), synNode.SensitivityOffset);
		}

        #endregion
    }

    #region Converter

    /// <summary>
    /// Returns an empty collection, never null, for input that is null, empty or not an
    /// ObservableCollection of MeetingGroup. Otherwise it returns one Color string per group, in
    /// group order.
    /// </summary>
    public class MeetingUserGroupsConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			ObservableCollection<string> groupsColors = new ObservableCollection<string>();

			ObservableCollection<MeetingGroup> groups = value as ObservableCollection<MeetingGroup>;
			if (groups != null && groups.Count > 0)
			{
				groupsColors = new ObservableCollection<string>(groups.Select(o => o.Group.Color));
			}

			return groupsColors;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion
	}

	/// <summary>
	/// Expects values[0] to be the seat's service collection and values[1] a bool has-user flag.
	/// The result is true only when the first service has a CoConService with Id above 0, its state
	/// is not Free, and the flag is true. A missing or non-bool second value throws inside the try
	/// and yields false.
	/// </summary>
	public class SeatServiceToBoolCvt : IMultiValueConverter
	{
		#region IMultiValueConverter Members

		public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				var service = value[0] as ObservableCollection<SeatService>;
				var hasMeetingUser = (bool)value[1];

				return service != null && service.Count > 0 && service[0].CoConService != null && service[0].CoConService.Id > 0 && service[0].ServiceState != CoConServiceState.Free && hasMeetingUser;
			}
			catch (Exception e)
			{
				Debug.WriteLine(Utility.GetExceptionInfo(e));
				return false;
			}

		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion
	}

	#endregion
}
