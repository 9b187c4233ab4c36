using CoConAPIPlugin.APIPluginHelper;
using CoConAPIPlugin.ApiInterfaces;
using CoConAPIPlugin.JsonData;
using CoConAPIPlugin.JsonHelper;
using ServerShared;
using ServerShared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SolnoRia.DataAccess;
using SolnoRia.ClientRouter;
using SolnoRia.Processor;

namespace CoConAPIPlugin.ApiImplementations
{
    /// <summary>
    /// Public timer API for outside callers. The int methods return the Success, Failed or
    /// Exception codes. Most string methods return JSON built with APIParamList on success, a plain
    /// message or "1" on rejected input, and "-1" when an exception was caught and logged.
    /// </summary>
    public class TimerApi : BaseApi, ITimerApi
    {
        /// <summary>
        /// Keeps no state of its own. Every read and write goes through the plugin host and the
        /// client connection held by the base class.
        /// </summary>
        public TimerApi(IClientMangerPluginHost host, APIClientConnection clientConnection) : base(host, clientConnection)
        {
        }

        /// <summary>
        /// Used by a delegate, set the used speaker-time
        /// </summary>
        /// <param name="delegateId">The delegate Id in current meeting</param>
        /// <param name="usedTime">The used time, when call this public api, this time will using to update the speaking time</param>
        /// <returns>The status code, <see cref="APIPluginApiResult"/></returns>
        public int ChangeDelegateTimer(int delegateId, string usedTime)
        {
            try
            {
                // The used time is parsed before the meeting lookups, so malformed input fails
                // without touching the host.
                if (!TimeSpan.TryParse(usedTime, out var offsetTime)) return Failed;

                var currentMeetingId = PluginHost.GetCurrentActiveMeeting();
                // A meeting id of 0 means no meeting is active. Every timer lookup below depends
                // on the current meeting.
                if (currentMeetingId == 0) return Failed;

                // The caller passes the delegate id. The timer, however, is keyed by the
                // meeting-user id found here, so this step is needed to reach the right timer.
                var meetingUser = PluginHost.GetShortMeetingUser(currentMeetingId, delegateId);
                if (meetingUser == null) return Failed;

                var delegateTimer = PluginHost.GetDelegateTimer(meetingUser.Id);
                if (delegateTimer == null) return Failed;

                // The parsed value goes to the timer as time used. How it is applied, added or
                // replaced, is up to UpdateSpeechTimeUsed.
                delegateTimer.UpdateSpeechTimeUsed(offsetTime);

                // Control units are told after the timer changes, so they show the updated time.
                PluginHost.NotifyTimersToCu();

                return Success;
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return Exception;
            }
        }

        /// <summary>
        /// Used by a delegate, set the timer state
        /// </summary>
        /// <param name="delegateId">The delegate Id in current meeting</param>
        /// <param name="state">Including Pause, Resume, Restart</param>
        /// <returns>The status code, <see cref="APIPluginApiResult"/></returns>
        public int ChangeDelegateTimerState(int delegateId, string state)
        {
            // ExecuteApiFunction wraps this body in place of the explicit try/catch used by the
            // other methods.
            return ExecuteApiFunction(() =>
            {
                // Any string that does not match a TimerState maps to None and is rejected below,
                // as is "None" itself.
                var timerState = state.CastEnumerationValue(TimerState.None);

                if (timerState == TimerState.None) return Failed;

                var currentMeetingId = PluginHost.GetCurrentActiveMeeting();
                if (currentMeetingId == 0) return Failed;

                var meetingUser = PluginHost.GetShortMeetingUser(currentMeetingId, delegateId);
                if (meetingUser == null) return Failed;

                // The first entry of the ERS seat states is used as the set of active seats. The
                // delegate may only change their timer while their seat is in that set.
                var activeSeats = PluginHost.GetErsSeatStates()[0];

                // A delegate with no seat gets seat id 0 from GetValueOrDefault. That id passes
                // only if 0 happens to be in the active set.
                if (activeSeats == null || !activeSeats.Contains(meetingUser.SeatId.GetValueOrDefault()))
                    return Failed;

                var timer = PluginHost.GetDelegateTimer(meetingUser.Id);
                // A disabled timer is refused, so a state change cannot start a timer that was
                // switched off.
                if (timer == null || !timer.IsEnable) return Failed;

                switch (timerState)
                {
                    case TimerState.Pause:
                        timer.Pause();
                        break;
                    case TimerState.Resume:
                        timer.Resume();
                        break;
                    // Restart is Reset followed by Resume, in that order, so the timer counts
                    // again from its starting point. Resuming first would keep counting from the
                    // old elapsed time.
                    case TimerState.Restart:
                        timer.Reset();
                        timer.Resume();
                        break;
                }

                return Success;
            });
        }

        /// <summary>
        /// Used by a group (chairman or worker), set the group timer
        /// </summary>
        /// <param name="groupId">The group Id for the meeting</param>
        /// <param name="usedTime">The used time, when call this public api, this time will using to update the speaking time</param>
        /// <returns>The status code, <see cref="APIPluginApiResult"/></returns>
        public int ChangeGroupTimer(int groupId, string usedTime)
        {
            try
            {
                if (!TimeSpan.TryParse(usedTime, out var offsetTime)) return Failed;

                var currentMeetingId = PluginHost.GetCurrentActiveMeeting();
                if (currentMeetingId == 0) return Failed;

                // The group timer is looked up by group id alone. Unlike ChangeGroupTimerState, it
                // does not first check that the group belongs to the current meeting.
                var groupTimer = PluginHost.GetGroupTimer(groupId);

                if (groupTimer == null)
                    return Failed;

                groupTimer.UpdateSpeechTimeUsed(offsetTime);

                PluginHost.NotifyTimersToCu();

                return Success;
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return Exception;
            }
        }

        /// <summary>
        /// Used by a group (chairman or worker), set the group timer state
        /// </summary>
        /// <param name="groupId">The group Id for the meeting</param>
        /// <param name="state">Including Pause, Resume, Restart</param>
        /// <returns>The status code, <see cref="APIPluginApiResult"/></returns>
        public int ChangeGroupTimerState(int groupId, string state)
        {
            return ExecuteApiFunction(() =>
            {
                var timerState = state.CastEnumerationValue(TimerState.None);

                if (timerState == TimerState.None) return Failed;

                var currentMeetingId = PluginHost.GetCurrentActiveMeeting();
                if (currentMeetingId == 0) return Failed;

                // The group must belong to the active meeting before its timer may change state.
                var meetingGroup = PluginHost.GetMeetingGroup(currentMeetingId, groupId);

                if (meetingGroup == null) return Failed;

                var groupTimer = PluginHost.GetGroupTimer(groupId);
                if (groupTimer == null || !groupTimer.IsEnable) return Failed;

                switch (timerState)
                {
                    case TimerState.Pause:
                        groupTimer.Pause();
                        break;
                    case TimerState.Resume:
                        groupTimer.Resume();
                        break;
                    // Reset before Resume so the group timer restarts from its starting point.
                    case TimerState.Restart:
                        groupTimer.Reset();
                        groupTimer.Resume();
                        break;
                }

                return Success;
            });
        }

        /// <summary>
        /// Get all active timers in current meeting (except meeting timer)
        /// </summary>
        /// <returns>The active timers JSON format string</returns>
        public string GetActiveTimers()
        {
            try
            {
                var seatsTimer = PluginHost.GetSeatsTimer();
                var delegatesTimer = PluginHost.GetDelegatesTimer();
                var groupsTimer = PluginHost.GetGroupsTimer();

                var seatTimersList = new List<APISeatTimerData>();

                foreach (var seatTimer in seatsTimer)
                {
                    // Only enabled, running timers count as active. Paused or disabled ones are
                    // left out, and the meeting, agenda and voting timers are never included here.
                    if (!seatTimer.Value.IsEnable || seatTimer.Value.IsPaused) continue;

                    var seatTimerData = new APISeatTimerData
                    {
                        SeatNr = seatTimer.Key,
                        Timer = new APITimerData(seatTimer.Value)
                    };

                    seatTimersList.Add(seatTimerData);
                }

                var delegateTimersList = new List<APIDelegateTimerData>();

                foreach (var delegateTimer in delegatesTimer)
                {
                    if (!delegateTimer.Value.IsEnable || delegateTimer.Value.IsPaused) continue;

                    var delegateTimerData = new APIDelegateTimerData
                    {
                        DelegateId = delegateTimer.Key,
                        Timer = new APITimerData(delegateTimer.Value)
                    };

                    delegateTimersList.Add(delegateTimerData);
                }

                var groupTimersList = new List<APIGroupTimerData>();

                foreach (var groupTimer in groupsTimer)
                {
                    if (!groupTimer.Value.IsEnable || groupTimer.Value.IsPaused) continue;

                    var groupTimerData = new APIGroupTimerData
                    {
                        GroupId = groupTimer.Key,
                        Timer = new APITimerData(groupTimer.Value)
                    };

                    groupTimersList.Add(groupTimerData);
                }

                // Each list is ordered by its key so callers get a stable order whatever the order
                // of the host dictionaries.
                var timersData = new APIParamList
                {
                    { "SeatsTimer", seatTimersList.OrderBy(x=> x.SeatNr) },
                    { "DelegatesTimer", delegateTimersList.OrderBy(x=> x.DelegateId) },
                    { "GroupsTimer", groupTimersList.OrderBy(x=> x.GroupId) }
                };

                return new APIParamList("GetActiveTimers", timersData).ParseToJson();
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                // "-1" marks a caught exception. It is not valid JSON for the expected shape, so
                // callers must check for it before parsing.
                return "-1";
            }
        }

        /// <summary>
        /// Get all timers in current meeting
        /// </summary>
        /// <returns>The timers json format string</returns>
        public string GetAllTimers()
        {
            try
            {
                var meetingTimer = PluginHost.GetMeetingTimer();

                var activeAgendaTimer = PluginHost.GetActiveAgendaTimer();

                var votingTimer = PluginHost.GetVotingTimer();

                var seatsTimer = PluginHost.GetSeatsTimer();

                var delegatesTimer = PluginHost.GetDelegatesTimer();

                var groupsTimer = PluginHost.GetGroupsTimer();

                var seatTimersList = new List<APISeatTimerData>();

                foreach (var seatTimer in seatsTimer)
                {
                    var seatTimerData = new APISeatTimerData
                    {
                        SeatNr = seatTimer.Key,
                        Timer = new APITimerData(seatTimer.Value)
                    };

                    seatTimersList.Add(seatTimerData);
                }

                var delegateTimersList = new List<APIDelegateTimerData>();

                foreach (var delegateTimer in delegatesTimer)
                {
                    var delegateTimerData = new APIDelegateTimerData
                    {
                        DelegateId = delegateTimer.Key,
                        Timer = new APITimerData(delegateTimer.Value)
                    };

                    delegateTimersList.Add(delegateTimerData);
                }

                var groupTimersList = new List<APIGroupTimerData>();

                foreach (var groupTimer in groupsTimer)
                {
                    var groupTimerData = new APIGroupTimerData
                    {
                        GroupId = groupTimer.Key,
                        Timer = new APITimerData(groupTimer.Value)
                    };

                    groupTimersList.Add(groupTimerData);
                }

                // The meeting timer is the first entry of the list, and the other fixed timers
                // follow it. Seat, delegate and group timers are included here whether or not they
                // are enabled or paused.
                var timersData = new APIParamList("MeetingTimer", new APIBaseObjectTimerData(meetingTimer))
                {
                    { "ActiveAgendaItemTimer", new APIBaseObjectTimerData(activeAgendaTimer) },
                    { "VotingTimer", new APIBaseObjectTimerData(votingTimer) },
                    { "SeatsTimer", seatTimersList.OrderBy(x=> x.SeatNr) },
                    { "DelegatesTimer", delegateTimersList.OrderBy(x=> x.DelegateId) },
                    { "GroupsTimer", groupTimersList.OrderBy(x=> x.GroupId) }
                };

                return new APIParamList("GetAllTimers", timersData).ParseToJson();
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return "-1";
            }
        }

        /// <summary>
        /// Get all delegate timers in current meeting
        /// </summary>
        /// <returns>The delegate timers json format string</returns>
        public string GetDelegateTimers()
        {
            try
            {
                var delegatesTimer = PluginHost.GetDelegatesTimer();

                var delegateTimersList = new List<APIDelegateTimerData>();

                foreach (var delegateTimer in delegatesTimer)
                {
                    var delegateTimerData = new APIDelegateTimerData
                    {
                        DelegateId = delegateTimer.Key,
                        Timer = new APITimerData(delegateTimer.Value)
                    };

                    delegateTimersList.Add(delegateTimerData);
                }

                return new APIParamList("GetDelegateTimers", delegateTimersList.OrderBy(x=> x.DelegateId)).ParseToJson();
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return "-1";
            }
        }

        /// <summary>
        /// Get all group timers in current meeting
        /// </summary>
        /// <returns>The group timers json format string</returns>
        public string GetGroupTimers()
        {
            try
            {
                var groupsTimer = PluginHost.GetGroupsTimer();

                var groupTimersList = new List<APIGroupTimerData>();

                foreach (var groupTimer in groupsTimer)
                {
                    var groupTimerData = new APIGroupTimerData
                    {
                        GroupId = groupTimer.Key,
                        Timer = new APITimerData(groupTimer.Value)
                    };

                    groupTimersList.Add(groupTimerData);
                }

                return new APIParamList("GetGroupTimers", groupTimersList.OrderBy(x => x.GroupId)).ParseToJson();
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return "-1";
            }
        }

        /// <summary>
        /// Get the timers of the seats without a delegate in current meeting
        /// </summary>
        /// <returns>The seat timers json format string</returns>
        public string GetSeatTimers()
        {
            try
            {
                var allSeatTimers = PluginHost.GetSeatsTimer();

                var currentMeetingId = PluginHost.GetCurrentActiveMeeting();

                // Seat numbers with a meeting user in the current meeting count as taken. Their
                // timers are skipped below, so only seats without a delegate are returned.
                var activatedSeatNrs = PluginHost.GetSeatsInCurrentRoom()
                                                 .Where(s => s.MeetingUsers.Any(x => x.MeetingId == currentMeetingId)).Select(s => s.Number).ToList();

                var seatTimersList = new List<APISeatTimerData>();

                foreach (var seatTimer in allSeatTimers)
                {
                    // Seat timers are matched to room seats by seat number.
                    if (activatedSeatNrs.Contains(seatTimer.Key)) continue;

                    var seatTimerData = new APISeatTimerData
                    {
                        SeatNr = seatTimer.Key,
                        Timer = new APITimerData(seatTimer.Value)
                    };

                    seatTimersList.Add(seatTimerData);
                }

                return new APIParamList("GetSeatTimers", seatTimersList.OrderBy(x=> x.SeatNr)).ParseToJson();
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return "-1";
            }
        }

        /// <summary>
        /// Reset the delegate timer to beginning
        /// </summary>
        /// <param name="id">Delegate Id</param>
        /// <returns>The code of the result, (<see cref="APIPluginApiResult"/>)</returns>
        public int ResetDelegateTimer(int id)
        {
            try
            {
                var currentMeetingId = PluginHost.GetCurrentActiveMeeting();
                if (currentMeetingId == 0) return Failed;

                var meetingUser = PluginHost.GetShortMeetingUser(currentMeetingId, id);
                if (meetingUser == null) return Failed;

                // The timer is keyed by the meeting-user id, not by the delegate id the caller
                // passed.
                var timer = PluginHost.GetDelegateTimer(meetingUser.Id);

                if (timer == null) return Failed;

                timer.Reset();

                PluginHost.NotifyTimersToCu();

                return Success;
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return Exception;
            }
        }

        /// <summary>
        /// Reset the global delegate timer to beginning
        /// </summary>
        /// <returns>The code of the result, (<see cref="APIPluginApiResult"/>)</returns>
        public int ResetGlobalDelegateTimer()
        {
            try
            {
                var currentMeetingId = PluginHost.GetCurrentActiveMeeting();
                if (currentMeetingId == 0) return Failed;

                var allDelegates = PluginHost.GetMeetingUsers(currentMeetingId);

                // A meeting with no delegates counts as success, and no notification is sent.
                if (!allDelegates.Any()) return Success;

                foreach (var meetingUser in allDelegates)
                {
                    var timer = PluginHost.GetDelegateTimer(meetingUser.Id);

                    // Delegates without a timer are skipped, so one missing timer does not stop
                    // the other resets.
                    timer?.Reset();
                }

                // One notification is sent after all resets, not one per delegate.
                PluginHost.NotifyTimersToCu();

                return Success;
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return Exception;
            }
        }

        /// <summary>
        /// Reset the global group timer to beginning
        /// </summary>
        /// <returns>The code of the result, (<see cref="APIPluginApiResult"/>)</returns>
        public int ResetGlobalGroupTimer()
        {
            try
            {
                var currentMeetingId = PluginHost.GetCurrentActiveMeeting();
                if (currentMeetingId == 0) return Failed;

                var allGroups = PluginHost.GetAllMeetingGroupsInMeeting(currentMeetingId);

                // A meeting with no groups counts as success, and control units are not notified.
                if (!allGroups.Any()) return Success;

                foreach (var meetingUser in allGroups)
                {
                    // Each group timer is found through the group's GroupId, not through the
                    // meeting-group entry's own id.
                    var groupTimer = PluginHost.GetGroupTimer(meetingUser.GroupId);

                    groupTimer?.Reset();
                }

                PluginHost.NotifyTimersToCu();

                return Success;
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return Exception;
            }
        }

        /// <summary>
        /// Reset the group timer to beginning
        /// </summary>
        /// <param name="id">Group Id</param>
        /// <returns>The code of the result, (<see cref="APIPluginApiResult"/>)</returns>
        public int ResetGroupTimer(int id)
        {
            try
            {
                var currentMeetingId = PluginHost.GetCurrentActiveMeeting();
                if (currentMeetingId == 0) return Failed;

                var groupTimer = PluginHost.GetGroupTimer(id);

                if (groupTimer == null) return Failed;

                groupTimer.Reset();

                PluginHost.NotifyTimersToCu();

                return Success;
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return Exception;
            }
        }

        /// <summary>
        /// Set the timer settings for delegate
        /// </summary>
        /// <param name="delegateId">Delegate Id</param>
        /// <param name="end">The HH:mm:ss string format of the speech time</param>
        /// <param name="warning">The HH:mm:ss string format of the warning time</param>
        /// <param name="countDown">Using count down mode, otherwise use count up mode</param>
        /// <param name="includeChairman">Including the time of chairmen in the speech time as well</param>
        /// <param name="speechTimeCanExceed">The timer can pass 0 after speech time</param>
        /// <param name="autoSwitchOffMic">The auto turn off mic after speech time</param>
        /// <param name="resetWhenMicOff">The timer set to 0 in the start after turning off the mic</param>
        /// <param name="enable">The timer is enable or not</param>
        /// <returns>JSON format string</returns>
        public async Task<string> SetDelegateTimer(int delegateId, string end, string warning, bool countDown, bool includeChairman,
                                                    bool speechTimeCanExceed, bool autoSwitchOffMic, bool resetWhenMicOff, bool enable)
        {
            try
            {
                // Two checks: the delegate must exist at all, and must then be part of the active
                // meeting. Each failure returns its own message.
                if (!PluginHost.IsDelegateExist(delegateId)) return "This delegate is not exist!";

                var meetingUser =
                    PluginHost.GetShortMeetingUser(PluginHost.GetCurrentActiveMeeting(), delegateId);
                if (meetingUser == null) return "This delegate is not exist in current meeting!";

                if (!TimeSpan.TryParse(end, out var speechTime) || !TimeSpan.TryParse(warning, out var warningTime))
                    return "The time format is not correct, please check it again!";

                var settings = new SpeechTimeSettings
                {
                    IsDifferent = true,
                    IsEnabled = enable,
                    IncludeChairman = includeChairman,
                    CanGoNegative = speechTimeCanExceed,
                    AutoSwitchOff = autoSwitchOffMic && !speechTimeCanExceed,
                    ResetAfterTurnOff = resetWhenMicOff,
                    SpeechTime = speechTime,
                    WarningTime = warningTime,
                    CountDown = countDown
                };

                // The host update runs on a pool thread so this async call does not block the
                // caller's thread while the settings are applied.
                var data = await Task.Run(() => PluginHost.UpdateDelegateSpeechTimersForApi(meetingUser.Id, settings));

                // The times come from what the host returned, but the flags echo the settings
                // built here. The "hh\\:mm\\:ss" pattern needs escaped colons in a custom TimeSpan
                // format, and it drops the day part: 1.02:00:00 is written as "02:00:00".
                var timerOriginalData = new APIParamList
                {
                    {"Endtime",  data.SpeechTime.ToString("hh\\:mm\\:ss") },
                    {"WarningTime",  data.WarningTime.ToString("hh\\:mm\\:ss") },
                    {"CountDown",  settings.CountDown },
                    {"IncludeChairman",  settings.IncludeChairman },
                    {"SpeechTimeCanExceed",  settings.CanGoNegative },
                    {"AutoSwitchOffMic", settings.AutoSwitchOff },
                    {"ResetWhenMicOff", settings.ResetAfterTurnOff }
                };

                // This subscriber payload carries two fields the caller's reply does not:
                // DelegateId, so subscribers know which delegate changed, and Enable.
                var originalData = new APIParamList
                {
                    {"DelegateId", delegateId},
                    {"Endtime", data.SpeechTime.ToString("hh\\:mm\\:ss")},
                    {"WarningTime", data.WarningTime.ToString("hh\\:mm\\:ss")},
                    {"CountDown", settings.CountDown},
                    {"IncludeChairman" ,settings.IncludeChairman},
                    {"SpeechTimeCanExceed", settings.CanGoNegative},
                    {"AutoSwitchOffMic", settings.AutoSwitchOff},
                    {"ResetWhenMicOff", settings.ResetAfterTurnOff},
                    {"Enable", enable }
                };

                var result = new APIParamList("SpeakerTimerSet", timerOriginalData).ParseToJson();
                var subscribeData = new APIParamList("SetDelegateTimer", originalData).ParseToJson();

                // Subscribers in Timer mode get the change under "SetDelegateTimer". The caller
                // gets the same values under "SpeakerTimerSet".
                ClientConnection.FireEvent(subscribeData, SubscribeMode.Timer);

                return result;
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return "-1";
            }
        }

        /// <summary>
        /// Set the global delegate timer settings
        /// </summary>
        /// <param name="end">The HH:mm:ss string format of the speech time</param>
        /// <param name="warning">The HH:mm:ss string format of the warning time</param>
        /// <param name="countDown">Using count down mode, otherwise use count up mode</param>
        /// <param name="includeChairman">Including the time of chairmen in the speech time as well</param>
        /// <param name="speechTimeCanExceed">The timer can pass 0 after speech time</param>
        /// <param name="autoSwitchOffMic">The auto turn off mic after speech time</param>
        /// <param name="resetWhenMicOff">The timer set to 0 in the start after turning off the mic</param>
        /// <param name="enable">The timer is enable or not</param>
        /// <returns>The original json data</returns>
        public string SetGlobalDelegateTimer(string end, string warning, bool countDown, bool includeChairman,
                                                    bool speechTimeCanExceed, bool autoSwitchOffMic, bool resetWhenMicOff, bool enable)
        {
            try
            {
                // The global setting is refused when the active meeting has no delegates, because
                // there would be no timer to apply it to.
                if (!PluginHost.AnyDelegatesInMeeting(PluginHost.GetCurrentActiveMeeting()))
                    return "There is no any delegate in current meeting!";

                if (!TimeSpan.TryParse(end, out var speechTime) || !TimeSpan.TryParse(warning, out var warningTime))
                    return "The time format is not correct, please check it again!";

                var settings = new SpeechTimeSettings
                {
                    IsDifferent = true,
                    IsEnabled = enable,
                    IncludeChairman = includeChairman,
                    CanGoNegative = speechTimeCanExceed,
                    AutoSwitchOff = autoSwitchOffMic && !speechTimeCanExceed,
                    ResetAfterTurnOff = resetWhenMicOff,
                    SpeechTime = speechTime,
                    WarningTime = warningTime,
                    CountDown = countDown
                };

                // The update runs on the calling thread here, unlike the single-delegate version.
                // No subscriber event is fired for this change.
                var data = PluginHost.UpdateOverallDelegateSpeechTimersForApi(settings);

                var originalData = new APIParamList
                {
                    {"Endtime",  data.SpeechTime.ToString("hh\\:mm\\:ss") },
                    {"WarningTime",  data.WarningTime.ToString("hh\\:mm\\:ss") },
                    {"CountDown",  settings.CountDown },
                    {"IncludeChairman",  settings.IncludeChairman },
                    {"SpeechTimeCanExceed", settings.CanGoNegative },
                    {"AutoSwitchOffMic", settings.AutoSwitchOff },
                    {"ResetWhenMicOff", settings.ResetAfterTurnOff }
                };

                return new APIParamList("SetGlobalDelegateTimer", originalData).ParseToJson();
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return "-1";
            }
        }

        /// <summary>
        /// Set the global group timer settings
        /// </summary>
        /// <param name="end">The HH:mm:ss string format of the speech time</param>
        /// <param name="warning">The HH:mm:ss string format of the warning time</param>
        /// <param name="countDown">Using count down mode, otherwise use count up mode</param>
        /// <param name="includeChairman">Including the time of chairmen in the speech time as well</param>
        /// <param name="speechTimeCanExceed">The timer can pass 0 after speech time</param>
        /// <param name="autoSwitchOffMic">The auto turn off mic after speech time</param>
        /// <param name="countForEverySpeaker">Count time for every speaker or just count for one time input</param>
        /// <param name="enable">The timer is enable or not</param>
        /// <returns>The original json data</returns>
        public string SetGlobalGroupTimer(string end, string warning, bool countDown, bool includeChairman,
                                          bool speechTimeCanExceed, bool autoSwitchOffMic, bool countForEverySpeaker, bool enable)
        {
            try
            {

                var allGroups = PluginHost.GetAllMeetingGroupsInMeeting(PluginHost.GetCurrentActiveMeeting());
                // Unlike the other setters, this one returns "1" instead of a message, both when
                // there are no groups and when a time fails to parse.
                if (allGroups.Count <= 0) return "1";

                if (!TimeSpan.TryParse(end, out var speechTime) || !TimeSpan.TryParse(warning, out var warningTime))
                    return "1";

                var settings = new GroupSpeechTimeSettings()
                {
                    IsEnabled = enable,
                    IncludeChairman = includeChairman,
                    CanGoNegative = speechTimeCanExceed,
                    AutoSwitchOff = autoSwitchOffMic && !speechTimeCanExceed,
                    CountForEverySpeaker = countForEverySpeaker,
                    SpeechTime = speechTime,
                    WarningTime = warningTime,
                    CountDown = countDown
                };

                var data = PluginHost.UpdateOverallGroupSpeechTimersForApi(settings);

                var originalData = new APIParamList
                {
                    {"Endtime",  data.SpeechTime.ToString("hh\\:mm\\:ss") },
                    {"WarningTime",  data.WarningTime.ToString("hh\\:mm\\:ss") },
                    {"CountDown",  settings.CountDown },
                    {"IncludeChairman",  settings.IncludeChairman },
                    {"SpeechTimeCanExceed", settings.CanGoNegative },
                    {"AutoSwitchOffMic", settings.AutoSwitchOff },
                    {"CountForEverySpeaker", settings.CountForEverySpeaker }
                };

                return new APIParamList("SetGlobalGroupTimer", originalData).ParseToJson();
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return "-1";
            }
        }

        /// <summary>
        /// Set the global seat/worker timer settings
        /// </summary>
        /// <param name="end">The HH:mm:ss string format of the speech time</param>
        /// <param name="warning">The HH:mm:ss string format of the warning time</param>
        /// <param name="countDown">Using count down mode, otherwise use count up mode</param>
        /// <param name="includeChairman">Including the time of chairmen in the speech time as well</param>
        /// <param name="speechTimeCanExceed">The timer can pass 0 after speech time</param>
        /// <param name="autoSwitchOffMic">The auto turn off mic after speech time</param>
        /// <param name="resetWhenMicOff">Set speaking time to 0 in the start after turning off the mic</param>
        /// <param name="enable">The timer is enable or not</param>
        /// <returns>The original json data</returns>
        public string SetGlobalSeatTimer(string end, string warning, bool countDown, bool includeChairman,
                                         bool speechTimeCanExceed, bool autoSwitchOffMic, bool resetWhenMicOff, bool enable)
        {
            try
            {
                // The check is on seats in the current room, not on delegates, so global seat
                // settings apply even when no delegates are seated.
                var seats = PluginHost.GetSeatsInCurrentRoom();
                if (seats.Count <= 0) return "There is no any seat in current meeting!";

                if (!TimeSpan.TryParse(end, out var speechTime) || !TimeSpan.TryParse(warning, out var warningTime))
                    return "The time format is not correct, please check it again!";

                var settings = new SpeechTimeSettings
                {
                    IsEnabled = enable,
                    IncludeChairman = includeChairman,
                    CanGoNegative = speechTimeCanExceed,
                    AutoSwitchOff = autoSwitchOffMic && !speechTimeCanExceed,
                    ResetAfterTurnOff = resetWhenMicOff,
                    SpeechTime = speechTime,
                    WarningTime = warningTime,
                    CountDown = countDown
                };

                var data = PluginHost.UpdateOverallSeatSpeechTimersForApi(settings);

                var originalData = new APIParamList
                {
                    {"Endtime",  data.SpeechTime.ToString("hh\\:mm\\:ss") },
                    {"WarningTime",  data.WarningTime.ToString("hh\\:mm\\:ss") },
                    {"CountDown",  settings.CountDown },
                    {"IncludeChairman",  settings.IncludeChairman },
                    {"SpeechTimeCanExceed", settings.CanGoNegative },
                    {"AutoSwitchOffMic", settings.AutoSwitchOff },
                    {"ResetWhenMicOff", settings.ResetAfterTurnOff }
                };

                return new APIParamList("SetGlobalSeatTimer", originalData).ParseToJson();
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return "-1";
            }
        }

        /// <summary>
        /// Set the specific group timer settings
        /// </summary>
        /// <param name="groupId">The group Id</param>
        /// <param name="end">The HH:mm:ss string format of the speech time</param>
        /// <param name="warning">The HH:mm:ss string format of the warning time</param>
        /// <param name="countDown">Using count down mode, otherwise use count up mode</param>
        /// <param name="includeChairman">Including the time of chairmen in the speech time as well</param>
        /// <param name="speechTimeCanExceed">The timer can pass 0 after speech time</param>
        /// <param name="autoSwitchOffMic">The auto turn off mic after speech time</param>
        /// <param name="countForEverySpeaker">Count time for every speaker or just count for one time input</param>
        /// <param name="enable">The timer is enable or not</param>
        /// <returns>JSON format string</returns>
        public string SetGroupTimer(int groupId, string end, string warning, bool countDown, bool includeChairman,
                                    bool speechTimeCanExceed, bool autoSwitchOffMic, bool countForEverySpeaker, bool enable)
        {
            try
            {
                // There is no separate check for an active meeting here. A missing group in the
                // meeting lookup is the only rejection before parsing.
                var currentMeetingId = PluginHost.GetCurrentActiveMeeting();

                var meetingGroup = PluginHost.GetMeetingGroup(currentMeetingId, groupId);

                if (meetingGroup == null) return "This group is not exist in current meeting!";

                if (!TimeSpan.TryParse(end, out var speechTime) || !TimeSpan.TryParse(warning, out var warningTime))
                    return "The time format is not correct, please check it again!";

                var settings = new GroupSpeechTimeSettings()
                {
                    IsEnabled = enable,
                    IncludeChairman = includeChairman,
                    CanGoNegative = speechTimeCanExceed,
                    AutoSwitchOff = autoSwitchOffMic && !speechTimeCanExceed,
                    CountForEverySpeaker = countForEverySpeaker,
                    SpeechTime = speechTime,
                    WarningTime = warningTime,
                    CountDown = countDown
                };

                // Times are echoed from what the host applied, and flags from the settings
                // requested.
                var data = PluginHost.UpdateGroupSpeechTimersForApi(groupId, settings);

                var timerOriginalData = new APIParamList
                {
                    {"Endtime",  data.SpeechTime.ToString("hh\\:mm\\:ss") },
                    {"WarningTime",  data.WarningTime.ToString("hh\\:mm\\:ss") },
                    {"CountDown",  settings.CountDown },
                    {"IncludeChairman",  settings.IncludeChairman },
                    {"SpeechTimeCanExceed", settings.CanGoNegative },
                    {"AutoSwitchOffMic", settings.AutoSwitchOff },
                    {"CountForEverySpeaker", settings.CountForEverySpeaker }
                };

                var originalData = new APIParamList
                {
                    {"GroupId", groupId},
                    {"Endtime",  data.SpeechTime.ToString("hh\\:mm\\:ss") },
                    {"WarningTime",  data.WarningTime.ToString("hh\\:mm\\:ss") },
                    {"CountDown",  settings.CountDown },
                    {"IncludeChairman",  settings.IncludeChairman },
                    {"SpeechTimeCanExceed", settings.CanGoNegative },
                    {"AutoSwitchOffMic", settings.AutoSwitchOff },
                    {"CountForEverySpeaker", settings.CountForEverySpeaker },
                    {"Enable", enable }
                };

                var result = new APIParamList("GroupTimerSet", timerOriginalData).ParseToJson();
                var subscribeData = new APIParamList("SetGroupTimer", originalData).ParseToJson();

                // Subscribers receive GroupId and Enable under "SetGroupTimer". The caller gets
                // the shorter "GroupTimerSet" reply.
                ClientConnection.FireEvent(subscribeData, SubscribeMode.Timer);

                return result;
            }
            catch (Exception exception)
            {
                logger.Error(exception);

                return "-1";
            }
        }
    }
}
