/*
 * Loads meetings and their related data from the conference service into the view model, and keeps
 * change handlers attached to the agenda tree of the opened meeting. The list methods fill or
 * return meeting collections and log failures. LoadMeetingById is the main path: it stops the
 * timers of the meeting it replaces and fetches the new one inside a single service call. Inside
 * that call it trims and wires the agenda, pushes speech time settings onto users, seats and
 * groups, and pulls timer, screen and voting state from the server. IsMeetingLoading is true for
 * the whole load, and Children_CollectionChanged skips its work while it is set. The handler
 * registration methods walk agenda items recursively, so each item and each nested child gets the
 * same subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Services.EventPublisher;
using CoConServiceApiClient.Api;
using CoConServiceApiClient.Model;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using SeatPriorityChanged = SolnoRia.ClientFramework.Services.EventPublisher.SeatPriorityChanged;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingDataVm : ViewModelBase        
    , IHandle<SeatPriorityTemporaryChanged>
        , IHandle<SeatMicrophoneStateChanged>
        , IHandle<SeatPriorityChanged>
    {
        #region Methods

        /// <summary>
        /// Returns the cached Meetings collection without a server call while the room's conference
        /// is in the MeetingActivated state. Otherwise it replaces that collection with the room's
        /// pick list for the given date range.
        /// </summary>
        public ObservableCollection<Meeting> GetMeetings(DateTime FromDate, DateTime UntilDate)
        {
            try
            {

              
                // While a meeting is activated, the meeting list is not reloaded and callers get
                // whatever Meetings already held.
                if (ConferenceInRoomState != ConferenceStatus.MeetingActivated)
                {
              
                    Meetings = SolnoRia.ClientFramework.Extensions.Service<ICoCoSService>.Use(
                        service =>
                            service.GetMeetingPickList(ViewModel.RoomData.LoggedInRoomId, MeetingFilter.IncludeAllMeetings, FromDate, UntilDate));
                }
                return Meetings;

            }
            catch (Exception ex)
            {
                // If the fetch fails, Meetings is left as it was and returned below, so callers
                // cannot tell a failure from an unchanged list.
                logger.Error(ex, ex.Message);
            }
            return Meetings;
        }
        /// <summary>
        /// This call has no catch, so service exceptions reach the awaiting caller. It asks for
        /// allocated and unallocated meetings over the widest DateTime range and does not update
        /// Meetings.
        /// </summary>
        public async Task<ICollection<Meeting>> GetAllMeetingsAsync()
        {
            return await Extensions.Service<ICoCoSService>
                .UseAsync(async service =>
                    await service.GetMeetingPickListAsync(ViewModel.RoomData.LoggedInRoomId, MeetingFilter.IncludeAllocatedMeeting | MeetingFilter.IncludeUnallocatedMeetings,
                        DateTime.MinValue, System.DateTime.MaxValue));
        }

        /// <summary>
        /// Unlike GetMeetings, this method fetches even when a meeting is activated.
        /// </summary>
        public ObservableCollection<Meeting> RefreshAllMeetings(DateTime fromDate, DateTime unitilDate)
        {
            try
            {
                Meetings = SolnoRia.ClientFramework.Extensions.Service<ICoCoSService>.Use(
                        service =>
                            service.GetMeetingPickList(ViewModel.RoomData.LoggedInRoomId, MeetingFilter.IncludeAllMeetings, fromDate, unitilDate));
                return Meetings;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                // On failure it returns a new empty collection, but Meetings keeps its earlier
                // value.
                return new ObservableCollection<Meeting>();
            }
        }
        /// <summary>
        /// Fills TemplateMeetings with the room's template meetings over the full DateTime range.
        /// If the call fails, TemplateMeetings keeps its previous value.
        /// </summary>
        public void GetTemplateMeetings()
        {

            try
            {
                TemplateMeetings = SolnoRia.ClientFramework.Extensions.Service<ICoCoSService>.Use(
                    service =>service.GetMeetingPickList(ViewModel.RoomData.LoggedInRoomId, MeetingFilter.IncludeTemplateMeetings, DateTime.MinValue, DateTime.MaxValue));
                return;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get templatemeetings");
            }
        }


        public async Task<ICollection<MeetingInfo>> GetMeetingsByStateAsync(MeetingStateInfo.StateEnum state)
        {
            try
            {
                // The server filters by the enum member's name, so a value such as
                // StateEnum.Running is sent as the text "Running".
                return await ViewModel.MeetingsApi.MeetingsGetMeetingsByStateAsync(state.ToString());
            }
            catch (Exception e)
            {
                logger.Error(e);
                // Errors are logged and become an empty list, so callers never receive null from
                // this method.
                return new List<MeetingInfo>();
            }
        }

        public ICollection<MeetingInfo> GetMeetingsByState(MeetingStateInfo.StateEnum state)
        {
            try
            {
                // This is the synchronous version of GetMeetingsByStateAsync, with the same
                // empty-list result on failure.
                return ViewModel.MeetingsApi.MeetingsGetMeetingsByState(state.ToString());
            }
            catch (Exception e)
            {
                logger.Error(e);
                return new List<MeetingInfo>();
            }
        }

        /// <summary>
        /// To unload opened meeting
        /// </summary>
        internal void UnloadOpenedMeeting()
        {
            // The reference is cleared before the collection, so the meeting graph can be
            // reclaimed. Any failure in FlushMemory is swallowed because unloading must not fail
            // over it.
            OpenedMeeting = null;
            try
            {
                FlushMemory();
            }
            catch (Exception)
            {
                // ignored
            }
        }
        
        /// <summary>
        /// To release garbage memory
        /// </summary>
        public void FlushMemory()
        {
            // A full collection runs first, and finalizers are then awaited, so objects freed by
            // finalizers count as released before the working set is trimmed.
            System.GC.Collect();

            // Wait until all finalizers have been called so
            // that the finalized objects are counted in the statistics.
            System.GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // On NT-based Windows, passing -1 for both sizes to the Win32
                // SetProcessWorkingSetSize asks the system to trim this process's working set.
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        /// <summary>
        /// LoadPreparedMeetingForMeetingManager
        /// </summary>
        /// <param name="selectedMeeting"></param>
        internal void LoadPreparedMeetingForMeetingManager(Meeting selectedMeeting)
        {
            try
            {
                // A meeting that is still open is put back to MeetingStatus.New on the server
                // before it is replaced, so it does not stay in the Editing state.
                if (OpenedMeeting != null)
                {
                    Extensions.Service<ICoCoSService>.Use(service => service.SetMeetingState(
                        OpenedMeeting.Id, MeetingStatus.New));
                    OpenedMeeting = null;
                }

                // The master room synoptic is loaded before the meeting, because LoadMeetingById
                // couples the meeting with the room's current synoptic.
                ViewModel.RoomData.LoadMasterRoomSynoptic();

                LoadMeetingById(selectedMeeting.Id);

                if (OpenedMeeting != null && OpenedMeeting.DefaultLanguageId != 0)
                {
                    // SingleOrDefault throws if two languages share the id; the catch below logs
                    // that and the remaining steps are skipped.
                    var meetingDefaultLanguage = ViewModel.Translate.AllLanguages.SingleOrDefault(o => o.Id == OpenedMeeting.DefaultLanguageId);
                    if (meetingDefaultLanguage != null)
                        meetingDefaultLanguage.IsMeetingDefaultLanguage = true;
                }

                // This runs after LoadMeetingById, so the Editing state is set on the meeting that
                // was just opened.
                Extensions.Service<ICoCoSService>.Use(service => { service.SetMeetingState(OpenedMeeting.Id, MeetingStatus.Editing); });

                // The freshly loaded meeting matches the server, so it starts out marked as saved.
                OpenedMeeting.HasBeenSaved = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// LoadMeetingById
        /// </summary>
        /// <param name="meetingId">meetingId</param>
        public void LoadMeetingById(int meetingId)
        {
            try
            {
                // Id 0 loads nothing. The finally block still runs, so IsMeetingLoading ends up
                // false.
                if (meetingId == 0)
                    return;
#region stop all speechtimer
                // Timers of the meeting being replaced are cleaned up first, so user, group,
                // agenda, voting and meeting timers from the old meeting do not keep running.
                if (OpenedMeeting != null)
                {
                    //stop all meetingUser speechtimer if have  
                    if (OpenedMeeting.MeetingUsers != null)
                    {
                        foreach (MeetingUser mUser in OpenedMeeting.MeetingUsers)
                        {
                            if (mUser.SpeechTimer != null)
                            {
                                mUser.SpeechTimer.CleanUp();
                            }
                        }
                    }

                    //stop all meetingGroup speechtimer if have  
                    if (OpenedMeeting.MeetingGroups != null)
                    {
                        foreach (MeetingGroup mg in OpenedMeeting.MeetingGroups)
                        {
                            if (mg.SpeechTimer != null)
                            {
                                mg.SpeechTimer.CleanUp();
                            }
                        }
                    }

                    //stop all agendaitem speechtimer if have  
                    if (OpenedMeeting.Agenda != null)
                    {
                        // GetAllAgendaItems is given the agenda's items so that nested items are
                        // reached as well, and each voting item also has its separate voting timer
                        // cleaned up.
                        foreach (var item in GetAllAgendaItems(OpenedMeeting.Agenda.AgendaItems))
                        {
                            if (item.SpeechTimer != null)
                            {
                                item.SpeechTimer.CleanUp();
                            }
                            if ((item is VotingAgendaItem))
                            {
                                if ((item as VotingAgendaItem).VotingTimer != null)
                                {
                                    (item as VotingAgendaItem).VotingTimer.CleanUp();
                                }
                            }
                        }
                    }

                    //stop all meeting speechtimer if have  
                    if (OpenedMeeting.SpeechTimer != null)
                    {
                        OpenedMeeting.SpeechTimer.CleanUp();
                    }

                }
#endregion

                // While this flag is set, Children_CollectionChanged ignores agenda changes made
                // during loading, so they neither mark the meeting unsaved nor re-register
                // handlers.
                IsMeetingLoading = true;

                // The whole load runs inside one service use, and the same service instance
                // answers the screen, timer and voting queries further down.
                Extensions.Service<ICoCoSService>.Use(service =>
                {
                    // OpenedMeeting is assigned here, before the rest of the setup is done, so
                    // other code reading it during the load sees a meeting that is not finished
                    // yet.
                    OpenedMeeting = GetMeeting(meetingId);

                    if (OpenedMeeting.Agenda != null && OpenedMeeting.Agenda.AgendaItems != null)
                    {
                        // Only items without a ParentId are kept at the top level of the agenda.
                        // For example, items with ParentId null, 5 and null leave two top-level
                        // entries.
                        OpenedMeeting.Agenda.AgendaItems =
                            new ObservableCollection<AgendaItem>(
                                OpenedMeeting.Agenda.AgendaItems.Where(x => !x.ParentId.HasValue).ToList());

                        // The list of all agenda items is taken after the top level has been
                        // filtered, and the voting cleanup below works through it.
                        var allChildAgendaItems = GetAllAgendaItems();

                        //check the meeting agendaitem listening when meeting has activated agendaitem
                        if (OpenedMeeting.Agenda.ActiveAgendaItem != null)
                        {
                            // Load Current AgendaItem AdvancedSpeakTime Setting 
                            OpenedMeeting.Agenda.LoadCurrentAdvancedTimerItem();
                            // ApplyAdvancedSpeechTimers
                            if (OpenedMeeting.IsAdvancedSpeechTimerUsed)
                            {
                                // With advanced speech timers in use, timers for delegates and
                                // groups come from the settings of the current advanced timer
                                // item. Otherwise they come from the microphone module.
                                OpenedMeeting.ApplyDelegateAdvancedSpeechTimers(
                                    ViewModel.AdvancedSpeechTimer.GetDelegateAdvancedSpeechTimersSync(OpenedMeeting.Agenda
                                        .CurrentAdvancedTimerItemId));
                                OpenedMeeting.ApplyGroupAdvancedSpeechTimers(ViewModel.AdvancedSpeechTimer
                                    .GetGroupAdvancedSpeechTimersSync(OpenedMeeting.Agenda.CurrentAdvancedTimerItemId));
                            }
                            else
                            {
                                OpenedMeeting.ApplyMeetingUserSpeechTimers(ViewModel.Microphone.GetDelegateTimers());
                                OpenedMeeting.ApplyMeetingGroupSpeechTimers(ViewModel.Microphone.GetGroupTimers());
                            }
                        }

                        // fixed #14847
                        foreach (var votingAgenda in allChildAgendaItems.OfType<VotingAgendaItem>()
                            .Where(s => s.VotingAgendaItemResult != null && s.VotingAgendaItemResult.VotingOptionVoteDetails != null)
                            .Select(s => s.VotingAgendaItemResult)
                            .ToList())
                        {
                            // ToList takes a snapshot first, so detail entries with no
                            // VotingOption can be removed from the same collection without
                            // changing it while it is being enumerated.
                            votingAgenda.VotingOptionVoteDetails.Where(s => s.VotingOption == null)
                            .ToList()
                            .ForEach(s => votingAgenda.VotingOptionVoteDetails.Remove(s));
                        }

                        // The new request lecturer picture has been moved in async task, because it seems to cause a deadlock
                        GetLecturerPictures(OpenedMeeting.Agenda.AgendaItems.ToList());
                    }

                    // Check whether synopic is assigned for current the meeting room 
                    if (OpenedMeeting.MeetingRooms != null && OpenedMeeting.MeetingRooms.Count > 0)
                    {
                        // Only the first meeting room is checked. The meeting is coupled with the
                        // current room synoptic only when that room has at least one synoptic.
                        var meetingRoom = OpenedMeeting.MeetingRooms.First();


                        if (meetingRoom.Room != null && meetingRoom.Room.RoomSynoptics != null && meetingRoom.Room.RoomSynoptics.Count > 0)
                        {
                            CoupleMeetingWithSynoptic(OpenedMeeting, ViewModel.RoomData.CurrentRoomSynoptic);

                            // Seat speech times are filtered against the same current synoptic
                            // that the meeting was just coupled with.
                            FilterSeatSpeechTimes(ViewModel.RoomData.CurrentRoomSynoptic);
                        }
                    }

                        // A user without individual settings gets a copy of the meeting defaults
                        // with IsDifferent cleared. In both branches the user's seat timer, if the
                        // user has a seat, takes SpeechTime and SpeechTimeUsed from those
                        // settings.
                        foreach (var meetingUser in OpenedMeeting.MeetingUsers)
                        {
                            if (meetingUser.IndividualSpeechTimeSettings == null)
                            {
                                meetingUser.IndividualSpeechTimeSettings =
                                    OpenedMeeting.IndividualSpeechTimeSettings.CopyThisInstance();
                                if (meetingUser.Seat != null)
                                {
                                    meetingUser.Seat.SpeechTimer.SpeechTime = meetingUser.IndividualSpeechTimeSettings.SpeechTime;
                                }
                                if (meetingUser.Seat != null)
                                {
                                    meetingUser.Seat.SpeechTimer.SpeechTimeUsed = meetingUser.IndividualSpeechTimeSettings.SpeechTimeUsed;
                                }
                                meetingUser.IndividualSpeechTimeSettings.IsDifferent = false;
                            }
                            else
                            {
                                if (meetingUser.Seat != null)
                                {
                                    meetingUser.Seat.SpeechTimer.SpeechTime = meetingUser.IndividualSpeechTimeSettings.SpeechTime;
                                }
                                if (meetingUser.Seat != null)
                                {
                                    meetingUser.Seat.SpeechTimer.SpeechTimeUsed = meetingUser.IndividualSpeechTimeSettings.SpeechTimeUsed;
                                }
                            }
                        }

                        // Seat nodes with null or empty speech time settings get a single entry
                        // copied from the meeting's individual defaults. After that, the meeting's
                        // seat data is updated.
                        if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic != null)
                        {
                            foreach (var seatNode in ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic)
                            {
                                if (seatNode.SeatSpeechTimeSettings == null || seatNode.SeatSpeechTimeSettings.Count == 0)
                                    seatNode.SeatSpeechTimeSettings = new ObservableCollection<Service.SeatSpeechTimeSettings>() { OpenedMeeting.IndividualSpeechTimeSettings.CopyThisInstanceToSeatSpeechTimeSettings() };
                            }

                            UpdateMeetingSeatData(OpenedMeeting);
                        }

                    // Groups follow the same rule as users: missing settings are copied from the
                    // meeting's group defaults with IsDifferent cleared, and the group timer is
                    // synced from the settings either way.
                    foreach (var meetingGroup in OpenedMeeting.MeetingGroups)
                    {
                        if (meetingGroup.GroupSpeechTimeSettings == null)
                        {
                            meetingGroup.GroupSpeechTimeSettings = OpenedMeeting.GroupSpeechTimeSettings.CopyThisInstance();
                            meetingGroup.SpeechTimer.SpeechTime = meetingGroup.GroupSpeechTimeSettings.SpeechTime;
                            meetingGroup.SpeechTimer.SpeechTimeUsed = meetingGroup.GroupSpeechTimeSettings.SpeechTimeUsed;
                            meetingGroup.GroupSpeechTimeSettings.IsDifferent = false;
                        }
                        else
                        {
                            meetingGroup.SpeechTimer.SpeechTime = meetingGroup.GroupSpeechTimeSettings.SpeechTime;
                            meetingGroup.SpeechTimer.SpeechTimeUsed = meetingGroup.GroupSpeechTimeSettings.SpeechTimeUsed;
                        }
                    }

                    // Individual timing ends up enabled only if it was enabled and has not been
                    // disabled. For example, IsEnabled true with HasBeenDisabled true gives false.
                    OpenedMeeting.IndividualSpeechTimeSettings.IsEnabled =
                        OpenedMeeting.IndividualSpeechTimeSettings.IsEnabled &&
                        !OpenedMeeting.IndividualSpeechTimeSettings.HasBeenDisabled;
                    // Only the operator application reads screen parameters and the all-blanked
                    // flag from the server and applies them to screen control.
                    if (ViewModel.AppMod == ApplicationMode.OperatorApp)
                    {
                        ///operatorapp to get the screen control seting from server
                        var response = service.GetScreenParameters(new GetScreenParametersRequest());
                        ViewModel.ScreenControl.ApplyServerSideScreenParameters(response.GetScreenParametersResult, response.isAllScreenBlanked);
                    }
                    // The five timer switches are taken from the server on every load and
                    // overwrite any local values.
                    IsAllTimersEnabled = service.GetAllTimersState();
                    IsMeetingTimersEnabled = service.GetMeetingTimersState();
                    IsAgendaItemTimersEnabled = service.GetAgendaItemTimersState();
                    IsGroupTimersEnabled = service.GetGroupTimersState();
                    IsIndividualTimersEnabled = service.GetndividualTimersState();

                    ///added for judge agendaManager Current volume is display; otherwise throw exception - #14393             
                   ViewModel.MeetingData.GetCurrentVolume();
                    
                    // If meeting has been activated, check if we have any active or paused votings
                    if (ViewModel.MeetingData.OpenedMeeting.State == "Running")
                    {
                        // Voting status is asked for only when the meeting state is "Running". Any
                        // reported status other than started, stopped or paused leaves the voting
                        // module unchanged.
                        VotingStatus votingStatus = service.GetVotingStatus();

                        // ViewModel.Voting.ChangeVotingStatus is called only when the server
                        // reports VotingStarted, VotingStopped or VotingPaused.
                        if (votingStatus == VotingStatus.VotingStarted ||
                            votingStatus == VotingStatus.VotingStopped ||
                            votingStatus == VotingStatus.VotingPaused)
                        ViewModel.Voting.ChangeVotingStatus(votingStatus);
                    }

                    // Login states of all seats are refreshed after the meeting and seat data are
                    // in place.
                    ViewModel.RoomData.GetAllSeatLoginState();

                    // Marking the meeting as saved at the end means the setup done during the load
                    // does not count as unsaved edits.
                    OpenedMeeting.HasBeenSaved = true;
                });
            }
            catch (Exception ex)
            {
                // A failure anywhere in the load is only logged. OpenedMeeting may then already
                // point at the new, partly set up meeting.
                logger.Error(ex, ex.Message);
            }
            finally
            {
                // The loading flag is cleared on success, on failure and on the early return for
                // id 0.
                IsMeetingLoading = false;
            }
        }

        /// <summary>
        /// Each subscription is removed before it is added. Removing a handler that is not attached
        /// does nothing in C#, so calling this again on the same items still leaves one
        /// subscription per handler.
        /// </summary>
        public void AddVotingAgendaItemPropertyChangeHandler(ObservableCollection<AgendaItem> agendaItems)
        {
            foreach (var item in agendaItems)
            {
                if (item is VotingAgendaItem)
                {
                    // Voting items get handlers on the item, on both of their time settings (for
                    // timer updates and save state), and on each voting option.
                    var itemVoting = item as VotingAgendaItem;
                    itemVoting.PropertyChanged -= VotingAgendaItem_PropertyChanged;
                    itemVoting.PropertyChanged += VotingAgendaItem_PropertyChanged;
                    if (itemVoting.AgendaItemSpeechTimeSettings != null)
                    {
                        itemVoting.AgendaItemSpeechTimeSettings.PropertyChanged -= AgendaItemSpeechTimeSettings_PropertyChanged;
                        itemVoting.AgendaItemSpeechTimeSettings.PropertyChanged += AgendaItemSpeechTimeSettings_PropertyChanged;
                        item.AgendaItemSpeechTimeSettings.PropertyChanged -= MeetingSaveState_PropertyChanged;
                        item.AgendaItemSpeechTimeSettings.PropertyChanged += MeetingSaveState_PropertyChanged;
                    }
                    if (itemVoting.VotingAgendaTimeSetting != null)
                    {
                        itemVoting.VotingAgendaTimeSetting.PropertyChanged -= AgendaItemSpeechTimeSettings_PropertyChanged;
                        itemVoting.VotingAgendaTimeSetting.PropertyChanged += AgendaItemSpeechTimeSettings_PropertyChanged;
                        itemVoting.VotingAgendaTimeSetting.PropertyChanged -= MeetingSaveState_PropertyChanged;
                        itemVoting.VotingAgendaTimeSetting.PropertyChanged += MeetingSaveState_PropertyChanged;
                    }
                    if (itemVoting.VotingOptions != null)
                    {
                        foreach (var vote in itemVoting.VotingOptions)
                        {
                            vote.PropertyChanged -= VotingOptionPropertyChanged;
                            vote.PropertyChanged += VotingOptionPropertyChanged;
                        }
                    }
                }
                else if (item is LecturerAgendaItem)
                {
                    var itemLecturer = item as LecturerAgendaItem;

                    if (itemLecturer.Users == null)
                    {
                        // A lecturer item without users gets an empty collection, so additions to
                        // it can be watched for save state.
                        itemLecturer.Users = new ObservableCollection<User>();
                    }

                    itemLecturer.Users.CollectionChanged -= MeetingSaveState_Changed;
                    itemLecturer.Users.CollectionChanged += MeetingSaveState_Changed;
                }

                item.PropertyChanged -= AgendaItemPropertyChanged;
                item.PropertyChanged += AgendaItemPropertyChanged;

                if (item.AgendaItemSpeechTimeSettings != null)
                {
                    // The settings are given a reference back to their item, because
                    // AddAgendaItemSpeechTimeSettingChagnedHandle reads the item's type, timer and
                    // id through it.
                    item.AgendaItemSpeechTimeSettings.AgendaItem = (item);                    
                    item.AgendaItemSpeechTimeSettings.PropertyChanged -= AddAgendaItemSpeechTimeSettingChagnedHandle;
                    item.AgendaItemSpeechTimeSettings.PropertyChanged += AddAgendaItemSpeechTimeSettingChagnedHandle;
                }

                if (item.Children != null)
                {
                    // Watching Children lets agenda items added later be wired by
                    // Children_CollectionChanged. Non-empty child lists are handled recursively to
                    // any depth.
                    item.Children.CollectionChanged -= Children_CollectionChanged;
                    item.Children.CollectionChanged += Children_CollectionChanged;

                    if (item.Children.Count > 0)
                        AddVotingAgendaItemPropertyChangeHandler(item.Children);
                }
            }
        }

        /// <summary>
        /// AgendaItemSpeechTimeSettings property changed handler
        /// It only should happend in case of the AgendaItem is running 
        /// and admin change the speech time in agendamanager 
        /// it will apply the settings to all deletage and group who is speaking
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        private void AddAgendaItemSpeechTimeSettingChagnedHandle(object sender, PropertyChangedEventArgs e)
        {
            // The handler returns early for other sender types, for settings marked to ignore
            // changes, for settings with no item, and for voting items, which
            // AgendaItemSpeechTimeSettings_PropertyChanged handles instead.
            var ss = sender as AgendaItemSpeechTimeSettings;

            // These names change while timers run or are toggled, so they are not treated as
            // edits. A change to "SpeechTime" passes this filter, while "IsRunning" does not.
            string[] properties = { "SpeechTimeUsed", "IsRunning", "TotalSpeechTimeUsed", "HasBeenDisabled" };

            if (ss == null || ss.IgnorPropertyChanged
                || ss.AgendaItem == null
                || ss.AgendaItem is VotingAgendaItem
                || properties.Contains(e.PropertyName))
                return;

            //update speechTimeUsed 
            if (ss.AgendaItem.SpeechTimer != null)
            {
                // The live used time from the item's timer is copied into the settings first, so
                // the update sent next does not reset progress.
                ss.SpeechTimeUsed = ss.AgendaItem.SpeechTimer.SpeechTimeUsed;
            }

            // The item id, the settings id and the settings object are passed on, and
            // UpdateAgendaItemTimerSetting applies the change.
            UpdateAgendaItemTimerSetting(ss.AgendaItem.Id, ss.Id, ss);
        }

        /// <summary>
        /// Walks the same tree as AddVotingAgendaItemPropertyChangeHandler and detaches the voting,
        /// lecturer, item and children handlers, going into nested children recursively.
        /// </summary>
        public void RemoveVotingAgendaItemPropertyChangeHandler(ObservableCollection<AgendaItem> agendaItems)
        {
            foreach (var item in agendaItems)
            {
                if (item is VotingAgendaItem)
                {
                    var itemVoting = item as VotingAgendaItem;
                    itemVoting.PropertyChanged -= VotingAgendaItem_PropertyChanged;
                    if (itemVoting.AgendaItemSpeechTimeSettings != null)
                    {
                        itemVoting.AgendaItemSpeechTimeSettings.PropertyChanged -= AgendaItemSpeechTimeSettings_PropertyChanged;
                        item.AgendaItemSpeechTimeSettings.PropertyChanged -= MeetingSaveState_PropertyChanged;
                    }
                    if (itemVoting.VotingAgendaTimeSetting != null)
                    {
                        itemVoting.VotingAgendaTimeSetting.PropertyChanged -= AgendaItemSpeechTimeSettings_PropertyChanged;
                        itemVoting.VotingAgendaTimeSetting.PropertyChanged -= MeetingSaveState_PropertyChanged;
                    }
                    if (itemVoting.VotingOptions != null)
                    {
                        foreach (var vote in itemVoting.VotingOptions)
                        {
                            vote.PropertyChanged -= VotingOptionPropertyChanged;
                        }
                    }
                }
                else if (item is LecturerAgendaItem)
                {
                    var itemLecturer = item as LecturerAgendaItem;

                    if (itemLecturer.Users == null)
                    {
                        itemLecturer.Users = new ObservableCollection<User>();
                    }

                    itemLecturer.Users.CollectionChanged -= MeetingSaveState_Changed;
                }

                item.PropertyChanged -= AgendaItemPropertyChanged;
                if (item.Children != null)
                {
                    item.Children.CollectionChanged -= Children_CollectionChanged;
                    if (item.Children.Count > 0)
                        RemoveVotingAgendaItemPropertyChangeHandler(item.Children);
                }
            }
        }

        private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes made while a meeting is loading are ignored, so building the agenda neither
            // marks the meeting unsaved nor registers handlers again.
            if (IsMeetingLoading)
                return;

            if (OpenedMeeting != null)
            {
                // Any later change to a child list marks the opened meeting as not saved.
                OpenedMeeting.HasBeenSaved = false;
            }
            // Handlers are registered again over the whole changed collection. The remove-then-add
            // pattern keeps the items that were already wired from getting a second subscription.
            AddVotingAgendaItemPropertyChangeHandler(sender as ObservableCollection<AgendaItem>);
        }
        public void AgendaItemSpeechTimeSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runtime and bookkeeping properties are skipped, including "AgendaItem", which is
            // raised when the back-reference is set during registration.
            string[] properties = { "SpeechTimeUsed", "IsRunning", "TotalSpeechTimeUsed", "HasBeenDisabled", "AgendaItem" };
            if (properties.Contains(e.PropertyName))
                return;

            VotingAgendaItem agendItem = null;
            // Two settings types are accepted, and both lead to the voting item they belong to.
            // Settings of a non-voting item give null and the method returns.
            if (sender is AgendaItemSpeechTimeSettings)
            {
                var ss = (AgendaItemSpeechTimeSettings)sender;
                if (ss.IgnorPropertyChanged)
                    return;
                agendItem = ss.AgendaItem as VotingAgendaItem;
            }
            else if (sender is VotingAgendaTimeSettings)
            {
                var ss = (VotingAgendaTimeSettings)sender;
                if (ss.IgnorPropertyChanged)
                    return;
                agendItem = ss.VotingAgendaItem;
            }

            if (agendItem == null)
                return;

            // clear selected template title
            agendItem.VotingTemplateTitle = "";
            //base spweectimeSetting
            var ss1 = (SpeechTimeSettings)sender;

            //update speechTimeUsed 
            if (agendItem.SpeechTimer != null)
            {
                // As in the non-voting handler, the live used time is copied from the item's timer
                // before the update is sent.
                ss1.SpeechTimeUsed = agendItem.SpeechTimer.SpeechTimeUsed;
            }

            // The voting item's id, the settings id and the settings object go to
            // UpdateAgendaItemTimerSetting.
            UpdateAgendaItemTimerSetting(agendItem.Id, ss1.Id, ss1);
        }
        #endregion      
    }
}
