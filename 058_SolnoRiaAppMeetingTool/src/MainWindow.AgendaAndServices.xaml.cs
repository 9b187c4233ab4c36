/*
 * Handles the main window's agenda and service editing: it creates and places new agenda items,
 * takes delegate and group drag-and-drop, stores default display and login settings, switches the
 * agenda-type menu header text, and runs the add, edit, delete and save flow for conference
 * services. The service flow is driven by the view model's ServiceManipulation state (None, Add or
 * Edit) together with IsReadOnlyMode. TempService holds either the new service being added or a
 * copy taken before an edit, so Cancel or a "No" answer can write it back. TempDocument is the
 * same kind of scratch object for documents and is created on first read.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.ViewModel;
using SolnoRia.ClientControls;
using Microsoft.Win32;
using NLog;
using System.Linq;
using System.Windows.Xps.Packaging;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using Caliburn.Micro;
using SolnoRia.ClientFramework.Event.PreMeeting;
using WPFLocalizeExtension.Extensions;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;

using Manipulation = SolnoRia.ClientFramework.Manipulation;

using ObjectState = SolnoRia.DataAccess.ObjectState;
namespace SolnoRia.App.MeetingTool
{
	public partial class MainWindow
	{
		/// <summary>
		/// Builds an agenda item of the requested type, gives it default speech-time settings and
		/// the lowest free Id, then inserts it before/inside relatedItem or at the end of the top
		/// level. Errors are logged and not rethrown, so the caller never sees a failure. The item
		/// may then be only partly set up or attached.
		/// </summary>
		private void AddNewAgendaItem(AgendaItem relatedItem, NewAgendaItemPosition position, VotingTemplate template, NewAgendaItemType type)
		{
			// Set before the try so the finally block always has an object to reset, even if
			// construction below throws.
			AgendaItem newAgendaItem = new AgendaItem();

			try
			{
				switch (type)
				{
					case NewAgendaItemType.Normal:
						newAgendaItem = new AgendaItem
						{
							Title = "",
							Description = "",
							State = "notstarted",
							SequenceString = "",
							IsShowReference = false,
							Reference = "",
							Agenda = ViewModel.MeetingData.OpenedMeeting.Agenda,
							Children = new ObservableCollection<AgendaItem>(),
							CoCoSEditState = ObjectState.Added,
						};
						// Routes later edits of the item to the meeting data's agenda-item
						// handler.
						newAgendaItem.PropertyChanged += ViewModel.MeetingData.AgendaItemPropertyChanged;
						break;

					case NewAgendaItemType.Lecturer:
						newAgendaItem = new LecturerAgendaItem
						{
							Title = "",
							Description = "",
							State = "notstarted",
							SequenceString = "",
							IsShowReference = false,
							Reference = "",
							Agenda = ViewModel.MeetingData.OpenedMeeting.Agenda,
							Children = new ObservableCollection<AgendaItem>(),
							CoCoSEditState = ObjectState.Added,
						};
						newAgendaItem.PropertyChanged += ViewModel.MeetingData.AgendaItemPropertyChanged;

						// The Users list is created if missing so the CollectionChanged
						// subscription always has a target. Adding or removing lecturers then
						// notifies MeetingSaveState_Changed.
						var newAgendaItemLecturer = newAgendaItem as LecturerAgendaItem;
						if (newAgendaItemLecturer.Users == null)
						{
							newAgendaItemLecturer.Users = new ObservableCollection<User>();
						}
						newAgendaItemLecturer.Users.CollectionChanged += ViewModel.MeetingData.MeetingSaveState_Changed;
						break;

					case NewAgendaItemType.Voting:
						// A missing template falls back to a default VotingTemplate, so the
						// VotingAgendaItem constructor always gets one.
						template = template ?? new VotingTemplate();

						newAgendaItem = new VotingAgendaItem(template)
						{
							Title = "",
							Description = "",
							State = "notstarted",
							VoteState = "New",
							SequenceString = "",
							IsShowReference = false,
							Reference = "",
							Agenda = ViewModel.MeetingData.OpenedMeeting.Agenda,
							Children = new ObservableCollection<AgendaItem>(),
							CoCoSEditState = ObjectState.Added,
						};

						var votingAgendaItem = newAgendaItem as VotingAgendaItem;

						// Runs before the option loop further down, so that loop subscribes
						// whatever voting options these calls leave on the item.
						ViewModel.MeetingData.AutoAdaptVotingOptionFromTemplate(votingAgendaItem);
						ViewModel.MeetingData.AutoAdaptBadgeOptionFromTemplate(votingAgendaItem);

						newAgendaItem.PropertyChanged += ViewModel.MeetingData.VotingAgendaItem_PropertyChanged;
						newAgendaItem.PropertyChanged += ViewModel.MeetingData.AgendaItemPropertyChanged;

						if (votingAgendaItem.AgendaItemSpeechTimeSettings != null)
						{
							// Unsubscribing before subscribing keeps the handler attached only
							// once, even if it was already hooked up when the item was built.
							votingAgendaItem.AgendaItemSpeechTimeSettings.PropertyChanged -= ViewModel.MeetingData.AgendaItemSpeechTimeSettings_PropertyChanged;
							votingAgendaItem.AgendaItemSpeechTimeSettings.PropertyChanged += ViewModel.MeetingData.AgendaItemSpeechTimeSettings_PropertyChanged;
						}

						if (votingAgendaItem.VotingAgendaTimeSetting != null)
						{
							votingAgendaItem.VotingAgendaTimeSetting.PropertyChanged -= ViewModel.MeetingData.AgendaItemSpeechTimeSettings_PropertyChanged;
							votingAgendaItem.VotingAgendaTimeSetting.PropertyChanged += ViewModel.MeetingData.AgendaItemSpeechTimeSettings_PropertyChanged;
						}

						foreach (var votingOption in votingAgendaItem.VotingOptions)
						{
							votingOption.PropertyChanged += ViewModel.MeetingData.VotingOptionPropertyChanged;
						}
						break;
				}

				// Stays true while defaults, Id and position are filled in. The finally block
				// clears it on every exit path.
				newAgendaItem.IsIgnorChanges = true;

				// A missing or zero-length speech time is replaced with a running countdown of 5
				// minutes and a 1-minute warning. For example, a voting template with a SpeechTime
				// of 0 ends up with 00:05:00.
				if (newAgendaItem.AgendaItemSpeechTimeSettings == null || newAgendaItem.AgendaItemSpeechTimeSettings.SpeechTime.TotalSeconds == 0)
				{
					newAgendaItem.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings()
					{
						AgendaItem = newAgendaItem,
						IncludeChairman = false,
						IsGlobal = false,
						CountDown = true,
						IsRunning = true,
						SpeechTime = new TimeSpan(0, 5, 0),
						WarningTime = new TimeSpan(0, 1, 0),
					};
				}

				newAgendaItem.CoCoSEditState = ObjectState.Added;

				// Finds the lowest Id from 1 upward that GetAgendaItem does not find in the agenda
				// items. With Ids 1, 2 and 4 in use, the loop stops at 3. With no items or no
				// agenda, the Id is 1.
				int index = 1;
				if (ViewModel.MeetingData.OpenedMeeting.Agenda != null && ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems != null && ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems.Count > 0)
				{
					while (ViewModel.MeetingData.GetAgendaItem(index, ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems) != null)
					{
						index++;
					}
				}
				newAgendaItem.Id = index;

				// With no related item, the new item is appended to the top level of the agenda.
				if (relatedItem != null)
				{
					switch (position)
					{
						// Places the new item directly after relatedItem among its siblings. It
						// takes relatedItem's Sequence + 1 and shifts up each item with an equal
						// or higher Sequence. For example, with siblings 1, 2 and 3 and
						// relatedItem at 2, the new item gets 3 and the old 3 becomes 4. Shifting
						// only happens when relatedItem has a parent; otherwise allSubAgendaItems
						// stays empty.
						case NewAgendaItemPosition.Before:
							List<AgendaItem> allSubAgendaItems = new List<AgendaItem>();
							if (relatedItem.Parent != null)
							{
								// Collects the items in the agenda list whose parent has the same
								// Id as relatedItem's parent.
								allSubAgendaItems =
									ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems.Where(
										x => x.Parent != null && x.Parent.Id == relatedItem.Parent.Id).ToList();
							}

							newAgendaItem.Sequence = relatedItem.Sequence + 1;
							foreach (var agendaItem in allSubAgendaItems.Where(x => x.Sequence >= newAgendaItem.Sequence))
							{
								agendaItem.Sequence++;
							}

							newAgendaItem.Parent = relatedItem.Parent;
							// The string is prefixed by the parent's string. A parent of "2" and
							// Sequence 3 give "2.3"; a top-level item gives just "3".
							newAgendaItem.SequenceString = relatedItem.Parent != null
								? relatedItem.Parent.SequenceString + "." + newAgendaItem.Sequence.ToString()
								: newAgendaItem.Sequence.ToString();
							newAgendaItem.SetSelectedAdvancedSpeechTimerTemplate(_advancedSpeechTimerTemplates, ViewModel.RoomData.LoggedInRoomId);
							var siblingItems = relatedItem.Parent != null
								? relatedItem.Parent.Children
								: ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems;
							// Inserts at relatedItem's index + 1, into the parent's Children or
							// into the top-level list, matching the Sequence chosen above.
							siblingItems.Insert(siblingItems.IndexOf(relatedItem) + 1, newAgendaItem);

							break;
						case NewAgendaItemPosition.Inside:
							// The parent is looked up again by relatedItem's Id rather than using
							// relatedItem itself.
							newAgendaItem.Parent = ViewModel.MeetingData.GetAgendaItem(relatedItem.Id,
								ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems);

							if (newAgendaItem.Parent.Children == null)
							{
								newAgendaItem.Parent.Children = new ObservableCollection<AgendaItem>();
							}

							// A child goes after its highest-numbered sibling. With children 1, 2
							// and 5 it gets 6; the first child gets 1.
							if (newAgendaItem.Parent.Children.Count > 0)
							{
								newAgendaItem.Sequence =
									newAgendaItem.Parent.Children.Max(x => x.Sequence) + 1;
							}
							else
							{
								newAgendaItem.Sequence = 1;
							}

							newAgendaItem.SequenceString =
								newAgendaItem.Parent.SequenceString + "." + newAgendaItem.Sequence.ToString();

							// Expands the parent so the new child is visible in the tree.
							newAgendaItem.Parent.IsExpanded = true;

							// Set before SetSelectedAdvancedSpeechTimerTemplate is called, so that
							// call sees the flag already on.
							newAgendaItem.UseParentAdvancedSpeechTimer = true;
							newAgendaItem.SetSelectedAdvancedSpeechTimerTemplate(_advancedSpeechTimerTemplates, ViewModel.RoomData.LoggedInRoomId);
							newAgendaItem.Parent.Children.Add(newAgendaItem);

							break;
					}
				}
				else
				{
					if (ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems == null)
					{
						ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems = new ObservableCollection<AgendaItem>();
					}
					// Top-level items are numbered by count. With 3 existing items the new one
					// gets Sequence 4 and SequenceString "4".
					newAgendaItem.Sequence = ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems.Count + 1;
					newAgendaItem.SequenceString = newAgendaItem.Sequence.ToString() ?? "";
					newAgendaItem.IsExpanded = true;

					newAgendaItem.SetSelectedAdvancedSpeechTimerTemplate(_advancedSpeechTimerTemplates, ViewModel.RoomData.LoggedInRoomId);
					ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems.Add(newAgendaItem);
				}
			}
			catch (Exception exception)
			{
				// Swallows the exception after logging. The item may already be in a collection
				// with only some of its fields set.
				_logger.Error(exception, "MeetingDataVm.AddNewAgendaItem");
			}
			finally
			{
				newAgendaItem.IsIgnorChanges = false;
			}
		}

		/// <summary>
		/// Drop target for the meeting's delegate list. It takes either the selected delegates of a
		/// dragged DelegateView or a dragged group collection. When not connected to the server,
		/// the allocated-delegate count is then recalculated locally.
		/// </summary>
		private void MeetingDelegatesViewer_Drop(object sender, DragEventArgs e)
		{
			if (sender is MeetingDelegateView)
			{
				if (e.Data.GetDataPresent(typeof(DelegateView)))
				{
					DelegateView allDelegateViewer = (DelegateView)e.Data.GetData(typeof(DelegateView));
					// Nothing is added when the source view has no selection list.
					if (allDelegateViewer.SelectedDelegates == null)
					{
						return;
					}

					foreach (var delegateUser in allDelegateViewer.SelectedDelegates)
					{
						AddDelegateToCurrentMeeting(delegateUser);
					}
				}
				else if (e.Data.GetDataPresent(typeof(ObservableCollection<Group>)))
				{
					ObservableCollection<Group> observableCollectionGroups = (ObservableCollection<Group>)e.Data.GetData(typeof(ObservableCollection<Group>));
					AddGroupsToMeeting(observableCollectionGroups);
				}

				if (!IsConnectedToServer)
				{
					OfflinecalculateNrOfDelegatesAllocated();
				}
			}
		}

		/// <summary>
		/// Reverse drop: meeting users dragged back onto the all-delegates view are removed from
		/// the meeting.
		/// </summary>
		private void AllDelegatesViewer_Drop(object sender, DragEventArgs e)
		{
			if (sender is DelegateView)
			{
				if (e.Data.GetDataPresent(typeof(ObservableCollection<MeetingUser>)))
				{
					ObservableCollection<MeetingUser> meetingUsers = (ObservableCollection<MeetingUser>)e.Data.GetData(typeof(ObservableCollection<MeetingUser>));
					RemoveDelegatesFromMeeting(meetingUsers);
				}
			}
		}

		/// <summary>
		/// Stores the current synoptic display flags and the chosen synoptic's Id as defaults in
		/// the meeting-manager settings. This only happens while a meeting is open. The flags are
		/// written as bool text ("True"/"False").
		/// </summary>
		private void MakeDefaultSynopticSettings_Click(object sender, RoutedEventArgs e)
		{
			if (ViewModel.MeetingData.OpenedMeeting != null)
			{
				SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).ChangeSetting("ShowLabel", ViewModel.MeetingData.ShowLabel.ToString());
				SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).ChangeSetting("ShowSeatId", ViewModel.MeetingData.ShowSeatId.ToString());
				SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).ChangeSetting("ShowDelegateNames", ViewModel.MeetingData.ShowDelegateNames.ToString());
				SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).ChangeSetting("ShowGroupNames", ViewModel.MeetingData.ShowGroupNames.ToString());
				SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).ChangeSetting("CurrentChoosedSynoptic", ViewModel.RoomData.CurrentChoosedSynoptic.Id.ToString());
			}
		}

		/// <summary>
		/// Stores the open meeting's login method and authentication type as the defaults for later
		/// meetings.
		/// </summary>
		private void MakeDefaultDelegateIdentifySettings_Click(object sender, RoutedEventArgs e)
		{
			if (ViewModel.MeetingData.OpenedMeeting != null)
			{
				SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).ChangeSetting("DelegateIdentify", ViewModel.MeetingData.OpenedMeeting.MeetingLoginMethod);

				SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).ChangeSetting("MeetingAuthenticationType", ViewModel.MeetingData.OpenedMeeting.LoginAuthenticationType);
			}
		}

		/// <summary>
		/// Sets the header from the check state at load time: checked shows the "hide" text, and
		/// unchecked or an indeterminate (null) state shows the "show" text.
		/// </summary>
		private void HideShowAgendaTypeInMeetingManagement_Loaded(object sender, RoutedEventArgs e)
		{
			string headerText;
			if (HideShowAgendaTypeInMeetingManagement.IsChecked.HasValue && HideShowAgendaTypeInMeetingManagement.IsChecked.Value)
			{
				new LocTextExtension("Localization:Clients:HideAgendaType").ResolveLocalizedValue(out headerText);
			}
			else
			{
				new LocTextExtension("Localization:Clients:ShowAgendaType").ResolveLocalizedValue(out headerText);
			}
			HideShowAgendaTypeInMeetingManagement.Header = headerText;
		}

		/// <summary>
		/// The Checked and Unchecked handlers keep the header in step with later toggles, using the
		/// same two localization keys as the Loaded handler.
		/// </summary>
		private void HideShowAgendaTypeInMeetingManagement_Checked(object sender, RoutedEventArgs e)
		{
			string resolveValue;
			new LocTextExtension("Localization:Clients:HideAgendaType").ResolveLocalizedValue(out resolveValue);

			HideShowAgendaTypeInMeetingManagement.Header = resolveValue;
		}

		private void HideShowAgendaTypeInMeetingManagement_Unchecked(object sender, RoutedEventArgs e)
		{
			string resolveValue;
			new LocTextExtension("Localization:Clients:ShowAgendaType").ResolveLocalizedValue(out resolveValue);

			HideShowAgendaTypeInMeetingManagement.Header = resolveValue;
		}
		#region "--------- Agendaitem Select Document Methods ---------"

		/// <summary>
		/// Switches the agenda collapse bar to its documents list, expands the agenda panel and
		/// enables the list.
		/// </summary>
		private void AgendaItemSelecteDocument(MenuItem sender)
		{
			IsAgendaCollapsbarShowDocumentsList = true;

			PanelAgenda.IsExpanded = true;
			CollapsebarItemsList.IsEnabled = true;
		}

		private void UnAgendaItemSelecteDocument()
		{
			IsAgendaCollapsbarShowDocumentsList = false;
		}

		#endregion
		#region "--------- Services ---------"

		/// <summary>
		/// Holds the scratch service for add/edit. Assigning an equal, non-null value is ignored.
		/// Any other assignment, including null, raises the change notification.
		/// </summary>
		public ConferenceService TempService
		{
			get { return _TempService; }
			set
			{
				if (this._TempService != null && this._TempService.Equals(value))
				{
					return;
				}
				this._TempService = value;
				this.RaisePropertyChanged("TempService");
			}
		}

		/// <summary>
		/// Asks whether to save the pending service change. "No" and "Cancel" behave the same: in
		/// Edit mode, the list entry with TempService's Id is restored from the snapshot. "Yes"
		/// adds or edits according to ServiceManipulation. Every answer ends in read-only mode, but
		/// ServiceManipulation itself is not reset here.
		/// </summary>
		private void AllServicesViewer_TriggerSaveService()
		{
			// Ask to save
			var message = LocalTextHelper.GetLocText("SaveService");
			var messageBoxResult = CoCosMessageBox.Show(message, message,
				MessageButtonOption.YesNoCancel, MessageType.Warning,
				this.Title);

			// Revert if select No OR Cancel
			if (messageBoxResult == MessageBoxResult.No ||
				messageBoxResult == MessageBoxResult.Cancel)
			{
				// > Revert selected service
				if (ViewModel.CoConService.ServiceManipulation == Manipulation.Edit)
				{
					// First requires AllServices to contain an entry with TempService's Id.
					ViewModel.CoConService.AllServices.First(s => s.Id == TempService.Id)
						.Copy(TempService);
				}
			}

			// Save if select Yes
			if (messageBoxResult == MessageBoxResult.Yes)
			{
				switch (ViewModel.CoConService.ServiceManipulation)
				{
					case Manipulation.Add:
						{
							// > Add new service
							if (!string.IsNullOrEmpty(TempService.Name) && !ViewModel.CoConService.AddService(TempService))
							{
								LocalTextHelper.AlertError("AddServiceFail");
							}
							TempService = null;
							break;
						}

					case Manipulation.Edit:
						{
							// > Edit selected service
							var selectedEditingService = ViewModel.CoConService.AllServices.First(s => s.Id == TempService.Id);
							// Saves the list entry, which already holds the edits; TempService
							// keeps the pre-edit copy.
							if (!ViewModel.CoConService.EditService(selectedEditingService))
							{
								LocalTextHelper.AlertError("EditServiceFail");
							}
							break;
						}
				}
			}

			// Change to ReadOnlyMode
			ViewModel.CoConService.IsReadOnlyMode = true;
		}

		/// <summary>
		/// Starts adding: the blank service becomes both the selection and TempService, the name
		/// border loses any red error highlight, and the form becomes editable.
		/// </summary>
		private void ButtonAddService_Click(object sender, RoutedEventArgs e)
		{
			AllServicesViewer.UnSelectAll();

			var editingService = new ConferenceService();
			ViewModel.CoConService.SelectedService = TempService = editingService;

			//Reset highlight of TextBox
			ServiceName.BorderBrush = new SolidColorBrush(Colors.LightGray);

			ViewModel.CoConService.ServiceManipulation = Manipulation.Add;
			ViewModel.CoConService.IsReadOnlyMode = false;
		}

		private void ButtonDeleteService_Click(object sender, RoutedEventArgs e)
		{
			// Deleting is ignored while an add or edit is in progress.
			if (ViewModel.CoConService.ServiceManipulation != Manipulation.None)
			{
				return;
			}

			// A single selection with no multi-selection list is wrapped into a list of one, so
			// the count and the delete call work the same way for both cases.
			if (ViewModel.CoConService.SelectedServices == null &&
				ViewModel.CoConService.SelectedService != null)
			{
				ViewModel.CoConService.SelectedServices = new ObservableCollection<ConferenceService>
				{
					ViewModel.CoConService.SelectedService
				};
			}

			int deleteCount = ViewModel.CoConService.SelectedServices == null ? 0 : ViewModel.CoConService.SelectedServices.Count;
			if (deleteCount < 1)
			{
				return;
			}

			// The prompt includes the count, for example the "SureToDelete" text, then 3, then the
			// "Services" text and a question mark.
			var dialogResult = CoCosMessageBox.Show(
				LocalTextHelper.GetLocText("SureToDelete") + " " + deleteCount + " " +
				LocalTextHelper.GetLocText("Services") + "?",
				LocalTextHelper.GetLocText("ConfirmDelete"), MessageButtonOption.OkCancel, MessageType.Warning, this.Title);
			if (dialogResult != MessageBoxResult.OK)
			{
				return;
			}

			if (!ViewModel.CoConService.DeleteService())
			{
				LocalTextHelper.AlertError("DeleteServiceFail");
			}
		}

		private void ButtonUnselectService_Click(object sender, RoutedEventArgs e)
		{
			AllServicesViewer.UnSelectAll();
		}

		private void ButtonSelectService_Click(object sender, RoutedEventArgs e)
		{
			AllServicesViewer.SelectAll();
		}

		private void ButtonSaveService_Click(object sender, RoutedEventArgs e)
		{
			// Get inputted name
			ViewModel.CoConService.SelectedService.Name = ServiceName.Text;

			// In Edit mode the service being edited is removed from the comparison list, so
			// keeping its own name is not a duplicate.
			var allOldServices = new List<ConferenceService>(ViewModel.CoConService.AllServices);
			if (ViewModel.CoConService.ServiceManipulation == Manipulation.Edit)
			{
				allOldServices.Remove(ViewModel.CoConService.SelectedService);
			}

			// Rejects an empty name or one that matches another service case-insensitively after
			// trimming. With "Coffee" already present, "coffee " is refused and the text box
			// border turns red.
			if (string.IsNullOrEmpty(ViewModel.CoConService.SelectedService.Name) ||
				(allOldServices.Count > 0 &&
					allOldServices.Any(s => s.Name.Equals(ViewModel.CoConService.SelectedService.Name.Trim(),
					StringComparison.OrdinalIgnoreCase))))
			{
				ServiceName.BorderBrush = new SolidColorBrush(Colors.Red);
				LocalTextHelper.AlertWarning("NameValidation", "NameNotCorrect");
				return;
			}

			// A service with no picture gets ClearPicture called before it is saved.
			if (ViewModel.CoConService.SelectedService.Picture == null)
			{
				ViewModel.CoConService.SelectedService.ClearPicture();
			}

			switch (ViewModel.CoConService.ServiceManipulation)
			{
				case Manipulation.Add:
					{
						if (!ViewModel.CoConService.AddService())
						{
							LocalTextHelper.AlertError("AddServiceFail");
						}
						// TempService is cleared after an add whether or not it succeeded.
						TempService = null;
						break;
					}

				case Manipulation.Edit:
					{
						if (!ViewModel.CoConService.EditService())
						{
							LocalTextHelper.AlertError("EditServiceFail");
						}
						break;
					}
			}

			// Set read-only
			ViewModel.CoConService.IsReadOnlyMode = true;
			ViewModel.CoConService.ServiceManipulation = Manipulation.None;
		}

		private void ButtonEditService_Click(object sender, RoutedEventArgs e)
		{
			// Editing is refused while an add is still open.
			if (ViewModel.CoConService.ServiceManipulation == Manipulation.Add)
			{
				return;
			}

			// Takes a copy of the selected service before editing starts, so Cancel or a "No" in
			// the save prompt can restore it.
			TempService = new ConferenceService().Copy(ViewModel.CoConService.SelectedService);
			ViewModel.CoConService.IsReadOnlyMode = false;
			ViewModel.CoConService.ServiceManipulation = Manipulation.Edit;
		}

		private void ButtonCancelEditService_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.CoConService.IsReadOnlyMode = true;
			// Cancelling an add discards the new service and selects the first existing one, or
			// none if the list is empty. Otherwise the snapshot is copied back into the selected
			// service.
			if (ViewModel.CoConService.ServiceManipulation == Manipulation.Add)
			{
				TempService = null;
				ViewModel.CoConService.SelectedService = ViewModel.CoConService.AllServices.FirstOrDefault();
			}
			else
			{
				ViewModel.CoConService.SelectedService.Copy(TempService);
			}
			ViewModel.CoConService.ServiceManipulation = Manipulation.None;

			//Reset highlight of TextBox
			ServiceName.BorderBrush = new SolidColorBrush(Colors.LightGray);
		}

		private void BrowsePictureForService_Click(object sender, RoutedEventArgs e)
		{
			// An empty path means no file was picked, and the picture stays as it is.
			var filePath = GetUploadImage();

			if (string.IsNullOrEmpty(filePath)) { return; }

			// The chosen image is stored as a 100×100 thumbnail.
			ViewModel.CoConService.SelectedService.Picture = CoCoSFileHelper.GetthumbImage(new BitmapImage(new Uri(filePath)), 100, 100);
		}

		private void ClearPictureForService(object sender, RoutedEventArgs e)
		{
			ViewModel.CoConService.SelectedService.ClearPicture();
		}

		#endregion
		#region "--------- Documents ---------"

		public Document TempDocument
		{
			// Creates a Document on first read, so the getter never returns null. The setter
			// follows the same equality rule as TempService.
			get { return _tempDocument ?? (_tempDocument = new Document()); }
			set
			{
				if (this._tempDocument != null && this._tempDocument.Equals(value))
				{
					return;
				}
				this._tempDocument = value;
				this.RaisePropertyChanged("TempDocument");
			}
		}

		/// <summary>
		/// Replaces the scratch document with a fresh one and returns it.
		/// </summary>
		private Document CreateNewTempDocument()
		{
			TempDocument = new Document();
			return TempDocument;
		}
		private void SetDocumentDefaultLanguage()
		{
			// Puts NoLanguage at index 0 ahead of all translation languages, so a document without
			// a language defaults to NoLanguage. A language that is already set is kept.
			var documentLanguages = new ObservableCollection<Language>(ViewModel.Translate.AllLanguages);
			documentLanguages.Insert(0, ViewModel.Document.NoLanguage);

			if (TempDocument.Language == null)
			{
				TempDocument.Language = documentLanguages[0];
			}
		}

		private void AllDocumentViewer_SelectionChanged()
		{
			// BindPdfViewer is only called in read-only mode, and here it is passed an empty path.
			if (ViewModel.Document.IsReadOnlyMode)
			{
				BindPdfViewer("");
			}
		}

        #endregion
    }
}
