/*
 * Keeps the locally opened meeting's agenda in step with server notices about changes made by
 * other clients, copies voting template settings onto voting agenda items, and wraps several
 * ICoCoSService calls for volume, users, seats and groups. Agenda notices are moved onto the UI
 * thread through UIDispatcher. They re-read the affected item from the service where needed, patch
 * OpenedMeeting.Agenda in place, and most end with OnAgendaItemChangeEnd. Voting items follow one
 * pattern throughout: detach this view model's PropertyChanged handlers, copy the values, then
 * attach the handlers again, so the bulk copy does not reach them. Level and move notices are only
 * forwarded as events to their subscribers.
 */
using SolnoRia.ClientFramework.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Services;
using System.ServiceModel;
using NLog;
using System.ServiceModel.Channels;
using Caliburn.Micro;
using System.Windows.Controls;
using SolnoRia.ClientFramework.Services.EventPublisher;

namespace SolnoRia.ClientFramework.ViewModel
{
    using ProcessorState = SolnoRia.ProcessorState;
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// The view model is primar responsible for handling the distributed data
    /// </summary>
    public partial class MeetingDataVm : ViewModelBase,
        IHandle<SeatPriorityTemporaryChanged>,
        IHandle<SeatMicrophoneStateChanged>,
        IHandle<SeatPriorityChanged>
    {
        /// <summary>
        /// Updates the voting agenda item from selected template.
        /// </summary>
        /// <param name="selectedItem">Agenda item.</param>
        /// <param name="template">Template.</param>
        public void UpdateVotingAgendaItemFromTemplate(AgendaItem selectedItem, VotingTemplate template)
        {
            // Only voting agenda items are updated; for any other AgendaItem subtype the cast
            // gives null and the method does nothing.
            var voting = selectedItem as VotingAgendaItem;

            if (voting != null)
            {
                // Handlers on the current options, the item and both timer settings are detached
                // first, so the many assignments below do not reach them; the options are replaced
                // by a new collection further down, and detaching here keeps the discarded objects
                // from calling back into this view model.
                foreach (var item in voting.VotingOptions)
                {
                    item.PropertyChanged -= VotingOptionPropertyChanged;
                }

                voting.PropertyChanged -= VotingAgendaItem_PropertyChanged;
                if (voting.AgendaItemSpeechTimeSettings != null)
                {
                    voting.AgendaItemSpeechTimeSettings.PropertyChanged -= AgendaItemSpeechTimeSettings_PropertyChanged;
                }
                if (voting.VotingAgendaTimeSetting != null)
                {
                    voting.VotingAgendaTimeSetting.PropertyChanged -= AgendaItemSpeechTimeSettings_PropertyChanged;
                }

                // A null IsVotingChoiceNumber on the template becomes false; the other settings
                // are copied as they are, nulls included.
                voting.IsVotingChoiceNumber = template.IsVotingChoiceNumber ?? false;
                voting.NrOfVotingOption = template.NrOfVotingOption ?? template.NrOfVotingOption;
                voting.IsCorrection = template.IsCorrection;
                voting.SeeIndividualVoteResultOption = template.SeeIndividualVoteResultOption;
                voting.SeeOverallVoteResultOption = template.SeeOverallVoteResultOption;
                voting.AllocateAbstainOption = template.AllocateAbstainOption;
                voting.AllocateAbstainVoteIndex = template.AllocateAbstainVoteIndex;
                voting.IsOperatorIndicate = template.IsOperatorIndicate;
                voting.IsSignageIndicate = template.IsSignageIndicate;
                voting.VotePanelIndicateChoice = template.VotePanelIndicateChoice;
                voting.IsOutcomeEnable = template.IsOutcomeEnable;
                voting.IsMajorityAchievedDetailsEnabled = template.IsMajorityAchievedDetailsEnabled;
                voting.WithBadge = template.WithBadge;
                voting.BadgeOption = template.BadgeOption;

                if (voting.NrOfVotingOption == null)
                {
                    voting.NrOfVotingOption = template.NrOfVotingOption;
                }

                voting.IsQuorumEnable = template.IsQuorumEnable;
                voting.IsQuorumAbsolute = template.IsQuorumAbsolute;
                voting.QuorumValue = template.QuorumValue;
                voting.QuorumDeterminedBy = template.QuorumDeterminedBy;
                voting.IsEnableQuorumMsg = template.IsEnableQuorumMsg;
                voting.QuorumFailedMsg = template.QuorumFailedMsg;

                if (voting.NrOfVotingOption == null)
                {
                    voting.NrOfVotingOption = template.NrOfVotingOption;
                }

                voting.IsMajorityEnable = template.IsMajorityEnable;
                voting.IsMajorityAbsolute = template.IsMajorityAbsolute;
                voting.MajorityValue = template.MajorityValue;
                voting.MajorityOption = template.MajorityOption;
                voting.HungVoteSetting = template.HungVoteSetting;

                if (voting.NrOfVotingOption == null)
                {
                    voting.NrOfVotingOption = template.NrOfVotingOption;
                }

                voting.PassMsg = template.PassMsg;
                voting.FailMsg = template.FailMsg;
                voting.HungMsg = template.HungMsg;

                voting.IsPrint = template.IsPrint;
                voting.IsVotingWithPin = template.IsVotingWithPin;
                voting.IsUnanimous = template.IsUnanimous;
                voting.IsIncludingVotingWeight = template.IsIncludingVotingWeight;
                voting.IsMultipleSelectionEnabled = template.IsMultipleSelectionEnabled;
                voting.MultipleSelectionNumber = template.MultipleSelectionNumber;
                // A fresh collection of new VotingOption objects is built rather than reusing the
                // template's options, so the template's options are not linked to this item; each
                // copy points back to voting through its own VotingAgendaItems and reports changes
                // to VotingOptionPropertyChanged.
                voting.VotingOptions = new ObservableCollection<VotingOption>();

                if (template.VotingOptions != null)
                {
                    foreach (var item in template.VotingOptions)
                    {
                        var option = new VotingOption()
                        {
                            Name = item.Name,
                            Description = item.Description,
                            OptionChoice = item.OptionChoice,
                            IsAbstain = item.IsAbstain,
                            Index = item.Index,
                            LedColor = item.LedColor,
                            MajorityAchievedDetail = item.MajorityAchievedDetail,
                            VotingAgendaItems = new ObservableCollection<VotingAgendaItem>() { voting }
                        };

                        option.PropertyChanged += VotingOptionPropertyChanged;
                        voting.VotingOptions.Add(option);
                    }

                    // Option descriptions are refreshed only when the template supplied options;
                    // with a null list the item keeps the empty collection created above.
                    voting.UpdateOptionChooseDesc();
                }

                // The adaptations run on voting after its copied options and badge settings are in
                // place, and VotingOptionChanged is then called on the resulting option set.
                AutoAdaptVotingOptionFromTemplate(voting);
                AutoAdaptBadgeOptionFromTemplate(voting);

                voting.VotingOptionChanged();

                // When abstentions go to one specific choice, the selected option is the one whose
                // Index equals AllocateAbstainVoteIndex: with index 2 and options indexed 1, 2 and
                // 3, the second option is selected; with no match the selection becomes null, and
                // two options sharing the index make SingleOrDefault throw.
                if (voting.AllocateAbstainVoteIndex.HasValue)
                {
                    if (voting.AllocateAbstainOption == AllocateAbstainOption.AllocateAbstainToSpecificChoice)
                    {
                        voting.SelectedVotingOption =
                            voting.VotingOptions.SingleOrDefault(y => y.Index == voting.AllocateAbstainVoteIndex);
                    }
                }

                // The voting timer is copied field by field into a new object, so later timer
                // changes on the item leave the template's object alone; without a template timer
                // a default VotingAgendaTimeSettings is created, so voting has one after either
                // branch.
                if (template.VotingAgendaTimeSetting != null)
                {
                    var cs = template.VotingAgendaTimeSetting;
                    voting.VotingAgendaTimeSetting = new VotingAgendaTimeSettings()
                    {
                        IsEnabled = cs.IsEnabled,
                        SpeechTime = cs.SpeechTime,
                        WarningTime = cs.WarningTime,
                        AutoSwitchOff = cs.AutoSwitchOff,
                        IncludeChairman = cs.IncludeChairman,
                        CanGoNegative = cs.CanGoNegative,
                        SpeechTimeUsed = cs.SpeechTimeUsed,
                        ResetAfterTurnOff = cs.ResetAfterTurnOff,
                        CountDown = cs.CountDown,
                        IsRunning = cs.IsRunning,
                        TotalSpeechTimeUsed = cs.TotalSpeechTimeUsed,
                        HasBeenDisabled = cs.HasBeenDisabled,
                        IsDifferent = cs.IsDifferent
                    };
                }
                else
                {
                    voting.VotingAgendaTimeSetting = new VotingAgendaTimeSettings();
                }

                // The back-reference is set after both branches, so the copied and the default
                // timer both point to this item.
                voting.VotingAgendaTimeSetting.VotingAgendaItem = voting;

                // Unlike the voting timer, the agenda speech time settings keep their current
                // object when the template has none.
                if (template.AgendaItemSpeechTimeSettings != null)
                {
                    var cs = template.AgendaItemSpeechTimeSettings;
                    voting.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings()
                    {
                        AgendaItem = voting,
                        IsEnabled = cs.IsEnabled,
                        SpeechTime = cs.SpeechTime,
                        WarningTime = cs.WarningTime,
                        AutoSwitchOff = cs.AutoSwitchOff,
                        IncludeChairman = cs.IncludeChairman,
                        CanGoNegative = cs.CanGoNegative,
                        SpeechTimeUsed = cs.SpeechTimeUsed,
                        ResetAfterTurnOff = cs.ResetAfterTurnOff,
                        CountDown = cs.CountDown,
                        IsRunning = cs.IsRunning,
                        TotalSpeechTimeUsed = cs.TotalSpeechTimeUsed,
                        HasBeenDisabled = cs.HasBeenDisabled,
                        IsDifferent = cs.IsDifferent
                    };
                }

                // Handlers are attached again only after all copies; removing each timer handler
                // before adding it keeps a handler that is already present from being added a
                // second time.
                voting.PropertyChanged += VotingAgendaItem_PropertyChanged;
                if (voting.AgendaItemSpeechTimeSettings != null)
                {
                    voting.AgendaItemSpeechTimeSettings.PropertyChanged -= AgendaItemSpeechTimeSettings_PropertyChanged;
                    voting.AgendaItemSpeechTimeSettings.PropertyChanged += AgendaItemSpeechTimeSettings_PropertyChanged;
                }
                if (voting.VotingAgendaTimeSetting != null)
                {
                    voting.VotingAgendaTimeSetting.PropertyChanged -= AgendaItemSpeechTimeSettings_PropertyChanged;
                    voting.VotingAgendaTimeSetting.PropertyChanged += AgendaItemSpeechTimeSettings_PropertyChanged;
                }

                // This assignment comes after the handlers are attached again, so unlike the
                // copies above it can reach VotingAgendaItem_PropertyChanged.
                voting.VotingTemplateTitle = template.Title;
            }
        }

        #region Async Events

        /// <summary>
        /// Called when a new agenda item was created by another client.
        /// </summary>
        /// <param name="agendaItemId">Agenda item identifier.</param>
        public void OnAddedAgendaItemReturn(int agendaItemId)
        {
            // Invoke runs the body on the UI thread and blocks the caller until it finishes,
            // including the synchronous service call inside; the other agenda notices use
            // BeginInvoke and return at once.
            UIDispatcher.Invoke(() =>
            {
                try
                {
                    if (OpenedMeeting != null && OpenedMeeting.Agenda != null)
                    {
                        // Only the operator and signage applications insert the new item; other
                        // modes skip it but still reach OnAgendaItemChangeEnd below.
                        if (this.ViewModel.AppMod == ApplicationMode.OperatorApp || this.ViewModel.AppMod == ApplicationMode.SignageApp)
                        {
                            // The item is fetched again from the service by id, then linked to the
                            // local agenda object and given its advanced speech timer template,
                            // read synchronously for the logged-in room.
                            var agendaitem = Service<ICoCoSService>.Use(s => s.GetAgendaItem(this.OpenedMeeting.Id, agendaItemId));

                            agendaitem.Agenda = this.OpenedMeeting.Agenda;
                            agendaitem.LoadSelectedAdvancedSpeechTimerTemplate(this.ViewModel.AdvancedSpeechTimer.GetTemplatesSync(), this.ViewModel.RoomData.LoggedInRoomId);

                            // Sequence is 1-based and the integer cast drops any fraction:
                            // Sequence 3 gives index 2 and 2.5 gives index 1; an index beyond the
                            // list's count makes Insert throw, and the catch below logs it.
                            int nSequence = ((int)agendaitem.Sequence) - 1;

                            if (agendaitem.Parent == null)
                            {
                                this.OpenedMeeting.Agenda.AgendaItems.Insert(nSequence, agendaitem);
                            }
                            else
                            {
                                // A child item is placed under the matching local parent, which
                                // also replaces the parent object that came with the service's
                                // copy.
                                var parent = this.GetAgendaItem(agendaitem.Parent.Id, this.OpenedMeeting.Agenda.AgendaItems);
                                agendaitem.Parent = parent;
                                parent.Children.Insert(nSequence, agendaitem);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "OnAddedAgendaItemReturn error");
                }

                // This runs after the try and catch, so it is called even when no meeting is open,
                // the mode is skipped or the insert failed.
                OnAgendaItemChangeEnd();
            });
        }

        /// <summary>
        /// Called when a opened agenda item change update from another client.
        /// </summary>
        /// <param name="agendaItemId">Agenda item identifier.</param>
        public void OnUpdatedAgendaItemReturn(int agendaItemId)
        {
            // The async lambda is wrapped in an Action, so BeginInvoke does not wait for the
            // awaited service call; after the await the body continues on the dispatcher's thread,
            // and exceptions from the service or the copy end in the catch below.
            UIDispatcher.BeginInvoke(new System.Action(async () =>
            {
                try
                {
                    // Without an open agenda the notice is dropped before any service call.
                    if (OpenedMeeting == null || OpenedMeeting.Agenda == null || OpenedMeeting.Agenda.AgendaItems == null)
                    {
                        return;
                    }

                    var authetic = await Service<ICoCoSService>.UseAsync(async s => await s.GetAgendaItemAsync(this.OpenedMeeting.Id, agendaItemId));

                    // The local instance is looked up by the id the service returned; if it is not
                    // in the open tree nothing changes and OnAgendaItemChangeEnd is not called.
                    var ai = this.GetAgendaItem(authetic.Id, this.OpenedMeeting.Agenda.AgendaItems);

                    if (ai != null)
                    {
                        ai.Title = authetic.Title;
                        ai.Description = authetic.Description;
                        // Speech time settings are copied into the existing object rather than
                        // replaced; a missing advanced timer template id is passed on as
                        // Guid.Empty.
                        ai.AgendaItemSpeechTimeSettings.Copy(authetic.AgendaItemSpeechTimeSettings);
                        ai.SequenceString = authetic.SequenceString;
                        ai.UpdateSelectedAdvancedSpeechTimerTemplate(authetic.AdvancedSpeechTimerTemplateId ?? Guid.Empty);

                        // Voting fields are patched only when both the service's copy and the
                        // local item are VotingAgendaItem; a local item of another type is left
                        // with the common fields only.
                        if (authetic is VotingAgendaItem)
                        {
                            var iai = ai as VotingAgendaItem;
                            var ia = authetic as VotingAgendaItem;

                            if (iai != null)
                            {
                                //Update Voting Agenda Item
                                iai.PropertyChanged -= VotingAgendaItem_PropertyChanged;
                                // The item handler and both timer handlers are detached for the
                                // duration of the copy and attached again at the end, so the field
                                // assignments below do not reach them.
                                if (iai.AgendaItemSpeechTimeSettings != null)
                                {
                                    iai.AgendaItemSpeechTimeSettings.PropertyChanged -= AgendaItemSpeechTimeSettings_PropertyChanged;
                                }
                                if (iai.VotingAgendaTimeSetting != null)
                                {
                                    iai.VotingAgendaTimeSetting.PropertyChanged -= AgendaItemSpeechTimeSettings_PropertyChanged;
                                }

                                iai.VotingTemplateTitle = ia.VotingTemplateTitle;

                                iai.IsPrint = ia.IsPrint;
                                iai.IsVotingWithPin = ia.IsVotingWithPin;

                                // The option list is taken over from the service's copy; each
                                // option's VotingAgendaItems is cleared so it holds only the local
                                // item, and VotingOptionPropertyChanged is attached to every
                                // option in the new list.
                                iai.NrOfVotingOption = ia.NrOfVotingOption;
                                iai.VotingOptions = ia.VotingOptions;

                                for (int i = 0; i < iai.VotingOptions.Count; i++)
                                {
                                    var item = iai.VotingOptions[i];
                                    item.VotingAgendaItems.Clear();
                                    item.VotingAgendaItems.Add(iai);

                                    item.PropertyChanged += VotingOptionPropertyChanged;
                                }

                                iai.UpdateOptionChooseDesc();

                                // The service's voting timer object replaces the local one and is
                                // pointed back at the local item, not at the service's copy.
                                iai.VotingAgendaTimeSetting = ia.VotingAgendaTimeSetting;
                                iai.VotingAgendaTimeSetting.VotingAgendaItem = iai;

                                iai.SeeIndividualVoteResultOption = ia.SeeIndividualVoteResultOption;
                                iai.SeeOverallVoteResultOption = ia.SeeOverallVoteResultOption;

                                iai.IsOperatorIndicate = ia.IsOperatorIndicate;
                                iai.IsSignageIndicate = ia.IsSignageIndicate;
                                iai.VotePanelIndicateChoice = ia.VotePanelIndicateChoice;

                                iai.IsCorrection = ia.IsCorrection;
                                iai.IsOutcomeEnable = ia.IsOutcomeEnable;

                                iai.PassMsg = ia.PassMsg;
                                iai.HungMsg = ia.HungMsg;
                                iai.FailMsg = ia.FailMsg;

                                iai.WithBadge = ia.WithBadge;
                                iai.BadgeOption = ia.BadgeOption;

                                iai.IsQuorumEnable = ia.IsQuorumEnable;
                                iai.IsQuorumAbsolute = ia.IsQuorumAbsolute;
                                iai.QuorumValue = ia.QuorumValue;
                                iai.QuorumDeterminedBy = ia.QuorumDeterminedBy;
                                iai.IsEnableQuorumMsg = ia.IsEnableQuorumMsg;
                                iai.QuorumFailedMsg = ia.QuorumFailedMsg;

                                iai.IsMajorityEnable = ia.IsMajorityEnable;
                                iai.IsMajorityAbsolute = ia.IsMajorityAbsolute;

                                iai.MajorityValue = ia.MajorityValue;
                                iai.MajorityOption = ia.MajorityOption;

                                iai.HungVoteSetting = ia.HungVoteSetting;

                                iai.AllocateAbstainOption = ia.AllocateAbstainOption;
                                iai.AllocateAbstainVoteIndex = ia.AllocateAbstainVoteIndex;
                                iai.IsVotingChoiceNumber = ia.IsVotingChoiceNumber;

                                iai.IsMultipleSelectionEnabled = ia.IsMultipleSelectionEnabled;
                                iai.MultipleSelectionNumber = ia.MultipleSelectionNumber;

                                iai.IsUnanimous = ia.IsUnanimous;
                                iai.IsIncludingVotingWeight = ia.IsIncludingVotingWeight;
                                iai.IsReLoginBeforeVote = ia.IsReLoginBeforeVote;

                                // The abstain target is selected as in
                                // UpdateVotingAgendaItemFromTemplate: with
                                // AllocateAbstainToSpecificChoice and index 1, the option with
                                // Index 1 becomes SelectedVotingOption, or null when none matches.
                                if (iai.AllocateAbstainVoteIndex.HasValue)
                                {
                                    if (iai.AllocateAbstainOption == AllocateAbstainOption.AllocateAbstainToSpecificChoice)
                                    {
                                        iai.SelectedVotingOption =
                                            iai.VotingOptions.SingleOrDefault(
                                                y => y.Index == iai.AllocateAbstainVoteIndex);
                                    }
                                }

                                // Vote state, details and result are taken from the service last,
                                // after all settings are in place.
                                iai.VoteState = ia.VoteState;
                                iai.VotingDetails = ia.VotingDetails;
                                iai.VotingAgendaItemResult = ia.VotingAgendaItemResult;

                                // The handlers are restored; removing each timer handler before
                                // adding it keeps an existing subscription from being doubled.
                                iai.PropertyChanged += VotingAgendaItem_PropertyChanged;
                                if (iai.AgendaItemSpeechTimeSettings != null)
                                {
                                    iai.AgendaItemSpeechTimeSettings.PropertyChanged -= AgendaItemSpeechTimeSettings_PropertyChanged;
                                    iai.AgendaItemSpeechTimeSettings.PropertyChanged += AgendaItemSpeechTimeSettings_PropertyChanged;
                                }
                                if (iai.VotingAgendaTimeSetting != null)
                                {
                                    iai.VotingAgendaTimeSetting.PropertyChanged -= AgendaItemSpeechTimeSettings_PropertyChanged;
                                    iai.VotingAgendaTimeSetting.PropertyChanged += AgendaItemSpeechTimeSettings_PropertyChanged;
                                }
                            }
                        }

                        // When the updated item is the active one, the agenda raises its
                        // active-item change so listeners on the active item see the new values.
                        var activeAgendaItem = this.OpenedMeeting.Agenda.ActiveAgendaItem;

                        if (activeAgendaItem != null
                                       && activeAgendaItem.Id == ai.Id)
                        {
                            this.OpenedMeeting.Agenda.RaiseActiveAgendaItemChanged();
                        }

                        // HasChanged is cleared because the item now holds the service's values;
                        // this and OnAgendaItemChangeEnd run only for an item found in the tree.
                        ai.HasChanged = false;
                        OnAgendaItemChangeEnd();
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }));
        }

        /// <summary>
        /// Called when an agenda item was deleted by another client.
        /// </summary>
        /// <param name="Id">Agenda item identifier.</param>
        public void OnAgendaItemDeletedReturn(int Id)
        {
            UIDispatcher.BeginInvoke(new System.Action(() =>
            {
                // If no meeting or agenda is open, the notice is ignored. An unknown id returns
                // without calling OnAgendaItemChangeEnd.
                if (OpenedMeeting == null || OpenedMeeting.Agenda == null || OpenedMeeting.Agenda.AgendaItems == null)
                {
                    return;
                }

                var deleteditem = this.GetAgendaItem(Id, this.OpenedMeeting.Agenda.AgendaItems);

                if (deleteditem == null)
                {
                    return;
                }

                // An active item is cleared from the agenda before removal, and for a voting item
                // the active voting item too, so neither property keeps pointing at the removed
                // object.
                if (deleteditem.IsActive)
                {
                    this.OpenedMeeting.Agenda.ActiveAgendaItem = null;
                    if (deleteditem is VotingAgendaItem)
                    {
                        this.OpenedMeeting.Agenda.ActiveVotingAgendaItem = null;
                    }
                }

                // A child is removed from its parent's Children and a top-level item from the
                // agenda list; the Document then receives the deleted id.
                var parent = deleteditem.Parent;

                if (parent != null)
                {
                    parent.Children.Remove(deleteditem);
                }
                else
                {
                    this.OpenedMeeting.Agenda.AgendaItems.Remove(deleteditem);
                }

                ViewModel.Document.HandleAgendaItemDeleted(Id);

                OnAgendaItemChangeEnd();
            }));
        }

        /// <summary>
        /// Called when an agenda item level change was update from another client.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public event AgendaItemLevelUpReturnHandler AgendaItemLevelUpReturn;
        /// <summary>
        /// Level and move notices are not moved to the UI thread here; the event is raised on the
        /// calling thread only when a subscriber exists, and nothing happens otherwise.
        /// </summary>
        public void OnAgendaItemLevelUpReturn(int id)
        {
            if (AgendaItemLevelUpReturn != null)
            {
                AgendaItemLevelUpReturn(id);
            }
        }

        /// <summary>
        /// Called when an agenda item level change was update from another client.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public event AgendaItemLevelDownReturnHandler AgendaItemLevelDownReturn;
        /// <summary>
        /// Forwards the id to AgendaItemLevelDownReturn subscribers on the calling thread, if there
        /// are any.
        /// </summary>
        public void OnAgendaItemLevelDownReturn(int id)
        {
            if (AgendaItemLevelDownReturn != null)
            {
                AgendaItemLevelDownReturn(id);
            }
        }

        /// <summary>
        /// Called when an agenda item sequence change was update from another client.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public event AgendaItemMoveDownReturnHandler AgendaItemMoveDownReturn;
        /// <summary>
        /// Forwards the id to AgendaItemMoveDownReturn subscribers, if any, without going through
        /// UIDispatcher.
        /// </summary>
        public void OnAgendaItemMoveDownReturn(int id)
        {
            if (AgendaItemMoveDownReturn != null)
            {
                AgendaItemMoveDownReturn(id);
            }
        }

        /// <summary>
        /// Called when an agenda item sequence change was update from another client.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public event AgendaItemMoveUpReturnHandler AgendaItemMoveUpReturn;
        /// <summary>
        /// Forwards the id to AgendaItemMoveUpReturn subscribers, if any, on the thread that
        /// delivered the notice.
        /// </summary>
        public void OnAgendaItemMoveUpReturn(int id)
        {
            if (AgendaItemMoveUpReturn != null)
            {
                AgendaItemMoveUpReturn(id);
            }
        }

        #region Group Voting

        /// <summary>
        /// Handles removal of every agenda item of a meeting: the whole list is cleared, both
        /// active item references are reset, and Document.HandleAgendaItemDeleted receives null in
        /// place of a single id.
        /// </summary>
        public void OnAllAgendaItemDeletedReturn(int meetingId)
        {
            UIDispatcher.BeginInvoke(new System.Action(() =>
            {
                // Notices for another meeting, or while no meeting is open, are ignored.
                if (this.OpenedMeeting == null || this.OpenedMeeting.Id != meetingId) { return; }
                this.OpenedMeeting.Agenda.AgendaItems.Clear();
                this.OpenedMeeting.Agenda.ActiveAgendaItem = null;
                this.OpenedMeeting.Agenda.ActiveVotingAgendaItem = null;
                this.ViewModel.Document.HandleAgendaItemDeleted(null);
                OnAgendaItemChangeEnd();
            }));
        }

        /// <summary>
        /// This method will trigger the update of the Sequence (user friendly numbering) of the Agenda Items in the app.
        /// </summary>
        public void OnRelatedChangesByDeleteReturn(Dictionary<int, KeyValuePair<string, decimal>> dictionary)
        {
            // Each dictionary entry maps an agenda item id to its new sequence string and decimal
            // sequence; for example 7 → ("3", 3) sets item 7's Sequence to 3 and SequenceString to
            // "3". Nothing happens without an open meeting and agenda, and OnAgendaItemChangeEnd
            // is not called here.
            UIDispatcher.BeginInvoke(new System.Action(() =>
            {
                if (OpenedMeeting != null && OpenedMeeting.Agenda != null)
                {
                    for (int i = 0; i < dictionary.Count; i++)
                    {
                        int id = dictionary.ElementAt(i).Key;
                        KeyValuePair<string, decimal> value = dictionary.ElementAt(i).Value;
                        var sequenceString = value.Key;
                        var sequnceDecimal = value.Value;

                        AgendaItem item = GetAgendaItem(id, OpenedMeeting.Agenda.AgendaItems);
                        if (item == null) { return; }
                        item.Sequence = sequnceDecimal;
                        item.SequenceString = sequenceString;
                    }
                }
            }));
        }

        #endregion

        /// <summary>
        /// Called when an agenda activation was update from another client.
        /// </summary>
        /// <param name="mode">Mode.</param>
        public event HideAgendaTypeHandler HideAgendaType;
        /// <summary>
        /// Raises HideAgendaType with the mode only when a subscriber exists; being protected, it
        /// is called from this class or derived ones.
        /// </summary>
        protected void OnHideAgendaType(string mode)
        {
            if (HideAgendaType != null)
            {
                HideAgendaType(mode);
            }
        }

        #endregion

        #region History

        public event OverallSpeechTimeChangedHandler OverallSpeechTimeChanged;
        protected void OnOverallSpeechTimeChanged()
        {
            // The null-conditional invoke makes this a no-op when nothing is subscribed.
            OverallSpeechTimeChanged?.Invoke();
        }

        #endregion

        /// <summary>
        /// Recalculates the number of meeting users with voting right.
        /// </summary>
        /// <param name="mu">Mu.</param>
        /// <param name="muWithVR">Mu with vr.</param>
        public void UpdateNumberOfDelegatesWithVotingRight(int mu, int muWithVR)
        {
            // The counts are stored first, then the tooltip is built from two localized labels:
            // with mu 12 and muWithVR 9 the text is the present label, " 12 / ", the voting right
            // label, then " 9 ".
            NumberOfMeetingUsers = mu;
            MeetingUsersWithVotingRight = muWithVR;

            var presentLabel = "";
            var votingRightLabel = "";

            // The labels are resolved by key through WPFLocalizeExtension each time this runs, so
            // the tooltip uses the language active at that moment.
            new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:PresentMeetingUser").ResolveLocalizedValue(out presentLabel);
            new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:PresentMeetingUserWithVotingRight").ResolveLocalizedValue(out votingRightLabel);

            NumberOfMeetingUsersToolTip = String.Format(presentLabel+ " {0} / "+votingRightLabel+" {1} ", mu, muWithVR);
        }

        /// <summary>
        /// Sets the current volume for microphone.
        /// </summary>
        /// <param name="volume">Volume.</param>
        public void SetCurrentVolume(int volume)
        {
            try
            {
                // Any failure of the service call is logged and swallowed, so the caller gets no
                // signal that the volume was not set.
                Service<ICoCoSService>.Use(s => s.SetCurrentVolume(volume));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Gets the current microphone volume.
        /// </summary>
        public void GetCurrentVolume()
        {
            try
            {
                var result = Service<ICoCoSService>.Use(s => s.GetCurrentVolume());
                // A non-Ok result falls back to the microphone's default volume, and
                // GetDefaultVolume runs before DefaultVolume is read; on an exception
                // CurrentVolume keeps its previous value.
                if (result.State == ProcessorState.Ok)
                {
                    this.CurrentVolume = result.Item;
                }
                else
                {
                    this.ViewModel.Microphone.GetDefaultVolume();
                    this.CurrentVolume = this.ViewModel.Microphone.DefaultVolume;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Adds the user to opened meeting.
        /// </summary>
        /// <returns><c>true</c>, if user to opened meeting was added, <c>false</c> otherwise.</returns>
        /// <param name="userIds">User identifiers.</param>
        public bool AddUserToOpenedMeeting(ObservableCollection<int> userIds)
        {
            // Returns true only for a ProcessorState.Ok result; there is no catch, so service
            // errors reach the caller, and an open meeting is required because its Id is read
            // inside the call.
            return Service<ICoCoSService>.Use(s => s.AddUsersToMeeting(this.OpenedMeeting.Id, userIds).State == ProcessorState.Ok);
        }

        /// <summary>
        /// Removes the meeting user from the seat.
        /// </summary>
        /// <returns><c>true</c>, if meeting user from seat was removed, <c>false</c> otherwise.</returns>
        /// <param name="seat">Seat.</param>
        public bool RemoveMeetingUserFromSeat(Seat seat)
        {
            try
            {
                // False is returned for a null seat, a seat without a number, a non-Ok state or an
                // exception, which is logged rather than thrown.
                if (seat != null)
                {
                    if (seat.Number != null)
                    {
                        return Service<ICoCoSService>.Use(s => s.RemoveMeetingUserFromSeat(this.OpenedMeeting.Id, seat.Number.Value).State == ProcessorState.Ok);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Removes the meeting user from meeting group.
        /// </summary>
        /// <returns><c>true</c>, if meeting user from meeting group was removed, <c>false</c> otherwise.</returns>
        /// <param name="meetingUserMeetingGroupIds">Meeting user meeting group identifiers.</param>
        public bool RemoveMeetingUserFromMeetingGroup(ObservableCollection<KeyValuePair<int, int>> meetingUserMeetingGroupIds)
        {
            // The id pairs are passed to the service as given; the result is true only for
            // ProcessorState.Ok, and exceptions are not caught here.
            return Service<ICoCoSService>.Use(s => s.RemoveMeetingUserFromMeetingGroup(this.OpenedMeeting.Id, meetingUserMeetingGroupIds).State == ProcessorState.Ok);
        }

        /// <summary>
        /// Removes the groups from opened meeting.
        /// </summary>
        /// <returns><c>true</c>, if groups from opened meeting were removed, <c>false</c> otherwise.</returns>
        /// <param name="groupIds">Group identifiers.</param>
        public bool RemoveGroupsFromOpenedMeeting(ObservableCollection<int> groupIds)
        {
            // Like AddUserToOpenedMeeting, this needs an open meeting and lets service exceptions
            // reach the caller; true means the service reported ProcessorState.Ok.
            return Service<ICoCoSService>.Use(s => s.RemoveGroupsFromMeeting(this.OpenedMeeting.Id, groupIds).State == ProcessorState.Ok);
        }
    }
}
