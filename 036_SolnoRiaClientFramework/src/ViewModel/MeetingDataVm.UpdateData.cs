/*
 * Keeps the open meeting's in-memory model in step with server pushes and voting device events,
 * and sends operator edits to the service. Incoming meeting users and groups are merged into
 * OpenedMeeting on the UI dispatcher. Button presses are resolved to a synoptic seat and turned
 * into colour and result text. Agenda item edits are copied and sent through
 * Service<ICoCoSService>, between OnAgendaItemChangeBegin and OnAgendaItemChangeEnd. Other methods
 * repair local references such as user objects, group membership, lecturer item lists, authority
 * delegations and voting detail seat numbers, and most return early when OpenedMeeting or
 * ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic is null.
 */
using Caliburn.Micro;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Model.Voting;
using SolnoRia.ClientFramework.Partial_extensions;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using CoConServiceApiClient.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using VotingAgendaItem = SolnoRia.ClientFramework.Service.VotingAgendaItem;
using SeatPriorityChanged = SolnoRia.ClientFramework.Services.EventPublisher.SeatPriorityChanged;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Contain
    /// 1. Meeting 
    /// 2. AgendaItem
    /// 3. VotingResult
    /// </summary>
    public partial class MeetingDataVm : ViewModelBase
        , IHandle<SeatPriorityTemporaryChanged>
        , IHandle<SeatMicrophoneStateChanged>
        , IHandle<SeatPriorityChanged>
    {
        #region Meeting User

        /// <summary>
        /// Merges users into OpenedMeeting by Id. The work is queued with BeginInvoke, so it runs
        /// later on the UI thread and the caller returns before the merge happens. Only OperatorApp
        /// and SignageApp apply it. Any exception inside the delegate is logged as a warning, and
        /// items merged before the failure stay merged.
        /// </summary>
        public void AddMeetingUserToMeeting(ObservableCollection<MeetingUser> auMeetingUsers)
        {
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (ViewModel.AppMod != ApplicationMode.OperatorApp && ViewModel.AppMod != ApplicationMode.SignageApp)
                    {
                        return;
                    }

                    if (OpenedMeeting == null)
                    {
                        return;
                    }
                    
                    foreach (var auMeetingUser in auMeetingUsers)
                    {
                        // A user whose Id is already present is not added again, but its groups
                        // are still processed below.
                        if (OpenedMeeting.MeetingUsers.All(mu => mu.Id != auMeetingUser.Id))
                        {
                            OpenedMeeting.MeetingUsers.Add(auMeetingUser);
                            auMeetingUser.Meeting = OpenedMeeting;
                        }

                        // An index loop is used instead of foreach because the else branch removes
                        // entries from auMeetingUser.MeetingGroups while iterating.
                        for (int i = 0; i < auMeetingUser.MeetingGroups.Count; i++)
                        {
                            var mg = auMeetingUser.MeetingGroups[i];
                            if (OpenedMeeting.MeetingGroups.All(y => y.Id != mg.Id))
                            {
                                OpenedMeeting.MeetingGroups.Add(mg);
                                mg.Meeting = OpenedMeeting;
                            }
                            else
                            {
                                // modify the group in the OpenMeeting.MeetingGroups, add some user to the group
                                var foundGroup = OpenedMeeting.MeetingGroups.FirstOrDefault(y => y.Id == mg.Id);
                                if (foundGroup?.MeetingUsers != null)
                                {
                                    if (foundGroup.MeetingUsers.All(s => s.Id != auMeetingUser.Id))
                                    {
                                        foundGroup.MeetingUsers.Add(auMeetingUser);
                                        // The user's entry for mg is removed and passed to
                                        // AddMeetingGroup. The decrement then makes the loop
                                        // revisit index i, which holds the next group after the
                                        // removal. If mg is placed back in the list and visited
                                        // again, the user is by then in foundGroup, so this branch
                                        // is skipped and the loop moves on.
                                        auMeetingUser.MeetingGroups.Remove(mg);
                                        auMeetingUser.AddMeetingGroup(mg);
                                        i--;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged only as a warning, so a failed merge leaves the meeting partly
                    // updated without telling the caller.
                    logger.Warn(ex, ex.Message);
                }
            }));
        }

        /// <summary>
        /// Runs on the caller's thread, unlike the dispatched methods around it. Null and empty
        /// seat lists both return without change.
        /// </summary>
        public void UpdateSeatsToVotingStatus(VotingStatus votingStatus)
        {
            // Seat colours are cleared only when a vote is retrieved or initialised; other statuses
            // leave the current colours in place.
            if (votingStatus == VotingStatus.VotingRetrieved || votingStatus == VotingStatus.VotingInitialized)
            {
                if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic == null || ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.Count() == 0)
                {
                    return;
                }

                // ToList takes a snapshot, so the loop works on a fixed list even if the seat
                // collection changes while it runs.
                foreach (var s in ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.ToList())
                {
                    if (s != null)
                    {
                        // null is used here, whereas a choice of 0 in NotifyVotingButtonPushDown
                        // sets an empty string.
                        s.VotingColor = null;
                    }
                }
            }
        }
        /// <summary>
        /// Update VotingColor of seat in SeatInMeting list for choices from button
        /// 
        /// The color is taken from VotingOption.Name
        /// </summary>
        /// <param name="systemUnitId"></param>
        /// <param name="choice"></param>
        public void NotifyVotingButtonPushDown(int systemUnitId, int choice)
        {
            // This block only covers queuing the work. Exceptions thrown later inside the queued
            // delegate surface on the dispatcher and are not caught here.
            try
            {
                // Send is the highest dispatcher priority, so the seat update runs ahead of other
                // queued UI work.
                UIDispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic == null)
                    {
                        return;
                    }

                    // Picks the first seat that has a voting-capable unit with this SystemUnitId.
                    // The seat's own VotingCapability is not checked, unlike
                    // FindVotingSeatViaNodesInCurrentRoom.
                    Seat s = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(x => x.Units.Count(y => y.SystemUnitId == systemUnitId && y.VotingCapability) > 0);
                    if (s == null)
                    {
                        return;
                    }

                    if (OpenedMeeting != null && OpenedMeeting.Agenda != null && OpenedMeeting.Agenda.AgendaItems != null)
                    {

                        VotingAgendaItem voting = OpenedMeeting.Agenda.ActiveVotingAgendaItem;
                        if (voting != null)
                        {
                            // Choice 0 clears the seat. Any other choice n maps to the option
                            // whose OptionChoice is n-1 and to the label optDescs[n-1]. For
                            // example, choice 2 uses OptionChoice 1 and gives VotingResult
                            // "Description(label1)".
                            switch (choice)
                            {
                                case 0:
                                    s.VotingColor = "";
                                    s.VotingResult = "";
                                    s.VotingResultShow = "";
                                    break;
                                default:
                                    VotingOption opt = voting.VotingOptions.SingleOrDefault(y => y.OptionChoice == choice - 1);
                                    // Labels come from the factory list sized by NrOfVotingOption,
                                    // so the label index follows the button number rather than the
                                    // option's position in VotingOptions.
                                    List<string> optDescs = VotingOptionFactory.GetAvailableOptionDescs(voting.NrOfVotingOption.Value).Select(o => o.OptionDesc).ToList();
                                    if (opt != null)
                                    {
                                        s.VotingColor = opt.Name;
                                        s.VotingResult = opt.Description + "(" + optDescs[choice - 1] + ")";
                                        s.VotingResultShow = s.VotingResult;
                                        // In Self or Operator mode the displayed text hides the
                                        // choice: it shows "√" only when IsOperatorIndicate is
                                        // true, and otherwise an empty string. VotingColor and
                                        // VotingResult still hold the real choice.
                                        if (voting.SeeIndividualVoteResultOption == (int)SeeVoteResultsOption.Self
                                            || voting.SeeIndividualVoteResultOption == (int)SeeVoteResultsOption.Operator)
                                        {
                                            s.VotingResultShow = voting.IsOperatorIndicate == true ? "√" : "";
                                        }
                                        else if (voting.SeeIndividualVoteResultOption == (int)SeeVoteResultsOption.VoteMaster)
                                        {
                                            // In VoteMaster mode the real result stays visible
                                            // only when a vote master is used and this machine's
                                            // name matches it. Every other client gets the masked
                                            // text.
                                            if (OpenedMeeting.IsVoteMasterUsed != true || OpenedMeeting.VoteMaster != Environment.MachineName)
                                            {
                                                s.VotingResultShow = voting.IsOperatorIndicate == true ? "√" : "";
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        #endregion

        #region Update Data

        public bool UpdateMeetingTitle(int meetingId, string title)
        {
            // Synchronous call that returns the service's own bool result.
            return Service<ICoCoSService>.Use(service => service.UpdateMeetingTitle(meetingId, title));
        }

        public async Task EnableEditMode()
        {
            // Edit mode is registered per client on the server, keyed by ViewModel.ClientId.
            await Service<ICoCoSService>.UseAsync(async (service) => { await service.EnableEditModeAsync(ViewModel.ClientId); });
        }

        public async Task DisableEditMode()
        {
            await Service<ICoCoSService>.UseAsync(async (service) => { await service.DisableEditModeAsync(ViewModel.ClientId); });
        }

        public void GetClientsInEditMode()
        {
            // Replaces the cached list, then raises change notifications for the derived edit-mode
            // properties so bindings read them again from the new list.
            _ClientsInEditMode = Service<ICoCoSService>.Use(service => service.GetClientsInEditMode().ToList());
            RaisePropertyChanged("IsClientInEditMode");
            RaisePropertyChanged("IsOtherClientsInEditMode");
            RaisePropertyChanged("AnyClientsInEditMode");
            // Delegate management is shown and the synoptic leaves operator mode only while this
            // client is in edit mode.
            DelegateMgtVisibility = IsClientInEditMode ? Visibility.Visible : Visibility.Collapsed;
            SynopticInOperatorMode = !IsClientInEditMode;
        }

        /// <summary>
        /// Clears a vote's recorded outcome on the given object. Each detail and option tally has
        /// its navigation references set to null before it is removed from its collection.
        /// </summary>
        private void RemoveVotingResult(VotingAgendaItem voting)
        {
            if (voting != null)
            {
                if (voting.VotingDetails != null)
                {
                    // A while loop that takes the first element is used because removing items
                    // inside a foreach over the same collection would throw. Remove(null) also
                    // drops a null entry, so the count still falls.
                    while (voting.VotingDetails.Count > 0)
                    {
                        VotingDetail vd = voting.VotingDetails.FirstOrDefault();
                        if (vd != null)
                        {
                            vd.VoteUser = null;
                            vd.VotedOption = null;
                            vd.VotingAgendaItem = null;
                        }

                        voting.VotingDetails.Remove(vd);
                    }
                }

                if (voting.VotingAgendaItemResult != null)
                {
                    // Totals are set to null rather than zero, leaving the result object in place
                    // but without counts.
                    voting.VotingAgendaItemResult.Total = null;
                    voting.VotingAgendaItemResult.NotVoted = null;
                    voting.VotingAgendaItemResult.Voted = null;

                    if (voting.VotingAgendaItemResult.VotingOptionVoteDetails != null)
                    {
                        while (voting.VotingAgendaItemResult.VotingOptionVoteDetails.Count > 0)
                        {
                            VotingOptionVoteDetail vVo = voting.VotingAgendaItemResult.VotingOptionVoteDetails.FirstOrDefault();
                            if (vVo != null)
                            {
                                vVo.VotingWeight = null;
                                vVo.VotingOption = null;
                                vVo.VotingAgendaItemResult = null;
                            }

                            voting.VotingAgendaItemResult.VotingOptionVoteDetails.Remove(vVo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null item is rejected without a message. Any option lacking OptionChoice shows a
        /// localized error and blocks the update, because NotifyVotingButtonPushDown matches
        /// buttons to options by OptionChoice.
        /// </summary>
        private bool ValidVotingAgendaItem(VotingAgendaItem targetVoting)
        {
            if (targetVoting != null)
            {
                if (targetVoting.VotingOptions.Any(votingOption => !votingOption.OptionChoice.HasValue))
                {
                    OnMessageBox(LocalTextHelper.GetLocText("InvalidVotingOptionChoice"), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

                return true;
            }

            return false;
        }

        public void UpdateSelectedItem(AgendaItem SelectedItem, bool isSilent = false)
        {
            // Tracks whether OnAgendaItemChangeBegin ran, so the catch block calls
            // OnAgendaItemChangeEnd only to close a change that was actually opened.
            bool changeBegun = false;
            try
            {
                // The template check happens before the change begins, so declining the warning
                // returns without any begin or end calls.
                if (ViewModel.AdvancedSpeechTimer.IsLicensed)
                {
                    var agendaItem = ViewModel.AdvancedSpeechTimer.GetAgendaSpeechTimersSync(SelectedItem.Id);
                    if (agendaItem != null)
                    {
                        // GetValueOrDefault makes a null template id equal to 0, so null-to-0 is
                        // not treated as a change. The warning appears only when delegate or group
                        // timers already exist.
                        if (SelectedItem.AdvancedSpeechTimerTemplateId.GetValueOrDefault() != agendaItem.AdvancedSpeechTimerTemplateId.GetValueOrDefault())
                        {
                            if (agendaItem.DelegateSpeechTimers.Any() || agendaItem.GroupSpeechTimers.Any())
                            {
                                if (OnMessageBox(LocalTextHelper.GetLocText("Operator_AdvancedTimerTemplate_Changed_Warning"), "", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                                {
                                    return;
                                }

                            }
                        }
                    }
                }
                OnAgendaItemChangeBegin();
                changeBegun = true;
                // Cleared before sending, so the item counts as saved even if the service call
                // later throws.
                SelectedItem.HasChanged = false;

                if (SelectedItem is VotingAgendaItem)
                {
                    // The server receives a copy, so resetting VoteState and clearing results
                    // below changes only what is sent, not SelectedItem itself.
                    VotingAgendaItem voting = new VotingAgendaItem(SelectedItem as VotingAgendaItem);
                    if (!ValidVotingAgendaItem(voting))
                    {
                        OnAgendaItemChangeEnd();
                        return;
                    }

                    // An ended vote can only be edited by resetting it to "New" and discarding its
                    // results. isSilent accepts this without asking, and declining aborts the
                    // update.
                    if (voting.VoteState == "Ended")
                    {
                        if (isSilent || OnMessageBox(LocalTextHelper.GetLocText("EditVotingAgendaItemMessage")) == MessageBoxResult.Yes)
                        {
                            voting.VoteState = "New";
                            RemoveVotingResult(voting);
                        }
                        else
                        {
                            OnAgendaItemChangeEnd();
                            return;
                        }
                    }

                    Service<ICoCoSService>.Use(service => service.UpdateAgendaItem(SelectedItem.Id, voting));
                }
                else
                {
                    // Non-voting items are also sent as a fresh AgendaItem copy built from
                    // SelectedItem.
                    Service<ICoCoSService>.Use(service => service.UpdateAgendaItem(SelectedItem.Id, new AgendaItem(SelectedItem)));
                }
                OnAgendaItemChangeEnd();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                if (changeBegun)
                {
                    OnAgendaItemChangeEnd();
                }
            }
        }

        public void UpdateAgendaItemTimerSetting(int agendaItemId, int settingId, SpeechTimeSettings settings)
        {
            // The settings are copied before the task starts, so later changes by the caller to
            // settings do not alter what is sent.
            SpeechTimeSettings copySettings = new SpeechTimeSettings();
            copySettings.Copy(settings);
            // Runs in the background without being awaited, and errors are only written at Trace
            // level, so the caller never learns whether the update succeeded.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    logger.Trace($"=== UpdateAgendaItemTimer AgendaItem Id = {agendaItemId}");
                    Service<ICoCoSService>.Use(service => service.UpdateAgendaItemTimer(agendaItemId, settingId, copySettings));
                }
                catch (Exception ex)
                {
                    logger.Trace(ex, $"=== UpdateAgendaItemTimer Error, AgendaItem Id = {agendaItemId}");
                }
            });
        }
        #endregion

        # region Update Local cache

        public void UpdateModifiedUserMeetingUser(User user)
        {
            try
            {
                if (OpenedMeeting != null && OpenedMeeting.MeetingUsers != null)
                {
                    // Matches on User.UserId and replaces the whole User object. mu.UserId is
                    // overwritten only when the new user has a positive Id, so an unsaved user
                    // with Id 0 keeps the old link.
                    MeetingUser mu = OpenedMeeting.MeetingUsers.FirstOrDefault(y => y.User.UserId == user.UserId);

                    if (mu != null)
                    {
                        mu.User = user;
                        if (user.Id > 0)
                        {
                            mu.UserId = user.Id;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// If the matching group has exactly one member, the whole group is removed from the
        /// meeting and from mu's list. If it has more, only mu is taken out of it, and only when
        /// found by Id. Unknown or empty groups leave everything unchanged.
        /// </summary>
        public void ValidMeetingGroup(MeetingGroup mgroup, MeetingUser mu)
        {
            if (OpenedMeeting != null)
            {
                MeetingGroup foundGroup = OpenedMeeting.MeetingGroups.FirstOrDefault(y => y.Id == mgroup.Id);
                if (foundGroup != null && foundGroup.MeetingUsers.Count > 0)
                {
                    if (foundGroup.MeetingUsers.Count == 1)
                    {
                        OpenedMeeting.MeetingGroups.Remove(foundGroup);
                        mu.MeetingGroups.Remove(mgroup);
                    }
                    else
                    {
                        MeetingUser removeMu = foundGroup.MeetingUsers.FirstOrDefault(y => y.Id == mu.Id);
                        if (removeMu != null)
                        {
                            foundGroup.MeetingUsers.Remove(removeMu);
                            mu.MeetingGroups.Remove(mgroup);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the agenda tree depth-first and appends lecturer items in pre-order. For example,
        /// lecturer A with lecturer child B gives [A, B]. Target is never cleared, so repeated
        /// calls append duplicates. ToList takes a snapshot of each level before walking it.
        /// </summary>
        public void ExtractLectureAgendaItem(ObservableCollection<AgendaItem> Source, List<LecturerAgendaItem> Target)
        {
            if (Source == null)
            {
                return;
            }

            foreach (AgendaItem agenda in Source.ToList())
            {
                if (agenda is LecturerAgendaItem)
                {
                    Target.Add(agenda as LecturerAgendaItem);
                }
                if (agenda.Children != null)
                {
                    ExtractLectureAgendaItem(agenda.Children, Target);
                }
            }
        }

        public void ExtractLectureAgendaItem(List<LecturerAgendaItem> Target)
        {
            // Requires an opened meeting with an agenda, since none of these references is checked
            // for null here.
            ExtractLectureAgendaItem(OpenedMeeting.Agenda.AgendaItems, Target);
        }

        public void InitialMeetingUserAuthority(Meeting meeting)
        {
            if (meeting == null || meeting.MeetingUsers == null)
            {
                return;
            }

            // Time-period authorities apply to every meeting, while the others apply only when
            // their MeetingId string equals this meeting's Id. The query is deferred, so the
            // filter is re-run for each user's FirstOrDefault.
            var authorities = ViewModel.Authority.GetRelatedAuthorities().Where(x => x.IsTimePeriod == true || (x.IsTimePeriod != true && x.MeetingId == meeting.Id.ToString()));

            foreach (var meetingDelegate in meeting.MeetingUsers)
            {
                // Matches by comparing strings against UserId. Only the first matching authority
                // is used for each delegate.
                var meetingAuthority = authorities.FirstOrDefault(s => s.DelegateFromId == meetingDelegate.UserId.ToString());
                if (meetingAuthority != null)
                {
                    // DelegateToId must parse as an int, otherwise int.Parse throws and the
                    // exception leaves this method. The expiry text below is still set even when
                    // the target delegate is not found.
                    var authorityFromUser = ViewModel.Delegate.GetDelegate(int.Parse(meetingAuthority.DelegateToId));
                    if (authorityFromUser != null)
                    {
                        meetingDelegate.AuthorityDelegate = new AuthorityDelegate(meetingAuthority.Id, authorityFromUser);
                    }

                    // The "HH" format is the 24-hour clock, so 14:30 is shown as 14:30.
                    if (meetingAuthority.IsTimePeriod == true)
                        meetingDelegate.AuthorityExpired = meetingAuthority.EndTime.GetValueOrDefault().ToString("yyyy/MM/dd HH:mm");
                    else
                        meetingDelegate.AuthorityExpired = "- -";
                }
            }
        }
        #endregion

        #region Correction

        /// <summary>
        /// With no argument, every voting item in the agenda that has details is corrected. Details
        /// are updated in place.
        /// </summary>
        public void CorrectVotingDetailInVotingAgenda(IEnumerable<VotingAgendaItem> votingItems = null)
        {
            if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic == null)
            {
                return;
            }

            List<Seat> nodeListSource = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.ToList();
            if (votingItems == null)
            {
                votingItems = GetAllAgendaItems().OfType<VotingAgendaItem>().Where(s => s.VotingDetails != null);
            }

            foreach (var oneVotingItem in votingItems)
            {
                foreach (var detail in oneVotingItem.VotingDetails)
                {
                    // Only details lacking a seat number are filled in, using the seat whose units
                    // include the detail's SystemUnitId. Details whose unit matches no seat stay
                    // without a number.
                    if (!detail.SeatNumber.HasValue)
                    {
                        Seat seat = nodeListSource.FirstOrDefault(s => s.Units != null && s.Units.Any(u => u.SystemUnitId == detail.SystemUnitId));
                        if (seat != null)
                        {
                            // Put the new SeatNumber into this DETAIL...
                            detail.SeatNumber = seat.Number;
                        }
                    }

                    // Replaces VoteUser with the meeting's own MeetingUser instance with the same
                    // Id, so the detail and the meeting share one object. Unmatched users are left
                    // as they are.
                    if (detail.VoteUser != null && OpenedMeeting != null && OpenedMeeting.MeetingUsers != null)
                    {
                        MeetingUser voteMu = OpenedMeeting.MeetingUsers.FirstOrDefault(s => s.Id == detail.VoteUser.Id);
                        if (voteMu != null)
                        {
                            detail.VoteUser = voteMu;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Find Seat via nodes in current room...
        /// </summary>
        /// <param name="systemUnitId"></param>
        /// <returns></returns>
        public Seat FindVotingSeatViaNodesInCurrentRoom(int systemUnitId)
        {
            try
            {
                if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic == null)
                {
                    return null;
                }

                return this.ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(x => x.VotingCapability && x.Units.Any(y => (y.SystemUnitId == systemUnitId && y.VotingCapability)));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return null;
            }
        }
        #endregion

    }
}
