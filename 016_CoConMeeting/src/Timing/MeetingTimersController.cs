/*
 * Web API 2.0 controller that reads and changes timer settings and timer state for one meeting
 * under api/v{version}/timers/{meetingId}. Each action switches on TimerType and forwards to
 * ICoCoSService, with MeetingTranslator converting between service objects and the API types
 * TimerSettings, SpeechTimerSettings and TimerState. Agenda item and voting session targets go
 * through ExtractAgendaItemId, which keeps only the text after the last underscore. Pause/resume
 * and enable/disable share two private helpers that differ only by a bool flag, and any type a
 * switch does not handle ends in ApplicationException. Meeting ids are parsed with Int32.Parse, so
 * a non-numeric meetingId throws FormatException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Web.Http;
using AutoMapper;
using SolnoRia.ClientFramework.Service;
using ServerShared;
using CoCon.Meeting.Agenda;
using CoCon.Meeting.Models;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;

namespace CoCon.Meeting.Timing
{
    /// <summary>
    /// Timer functionality controller
    /// </summary>
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/timers/{meetingId}")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class MeetingTimersController : ApiController
    {
        #region Fields

        private readonly MeetingsController _meetingsController;
        private readonly ICoCoSService _coCoSService;
        /// <summary>
        /// Used for every settings conversion and for building TimerState from agenda and voting
        /// items; the speech timer state lists are converted by this class's own static helpers
        /// instead.
        /// </summary>
        private readonly MeetingTranslator _meetingTranslator;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="coCoSService">The cocos service</param>
        /// <param name="meetingsController">Requesting the current meeting</param>
        /// <param name="translator">Meeting tanslator</param>
        public MeetingTimersController(ICoCoSService coCoSService, MeetingsController meetingsController,
            MeetingTranslator translator)
        {
            _coCoSService = coCoSService;
            _meetingsController = meetingsController;
            _meetingTranslator = translator;
        }

        /// <summary>
        /// Get MeetingTimerSettings (Meeting, AgendaItem, VotingAgendaItem)
        /// TargetId can put empty for meeting timer, AgendaItemId for AgendaItem/VotingAgendaItem
        /// </summary>
        /// <returns>Timer Settings. Data Contract is timersettings</returns>
        [HttpGet, Route("settings/{type}")]
        public TimerSettings GetTimerSettings(string meetingId, TimerType type, string targetId = null)
        {
            // Seat, Delegate and Group are not handled here and fall to the default branch; their
            // settings come from GetSpeechTimerSettings.
            switch (type)
            {
                case TimerType.Meeting:
                    return _meetingTranslator.CreateTimerSettings(_coCoSService.GetMeetingSpeechTimeSettings(Int32.Parse(meetingId)));
                case TimerType.AgendaItem:
                    // Null or "0" reads the meeting-wide agenda item defaults. An empty string is
                    // neither, so ExtractAgendaItemId returns "" and Int32.Parse throws
                    // FormatException. Example: targetId "agenda_12" becomes "12", and item 12 of
                    // the meeting is read.
                    if (targetId == null || targetId == "0")
                    {
                        return _meetingTranslator.CreateTimerSettings(_coCoSService.GetAgendaItemSpeechTimeSettings(Int32.Parse(meetingId)));
                    }
                    var agendaItem = _coCoSService.GetAgendaItem(Int32.Parse(meetingId), Int32.Parse(ExtractAgendaItemId(targetId)));
                    return _meetingTranslator.CreateTimerSettings(agendaItem.AgendaItemSpeechTimeSettings);
                case TimerType.VotingSession:
                    if (targetId == null || targetId == "0")
                    {
                        return _meetingTranslator.CreateTimerSettings(_coCoSService.GetVotingAgendaTimeSettings(Int32.Parse(meetingId)));

                    }
                    // The as-cast yields null when the fetched item is not a VotingAgendaItem,
                    // which leads to a null response instead of an exception.
                    var votingAgendaItem = _coCoSService.GetAgendaItem(Int32.Parse(meetingId), Int32.Parse(ExtractAgendaItemId(targetId))) as VotingAgendaItem;
                    if (votingAgendaItem == null)
                    {
                        return null;
                    }

                    return _meetingTranslator.CreateTimerSettings(votingAgendaItem.VotingAgendaTimeSetting);
                default:
                    throw new ApplicationException("Type of timer not supported");
            }
        }

        /// <summary>
        /// Change MeetingTimerSettings (Meeting, AgendaItem, VotingAgendaItem)
        /// TargetId can put empty for meeting timer, AgendaItemId for AgendaItem/VotingAgendaItem
        /// </summary>
        [HttpPut, Route("settings/{type}")]
        public void ChangeTimerSettings(string meetingId, TimerType type, TimerSettings settings, string targetId = null)
        {
            // Read-modify-write: the stored settings object is fetched, handed to the translator
            // together with the incoming settings, and that same object is sent back to the
            // service. Only Meeting and AgendaItem are accepted; VotingSession and the speech
            // types throw.
            switch (type)
            {
                case TimerType.Meeting:
                    var meetingSettings = _coCoSService.GetMeetingSpeechTimeSettings(Int32.Parse(meetingId));
                    _meetingTranslator.UpdateMeetingSpeechTimeSettings(meetingSettings, settings);
                    _coCoSService.UpdateMeetingSpeechTimer(Int32.Parse(meetingId), meetingSettings);
                    break;
                case TimerType.AgendaItem:
                    AgendaItemSpeechTimeSettings itemSetting;
                    // As in the getter, both null and "0" select the meeting-wide defaults.
                    if (targetId == null || targetId == "0")
                    {
                        itemSetting = _coCoSService.GetAgendaItemSpeechTimeSettings(Int32.Parse(meetingId));
                        _meetingTranslator.UpdateAgendaItemSpeechTimeSettings(itemSetting, settings);
                        _coCoSService.UpdateAgendaItemSpeechTimerOfMeeting(Int32.Parse(meetingId), itemSetting);
                    }
                    else
                    {
                        // A specific item's settings are written by item Id plus the settings' own
                        // Id, not through the meeting-wide update used above.
                        var agendaItem = _coCoSService.GetAgendaItem(Int32.Parse(meetingId), Int32.Parse(ExtractAgendaItemId(targetId)));
                        _meetingTranslator.UpdateAgendaItemSpeechTimeSettings(agendaItem.AgendaItemSpeechTimeSettings, settings);
                        _coCoSService.UpdateAgendaItemTimer(agendaItem.Id, agendaItem.AgendaItemSpeechTimeSettings.Id, agendaItem.AgendaItemSpeechTimeSettings);
                    }
                    break;
                default:
                    throw new ApplicationException("Type of timer not supported");
            }
        }

        /// <summary>
        /// Get SpeechTimerSettings (Seat, Delegate, Group)
        /// TargetId can put empty for Seat/Delegate/Group speech status, SeatNumber for Seat speech status, MeetingUserId for Delegate speech status, and MeetingGroupId for Group speech status
        /// </summary>
        /// <param name="meetingId">The relevant meeting id</param>
        /// <param name="type">The type of speech timer</param>
        /// <param name="targetId">The target id, can be null. In the case of a delegate timer, this is the delegate meeting id. In the case of a group timer this is the delegate group meeting id</param>
        /// <returns>The speech timer settings</returns>
        [HttpGet, Route("settings/speech/{type}")]
        public SpeechTimerSettings GetSpeechTimerSettings(string meetingId, TimerType type, string targetId = null)
        {
            // Seat ignores targetId and always returns the meeting's individual speech time
            // settings, the same result as Delegate with no targetId.
            switch (type)
            {
                case TimerType.Seat:
                    return _meetingTranslator.CreateSpeechTimerSettings(_coCoSService.GetIndividualSpeechTimeSettings(Int32.Parse(meetingId)));
                case TimerType.Delegate:
                    if (targetId == null)
                    {
                        return _meetingTranslator.CreateSpeechTimerSettings(_coCoSService.GetIndividualSpeechTimeSettings(Int32.Parse(meetingId)));
                    }
                    _coCoSService.GetMeetingUserSpeechTimeSettings(int.Parse(meetingId), int.Parse(targetId));
                    // targetId must parse as an int here; a non-numeric value throws
                    // FormatException.
                    return _meetingTranslator.CreateSpeechTimerSettings(_coCoSService.GetMeetingUserSpeechTimeSettings(int.Parse(meetingId), Int32.Parse(targetId)));
                case TimerType.Group:
                    if (targetId == null)
                    {
                        return _meetingTranslator.CreateSpeechTimerSettings(_coCoSService.GetGroupSpeechTimeSettings(Int32.Parse(meetingId)));
                    }
                    return _meetingTranslator.CreateSpeechTimerSettings(_coCoSService.GetMeetingGroupSpeechTimeSettings(Int32.Parse(meetingId), Int32.Parse(targetId)));
                default:
                    throw new ApplicationException("Type of timer not supported");
            }
        }

        /// <summary>
        /// Change Speech TimerSettings (Seat, Delegate, Group)
        /// TargetId can put empty for Seat/Delegate/Group speech status, SeatNumber for Seat speech status, MeetingUserId for Delegate speech status, and MeetingGroupId for Group speech status
        /// </summary>
        [HttpPut, Route("settings/speech/{type}")]
        public void ChangeSpeechTimerSettings(string meetingId, TimerType type, SpeechTimerSettings settings, string targetId = null)
        {
            // The whole meeting is loaded once and the target is looked up in its collections.
            // Every case requires targetId: Int32.Parse(null) throws ArgumentNullException, and
            // Single throws InvalidOperationException when no entry or more than one entry
            // matches.
            var meeting = _coCoSService.GetMeetingFromCoconService(Int32.Parse(meetingId));
            switch (type)
            {
                case TimerType.Seat:
                    // Seats are matched by seat number, but the update is addressed by the seat's
                    // Guid Id, wrapped in a one-element collection.
                    var individualSpeechTimeSettings = meeting.SeatSpeechTimeSettings.Single(s => s.Seat.Number == Int32.Parse(targetId));
                    _meetingTranslator.UpdateSeatSpeechTimeSettings(individualSpeechTimeSettings, settings);
                    _coCoSService.UpdateSeatSpeechTimeSettings(new ObservableCollection<Guid> { individualSpeechTimeSettings.Seat.Id }, individualSpeechTimeSettings);
                    break;
                case TimerType.Delegate:
                    // The lookup uses UserId from targetId, while the update is addressed by the
                    // meeting user's own Id, so the two ids differ.
                    var meetingUser = meeting.MeetingUsers.Single(u => u.UserId == Int32.Parse(targetId));
                    _meetingTranslator.UpdateMeetingDelegateSpeechTimeSettings(meetingUser.IndividualSpeechTimeSettings, settings);
                    _coCoSService.UpdateSpecificDelegateSpeechTime(new ObservableCollection<int> { meetingUser.Id }, meetingUser.IndividualSpeechTimeSettings);
                    break;
                case TimerType.Group:
                    // As with delegates, the match is on GroupId and the update uses the meeting
                    // group's own Id.
                    var meetingGroup = meeting.MeetingGroups.Single(g => g.GroupId == Int32.Parse(targetId));
                    _meetingTranslator.UpdateMeetingGroupSpeechTimeSettings(meetingGroup.GroupSpeechTimeSettings, settings);
                    _coCoSService.UpdateSpecificMeetingGroupSpeechTime(new ObservableCollection<int> { meetingGroup.Id }, meetingGroup.GroupSpeechTimeSettings);
                    break;
                default:
                    throw new ApplicationException("Type of timer not supported");
            }
        }

        /// <summary>
        /// Get Timer status by ID (meeting, agendaItem, votingAgendaItem)
        /// </summary>
        [HttpGet, Route("{type}")]
        public TimerState GetMeetingTimerState(string meetingId, TimerType type, string targetId = null)
        {
            // Meeting asks the service for its timer without arguments and labels the result with
            // the meetingId passed in.
            switch (type)
            {
                case TimerType.Meeting:
                    return _meetingTranslator.CreateTimerState(meetingId, _coCoSService.GetMeetingTimer());
                case TimerType.AgendaItem:
                    var agendaItem = _coCoSService.GetAgendaItem(Int32.Parse(meetingId), Int32.Parse(ExtractAgendaItemId(targetId)));
                    var meetingAgendaItem = agendaItem == null ? null : _meetingTranslator.ToMeetingAgendaItem(agendaItem);
                    if (meetingAgendaItem == null)
                    {
                        return null;
                    }
                    
                    // An active item reports the live agenda timer. Any other item gets a state
                    // built from its stored settings, with IsRunning forced to false whatever the
                    // conversion produced.
                    if (meetingAgendaItem.State == AgendaItemState.Active)
                    {
                        return _meetingTranslator.CreateTimerState(meetingAgendaItem.AgendaItemId, _coCoSService.GetActiveAgendaTimer());
                    }
                    var timer = _meetingTranslator.CreateTimerState(meetingAgendaItem.AgendaItemId, _meetingTranslator.ToCoConTimer(agendaItem.AgendaItemSpeechTimeSettings));
                    timer.IsRunning = false;
                    return timer;
                case TimerType.VotingSession:
                    var votingAgendaItem = _coCoSService.GetAgendaItem(Int32.Parse(meetingId), Int32.Parse(ExtractAgendaItemId(targetId)));
                    var meetingVotingAgendaItem = votingAgendaItem == null ? null : _meetingTranslator.ToMeetingAgendaItem(votingAgendaItem);
                    // Returns null when the item is missing or its Type is not Voting, so only
                    // voting items reach the cast below.
                    if (meetingVotingAgendaItem == null || meetingVotingAgendaItem.Type != AgendaItemType.Voting)
                    {
                        return null;
                    }
                    if (meetingVotingAgendaItem.State == AgendaItemState.Active)
                    {
                        return _meetingTranslator.CreateTimerState(meetingVotingAgendaItem.AgendaItemId, _coCoSService.GetVotingTimer());
                    }
                    
                    // The cast expects every item of Type Voting to be a VotingAgendaItem; any
                    // other object throws InvalidCastException.
                    return _meetingTranslator.CreateTimerState(meetingVotingAgendaItem.AgendaItemId, _meetingTranslator.ToCoConTimer(((VotingAgendaItem)votingAgendaItem).VotingAgendaTimeSetting));
                default:
                    throw new ApplicationException("Type of timer not supported");
            }
        }

        /// <summary>
        ///  Get Speech Timer status by ID (seat, delegate, group)
        /// </summary>
        /// <param name="meetingId">The relevant meetingId</param>
        /// <param name="type">The type of speech timer</param>
        /// <param name="targetId">The target id, can be null. In the case of a delegate timer, this is the delegate meeting id. In the case of a group timer this is the delegate group meeting id</param>
        /// <returns>The timer state</returns>
        [HttpGet, Route("speech/{type}")]
        public TimerState GetSpeechTimerState(string meetingId, TimerType type, string targetId)
        {
            // Builds the states of every entity of this type and then picks the one whose EntityId
            // string equals targetId. Example: "5" matches the entry with key 5, but "05" matches
            // nothing and returns null. A null targetId also returns null, because EntityId always
            // comes from Key.ToString().
            return GetSpeechTimerStates(meetingId, type).SingleOrDefault(t => t.EntityId == targetId);
        }

        /// <summary>
        /// Group timers are a different value type, CoConGroupTimer, so they need their own
        /// converter; the field mapping is the same.
        /// </summary>
        private List<TimerState> GetSpeechTimerStates(string meetingId, TimerType type)
        {
            switch (type)
            {
                case TimerType.Seat:
                    return _coCoSService.GetSeatsTimer().Select(ToTimerState).ToList();
                case TimerType.Delegate:
                    return _coCoSService.GetDelegatesTimer().Select(ToTimerState).ToList();
                case TimerType.Group:
                    return _coCoSService.GetGroupsTimer().Select(ToGroupTimerState).ToList();
                default:
                    throw new ApplicationException("Type of timer not supported");
            }
        }

        /// <summary>
        /// The keys become string entity ids, and IsRunning is the inverse of IsPaused. The cast
        /// truncates elapsed time, so 90.7 seconds becomes 90.
        /// </summary>
        private static TimerState ToGroupTimerState(KeyValuePair<int, CoConGroupTimer> kvp)
        {
            return new TimerState
            {
                EntityId = kvp.Key.ToString(),
                IsEnabled = kvp.Value.IsEnable,
                IsRunning = !kvp.Value.IsPaused,
                ElapsedTimeInSeconds = (int)kvp.Value.SpeechTimeUsed.TotalSeconds
            };
        }

        private static TimerState ToTimerState(KeyValuePair<int, CoConTimer> kvp)
        {
            return new TimerState
            {
                EntityId = kvp.Key.ToString(),
                IsEnabled = kvp.Value.IsEnable,
                IsRunning = !kvp.Value.IsPaused,
                ElapsedTimeInSeconds = (int)kvp.Value.SpeechTimeUsed.TotalSeconds
            };
        }


        /// <summary>
        /// Enable meeting timer
        /// </summary>
        [HttpPost, Route("{type}")]
        public void EnableMeetingTimer(string meetingId, TimerType type, string targetId = null)
        {
            // POST and DELETE on the same route enable and disable the same timer through one
            // shared helper.
            EnableDisableMeetingTimerState(meetingId, type, targetId, true);
        }

        /// <summary>
        /// Disable meeting timer
        /// </summary>
        [HttpDelete, Route("{type}")]
        public void DisableMeetingTimer(string meetingId, TimerType type, string targetId = null)
        {
            EnableDisableMeetingTimerState(meetingId, type, targetId, false);
        }

        /// <summary>
        /// Pause meeting timer
        /// </summary>
        [HttpPut, Route("{type}/pause")]
        public void PauseMeetingTimer(string meetingId, TimerType type, string targetId = null)
        {
            // Pause passes true and resume passes false to the shared helper, which hands the flag
            // to the service unchanged.
            ChangeMeetingTimerState(meetingId, type, targetId, true);
        }

        /// <summary>
        /// Resume meeting timer
        /// </summary>
        [HttpPut, Route("{type}/resume")]
        public void ResumeMeetingTimer(string meetingId, TimerType type, string targetId = null)
        {
            ChangeMeetingTimerState(meetingId, type, targetId, false);
        }

        /// <summary>
        /// Restart meeting timer
        /// </summary>
        [HttpPut, Route("{type}/restart")]
        public void RestartMeetingTimer(string meetingId, TimerType type, string targetId = null)
        {
            // Only the meeting timer may be restarted without targetId; it is keyed by meetingId.
            // Every other type throws ArgumentNullException when targetId is null. An empty string
            // passes this check and goes on as "".
            if (type != TimerType.Meeting && targetId == null)
            {
                throw new ArgumentNullException("targetId");
            }
            switch (type)
            {
                case TimerType.Meeting:
                    _coCoSService.SpeechTimeRestart(SpeechTimeType.Meeting, meetingId);
                    break;
                case TimerType.Seat:
                    _coCoSService.SpeechTimeRestart(SpeechTimeType.Seat, targetId);
                    break;
                case TimerType.Delegate:
                    // The Delegate API type maps to the service's Individual speech time type, as
                    // it does in the pause and enable helpers.
                    _coCoSService.SpeechTimeRestart(SpeechTimeType.Individual, targetId);
                    break;
                case TimerType.Group:
                    _coCoSService.SpeechTimeRestart(SpeechTimeType.Group, targetId);
                    break;
                case TimerType.AgendaItem:
                    // Agenda and voting ids are reduced to their last underscore segment, so "x_7"
                    // restarts item "7".
                    _coCoSService.SpeechTimeRestart(SpeechTimeType.AgendaItem, ExtractAgendaItemId(targetId));
                    break;
                case TimerType.VotingSession:
                    _coCoSService.SpeechTimeRestart(SpeechTimeType.VotingAgendaItem, ExtractAgendaItemId(targetId));
                    break;
                default:
                    throw new ApplicationException("Type of timer not supported");
            }
        }

        /// <summary>
        /// Get GroupAdvancedSpeechTimers of agenda item within meeting
        /// </summary>
        [HttpGet, Route("speech/{groupTargetId:int}")]
        public AgendaGroupSpeechTimer GetGroupAdvancedSpeechTimers(string meetingId, string groupTargetId)
        {
            var timers =
                _meetingTranslator.CreateAgendaGroupSpeechTimerSettings(_coCoSService.GetGroupAdvancedSpeechTimers(1));
            // A null result from the translator is passed on as null; an empty result gives null
            // through SingleOrDefault.
            if (timers == null)
            {
                return null;
            }

            // The route takes numeric ids only: a timer type such as "seat" goes to GetSpeechTimerState.
            return timers.SingleOrDefault(a => a.MeetingGroupId == int.Parse(groupTargetId));
        }

        /// <summary>
        /// Get GetDelegateAdvancedSpeechTimers of agenda item within meeting
        /// </summary>
        [HttpGet, Route("setting/speech/{delegateTargetId}")]
        public AgendaDelegateSpeechTimer GetDelegateAdvancedSpeechTimers(string meetingId, string delegateTargetId)
        {
            // The route uses the prefix "setting", not "settings", so it does not share a template
            // with the speech settings routes.
            var timers = _meetingTranslator.CreateAgendaDelegateSpeechTimerSettings(_coCoSService.GetDelegateAdvancedSpeechTimers(1));
            if (timers == null)
            {
                return null;
            }
            // The parse runs inside the lambda, so when the list is empty a non-numeric
            // delegateTargetId returns null instead of throwing FormatException.
            return timers.SingleOrDefault(u => u.MeetingUserId == Int32.Parse(delegateTargetId));
        }

        private void ChangeMeetingTimerState(string meetingId, TimerType type, string targetId, bool pause)
        {
            // Same guard and the same type-to-service mapping as RestartMeetingTimer; only the
            // service call and the forwarded pause flag differ.
            if (type != TimerType.Meeting && targetId == null)
            {
                throw new ArgumentNullException("targetId");
            }
            switch (type)
            {
                case TimerType.Meeting:
                    _coCoSService.SpeechTimePauseResume(SpeechTimeType.Meeting, meetingId, pause);
                    break;
                case TimerType.Seat:
                    _coCoSService.SpeechTimePauseResume(SpeechTimeType.Seat, targetId, pause);
                    break;
                case TimerType.Delegate:
                    _coCoSService.SpeechTimePauseResume(SpeechTimeType.Individual, targetId, pause);
                    break;
                case TimerType.Group:
                    _coCoSService.SpeechTimePauseResume(SpeechTimeType.Group, targetId, pause);
                    break;
                case TimerType.AgendaItem:
                    _coCoSService.SpeechTimePauseResume(SpeechTimeType.AgendaItem, ExtractAgendaItemId(targetId), pause);
                    break;
                case TimerType.VotingSession:
                    _coCoSService.SpeechTimePauseResume(SpeechTimeType.VotingAgendaItem, ExtractAgendaItemId(targetId), pause);
                    break;
                default:
                    throw new ApplicationException("Type of timer not supported");
            }
        }

        private void EnableDisableMeetingTimerState(string meetingId, TimerType type, string targetId, bool enable)
        {
            if (type != TimerType.Meeting && targetId == null)
            {
                throw new ArgumentNullException("targetId");
            }
            switch (type)
            {
                case TimerType.Meeting:
                    // The service takes a dictionary from speech time type to id; each case sends
                    // exactly one entry, so each call enables or disables a single timer.
                    _coCoSService.SpeechTimeEnableDisable(new Dictionary<SpeechTimeType, string> { { SpeechTimeType.Meeting, meetingId } }, enable);
                    break;
                case TimerType.Seat:
                    _coCoSService.SpeechTimeEnableDisable(new Dictionary<SpeechTimeType, string> { { SpeechTimeType.Seat, targetId } }, enable);
                    break;
                case TimerType.Delegate:
                    _coCoSService.SpeechTimeEnableDisable(new Dictionary<SpeechTimeType, string> { { SpeechTimeType.Individual, targetId } }, enable);
                    break;
                case TimerType.Group:
                    _coCoSService.SpeechTimeEnableDisable(new Dictionary<SpeechTimeType, string> { { SpeechTimeType.Group, targetId } }, enable);
                    break;
                case TimerType.AgendaItem:
                    _coCoSService.SpeechTimeEnableDisable(new Dictionary<SpeechTimeType, string> { { SpeechTimeType.AgendaItem, ExtractAgendaItemId(targetId) } }, enable);
                    break;
                case TimerType.VotingSession:
                    _coCoSService.SpeechTimeEnableDisable(new Dictionary<SpeechTimeType, string> { { SpeechTimeType.VotingAgendaItem, ExtractAgendaItemId(targetId) } }, enable);
                    break;
                default:
                    throw new ApplicationException("Type of timer not supported");
            }
        }

        /// <summary>
        /// Returns "" for null or empty input, and otherwise the text after the last '_'. Examples:
        /// "meeting_3_item_42" gives "42", and "42" with no underscore comes back whole. Callers
        /// that parse the result throw FormatException on "".
        /// </summary>
        private string ExtractAgendaItemId(string targetId)
        {
            if (String.IsNullOrEmpty(targetId))
            {
                return "";
            }
            return targetId.Split('_').Last();
        }

    }
}
