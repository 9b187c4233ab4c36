/*
 * Builds and edits the currently opened meeting on the client side. It creates a new meeting
 * filled with fixed defaults and configuration values, deletes meetings through the CoCoService
 * wrapper, and adds or removes groups and delegates locally. It also checks membership, forwards
 * speech-timer pause/resume requests, and keeps seats and meeting users linked when seating
 * notifications arrive. The shared state is OpenedMeeting together with the seat nodes of
 * ViewModel.RoomData. Changes that touch bound collections are marshalled onto UIDispatcher. Most
 * service calls catch and log exceptions instead of rethrowing them.
 */
using Caliburn.Micro;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Timers;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using CoCoService = SolnoRia.ClientFramework.Extensions.Service<SolnoRia.ClientFramework.Service.ICoCoSService>;
using MeetingSpeechTimeSettings = SolnoRia.DataAccess.MeetingSpeechTimeSettings;

namespace SolnoRia.ClientFramework.ViewModel
{
    using ObjectState = SolnoRia.DataAccess.ObjectState;
    using ProcessorState = SolnoRia.ProcessorState;
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingDataVm : ViewModelBase,
        IHandle<SeatPriorityTemporaryChanged>,
        IHandle<SeatMicrophoneStateChanged>,
        IHandle<SeatPriorityChanged>
    {
        /// <summary>
        /// Replaces OpenedMeeting with a freshly built meeting. Any exception is logged and
        /// swallowed, so a failure partway leaves a partly initialised meeting in place and the
        /// caller is not told.
        /// </summary>
        public void CreateNewMeeting(bool asTemplate)
        {
            try
            {
                // Runs while OpenedMeeting still refers to the previous meeting, because the
                // assignment below replaces it.
                MarkOpenedMeetingAsNew();

                OpenedMeeting = new Meeting
                {
                    IsTCasted = false,
                    IsTitleEditable = false,
                    IsPrint = false,
                    AgendaItemEditOption = 2,
                    TcastProfileIndex = 0,
                    FrontBitmap = 1,
                    BackBitmap = 2,
                    Agenda = new Agenda()
                };

                OpenedMeeting.IsParticipantMandatory = false;

                new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:NewAgenda").ResolveLocalizedValue(out string newAgenda);
                // The agenda title is the localized text, " - " and the short date, so each new
                // agenda is named after the day it was created.
                OpenedMeeting.Agenda.Title = newAgenda + @" - " + DateTime.Now.ToShortDateString();
                OpenedMeeting.Agenda.Description = "";
                OpenedMeeting.Agenda.DateCreated = DateTime.Now;
                OpenedMeeting.Agenda.State = "";
                OpenedMeeting.Agenda.AgendaItems = new ObservableCollection<AgendaItem>();

                // Adding or removing agenda items raises MeetingSaveState_Changed only while this
                // collection instance is kept; assigning a new AgendaItems collection would drop
                // the subscription.
                OpenedMeeting.Agenda.AgendaItems.CollectionChanged += MeetingSaveState_Changed;

                // Template titles carry no date, while regular meeting titles get the same " -
                // date" suffix as the agenda. The generated title is stored in the matching
                // _standard… field.
                if (asTemplate)
                {
                    new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:NewTemplateMeeting").ResolveLocalizedValue(out string newMeetingTemplate);
                    OpenedMeeting.Title = newMeetingTemplate;
                    _standardNewTemplateMeetingTitle = OpenedMeeting.Title;
                }
                else
                {
                    new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:NewMeeting").ResolveLocalizedValue(out string newMeeting);
                    OpenedMeeting.Title = newMeeting + @" - " + DateTime.Now.ToShortDateString();
                    _standardNewMeetingTitle = OpenedMeeting.Title;
                }

                OpenedMeeting.Description = "";
                // Start is the next full hour after now plus one hour with minutes cut off. For
                // example, 14:37 becomes 15:37 and then 15:00, and End becomes 17:00.
                var now = DateTime.Now.AddHours(1);
                OpenedMeeting.Start = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);
                OpenedMeeting.End = OpenedMeeting.Start + new TimeSpan(2, 0, 0);
                OpenedMeeting.CoCoSEditState = ObjectState.Added;

                OpenedMeeting.IsTemplateMeeting = asTemplate;
                OpenedMeeting.HasBeenSaved = false;

                OpenedMeeting.Services = new ObservableCollection<ConferenceService>();
                OpenedMeeting.MeetingUsers = new ObservableCollection<MeetingUser>();
                OpenedMeeting.MeetingGroups = new ObservableCollection<MeetingGroup>();
                OpenedMeeting.MeetingSpeechTimeSettings = new MeetingSpeechTimeSettings()
                {
                    IncludeChairman = false,
                    CountDown = true,
                    IsRunning = true,
                    WarningTime = new TimeSpan(0, 5, 0)
                };

                OpenedMeeting.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings()
                {
                    IncludeChairman = false,
                    IsGlobal = true,
                    CountDown = true,
                    IsRunning = true,
                    SpeechTime = new TimeSpan(0, 5, 0),
                    WarningTime = new TimeSpan(0, 1, 0)
                };

                OpenedMeeting.GroupSpeechTimeSettings = new GroupSpeechTimeSettings()
                {
                    IncludeChairman = false,
                    IsGlobal = true,
                    CountDown = true,
                    IsRunning = true,
                    SpeechTime = new TimeSpan(0, 5, 0),
                    WarningTime = new TimeSpan(0, 1, 0)
                };

                OpenedMeeting.IndividualSpeechTimeSettings = new IndividualSpeechTimeSettings()
                {
                    IncludeChairman = false,
                    IsGlobal = true,
                    CountDown = true,
                    IsRunning = true,
                    ResetAfterTurnOff = true,
                    IsIndicateWarningOnMicrophone = true,
                    SpeechTime = new TimeSpan(0, 5, 0),
                    WarningTime = new TimeSpan(0, 1, 0)
                };

                // With the defaults above, the meeting-level speech time equals the meeting
                // length, which is 2 hours.
                if (OpenedMeeting.Start != null && OpenedMeeting.End != null)
                {
                    OpenedMeeting.MeetingSpeechTimeSettings.SpeechTime = (TimeSpan)(OpenedMeeting.End - OpenedMeeting.Start);
                }

                string showLabel = SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("ShowLabel");
                string showSeat = SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("ShowSeatId");
                string showDelegateNames = SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("ShowDelegateNames");
                string showGroupNames = SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("ShowGroupNames");

                bool showLabelResult = true;
                bool showSeatResult = false;
                bool showDelegateNamesResult = true;
                bool showGroupNamesResult = true;

                // Boolean.TryParse writes false to its out value on failure, so the initial values
                // above are overwritten. The effective fallbacks for a missing or unparsable
                // setting are the ones in these branches: label and seat id off, delegate and
                // group names on.
                if (!Boolean.TryParse(showLabel, out showLabelResult))
                {
                    showLabelResult = false;
                }

                if (!Boolean.TryParse(showSeat, out showSeatResult))
                {
                    showSeatResult = false;
                }

                if (!Boolean.TryParse(showDelegateNames, out showDelegateNamesResult))
                {
                    showDelegateNamesResult = true;
                }

                if (!Boolean.TryParse(showGroupNames, out showGroupNamesResult))
                {
                    showGroupNamesResult = true;
                }

                ViewModel.MeetingData.ShowLabel = showLabelResult;
                ViewModel.MeetingData.ShowSeatId = showSeatResult;
                ViewModel.MeetingData.ShowDelegateNames = showDelegateNamesResult;
                ViewModel.MeetingData.ShowGroupNames = showGroupNamesResult;

                // Without the authentication license the login method is forced to 1 and the
                // DelegateIdentify setting is ignored. With the license, a non-numeric setting
                // falls back to 2.
                if (ViewModel.Badge.IsAuthenticationLicensed)
                {
                    int delegateIdentifyResult;
                    if (Int32.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("DelegateIdentify"), out delegateIdentifyResult))
                    {
                        OpenedMeeting.MeetingLoginMethod = delegateIdentifyResult;
                    }
                    else
                    {
                        OpenedMeeting.MeetingLoginMethod = 2;
                    }
                }
                else
                {
                    OpenedMeeting.MeetingLoginMethod = 1;
                }

                int loginAutAuthenticationType;
                // LoginAuthenticationType comes from configuration with fallback 1.
                // MeetingAuthenticationType, set just below, comes separately from the service.
                if (Int32.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("MeetingAuthenticationType"), out loginAutAuthenticationType))
                {
                    OpenedMeeting.LoginAuthenticationType = loginAutAuthenticationType;
                }
                else
                {
                    OpenedMeeting.LoginAuthenticationType = 1;
                }

                OpenedMeeting.MeetingAuthenticationType = (int)CoCoService.Use(service => service.GetDefaultMeetingAuthenticationType());

                ViewModel.RoomData.LoadMasterRoomSynoptic();

                var allLanguages = ViewModel.Translate.AllLanguages;
                // If no language is flagged IsDefaultLanguage, the first language is used. If the
                // list is empty, DefaultLanguageId keeps its value and no flag is touched.
                if (OpenedMeeting.DefaultLanguageId == 0)
                {
                    var defaultLanguage = allLanguages.FirstOrDefault(s => s.IsDefaultLanguage) ?? allLanguages.FirstOrDefault();
                    if (defaultLanguage != null)
                    {
                        // The flags are reset before the chosen language is marked, so the chosen
                        // one is marked last.
                        ViewModel.Translate.ResetAllLanguage_MeetingDefaultLanguageStatus();
                        defaultLanguage.IsMeetingDefaultLanguage = true;
                        OpenedMeeting.DefaultLanguageId = defaultLanguage.Id;
                    }
                }

                // Blocks the calling thread for up to 3 seconds waiting for the language-loaded
                // signal. The result is ignored, so on a timeout the method simply returns.
                ViewModel.Translate.LanguageLoaded.WaitOne(3000);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Returns true only when the service reports ProcessorState.Ok. Any other state, or an
        /// exception (which is logged), gives false.
        /// </summary>
        public bool DeleteMeeting(int id)
        {
            try
            {
                return CoCoService.Use(service => service.DeleteMeeting(id).State == ProcessorState.Ok);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same result rule as DeleteMeeting, applied to the whole id collection in one service
        /// call.
        /// </summary>
        public bool DeleteMeetings(ObservableCollection<int> meetingIds)
        {
            try
            {
                return CoCoService.Use(service => service.DeleteMeetings(meetingIds).State == ProcessorState.Ok);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Purely local removal, run synchronously on the UI thread; no service call is made. The
        /// group's timer is cleaned up and the group is detached from each member's MeetingGroups
        /// before it leaves the meeting. An unknown id does nothing.
        /// </summary>
        public void RemoveGroupFromMeeting_Local(int id)
        {
            UIDispatcher.Invoke(new Action(() =>
            {
                if (OpenedMeeting.MeetingGroups != null)
                {
                    MeetingGroup mg = OpenedMeeting.MeetingGroups.FirstOrDefault(x => x.Id == id);

                    if (mg != null)
                    {
                        if (mg.SpeechTimer != null)
                        {
                            mg.SpeechTimer.CleanUp();
                        }

                        if (mg.MeetingUsers != null)
                        {
                            foreach (var meetingUser in mg.MeetingUsers)
                            {
                                meetingUser.MeetingGroups.Remove(mg);
                            }
                        }

                        OpenedMeeting.MeetingGroups.Remove(mg);
                    }
                }
            }));
        }

        /// <summary>
        /// The id is matched against User.Id, not MeetingUser.Id. Seat nodes in the current
        /// synoptic are then cleaned by MeetingUser.Id, so the user disappears from every seat that
        /// lists them, not only the one it was linked to.
        /// </summary>
        public void RemoveDelegateFromMeeting_Local(int id)
        {
            UIDispatcher.Invoke(new Action(() =>
           {
               if (OpenedMeeting.MeetingUsers != null)
               {
                   MeetingUser mu = OpenedMeeting.MeetingUsers.Where(x => x.User.Id == id).FirstOrDefault();

                   if (mu != null)
                   {
                       if (mu.Seat != null) RemoveAllUsersFromSeatNode(mu.Seat);

                       if (ViewModel.RoomData.CurrentRoomSynoptic != null)
                       {
                           foreach (var node in ViewModel.RoomData.CurrentRoomSynoptic.RoomNodes)
                           {
                               if (node.RoomNode is Seat seat && seat.MeetingUsers != null)
                               {
                                   seat.MeetingUsers.Remove(seat.MeetingUsers.Where(x => x.Id == mu.Id).FirstOrDefault());
                               }
                           }
                       }

                       OpenedMeeting.MeetingUsers.Remove(mu);
                   }
               }
           }));
        }

        /// <summary>
        /// A match needs Id, Name and FirstName all equal, so a user with the same Id but a changed
        /// name is not counted as already present.
        /// </summary>
        public bool UserAlreadyInMeeting(User user)
        {
            if (OpenedMeeting != null && OpenedMeeting.MeetingUsers != null)
            {
                foreach (MeetingUser meetingUser in OpenedMeeting.MeetingUsers)
                {
                    if (meetingUser.User.Id == user.Id && meetingUser.User.Name == user.Name && meetingUser.User.FirstName == user.FirstName)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Groups are matched on GroupId only.
        /// </summary>
        public bool GroupAlreadyInMeeting(Group group)
        {
            if (OpenedMeeting != null && OpenedMeeting.MeetingGroups != null)
            {
                foreach (MeetingGroup meetingGroup in OpenedMeeting.MeetingGroups)
                {
                    if (meetingGroup.GroupId == group.Id)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when some meeting user other than mu (compared by User.Id) is in
        /// group.MeetingUsers. Meeting users without a User are skipped.
        /// </summary>
        public bool OtherMeetingUsersInMeetingGroup(MeetingUser mu, MeetingGroup group)
        {
            if (OpenedMeeting != null && OpenedMeeting.MeetingUsers != null)
            {
                foreach (MeetingUser meetingUser in OpenedMeeting.MeetingUsers)
                {
                    if (meetingUser.User != null)
                        if (meetingUser.User.Id != mu.User.Id && group.MeetingUsers.Contains(meetingUser))
                            return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A failure is logged and not rethrown, so callers get no signal that the pause/resume did
        /// not happen.
        /// </summary>
        public void SpeechTimePauseResume(SpeechTimeType speechTimeType, string id, bool pause)
        {
            try
            {
                CoCoService.Use(service => service.SpeechTimePauseResume(speechTimeType, id, pause));
            }
            catch (Exception e)
            {
                logger.Error(e, "Unable to pause/resume speech time");
            }
        }

        private void PauseResumeSpeakersSpeechTime(object param)
        {
            // The parameter's text must parse as a bool. Null or any other value is ignored
            // without logging, and no request is sent.
            var valueAsString = param != null ? param.ToString() : "";
            if (Boolean.TryParse(valueAsString, out bool value))
            {
                logger.Debug("request to pause/resume speaker timer. value = " + value.ToString());
                // A null id is passed with SpeechTimeType.Speakers.
                SpeechTimePauseResume(SpeechTimeType.Speakers, null, value);
            }
        }

        private void PauseResumeGroupsSpeechTime(object param)
        {
            var valueAsString = param != null ? param.ToString() : "";
            if (Boolean.TryParse(valueAsString, out bool value))
            {
                logger.Debug("request to pause/resume groups' timers. value = " + value.ToString());
                // Same parsing as for speakers, but with SpeechTimeType.Group.
                SpeechTimePauseResume(SpeechTimeType.Group, null, value);
            }
        }

        /// <summary>
        /// Replaces the Group reference inside each user's meeting group whose Group.Id matches, so
        /// users see the edited group. OpenedMeeting.MeetingGroups itself is not walked here. A
        /// null OpenedMeeting or a meeting group without a Group ends in the logged catch.
        /// </summary>
        public void GroupEdited(Group group)
        {
            try
            {
                foreach (var meetingUser in OpenedMeeting.MeetingUsers)
                {
                    if (meetingUser.MeetingGroups != null)
                    {
                        MeetingGroup mg = meetingUser.MeetingGroups.FirstOrDefault(y => y.Group.Id == group.Id);

                        if (mg != null)
                        {
                            mg.Group = group;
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
        /// Builds a meeting group without adding it anywhere; AddLocalMeetingGroupToMeeting does
        /// that. The id is local: one more than the highest existing id, or 1 when there are none.
        /// For example, existing ids 3 and 7 give 8.
        /// </summary>
        public MeetingGroup GenerateLocalMeetingGroup(Group group, MeetingUser meetingUser)
        {
            MeetingGroup mg = new MeetingGroup();

            int id = 1;
            if (ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Count > 0)
                id = ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Max(x => x.Id) + 1;

            mg.Id = id;
            mg.Meeting = ViewModel.MeetingData.OpenedMeeting;
            mg.Group = group;
            mg.GroupId = group.Id;
            // Per-group settings are marked IsGlobal = false, unlike the meeting-wide group
            // settings created in CreateNewMeeting.
            mg.GroupSpeechTimeSettings = new GroupSpeechTimeSettings()
            {
                IncludeChairman = false,
                IsGlobal = false,
                CountDown = true,
                IsRunning = true,
                ResetAfterTurnOff = true,
                SpeechTime = new TimeSpan(0, 5, 0),
                WarningTime = new TimeSpan(0, 1, 0)
            };
            mg.MeetingUsers = new System.Collections.ObjectModel.ObservableCollection<MeetingUser>() { meetingUser };

            return mg;
        }

        public void AddLocalMeetingGroupToMeeting(MeetingGroup mg, MeetingUser meetingUser)
        {
            // Creates the user's collection on first use, links the group to the user, then adds
            // the group to the meeting. The group's own MeetingUsers is expected to be set already
            // by GenerateLocalMeetingGroup.
            if (meetingUser.MeetingGroups == null) meetingUser.MeetingGroups = new ObservableCollection<MeetingGroup>();
            meetingUser.AddMeetingGroup(mg);

            ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Add(mg);
        }

        public void MeetingDelegateSeated(int meetingId, int meetingUserId, int seatNumber)
        {
            // Queued on the UI dispatcher, so the caller returns before the meeting user is
            // fetched or seated.
            UIDispatcher.BeginInvoke(new Action(async () =>
            {
                MeetingUser newMeetingUser = CoCoService.Use(service => service.GetMeetingUser(meetingId, meetingUserId));

                await AllocateMeetingUserOnSeat(newMeetingUser, seatNumber);
            }));
        }

        /// <summary>
        /// Quietly does nothing when no meeting is open, no seat has that number, or the fetched
        /// user is not in the opened meeting (matched by MeetingUser.Id). SingleOrDefault throws if
        /// two seats share the number or two users share the id.
        /// </summary>
        private async Task AllocateMeetingUserOnSeat(MeetingUser data, int seatNumber)
        {
            if (OpenedMeeting == null)
                return;

            var seat = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.SingleOrDefault(s => s.Number == seatNumber);
            if (seat == null)
                return;

            MeetingUser meetingUser = OpenedMeeting.MeetingUsers.SingleOrDefault(md => md.Id == data.Id);

            if (meetingUser != null)
            {
                // Seat.Number is read only when IsSeated is true, thanks to short-circuiting. The
                // user is re-seated only when unseated or on a different seat.
                if (!meetingUser.IsSeated || meetingUser.Seat.Number != seatNumber)
                {
                    meetingUser.RemoveSeat();
                    meetingUser.AddSeat(seat);
                }

                // The seat side is updated separately, so both directions of the link end up
                // pointing at each other even if only one was stale.
                if (seat.SeatingDelegate == null || seat.SeatingDelegate.Id != data.Id)
                {
                    seat.RemoveMeetingUser();
                    seat.AddMeetingUser(meetingUser);
                }

                // The fetched data's individual speech time and count direction override the local
                // timer's values.
                if (data.IndividualSpeechTimeSettings != null)
                {
                    meetingUser.SpeechTimer.SpeechTime = data.IndividualSpeechTimeSettings.SpeechTime;
                    meetingUser.SpeechTimer.CountDown = data.IndividualSpeechTimeSettings.CountDown;
                }

                // Timers are applied before RefreshMeetingUsers so the refreshed view shows the
                // updated values.
                await UpdateMeetingUserAdvancedTimer(meetingUser);
                OpenedMeeting.RefreshMeetingUsers();
            }
        }

        /// <summary>
        /// Does nothing without a current advanced-timer agenda item. In instant mode, delegate and
        /// group timers for that item are fetched synchronously and applied to the whole meeting.
        /// Otherwise only this user's timer and the timers of its groups are looked up.
        /// </summary>
        private async Task UpdateMeetingUserAdvancedTimer(MeetingUser meetingUser)
        {
            if (meetingUser == null || OpenedMeeting.Agenda.CurrentAdvancedTimerItem == null)
                return;

            if (OpenedMeeting.UseInstantAdvancedSpeechTimer == true)
            {
                OpenedMeeting.ApplyDelegateAdvancedSpeechTimers(ViewModel.AdvancedSpeechTimer.GetDelegateAdvancedSpeechTimersSync(OpenedMeeting.Agenda.CurrentAdvancedTimerItemId));
                OpenedMeeting.ApplyGroupAdvancedSpeechTimers(ViewModel.AdvancedSpeechTimer.GetGroupAdvancedSpeechTimersSync(OpenedMeeting.Agenda.CurrentAdvancedTimerItemId));
            }
            else
            {
                var currentAgendaItemTimers = await ViewModel.AdvancedSpeechTimer.GetAgendaSpeechTimers(OpenedMeeting.Agenda.CurrentAdvancedTimerItemId);
                if (currentAgendaItemTimers == null)
                    return;

                var mDTimer = currentAgendaItemTimers.DelegateSpeechTimers.SingleOrDefault(t => t.MeetingUserId == meetingUser.Id);
                if (mDTimer != null)
                {
                    // When the agenda allows the parent item's timer, the timer is first adjusted
                    // for the sub-item and then applied.
                    if (OpenedMeeting.Agenda.CanUseParentAdvancedSpeechTimer)
                    {
                        mDTimer.ApplyOnSubAgendaItem();
                    }

                    meetingUser.SetAdvancedSpeechTimer(mDTimer);
                }

                // Iterates the user's MeetingGroups; each group gets the timer whose
                // MeetingGroupId matches its Id, and groups without one are left unchanged.
                foreach (var meetingGroup in meetingUser.MeetingGroups)
                {
                    var mGTimer = currentAgendaItemTimers.GroupSpeechTimers.SingleOrDefault(t => t.MeetingGroupId == meetingGroup.Id);

                    if (mGTimer != null)
                    {
                        if (OpenedMeeting.Agenda.CanUseParentAdvancedSpeechTimer)
                        {
                            mGTimer.ApplyOnSubAgendaItem();
                        }

                        meetingGroup.SetAdvancedSpeechTimer(mGTimer);
                    }
                }
            }
        }

        public void SeatingWrongCredential(int seatNumber)
        {
            // Queued on the UI dispatcher; exceptions inside are logged.
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    var seat = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.SingleOrDefault(s => s.Number == seatNumber);
                    if (seat == null)
                        return;
                    // When the meeting does not allow unseating in a non-active status, the method
                    // returns here and the badge indicator is not changed either.
                    if (!OpenedMeeting.CanUnseatingInNonActiveStatus)
                        return;

                    // Only unscheduled seats lose their user. The first user on the seat is
                    // unseated and the seat is cleared, so both sides of the link are removed.
                    if (!seat.IsScheduled && seat.MeetingUsers.Any())
                    {
                        seat.MeetingUsers.First().RemoveSeat();
                        seat.RemoveMeetingUser();
                    }

                    // Yellow when the meeting shows badge indications, otherwise the indicator is
                    // turned off.
                    seat.BadgeInsertStatus = OpenedMeeting.CanShowBadgeIndication ? BadgeStatus.Yellow : BadgeStatus.Off;
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }));
        }

        public void MeetingDelegateUnseated(int meetingId, int seatNumber)
        {
            try
            {
                // Only the operator and signage applications react. Other modes, no open meeting,
                // missing seat nodes or a notification for a different meeting id leave everything
                // unchanged.
                if (ViewModel.AppMod == ApplicationMode.OperatorApp || ViewModel.AppMod == ApplicationMode.SignageApp)
                {
                    if (ViewModel.MeetingData.OpenedMeeting == null)
                        return;
                    if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic == null)
                        return;
                    if (ViewModel.MeetingData.OpenedMeeting.Id != meetingId)
                        return;

                    var seat = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(x => x.Number == seatNumber);

                    if (seat != null)
                    {
                        var meetingUser = seat.MeetingUsers.FirstOrDefault();

                        // The user's advanced timer is reset only while an advanced-timer agenda
                        // item is current.
                        if (OpenedMeeting?.Agenda?.CurrentAdvancedTimerItem != null)
                        {
                            meetingUser?.ResetAdvancedSpeechTimer();
                        }

                        // Both sides are cleared, the user's seat first and then the seat's user,
                        // mirroring AllocateMeetingUserOnSeat.
                        meetingUser?.RemoveSeat();
                        seat.RemoveMeetingUser();
                    }

                    // Runs even when no seat with that number exists in the synoptic, so the
                    // meeting-level record is still cleared by seat number before the user list is
                    // refreshed.
                    OpenedMeeting?.RemoveMeetingUserFromSeat(seatNumber);
                    OpenedMeeting?.RefreshMeetingUsers();
                }
            }
            catch (Exception ex)
            {
                logger.Warn(ex, "BadgeMeetingUserFromSeatRemoved exception");
            }
        }
    }
}
