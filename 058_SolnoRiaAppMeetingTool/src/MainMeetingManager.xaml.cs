/*
 * Keeps the main window in step with user clicks and with Caliburn event-aggregator messages
 * covering seat priorities, document conversion, speech timer templates, delegate groups, service
 * connection and meeting state. Every handler reads and writes the shared ViewModel's MeetingData
 * and RoomData, and the window's association button flags. Handlers that change meeting data or
 * show dialogs queue their work on the window's Dispatcher with BeginInvoke. The seat priority and
 * document handlers run their code directly on the thread that delivers the message.
 */
using Caliburn.Micro;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Mapping;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.Discussion;
using SolnoRia.ClientFramework.Services.EventPublisher;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using NLog;
using Fluent;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// The client's main window.
    /// </summary>
    public partial class MainWindow : INotifyPropertyChanged, IHandle<SeatPriorityChanged>, IHandle<DocumentConverting>, IHandle<DocumentConverted>,
    IHandle<DocumentReplaced>, IHandle<AdvancedSpeechTimerTemplateUpdated>, IHandle<DelegatesRemovedFromGroup>,
    IHandle<CoconServiceConnectionChanged>, IHandle<MeetingStateChanged>
    {
        /// <summary>
        /// Sets ClearAssociateEnable to true only if at least one meeting user has a seat. If no
        /// meeting is open, the flag keeps its previous value. The editor background is then taken
        /// from the current room synoptic whenever one exists.
        /// </summary>
        private void tiSynoptic_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if(ViewModel.MeetingData?.OpenedMeeting != null)
            {
                if(ViewModel.MeetingData.OpenedMeeting.MeetingUsers != null && ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Any())
                {   
                    ClearAssociateEnable = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Where(t => t.Seat != null).Any();                   
                }
                else ClearAssociateEnable = false;
            }

            if(ViewModel.RoomData.CurrentRoomSynoptic != null)
            {
                SynopticEditor.BackgroundImagePath = ViewModel.RoomData.CurrentRoomSynoptic.BackgroundImage;
            }
        }

        /// <summary>
        /// OpenedMeeting is read without a null check, so an opened meeting must exist before this
        /// is called. With seated users, associating is disabled and clearing is enabled. With
        /// users but no seats, only clearing is disabled. With no users at all, neither flag
        /// changes, and this method never sets AssociateDelegatesEnable back to true.
        /// </summary>
        private void OnChangeAssociationsBtnState()
        {
            if(ViewModel.MeetingData.OpenedMeeting.MeetingUsers != null && ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Any())
            {
                if (ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Any(t => t.Seat != null))
                {
                    AssociateDelegatesEnable = false;
                    ClearAssociateEnable = true;
                }
                else ClearAssociateEnable = false;
            }
        }

       

        /// <summary>
        /// Checking and unchecking both call the same method, so the speech time settings are
        /// rebuilt from the current checkbox state either way.
        /// </summary>
        private void ChkIndicateWarningTime_OnChecked(object sender, RoutedEventArgs e)
        {
            ChangeDelegateSpeechtimeSettings();            
        }

        private void ChkIndicateWarningTime_OnUnchecked(object sender, RoutedEventArgs e)
        {
            ChangeDelegateSpeechtimeSettings();            
        }

        /// <summary>
        /// Copies Capabilities and Priority from the fetched room configuration onto the synoptic
        /// seats, pairing a synoptic seat Number with a configuration node Id. Configuration seats
        /// that have no synoptic seat are skipped. Nothing happens while the service is
        /// disconnected.
        /// </summary>
        private void UpdateSeatProperties()
        {
            if (ViewModel.IsServiceConnected)
            {
                var seats = ViewModel.RoomData.CurrentRoomSynopticNodes.Select(o => o.RoomNode).OfType<Seat>().ToList();
                var room = ViewModel.RoomData.FetchRoom();
                foreach (var node in room.Nodes.OfType<ClientFramework.Services.RoomConfiguration.Seat>())
                {
                    // SingleOrDefault throws if two synoptic seats share the same number.
                    var seat = seats.SingleOrDefault(o => o.Number == node.Id);
                    if (seat != null)
                    {
                        seat.Capabilities = node.Capabilities;
                        seat.SeatPriority = node.Priority.Translate<ClientFramework.Services.Discussion.SeatRoleType>();
                    }
                }
            }
        }

        #region IHandle

        /// <summary>
        /// Handles the seat priority changed message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(SeatPriorityChanged message)
        {
            // If no synoptic seat has the message's SeatId, the message is ignored. If more than
            // one does, SingleOrDefault throws.
            var seat = ViewModel.RoomData.CurrentRoomSynopticNodes.Select(o => o.RoomNode).OfType<Seat>().SingleOrDefault(o => o.Number.Value == message.SeatId);
            if (seat != null)
            {
                seat.SeatPriority = message.Priority.Translate<ClientFramework.Services.Discussion.SeatRoleType>();
            }
        }

        /// <summary>
        /// Handles the document converting message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(DocumentConverting message)
        {
            // The boolean overload toggles the progress display, and the string overload passes
            // the name of the file being converted.
            ShowDocumentProcess(true);
            ShowDocumentProcess(message.FileName);
        }

        /// <summary>
        /// Handles the document converted message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(DocumentConverted message)
        {
            ShowDocumentProcess(false);
        }

        /// <summary>
        /// Handles the document replaced message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(DocumentReplaced message)
        {
            // A replacement only rebinds the PDF viewer and changes no other state.
            BindPdfViewer("");
        }

        private void AdvancedTimerManagement_Click(object sender, RoutedEventArgs e)
        {
            var advancedTimerManagementWindow = new AdvancedTimerManagementWindow(ViewModel);
            // ShowDialog blocks until the window closes, and that window works on the same
            // ViewModel instance.
            advancedTimerManagementWindow.ShowDialog();
        }

        public void Handle(AdvancedSpeechTimerTemplateUpdated message)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // The template list is reloaded first, so each agenda item then picks its template
                // from the updated _advancedSpeechTimerTemplates for the logged-in room. With no
                // open meeting, only the list is refreshed.
                GetAdvancedSpeechTimerTemplates();
                if (ViewModel.MeetingData.OpenedMeeting == null)
                    return;
                foreach (var agendaItem in ViewModel.MeetingData.OpenedMeeting.Agenda.GetAllAgendaItems())
                {
                    agendaItem.LoadSelectedAdvancedSpeechTimerTemplate(_advancedSpeechTimerTemplates, ViewModel.RoomData.LoggedInRoomId);
                }
            }));
        }

        /// <summary>
        /// Work is marshalled to the UI thread because it changes the opened meeting's delegate
        /// collections. The delegates leave the group in the opened meeting too.
        /// </summary>
        public void Handle(DelegatesRemovedFromGroup message)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // The meeting list is refreshed before the removals are applied to each delegate.
                // A delegate id missing from AllDelegates passes null on to
                // DelegateRemovedFromGroup.
                ViewModel.MeetingData.RefreshAllMeetings(MeetingSelectionFromDate, MeetingSelectionUntilDate);
                foreach (var delegateId in message.DelegateIds)
                {
                    ViewModel.MeetingData.DelegateRemovedFromGroup(ViewModel.Delegate.AllDelegates.FirstOrDefault(d => d.Id == delegateId), message.GroupId);
                }
            }));
        }

        public void Handle(CoconServiceConnectionChanged message)
        {
            // IsBusy is set on the calling thread, and only the message box is queued on the
            // Dispatcher. A reconnect clears IsBusy and shows no message.
            IsBusy = !message.IsConnected;
            if (!message.IsConnected)
            {
                Dispatcher.BeginInvoke(new Action(() => CoCosMessageBox.Show(LocalTextHelper.GetLocText("CoconServiceStoppedMessage"), ViewModel.GetApplicationName())));
            }
        }

        /// <summary>
        /// Only a MeetingPrepared or Paused state for the meeting currently open closes it. The meeting list
        /// is refreshed for every state change, including changes to meetings that are not open.
        /// </summary>
        public void Handle(MeetingStateChanged message)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.Id == message.MeetingId)
                {                    
                    if (message.State == ConferenceStatus.MeetingPrepared || message.State == ConferenceStatus.Paused)
                    {
                        // The synoptic is separated while OpenedMeeting is still set, and only
                        // then is the meeting cleared. After that the backstage is opened and
                        // locked, the meeting tab is deselected, and the user is shown a notice.
                        ViewModel.RoomData.SeparateMeetingWithSynoptic();
                        ViewModel.MeetingData.OpenedMeeting = null;
                        BackStageWindow.IsOpen = true;
                        BackStageWindow.IsLocked = true;
                        tiMeeting.IsSelected = false;
                        CoCosMessageBox.Show(LocalTextHelper.GetLocText("Operator_MeetingChanged_WarningMessage"), "", MessageButtonOption.Ok, MessageType.Info);
                    }
                }
                // This runs after any close above, so the refreshed list reflects the new state.
                ViewModel.MeetingData.RefreshAllMeetings(MeetingSelectionFromDate, MeetingSelectionUntilDate);
            }));
        }
        #endregion
    }
}
