/*
 * Handles the seat, agenda and backstage commands of the main window, in an online form that works
 * on the room synoptic while the service is connected and an offline form that works on
 * OfflineSeatCollection and OfflineSynoptic. Commands are RelayCommands created on first read of
 * their property and cached in a backing field. Their can-execute predicates
 * (calculateNrOfDelegatesAllocated, OfflinecalculateNrOfDelegatesAllocated) also set
 * AssociateDelegatesEnable each time WPF requeries them. The allocate-all handlers build a list
 * indexed by seat number and pass it to a delegate viewer, while the clear handlers first ask for
 * confirmation through CoCosMessageBox. The rest keeps agenda selection, panel splitters and the
 * agenda type combo in step, and turns a template meeting into a new meeting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using Fluent;
using SolnoRia.ClientControls;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.ViewModel;
using Caliburn.Micro;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Service;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;

using Microsoft.Win32;
using SolnoRia.ClientFramework.Helpers;
using SolnoRia.ClientFramework.Services;
using WPFLocalizeExtension.Extensions;
using NLog;
using System.Xml.Serialization;
using NLog.Fluent;
using Logger = NLog.Logger;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Net.NetworkInformation;

namespace SolnoRia.App.MeetingTool
{
    public partial class MainWindow : IHandle<ClientFramework.Services.EventPublisher.SeatPriorityChanged>
    {
        /// <summary>
        /// disable the ClearSelected Button if no seatnode is selected
        /// </summary>
        #region ClearSelectedRoomNodeCmd

        public ICommand ClearSelectedRoomNodeCmd
        {
            // Builds the command on first read and caches it in _ClearSelectedRoomNodeCmd, so
            // every binding gets the same instance.
            get
            {
                if (_ClearSelectedRoomNodeCmd == null)
                    _ClearSelectedRoomNodeCmd = new RelayCommand((param) => this.ClearSelected_Click(), CanClearAssiociation);
                return _ClearSelectedRoomNodeCmd;
            }
        }

        /// <summary>
        /// Returns true only when the room synoptic is loaded and at least one selected node is a
        /// Seat holding one or more meeting users. Nodes that are not seats are ignored.
        /// </summary>
        private bool CanClearAssiociation(object parameter)
        {
            if (ViewModel.RoomData.CurrentRoomSynopticNodes != null)
            {
                // The `as Seat` cast turns non-seat nodes into null, and OfType<Seat> then drops
                // those nulls, so the list holds only real seats.
                List<Seat> selectedSeats = ViewModel.RoomData.SelectedRoomSynopticNodes.Select(o => o.RoomNode as Seat).OfType<Seat>().ToList();
                if (selectedSeats.Count() == 0)
                {
                    return false;
                }
                else
                {
                    // Stops at the first seat with users; for example, if two seats are selected
                    // and only the second has one user, the result is true.
                    foreach (Seat seat in selectedSeats)
                    {
                        if (seat != null && seat.MeetingUsers != null && seat.MeetingUsers.Count > 0)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks for confirmation with localized text, then removes the users of the selected seats
        /// through MeetingData; a cancel changes nothing.
        /// </summary>
        void ClearSelected_Click()
        {
            string messageBoxText;
            // ResolveLocalizedValue writes the resolved text for the key into the out variable.
            new LocTextExtension("Localization:Clients:SureToClearAssociations").ResolveLocalizedValue(out messageBoxText);

            string title;
            new LocTextExtension("Localization:Clients:ConfirmDelete").ResolveLocalizedValue(out title);

            if ((CoCosMessageBox.Show(messageBoxText, title, MessageButtonOption.OKCancel, MessageType.Question, Title)) == MessageBoxResult.OK)
            {
                ViewModel.MeetingData.RemoveSelectedSeatUsers();
            }
        }
        #endregion

        #region OfflineCommands

        /// <summary>
        /// allocate all delegates to monitors according to their delegate number (monitor with minimum display number gets delegate 1 etc)
        /// </summary>
        void OfflineAllocateAll_Click()
        {
            // The confirmation dialog comes first; any answer other than OK leaves all seats
            // untouched.
            string messageBoxText;
            new LocTextExtension("Localization:Clients:SureToAssociateAll").ResolveLocalizedValue(out messageBoxText);

            string caption;
            new LocTextExtension("Localization:Clients:ConfirmAssociateAll").ResolveLocalizedValue(out caption);

            if ((CoCosMessageBox.Show(messageBoxText, caption, MessageButtonOption.OKCancel, MessageType.Question, Title)) != MessageBoxResult.OK)
                return;

            // The ArrayList is filled with 50 nulls because its indexer can only set slots below
            // Count. This lets slot i hold the seat numbered i, while slots without a seat stay
            // null.
            ArrayList sortedList = new ArrayList(50);
            for (int i = 0; i < sortedList.Capacity; i++)
            {
                sortedList.Add(null);
            }

            foreach (Seat seat in OfflineSeatCollection)
            {
                int number = seat.Number.Value;
                // When a seat number does not fit, the capacity becomes twice that number and the
                // new slots are filled with null, so Count matches Capacity again. For example,
                // seat 70 with capacity 50 raises the capacity to 140, adds slots 50 to 139, then
                // fills slot 70.
                if (number >= sortedList.Capacity)
                {
                    int oldCapacity = sortedList.Capacity;
                    sortedList.Capacity = 2 * number;
                    for (int i = oldCapacity; i < sortedList.Capacity; i++)
                    {
                        sortedList.Add(null);
                    }
                }
                // If two seats share a number, the one enumerated later overwrites the earlier one
                // in this slot.
                sortedList[number] = seat;
            }


            // The sparse list goes to the offline delegate view, then the enable flags are
            // recomputed from the new seat users.
            OfflineMeetingDelegateView.OfflineAllocateAllDelegatesToSeatNodes(sortedList);
            OfflinecalculateNrOfDelegatesAllocated();
            ClearAssociateEnable = true;
        }

        #region OfflineAllocateAllCmd

        public ICommand OnlineAllocateAllCmd
        {
            get
            {
                // Its can-execute is calculateNrOfDelegatesAllocated, so Allocate All is enabled
                // only while connected with no user on any synoptic seat; each requery also
                // refreshes AssociateDelegatesEnable.
                if (_OnlineAllocateAllCmd == null)
                    _OnlineAllocateAllCmd = new RelayCommand((param) => this.AllocateAll_Click(), (param) => calculateNrOfDelegatesAllocated());
                return _OnlineAllocateAllCmd;
            }
        }

        public ICommand OfflineAllocateAllCmd
        {
            get
            {
                // Its can-execute is OfflinecalculateNrOfDelegatesAllocated, which returns false
                // whenever the service is connected, so this command works only offline.
                if (_OfflineAllocateAllCmd == null)
                    _OfflineAllocateAllCmd = new RelayCommand((param) => this.OfflineAllocateAll_Click(), (param) => OfflinecalculateNrOfDelegatesAllocated());
                return _OfflineAllocateAllCmd;
            }
        }
        #endregion

        /// <summary>
        /// Returns true only when offline, at least one offline seat exists, the opened meeting has
        /// users, and no offline seat holds any user. It also sets AssociateDelegatesEnable: false
        /// when there are no seats or no meeting users, otherwise true. For example, 3 seats and 5
        /// meeting users with one user already seated give a total of 1, so the result is false.
        /// </summary>
        public bool OfflinecalculateNrOfDelegatesAllocated()
        {
            if (ViewModel.IsServiceConnected == true)
            {
                return false;
            }
            // Creates an empty collection when it is missing, so the checks below never see null.
            if (OfflineSeatCollection == null)
            {
                OfflineSeatCollection = new ObservableCollection<Seat>();
            }

            if (OfflineSeatCollection.Count == 0)
            {
                AssociateDelegatesEnable = false;
                return AssociateDelegatesEnable;
            }

            var meetingusers = ViewModel.MeetingData.OpenedMeeting.MeetingUsers;
            if (meetingusers == null || meetingusers.Count == 0)
            {
                AssociateDelegatesEnable = false;
                return AssociateDelegatesEnable;
            }
            else
            {
                AssociateDelegatesEnable = true;
            }


            var noUsersAllocated = 0;
            // Adds up users across a copy of the offline seats; any total above zero means
            // delegates are already allocated.
            foreach (Seat seat in OfflineSeatCollection.ToList())
            {
                Seat CIMSeat = (seat as Seat);
                if (CIMSeat != null && CIMSeat.MeetingUsers != null)
                {
                    noUsersAllocated += CIMSeat.MeetingUsers.Count;
                }
            }

            if (ViewModel.MeetingData.OpenedMeeting.MeetingUsers == null || ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Count == 0)
                return false;

            return (noUsersAllocated == 0);
        }



        /// <summary>
        /// Online counterpart of OfflineAllocateAll_Click: it builds the same seat-number list from
        /// the synoptic and hands it to MeetingDelegatesViewerSynoptic.
        /// </summary>
        private void AllocateAll_Click()
        {
            string messageBoxText;
            new LocTextExtension("Localization:Clients:SureToAssociateAll").ResolveLocalizedValue(out messageBoxText);

            string caption;
            new LocTextExtension("Localization:Clients:ConfirmAssociateAll").ResolveLocalizedValue(out caption);

            if (CoCosMessageBox.Show(messageBoxText, caption, MessageButtonOption.OKCancel, MessageType.Question, Title)
                != MessageBoxResult.OK)
                return;

            // Same padding as the offline version: slots up to Count can be set, and seats with
            // numbers past the capacity make the list grow to twice their number.
            ArrayList sortedList = new ArrayList(50);

            for (int i = 0; i < sortedList.Capacity; i++)
            {
                sortedList.Add(null);
            }

            // Hidden synoptic nodes are skipped, so delegates are allocated only to seats shown in
            // the room view.
            foreach (Seat seat in ViewModel.RoomData.CurrentRoomSynopticNodes.Where(o => !o.IsHidden).Select(o => o.RoomNode as Seat).OfType<Seat>())
            {
                int number = seat.Number.Value;
                if (number >= sortedList.Capacity)
                {
                    int oldCapacity = sortedList.Capacity;
                    sortedList.Capacity = 2 * number;
                    for (int i = oldCapacity; i < sortedList.Capacity; i++)
                    {
                        sortedList.Add(null);
                    }
                }
                sortedList[number] = seat;
            }

            MeetingDelegatesViewerSynoptic.AllocateAllDelegatesToSeatNodes(sortedList);
            ClearAssociateEnable = true;
        }
        #endregion

        /// <summary>
        /// Returns true only when connected, a meeting is open, the seat node list exists, and
        /// those seats hold zero users in total. AssociateDelegatesEnable is set false only when
        /// the users collection is non-null and empty; a null collection leaves it true.
        /// </summary>
        public bool calculateNrOfDelegatesAllocated()
        {
            if (ViewModel.IsServiceConnected == true && ViewModel.MeetingData.OpenedMeeting != null)
            {
                var meetingusers = ViewModel.MeetingData.OpenedMeeting.MeetingUsers;
                if (meetingusers != null && meetingusers.Count == 0)
                {
                    this.AssociateDelegatesEnable = false;
                }
                else
                {
                    this.AssociateDelegatesEnable = true;
                }

                var noUsersAllocated = 0;
                // A null seat list falls through to false, which keeps Allocate All disabled until
                // the synoptic seats are known.
                if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic != null)
                {
                    foreach (Seat seat in ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.ToList())
                    {
                        Seat CIMSeat = (seat as Seat);
                        if (CIMSeat != null && CIMSeat.MeetingUsers != null)
                        {
                            noUsersAllocated += CIMSeat.MeetingUsers.Count;
                        }
                    }
                    return (noUsersAllocated == 0);
                }
            }
            return false;
        }

        /// <summary>
        /// Online clear-all: after confirmation, every seat user is removed through MeetingData.
        /// </summary>
        private void ClearAllAssociations_Click(object sender, RoutedEventArgs e)
        {

            string messageBoxText = LocalTextHelper.GetLocText("SureToClearAssociations");

            string caption = LocalTextHelper.GetLocText("ConfirmDelete");

            if ((CoCosMessageBox.Show(messageBoxText, caption, MessageButtonOption.OKCancel, MessageType.Question, Title)) == MessageBoxResult.OK)
            {
                ViewModel.MeetingData.RemoveAllSeatUsers();
            }
            // This runs after both OK and Cancel, so the clear button is disabled even when
            // nothing was removed.
            ClearAssociateEnable = false;
        }

        #region menu handlers
        /// <summary>
        /// Moves the item, then clears and reselects it by Id so the moved item stays selected at
        /// its new position.
        /// </summary>
        private void MoveAgendaItemUp_Click(object sender, RoutedEventArgs e)
        {
            AgendaItem ai = AgendaControl.SelectedItem;
            if (ai != null)
            {
                AgendaControl.MoveAgendaItemUp(ai);
                AgendaControl.ClearAgendaSelection();
                AgendaControl.SelectAgendaItem(ai.Id);
            }
        }

        /// <summary>
        /// Same as moving up: the item is reselected by Id after the move.
        /// </summary>
        private void MoveAgendaItemDown_Click(object sender, RoutedEventArgs e)
        {
            AgendaItem ai = AgendaControl.SelectedItem;
            if (ai != null)
            {
                AgendaControl.MoveAgendaItemDown(ai);
                AgendaControl.ClearAgendaSelection();
                AgendaControl.SelectAgendaItem(ai.Id);
            }
        }

        /// <summary>
        /// Raises the item one level through MeetingData, reselects it by Id, and expands its
        /// parent so the item is visible in its new place in the tree.
        /// </summary>
        private void LevelUpAgendaItem_Click(object sender, RoutedEventArgs e)
        {
            AgendaItem ai = AgendaControl.SelectedItem;
            if (ai != null)
            {
                ViewModel.MeetingData.LevelUpAgendaItem(ai);

                AgendaControl.ClearAgendaSelection();
                AgendaControl.SelectAgendaItem(ai.Id);
                ViewModel.MeetingData.ExpandParentItem(ai);
            }
        }

        /// <summary>
        /// Lowers the item one level, then reselects it and expands its parent, as
        /// LevelUpAgendaItem_Click does.
        /// </summary>
        private void LevelDownAgendaItem_Click(object sender, RoutedEventArgs e)
        {
            AgendaItem ai = AgendaControl.SelectedItem;
            if (ai != null)
            {
                ViewModel.MeetingData.LevelDownAgendaItem(ai);

                AgendaControl.ClearAgendaSelection();
                AgendaControl.SelectAgendaItem(ai.Id);
                ViewModel.MeetingData.ExpandParentItem(ai);
            }
        }
        #endregion

        /// <summary>
        /// Collapsed and Expanded events bubble up from nested expanders. Comparing sender with
        /// OriginalSource acts only on the panel's own event, so the splitter is disabled only
        /// while this panel is collapsed.
        /// </summary>
        private void PanelRight_Collapsed(object sender, RoutedEventArgs e)
        {
            if (sender == e.OriginalSource)
            {
                RightSplitter.IsEnabled = false;
            }
        }

        private void PanelRight_Expanded(object sender, RoutedEventArgs e)
        {
            if (sender == e.OriginalSource)
            {
                RightSplitter.IsEnabled = true;
            }
        }

        /// <summary>
        /// Offline synoptic panel: the same own-event check decides whether OfflineSynopticSplitter
        /// is enabled.
        /// </summary>
        private void OfflinePanelRight_Collapsed(object sender, RoutedEventArgs e)
        {
            if (sender == e.OriginalSource)
            {
                OfflineSynopticSplitter.IsEnabled = false;
            }
        }

        private void OfflinePanelRight_Expanded(object sender, RoutedEventArgs e)
        {
            if (sender == e.OriginalSource)
            {
                OfflineSynopticSplitter.IsEnabled = true;

            }
        }
        /// <summary>
        /// The agenda panel enables and disables AgendaSplitter the same way.
        /// </summary>
        private void PanelAgenda_Collapsed(object sender, RoutedEventArgs e)
        {
            if (sender == e.OriginalSource)
            {
                AgendaSplitter.IsEnabled = false;
            }
        }

        private void PanelAgenda_Expanded(object sender, RoutedEventArgs e)
        {
            if (sender == e.OriginalSource)
            {
                AgendaSplitter.IsEnabled = true;
            }
        }

        /// <summary>
        /// The translate panel toggles AgendaSplitter, the same splitter the agenda panel uses.
        /// </summary>
        private void PanelTranslate_Collapsed(object sender, RoutedEventArgs e)
        {
            if (sender == e.OriginalSource)
            {
                AgendaSplitter.IsEnabled = false;
            }
        }

        private void PanelTranslate_Expanded(object sender, RoutedEventArgs e)
        {
            if (sender == e.OriginalSource)
            {
                AgendaSplitter.IsEnabled = true;
            }
        }
        #region OfflineClearAssociationsCommands

        /// <summary>
        /// disable the ClearSelected Button if no seatnode is selected
        /// </summary>
        public ICommand OfflineClearSelectedCmd
        {
            get
            {
                // Can-execute is OfflineCanClearSelected, so the button is enabled only while a
                // selected offline seat has users.
                if (_OfflineClearSelectedCmd == null)
                    _OfflineClearSelectedCmd = new RelayCommand((param) => this.OfflineClearSelected_Click(), (param) => OfflineCanClearSelected());
                return _OfflineClearSelectedCmd;
            }
        }

        /// <summary>
        /// Returns true when any selected item in OfflineSynoptic is a seat with at least one user.
        /// The foreach casts each selected item to Seat, so the selection is expected to hold only
        /// seats.
        /// </summary>
        bool OfflineCanClearSelected()
        {
            if (OfflineSynoptic.SelectedItems == null)
            {
                return false;
            }
            else
            {
                foreach (Seat seat in OfflineSynoptic.SelectedItems)
                {
                    if (seat != null)
                    {
                        if (seat.MeetingUsers != null && seat.MeetingUsers.Count > 0)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Offline clear of the selected seats: once confirmed, each seat's users are unlinked in
        /// both directions, the enable flags are recomputed, and MeetingData.OnAssginDelegateByDrag
        /// is called.
        /// </summary>
        void OfflineClearSelected_Click()
        {
            string messageBoxText;
            new LocTextExtension("Localization:Clients:SureToClearAssociations").ResolveLocalizedValue(out messageBoxText);

            string title;
            new LocTextExtension("Localization:Clients:ConfirmDelete").ResolveLocalizedValue(out title);

            if ((CoCosMessageBox.Show(messageBoxText, title, MessageButtonOption.OKCancel, MessageType.Question, Title)) == MessageBoxResult.OK)
            {
                if (OfflineSynoptic.SelectedItems != null && OfflineSynoptic.SelectedItems.Count > 0)
                {
                    foreach (Seat seat in OfflineSynoptic.SelectedItems)
                    {
                        if (seat != null)
                        {
                            if (seat.MeetingUsers != null)
                            {
                                // Each user's Seat and SeatId are cleared before the seat's list
                                // is emptied, because after Clear the seat no longer lists the
                                // users that point to it.
                                foreach (MeetingUser user in seat.MeetingUsers)
                                {
                                    user.Seat = null;
                                    user.SeatId = null;
                                }
                            }
                            if (seat.MeetingUsers != null)
                            {
                                seat.MeetingUsers.Clear();
                            }
                        }
                    }
                    // Recomputed after the unlinking so AssociateDelegatesEnable and Allocate All
                    // match the seats as they are now.
                    OfflinecalculateNrOfDelegatesAllocated();

                    ViewModel.MeetingData.OnAssginDelegateByDrag();
                }
            }
        }
        #endregion

        /// <summary>
        /// clear all associations
        /// </summary>
        #region ClearAssociationsCommands

        void OfflineClearAllAssociations_Click(object sender, EventArgs e)
        {
            // Offline clear-all: it unlinks users on every offline seat the same way as
            // OfflineClearSelected_Click. Unlike the online version, ClearAssociateEnable is reset
            // only when the user confirms and the collection is not empty.
            string messageBoxText;
            new LocTextExtension("Localization:Clients:SureToClearAssociations").ResolveLocalizedValue(out messageBoxText);

            string title;
            new LocTextExtension("Localization:Clients:ConfirmDelete").ResolveLocalizedValue(out title);

            if ((CoCosMessageBox.Show(messageBoxText, title, MessageButtonOption.OKCancel, MessageType.Question, Title)) == MessageBoxResult.OK)
            {
                if (OfflineSeatCollection != null && OfflineSeatCollection.Count > 0)
                {
                    foreach (Seat seat in OfflineSeatCollection)
                    {
                        if (seat != null)
                        {
                            if (seat.MeetingUsers != null)
                            {
                                foreach (MeetingUser user in seat.MeetingUsers)
                                {
                                    user.Seat = null;
                                    user.SeatId = null;
                                }
                            }
                            if (seat.MeetingUsers != null)
                            {
                                seat.MeetingUsers.Clear();
                            }
                        }
                    }
                    OfflinecalculateNrOfDelegatesAllocated();
                    ClearAssociateEnable = false;
                }
            }
        }

        #endregion


        /// <summary>
        /// Runs on every IsOpen change but does work only on opening: it reloads the meetings
        /// between MeetingSelectionFromDate and MeetingSelectionUntilDate and the template
        /// meetings, with the busy indicator set around both calls.
        /// </summary>
        private void BackStageWindow_IsOpenChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (BackStageWindow.IsOpen)
            {
                SolnoRiaBussyIndicator_prepared.IsBusy = true;
                //Fetch a List of meetings
                ViewModel.MeetingData.RefreshAllMeetings(MeetingSelectionFromDate, MeetingSelectionUntilDate);

                //Fetch a List of Template meetings
                ViewModel.MeetingData.GetTemplateMeetings();
                SolnoRiaBussyIndicator_prepared.IsBusy = false;
            }
        }

        /// <summary>
        /// Manual refresh of the same date-bounded meeting list, without reloading templates.
        /// </summary>
        private void RefreshMeetings_Click(object sender, RoutedEventArgs e)
        {
            SolnoRiaBussyIndicator_prepared.IsBusy = true;
            //Fetch a List of meetings
            ViewModel.MeetingData.RefreshAllMeetings(MeetingSelectionFromDate, MeetingSelectionUntilDate);
            SolnoRiaBussyIndicator_prepared.IsBusy = false;
        }

        /// <summary>
        /// Changes the selected item's type only when an item is selected and
        /// _ignoreAgendaItemTypeEvent is not set. The flag is reset after every event, so it can
        /// suppress at most one change.
        /// </summary>
        private void AgendaItemType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (AgendaControl != null && AgendaControl.SelectedItem != null && !_ignoreAgendaItemTypeEvent)
            {
                AgendaControl.ChangeAgendaItemType(AgendaItemType.SelectedIndex);
            }

            _ignoreAgendaItemTypeEvent = false;
        }

        /// <summary>
        /// Keeps the type combo and agenda panels in step with the selected item: lecturer items
        /// map to index 1, voting items to 2 and any other item to 0. The SelectionChanged handler
        /// is detached while SelectedIndex is set, so these programmatic changes do not call
        /// ChangeAgendaItemType.
        /// </summary>
        private void AgendaControl_SelectionChanged()
        {
            AgendaItemType.SelectionChanged -= AgendaItemType_SelectionChanged;
            if (AgendaControl.SelectedItem != null)
            {
                // Lecturer items expand the agenda panel and enable the items list with the
                // delegate list shown; this is the only case that leaves the panel open.
                if (AgendaControl.SelectedItem is LecturerAgendaItem)
                {
                    _ignoreAgendaItemTypeEvent = true;

                    _ignoreAgendaItemTypeEvent = false;
                    CollapsebarItemsList.IsEnabled = true;
                    PanelAgenda.IsExpanded = true;
                    IsAgendaCollapsbarShowDocumentsList = false;
                    AgendaItemType.SelectedIndex = 1;
                    // Every path reattaches the handler exactly once. A new early return must do
                    // the same, or the combo stops changing item types.
                    AgendaItemType.SelectionChanged += AgendaItemType_SelectionChanged;
                    return;
                }

                else if (AgendaControl.SelectedItem is VotingAgendaItem)
                {
                    _ignoreAgendaItemTypeEvent = true;

                    _ignoreAgendaItemTypeEvent = false;
                    PanelAgenda.IsExpanded = false;
                    CollapsebarItemsList.IsEnabled = false;
                    AgendaItemType.SelectedIndex = 2;
                    AgendaItemType.SelectionChanged += AgendaItemType_SelectionChanged;
                    return;
                }
                else if (AgendaControl.SelectedItem != null)
                {
                    _ignoreAgendaItemTypeEvent = true;

                    _ignoreAgendaItemTypeEvent = false;
                    AgendaItemType.SelectedIndex = 0;
                }
            }
            // Reached for non-lecturer, non-voting items and when nothing is selected; the panel
            // is collapsed and the items list disabled.
            PanelAgenda.IsExpanded = false;
            CollapsebarItemsList.IsEnabled = false;
            AgendaItemType.SelectionChanged += AgendaItemType_SelectionChanged;
        }


        /// <summary>
        /// Adds the selected delegates to a lecturer agenda item, creating its user collection if
        /// needed. A delegate is skipped when a user with the same Id, FirstName and Name is
        /// already there, and the delegate's picture is set before it is added.
        /// </summary>
        private void AddDelegateToAgendaItem_Click(object sender, RoutedEventArgs e)
        {

            // Adds the Selected Delegate from ListBox to the CollapsbarItemsList
            if (LecturersViewer.SelectedDelegates != null && AgendaControl.SelectedItem != null)
            {

                if (AgendaControl.SelectedItem is LecturerAgendaItem ai)
                {
                    if (ai.Users == null)
                    {
                        ai.Users = new ObservableCollection<User>();
                    }

                    foreach (User delegateItem in LecturersViewer.SelectedDelegates)
                    {
                        if (ai.Users.FirstOrDefault(x => x.Id == delegateItem.Id && x.FirstName == delegateItem.FirstName && x.Name == delegateItem.Name) == null)
                        {
                            ViewModel.Delegate.SetDelegatePicture(delegateItem);
                            ai.Users.Add(delegateItem);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// IsAgendaCollapsbarShowDocumentsList picks the source. In documents mode, selected
        /// documents are linked to the item in both directions. In delegates mode, lecturers are
        /// added, with duplicates judged by Id alone, unlike AddDelegateToAgendaItem_Click, which
        /// also compares names.
        /// </summary>
        private void AddToAgendaItem_Click(object sender, RoutedEventArgs e)
        {
            if (IsAgendaCollapsbarShowDocumentsList) // Documents list is visible in CollapsebarItemsList
            {
                var agendaItem = AgendaControl.SelectedItem;
                if (ViewModel.Document.SelectedDocuments.Count > 0 && agendaItem != null)
                {
                    // Where is lazy, so this filter runs during the foreach below, after Documents
                    // has been replaced if it was null. For the same reason, two selected
                    // documents with the same TempID add only the first, because the second is
                    // checked against Documents after the first was added.
                    var newDocuments = ViewModel.Document.SelectedDocuments.Where(s => agendaItem.Documents.All(t => t.TempID != s.TempID));
                    if (agendaItem.Documents == null)
                    {
                        agendaItem.Documents = new ObservableCollection<Document>();
                    }
                    foreach (var newDocument in newDocuments)
                    {
                        agendaItem.Documents.Add(newDocument);
                        // Adds the back-reference so the document also lists this agenda item.
                        newDocument.AgendaItems.Add(agendaItem);
                    }
                }
            }
            else // Delegates list is visible in CollapsebarItemsList
            {
                if (LecturersViewer.SelectedDelegates != null && AgendaControl.SelectedItem != null)
                {
                    if (AgendaControl.SelectedItem is LecturerAgendaItem ai)
                    {
                        if (ai.Users == null)
                        {
                            ai.Users = new ObservableCollection<User>();
                        }

                        foreach (User delegateItem in LecturersViewer.SelectedDelegates)
                        {
                            // Only the Id is compared here, so a delegate whose Id is already on
                            // the item is never added twice.
                            if (ai.Users.FirstOrDefault(x => x.Id == delegateItem.Id) == null)
                            {
                                ViewModel.Delegate.SetDelegatePicture(delegateItem);
                                ai.Users.Add(delegateItem);
                            }
                        }
                    }
                }

            }
        }



        /// <summary>
        /// Used to call Prestate and open preparemeeting window
        /// function : New button added on Backstage window (btnMeetingFromTemplate)
        /// This method will fetch template meeting from selected dataContext of button and send to viewModel for actual processing. 
        /// </summary>
        /// <param name="sender">btnMeetingFromTemplate</param>
        /// <param name="e"></param>
        private async void btnMeetingFromTemplate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If a meeting is already open, a warning asks before it is replaced; any answer
                // other than Yes aborts before any state changes.
                if (ViewModel.MeetingData.OpenedMeeting != null)
                {

                    if (CoCosMessageBox.Show(LocalTextHelper.GetLocText("UnsavedMeetingWarning"), LocalTextHelper.GetLocText("AreYouSure"), MessageButtonOption.YesNo, MessageType.Warning, Title)
                    != MessageBoxResult.Yes)
                    {
                        return;
                    }
                }
                // Resets settings and shows the busy state, unlocks and closes the backstage,
                // switches to the meeting tab and clears the expanded agenda items before loading.
                SetDefaultSetting();
                IsBusy = true;
                //Closing Backstage Window
                BackStageWindow.IsLocked = false;
                BackStageWindow.IsOpen = false;

                tiMeeting.IsSelected = true;

                AgendaControl.RemoveAllExpandItems();

                // Pre-meeting data is awaited before the template is loaded.
                await FetchPreMeetingData();

                // The template is the button's DataContext. The callback turns it into a new
                // meeting: not a template, Id 0, starting at the next full hour today and ending
                // two hours later. For example, at 14:25 Start is 15:00 and End is 17:00, and at
                // 23:10 AddHours(24) gives midnight of the next day. The callback then waits up to
                // 3 seconds for LanguageLoaded.
                ViewModel.LoadPreparedMeetingAsync((Meeting)((System.Windows.Controls.Button)sender).DataContext, () =>
                {
                    // UpdateSeatProperties is queued on the dispatcher rather than run inline.
                    Dispatcher.BeginInvoke(new Action(UpdateSeatProperties));

                    ViewModel.MeetingData.OpenedMeeting.IsTemplateMeeting = false;
                    ViewModel.MeetingData.OpenedMeeting.Id = 0;
                    ViewModel.MeetingData.OpenedMeeting.Start = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
                    ViewModel.MeetingData.OpenedMeeting.End = ViewModel.MeetingData.OpenedMeeting.Start.Value.AddHours(2);
                    ApplyConferenceMode();
                    ViewModel.Translate.LanguageLoaded.WaitOne(3000);


                }, false, true);

            }
            catch (Exception ex)
            {
                // Any failure is logged, and the finally block clears IsBusy in every case.
                _logger.Error(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Maps the meeting's ConferenceSettings.Mode string to the four delegate option flags. A
        /// missing meeting or settings, or any unlisted mode string (the match is case-sensitive),
        /// leaves the flags as they were.
        /// </summary>
        private void ApplyConferenceMode()
        {
            var selectedMeeting = ViewModel.MeetingData.OpenedMeeting;
            if (selectedMeeting?.ConferenceSettings == null) return;

            var mode = selectedMeeting.ConferenceSettings.Mode;
            switch (mode)
            {
                // Request and Operator set all four flags false, DirectSpeak enables override and
                // switch-off, Vox enables only override, and OnlyRequest enables request, cancel
                // request and switch-off.
                case "Request":
                    {
                        AllowDelegatesToRequestEnabled = false;
                        AllowDelegatesToCancelRequestEnabled = false;
                        DelegateOverridesAnotherEnabled = false;
                        AllowDelegateToSwitchOffMicEnabled = false;
                        break;
                    }
                case "DirectSpeak":
                    {
                        AllowDelegatesToRequestEnabled = false;
                        AllowDelegatesToCancelRequestEnabled = false;
                        DelegateOverridesAnotherEnabled = true;
                        AllowDelegateToSwitchOffMicEnabled = true;
                        break;
                    }
                case "Vox":
                    {
                        AllowDelegatesToRequestEnabled = false;
                        AllowDelegatesToCancelRequestEnabled = false;
                        DelegateOverridesAnotherEnabled = true;
                        AllowDelegateToSwitchOffMicEnabled = false;
                        break;
                    }
                case "OnlyRequest":
                    {
                        AllowDelegatesToRequestEnabled = true;
                        AllowDelegatesToCancelRequestEnabled = true;
                        DelegateOverridesAnotherEnabled = false;
                        AllowDelegateToSwitchOffMicEnabled = true;
                        break;
                    }
                case "Operator":
                    {
                        AllowDelegatesToRequestEnabled = false;
                        AllowDelegatesToCancelRequestEnabled = false;
                        DelegateOverridesAnotherEnabled = false;
                        AllowDelegateToSwitchOffMicEnabled = false;
                        break;
                    }
            }
        }
    }
}
