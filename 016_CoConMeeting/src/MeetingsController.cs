/*
 * Exposes HTTP endpoints for the meetings of one room: listing and reading meetings, scheduling,
 * state changes, inviting and seating delegates, agenda navigation, discussion lists and nameplate
 * bitmaps. Nearly every action parses the string route id to an int, calls the conference service
 * and turns any result whose State is not Ok into an ApplicationException. GetMeetingDetails is
 * the shared read path, so many actions work on a fresh snapshot fetched just before they act.
 * ChangeMeetingState is the single path for state changes, used by the V1 route and the V2 verb
 * routes. Moving to Prepared renders nameplate bitmaps through the nameplate layout controller and
 * bitmap generator, then stores them with the service. Batch actions log and skip a failing item
 * instead of failing the whole request.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;
using Autofac;
using AutoMapper;
using CoCon.Authorities;
using CoCon.Delegates.V2.Controllers;
using CoCon.Delegates.V2.Models;
using CoCon.Discussion;
using CoCon.Framework;
using CoCon.Framework.Database;
using CoCon.Framework.Domain.AuthorityEntity;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Extensions;
using CoCon.Meeting.Agenda;
using CoCon.Meeting.Delegates;
using CoCon.Meeting.Events;
using CoCon.Meeting.Models;
using BelroVik.Nameplates;
using BelroVik.Nameplates.Models;
using BelroVik.Nameplates.Properties;
using SolnoRia.ClientFramework.Service;
using Configuration;
using ImageMagick;
using LiteDB;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;
using ILog = Common.Logging.ILog;
using IConfigurationProvider = Configuration.IConfigurationProvider;
using Legacy = CoCon.Framework.Legacy;
using Service = SolnoRia.ClientFramework.Service;

namespace CoCon.Meeting
{
    /// <summary>
    /// Routes sit under api/v{version}/meetings; actions without MapToApiVersion answer on both 1.0
    /// and 2.0, while actions marked 2.0 answer only on that version.
    /// </summary>
    [ApiVersion("1.0")]
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/meetings")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class MeetingsController : ApiController
    {
        private readonly Legacy.ISettingsProvider _settingsProvider;
        private readonly IConfigurationProvider _configurationProvider;
        private readonly ICoCoSService _coCoSService;
        private readonly IDiscussionService _discussionService;
        /// <summary>
        /// Another controller, called directly to read and create nameplate layouts rather than
        /// reached over HTTP.
        /// </summary>
        private readonly BelroVik.Nameplates.NameplatesController _nameplatesController;
        private readonly DelegatesController _delegatesController;
        /// <summary>
        /// Renders one side of a layout; Generate returns a tuple whose Item1 is the image and
        /// whose Item2 is the content-fit flag read by CreateNameplateIssue.
        /// </summary>
        private readonly NameplateBitmapGenerator _bitmapGenerator;
        /// <summary>
        /// LiteDB file storage with string ids; delegate pictures are found in it by filename
        /// prefix.
        /// </summary>
        private readonly ILiteStorage<string> _storage;
        private readonly ILog _log;
        private readonly MeetingTranslator _translator;
        private readonly IApplicationEventPublisher _eventPublisher;
        /// <summary>
        /// Database context, read only by the authorities endpoint.
        /// </summary>
        private readonly CoConDbContext _context;

        public MeetingsController(Legacy.ISettingsProvider settingsProvider, IConfigurationProvider configurationProvider, ICoCoSService coCosService,
            IDiscussionService discussionService, BelroVik.Nameplates.NameplatesController nameplatesController, NameplateBitmapGenerator bitmapGenerator,
            DelegatesController delegatesController, ILiteStorage<string> storage, ILog log, MeetingTranslator translator,
            IApplicationEventPublisher eventPublisher, CoConDbContext context)
        {
            _settingsProvider = settingsProvider;
            _configurationProvider = configurationProvider;
            _coCoSService = coCosService;
            _discussionService = discussionService;
            _nameplatesController = nameplatesController;
            _bitmapGenerator = bitmapGenerator;
            _delegatesController = delegatesController;
            _storage = storage;
            _log = log;
            _translator = translator;
            _eventPublisher = eventPublisher;
            _context = context;
        }

        #region V1
        [HttpGet]
        [Route("state/{state}")]
        public List<MeetingInfo> GetMeetingsByState(MeetingState state)
        {
            // No date bounds are passed, so GetMeetings widens the range to DateTime.MinValue
            // through DateTime.MaxValue.
            return GetMeetings(state);
        }

        [HttpGet]
        [Route("state/{state}/{since}")]
        public List<MeetingInfo> GetMeetingsByStateSince(MeetingState state, string since)
        {
            // since must match MeetingTranslator.DateFormat exactly, otherwise ParseExact throws
            // FormatException; the upper bound stays open.
            return GetMeetings(state, ParseDate(since));
        }

        [HttpGet]
        [Route("state/{state}/{from}/{to}")]
        public List<MeetingInfo> GetMeetingsByStateBetween(MeetingState state, string from, string to)
        {
            // Both bounds go through ParseExact, so a malformed from or to fails the request
            // before the service is called.
            return GetMeetings(state, ParseDate(from), ParseDate(to));
        }

        [HttpGet]
        [Route("{id}")]
        public MeetingDetails GetMeetingDetails(string id)
        {
            // int.Parse throws FormatException on a non-numeric id. The meeting is fetched anew on
            // each call with no caching, so callers always see current service state.
            var meeting = _coCoSService.GetMeetingFromCoconService(int.Parse(id));

            return _translator.ToMeetingDetails(meeting);
        }

        [HttpGet]
        [Route("meetingDelegate/pictureData")]
        public List<Delegates.DelegatePictureData> GetMeetingDelegatePictures(string id)
        {
            // Lists every stored file and keeps only those whose name starts with "delegate_"; the
            // text after the prefix is the delegate id, e.g. "delegate_42" gives DelegateId "42"
            // paired with that file's storage Id.
            var files = _storage.FindAll().ToList();
            var delegatePictures = new List<Delegates.DelegatePictureData>();
            foreach (var fileInfo in files)
            {
                if (fileInfo.Filename.StartsWith("delegate_"))
                {
                    delegatePictures.Add(new Delegates.DelegatePictureData()
                    {
                        DelegateId = fileInfo.Filename.Substring("delegate_".Length),
                        DelegatePictureSourceId = fileInfo.Id
                    });
                }
            }
            return delegatePictures;
        }

        [HttpPost]
        [Route("")]
        public MeetingDetails ScheduleMeeting(ScheduleMeetingRequest request)
        {
            // The new meeting gets fixed defaults for nameplates, bitmaps and authentication.
            // Start and End are parsed with MeetingTranslator.DateTimeFormat only when given; the
            // null-conditional check covers both a missing Schedule and a missing time.
            var result = _coCoSService.CreateMeeting(new Service.Meeting
            {
                Title = request.Title,
                Description = string.Empty,
                Nameplate_Layout = request.NameplateLayoutId,
                IsTemporary = false,
                IsTitleEditable = true,
                AgendaItemEditOption = (int)AgendaItemEditOption.Meeting,
                ShowSeatNames = false,
                ShowDelegateNames = true,
                ShowGroupNames = true,
                NameplateEnabled = true,
                FrontBitmap = ((int)MeetingBitmap.Logo),
                BackBitmap = ((int)MeetingBitmap.NameplateBackground),
                MeetingAuthenticationMod = ((int)MeetingAuthenticationMod.SeatingPlan),
                MeetingAuthenticationType = ((int)MeetingAuthenticationType.SpeakingPrivilege),
                Start = request.Schedule?.StartTime == null ? (DateTime?)null : DateTime.ParseExact(request.Schedule?.StartTime, MeetingTranslator.DateTimeFormat, CultureInfo.InvariantCulture),
                End = request.Schedule?.EndTime == null ? (DateTime?)null : DateTime.ParseExact(request.Schedule?.EndTime, MeetingTranslator.DateTimeFormat, CultureInfo.InvariantCulture)
            });
            // Any non-Ok state throws before delegates are invited, so a failed create invites
            // nobody.
            if (result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException($"Failed to schedule meeting ({result.State}): {result.Message}");
            }

            // Uses the web-meeting variant AddUsersToWebMeeting; if this throws, the meeting has
            // already been created.
            if (request.Delegates != null && request.Delegates.Any())
            {
                InviteDelegatesToMeeting(result.Id.ToString(), request.Delegates);
            }

            // Details are read again after the invitations, so the response includes the invited
            // delegates.
            return GetMeetingDetails(result.Id.ToString());
        }

        [HttpPost]
        [Route("{id}/reschedule")]
        public MeetingDetails RescheduleMeeting(string id)
        {
            // The fetched meeting keeps all its settings; only Start becomes now and End one hour
            // later.
            var meeting = _coCoSService.GetMeetingFromCoconService(int.Parse(id));
            meeting.Start = DateTime.Now;
            meeting.End = DateTime.Now.AddHours(1);

            // The modified meeting goes back through CreateMeeting, and the returned details are
            // read with result.Id rather than the incoming id.
            var result = _coCoSService.CreateMeeting(meeting);
            if (result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException($"Failed to reschedule meeting ({result.State}): {result.Message}");
            }

            return GetMeetingDetails(result.Id.ToString());
        }

        [HttpPut]
        [Route("{id}/nameplate/{nameplateLayoutId}")]
        public void ChangeMeetingNameplateLayout(string id, string nameplateLayoutId)
        {
            // The layout id is passed on as a string without parsing.
            var result = _coCoSService.UpdateMeetingNameplateLayout(int.Parse(id), nameplateLayoutId);
            if (result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException($"Failed to change nameplate for meeting ({result.State}): {result.Message}");
            }
        }

        [HttpPost]
        [Route("{id}/delegates/{delegateId}")]
        public void InviteDelegateToMeeting(string id, string delegateId)
        {
            // Wraps a single delegate id in a one-element collection and uses AddUsersToMeeting,
            // unlike the bulk route, which uses the web-meeting call.
            var result = _coCoSService.AddUsersToMeeting(int.Parse(id), new ObservableCollection<int>(new[] { int.Parse(delegateId) }));
            if (result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException($"Failed to invite delegates to meeting ({result.State}): {result.Message}");
            }
        }

        [HttpDelete]
        [Route("{id}/groups/{groupId}/delegates/{delegateId}")]
        public void RemoveMeetingDelegateFromMeetingGroup(string id, string groupId, string delegateId)
        {
            // The service identifies the link by the meeting user's and meeting group's own record
            // Ids, so both are looked up from the delegate's user id and the group id first.
            var meeting = _coCoSService.GetMeetingFromCoconService(int.Parse(id));
            // Single throws InvalidOperationException unless exactly one meeting user has that
            // user id; the same applies to the group lookup below.
            var meetingUser = meeting.MeetingUsers.Single(u => u.UserId == int.Parse(delegateId));
            var meetingGroup = meeting.MeetingGroups.Single(g => g.GroupId == int.Parse(groupId));
            _coCoSService.RemoveMeetingUserFromMeetingGroup(int.Parse(id),
                new ObservableCollection<KeyValuePair<int, int>> { new KeyValuePair<int, int>(meetingUser.Id, meetingGroup.Id) });
        }

        [HttpPost]
        [Route("{id}/delegates")]
        public void InviteDelegatesToMeeting(string id, List<string> delegateIdList)
        {
            // ConvertAll(int.Parse) runs before the service call, so one non-numeric entry fails
            // the whole request and nobody is invited.
            var result = _coCoSService.AddUsersToWebMeeting(int.Parse(id),
                new ObservableCollection<int>(delegateIdList.ConvertAll(int.Parse)));
            if (result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException($"Failed to invite delegates to meeting ({result.State}): {result.Message}");
            }
        }

        [HttpPut]
        [Route("{id}/state/{state}")]
        public void ChangeMeetingState(string id, MeetingState state)
        {
            // The current state comes from a fresh read and is checked against the table in
            // IsValidStateTransition before anything changes.
            var meetingDetails = GetMeetingDetails(id);
            if (!IsValidStateTransition(meetingDetails.State.State, state))
            {
                throw new ApplicationException("Invalid state transition");
            }
            // Only a move to Prepared triggers nameplate work. The steps run in order: make sure a
            // layout exists, copy per-delegate templates, then render bitmaps.
            if (state == MeetingState.Prepared) // Prepare
            {
                // Nameplates are built only when the room has no conference that is Running or
                // Paused, so preparing while another meeting runs skips nameplate work but still
                // changes the state.
                if (meetingDetails.IsNameplateEnabled && !IsMeetingActive)
                {
                    if (string.IsNullOrEmpty(meetingDetails.NameplateLayoutId))
                    {
                        // Setting the default layout has to come before DoPrepareMeeting, which
                        // re-reads the meeting and looks up its NameplateLayoutId.
                        ChangeMeetingNameplateLayout(id, Settings.Default.DefaultMeetingNameplateLayoutId.ToString());
                    }
                    DoPrepareCustomNameplateLayouts(id);
                    DoPrepareMeeting(id);
                }
            }
            // Tracing the two cases: Prepared to Ended makes two SetMeetingState calls, Running
            // and then Ended, while Running to Ended makes just one.
            if (state == MeetingState.Ended && meetingDetails.State.State == MeetingState.Prepared) // HACK: Start (and End) meeting before Cancelling
            {
                DoChangeMeetingState(id, MeetingState.Running);
            }
            // A TimeoutException in this call reaches the client as 202 Accepted, from
            // DoChangeMeetingState.
            DoChangeMeetingState(id, state);
        }

        #endregion

        #region V2
        //NOTE: Legacy ChangeMeetingState should be maintained for backwards compatiblity
        #region Change Meeting Status

        [HttpPut]
        [MapToApiVersion("2.0")]
        [Route("{id}/prepare")]
        public void PrepareMeeting(string id)
        {
            // The V2 verbs are thin wrappers. Start and Resume both target Running, so each is
            // accepted from either Prepared or Paused.
            ChangeMeetingState(id, MeetingState.Prepared);
        }

        [HttpPut]
        [MapToApiVersion("2.0")]
        [Route("{id}/start")]
        public void StartMeeting(string id)
        {
            ChangeMeetingState(id, MeetingState.Running);
        }

        [HttpPut]
        [MapToApiVersion("2.0")]
        [Route("{id}/pause")]
        public void PauseMeeting(string id)
        {
            // Valid only from Running, per IsValidStateTransition.
            ChangeMeetingState(id, MeetingState.Paused);
        }

        [HttpPut]
        [MapToApiVersion("2.0")]
        [Route("{id}/resume")]
        public void ResumeMeeting(string id)
        {
            ChangeMeetingState(id, MeetingState.Running);
        }

        [HttpPut]
        [MapToApiVersion("2.0")]
        [Route("{id}/end")]
        public void EndMeeting(string id)
        {
            // Valid from Prepared or Running; from Prepared it passes through Running first.
            ChangeMeetingState(id, MeetingState.Ended);
        }

        /// <summary>
        /// Asks the service for the room's conference status on every access. This is true when any
        /// meeting is activated or paused, not only the one being changed.
        /// </summary>
        private bool IsMeetingActive
        {
            get
            {
                var meetingStatus = _coCoSService.GetConferenceState(new GetConferenceStateRequest()).GetConferenceStateResult;
                return meetingStatus == SolnoRia.ConferenceStatus.MeetingActivated || meetingStatus == SolnoRia.ConferenceStatus.Paused;
            }
        }


        /// <summary>
        /// Transition table keyed on the target state: Scheduled→Prepared, Prepared or
        /// Paused→Running, Running→Paused, Prepared or Running→Ended. Anything else is rejected,
        /// including Paused→Ended and every move out of Ended.
        /// </summary>
        private bool IsValidStateTransition(MeetingState from, MeetingState to)
        {
            switch (to)
            {
                case MeetingState.Prepared: // Prepare
                    return from == MeetingState.Scheduled;
                case MeetingState.Running: // Start, Resume
                    return from == MeetingState.Prepared || from == MeetingState.Paused;
                case MeetingState.Paused: // Pause
                    return from == MeetingState.Running;
                case MeetingState.Ended: // End, Cancel
                    return from == MeetingState.Prepared || from == MeetingState.Running;
                default:
                    return false;
            }
        }

        #endregion

        [HttpPut]
        [Route("{id}/delegates/{delegateId}/seat/{seatNumber}")]
        public void SeatMeetingDelegate(string id, string delegateId, int seatNumber)
        {
            // If any delegate already holds the seat, that seat is cleared first, so the requested
            // delegate replaces them; this also happens when the delegate is already sitting
            // there.
            var meetingDetails = GetMeetingDetails(id);
            if (meetingDetails.Delegates.Any(d => d.SeatNumber == seatNumber))
            {
                _coCoSService.RemoveMeetingUserFromSeat(int.Parse(id), seatNumber);
            }
            
            // Only the allocation result is checked; the result of the removal above is not
            // inspected.
            var result = _coCoSService.AllocateMeetingUserToSeat(int.Parse(id), int.Parse(delegateId), seatNumber);
            if (result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException($"Failed to put delegate {delegateId} on seat {seatNumber} ({result.State}): {result.Message}");
            }
        }

        [HttpPut]
        [Route("{id}/delegates/seats")]
        public void AssignDelegatesToSeats(string id, [FromBody] List<DelegateSeatInfo> data)
        {
            // Entries run in order and independently. A failing entry is logged and skipped and
            // the request still succeeds, and a later entry for the same seat replaces an earlier
            // one.
            foreach (var delegateSeatInfo in data)
            {
                try
                {
                    SeatMeetingDelegate(id, delegateSeatInfo.DelegateId, delegateSeatInfo.SeatNumber);
                }
                catch (Exception ex)
                {
                    _log.Error(ex);
                }
            }
        }

        [HttpDelete]
        [Route("{id}/delegates/{delegateId}/seat")]
        public void UnseatMeetingDelegate(string id, string delegateId)
        {
            // Throws if the delegate is not in the meeting. Seat.Number.Value throws
            // InvalidOperationException when the delegate's seat has no number.
            var meetingUser = GetMeetingUserByDelegateId(id, delegateId);
            var result = _coCoSService.RemoveMeetingUserFromSeat(int.Parse(id), meetingUser.Seat.Number.Value);
            if (result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException($"Failed to unseat delegate {delegateId} ({result.State}): {result.Message}");
            }
        }

        [HttpDelete]
        [Route("{id}/delegates/{delegateId}")]
        public void RemoveDelegateFromMeeting(string id, string delegateId)
        {
            var result = _coCoSService.RemoveUsersFromMeeting(int.Parse(id), new ObservableCollection<int>(new[] { int.Parse(delegateId) }));
            if (result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException($"Failed to remove delegate from meeting ({result.State}): {result.Message}");
            }
        }

        [HttpPut]
        [Route("{id}/title/{title}")]
        public void UpdateMeetingTitle(string id, string title)
        {
            // This service call returns a bool rather than a result object, so no state or message
            // is available for the error.
            if (!_coCoSService.UpdateMeetingTitle(int.Parse(id), title))
            {
                throw new ApplicationException("Failed to update meeting title");
            }
        }

        [HttpPut]
        [Route("{id}/delegates/{delegateId}/nameplate/{nameplateLayoutId}")]
        public void UpdateMeetingDelegateNameplate(string id, string delegateId, string nameplateLayoutId)
        {
            // Sets a delegate-specific layout for this meeting; GenerateBitmap uses it in place of
            // the meeting layout.
            var result = _coCoSService.UpdateDelegateNameplateLayout(int.Parse(id), int.Parse(delegateId), nameplateLayoutId);
            if (result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException($"Failed to update nameplate layout for delegate in meeting ({result.State}): {result.Message}");
            }
        }

        [HttpPost]
        [MapToApiVersion("2.0")]
        [Route("{id}/cateringitems/{cateringItemId}")]
        public void EnableCateringItemForMeeting(string id, string cateringItemId)
        {
            // Returns false on failure, which becomes an ApplicationException without details.
            if (!_coCoSService.EnableCateringItemForMeeting(int.Parse(id), int.Parse(cateringItemId)))
            {
                throw new ApplicationException("Failed to enable catering item for meeting");
            }
        }

        [HttpDelete]
        [MapToApiVersion("2.0")]
        [Route("{id}/cateringitems/{cateringItemId}")]
        public void DisableCateringItemForMeeting(string id, string cateringItemId)
        {
            if (!_coCoSService.DisableCateringItemForMeeting(int.Parse(id), int.Parse(cateringItemId)))
            {
                throw new ApplicationException("Failed to disable catering item for meeting");
            }
        }

        [HttpGet]
        [Route("{id}/nameplateissues")]
        public List<NameplateIssue> GetMeetingNameplateIssues(string id)
        {
            var meeting = GetMeetingDetails(id);

            var issues = new List<NameplateIssue>();
            // No layout or no delegates gives an empty list, not an error.
            if (meeting.NameplateLayoutId != null && meeting.Delegates != null && meeting.Delegates.Any())
            {
                // The meeting layout is fetched once and passed as the fallback for delegates that
                // have no layout of their own.
                var meetingNameplateLayout = _nameplatesController.GetNameplateLayoutDetails(meeting.NameplateLayoutId);
                foreach (var meetingDelegate in meeting.Delegates)
                {
                    try
                    {
                        var issue = CreateNameplateIssue(meetingDelegate, meetingNameplateLayout);
                        // Only delegates whose front or back does not fit are reported; a delegate
                        // whose check throws is logged and left out of the result.
                        if (!issue.IsFrontSideContentFit || !issue.IsBackSideContentFit)
                        {
                            issues.Add(issue);
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex);
                    }
                }
            }

            return issues;
        }

        [HttpGet]
        [Route("{id}/delegates/{delegateId}/nameplateissue")]
        public NameplateIssue GetMeetingDelegateNameplateIssue(string id, string delegateId)
        {
            var meeting = GetMeetingDetails(id);
            // Unlike the list endpoint, this returns null when the meeting or the delegate is
            // missing, and it returns the issue even when both sides fit.
            if (meeting == null)
            {
                return null;
            }

            // SingleOrDefault throws if the delegate id appears more than once among the meeting's
            // delegates.
            var meetingDelegate = meeting.Delegates.SingleOrDefault(mu => mu.DelegateId == delegateId);
            if (meetingDelegate == null)
            {
                return null;
            }
            
            return CreateNameplateIssue(meetingDelegate, _nameplatesController.GetNameplateLayoutDetails(meeting.NameplateLayoutId));
        }

        [HttpGet]
        [Route("{id}/speakers")]
        public async Task<List<CoCon.Meeting.Delegates.MeetingDelegate>> GetSpeakerList(string id)
        {
            var meeting = GetMeetingDetails(id);
            // Inner join on seat number: seats with the microphone on are matched to the meeting's
            // seated delegates. Seats without a delegate drop out, and the order follows the
            // microphone-state sequence. For example, seats 3 and 7 on, with only seat 7 held by a
            // delegate, returns just that delegate.
            return (await _discussionService.SeatMicrophoneStates())
                .Where(ms => ms.MicrophoneState == CoCon.Discussion.Models.MicrophoneState.On)
                .Join(meeting.Delegates, ms => ms.SeatNumber, d => d.SeatNumber, (ms, d) => d)
                .ToList();
        }

        [HttpGet]
        [Route("{id}/requests")]
        public async Task<List<CoCon.Meeting.Delegates.MeetingDelegate>> GetRequestList(string id)
        {
            var meeting = GetMeetingDetails(id);
            // Same join as the speaker list, filtered on requests to speak instead of active
            // microphones.
            return (await _discussionService.SeatMicrophoneStates())
                .Where(ms => ms.IsRequestingToSpeak)
                .Join(meeting.Delegates, ms => ms.SeatNumber, d => d.SeatNumber, (ms, d) => d)
                .ToList();
        }

        [HttpGet]
        [Route("{id}/replies")]
        public async Task<List<CoCon.Meeting.Delegates.MeetingDelegate>> GetReplyList(string id)
        {
            var meeting = GetMeetingDetails(id);
            // Same join again, filtered on requests to reply.
            return (await _discussionService.SeatMicrophoneStates())
                .Where(ms => ms.IsRequestingToReply)
                .Join(meeting.Delegates, ms => ms.SeatNumber, d => d.SeatNumber, (ms, d) => d)
                .ToList();
        }


        [HttpPost]
        [Route("{id}/delegates/{delegateId}/nameplate")]
        public void PublishMeetingDelegateNameplate(string id, string delegateId)
        {
            var meeting = GetMeetingDetails(id);

            // Errors from rendering, update or publish reach the caller unchanged.
            UpdateDelegateNameplate(delegateId, meeting);
        }

        [HttpPost]
        [Route("{id}/delegates/nameplates")]
        public void PublishMeetingDelegateNameplates(string id, [FromBody] List<string> delegateIdList)
        {
            // The meeting is read once and shared by every delegate in the batch; a failing
            // delegate is logged and the rest are still processed.
            var meeting = GetMeetingDetails(id);
            foreach (var delegateId in delegateIdList)
            {
                try
                {
                    UpdateDelegateNameplate(delegateId, meeting);
                }
                catch (Exception ex)
                {
                    _log.Error(ex);
                }
            }
        }

        [HttpDelete]
        [Route("{id}/delegates/{delegateId}/nameplate")]
        public void ResetMeetingDelegateNameplate(string id, string delegateId)
        {
            // Removes the delegate-specific layout, so later renders fall back to the meeting
            // layout.
            var result = _coCoSService.ResetDelegateNameplateLayout(int.Parse(id), int.Parse(delegateId));
            if (result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException($"Failed to reset nameplate for delegate in meeting ({result.State}): {result.Message}");
            }
        }

        #region  AgendaItems
        [HttpPut]
        [Route("{id}/agendaitems/next")]
        public void GoToNextAgendaItem(string id)
        {
            Service.Meeting meeting = _coCoSService.GetMeetingFromCoconService(int.Parse(id));
            // The state is compared as the string "Running"; in any other state this throws before
            // the agenda is touched.
            if (meeting.State != "Running")
            {
                throw new ApplicationException("Not allowed to change agenda item when meeting is not running");
            }

            // Navigation is addressed by the agenda's Id, not by the meeting id.
            _coCoSService.GoToNextAgendaItem(meeting.Agenda.Id);
        }

        [HttpPost]
        [Route("{id}/agendaitems")]
        public MeetingAgendaItem AddAgendaItem(string id, [FromBody] AddAgendaItemRequest request)
        {
            var meeting = _coCoSService.GetMeetingFromCoconService(int.Parse(id));
            // RelatedAgendaItem is a sequence string such as "2.1". A null value, or one that
            // matches no item, leaves relatedAgendaItem null.
            var relatedAgendaItem = FindAgendaItem(meeting.Agenda, request.RelatedAgendaItem);
            var agendaItem = _translator.CreateAgendaItem(request);
            // Sets Sequence and SequenceString on the new item before it is saved; see
            // UpdateAgendaItemSequence for the cases.
            UpdateAgendaItemSequence(request, relatedAgendaItem, agendaItem, meeting);

            // With no related item, -1 is sent as the related id and the third argument is true.
            // For example, related item "2" with IsSubItem false sends item 2's Id and false.
            _coCoSService.SaveAddedAgendaItem(agendaItem, relatedAgendaItem?.Id ?? -1, relatedAgendaItem == null || request.IsSubItem, meeting.Id);

            var resultFromCoCoS = _coCoSService.GetMeetingFromCoconService(int.Parse(id));
            // The added item is found as the only one whose Id is absent from the snapshot taken
            // before saving. Single throws if zero or several new items appear, for example when
            // another client adds one at the same time.
            var addedAgendaItem = resultFromCoCoS.Agenda.AgendaItems
                .Flatten(i => i.Children).Single(i => !meeting.Agenda.AgendaItems
                    .Flatten(ci => ci.Children).Contains(i, new GenericCompare<Service.AgendaItem>(a => a.Id)));

            return _translator.ToMeetingAgendaItem(addedAgendaItem);
        }

        [HttpDelete]
        [Route("{id}/agendaitems/{sequence}")]
        public void RemoveAgendaItem(string id, string sequence)
        {
            var meeting = _coCoSService.GetMeetingFromCoconService(int.Parse(id));
            // An unknown sequence makes FindAgendaItem return null, and reading agendaItem.Id then
            // throws NullReferenceException.
            var agendaItem = FindAgendaItem(meeting.Agenda, sequence);
            _coCoSService.RemoveAgendaItem(agendaItem.Id);
        }

        [HttpPut]
        [Route("{id}/agendaitems/previous")]
        public void GoToPreviousAgendaItem(string id)
        {
            Service.Meeting meeting = _coCoSService.GetMeetingFromCoconService(int.Parse(id));
            if (meeting.State != "Running")
            {
                throw new ApplicationException("Not allowed to change agenda item when meeting is not running");
            }

            // Same Running check and agenda-level addressing as GoToNextAgendaItem.
            _coCoSService.GoToPreviousAgendaItem(meeting.Agenda.Id);
        }
        #endregion

        [HttpGet]
        [Route("{id}/badgestates")]
        public List<SolnoRia.SeatBadgeState> GetBadgeStates(string id)
        {
            // HACK: the ADHOC is silly for binding on the return of a list. Thus we need to convert it to a list to have a bindabled list
            return _coCoSService.GetAllSeatBadgeState().ToList();
        }
        #endregion

        #region V3
        [HttpGet]
        [Route("{id}/authorities")]
        public async Task<List<AuthorityInfo>> GetAuthoritiesForMeeting(string id)
        {
            // A non-numeric id returns null instead of throwing, unlike the other actions.
            if (!int.TryParse(id, out var meetingId))
            {
                return null;
            }
            // Loads every authority whose Meeting_Id matches and maps them to AuthorityInfo.
            var authorities = (await _context.Authority.FindAllAsync(_ => _.Meeting_Id == meetingId)).Translate<List<AuthorityInfo>>();
            return authorities;
        }
        #endregion
        
        #region Static

        private List<MeetingInfo> GetMeetings(MeetingState state, DateTime? from = null, DateTime? to = null)
        {
            // The room comes from the "RoomId(DB)" setting, parsed as an int. Meetings with
            // unparseable states are dropped before mapping, and the state filter runs after
            // mapping. Everything runs lazily at ToList.
            return _coCoSService
                .GetMeetingPickList(int.Parse(_settingsProvider.GetSetting("RoomId(DB)")), MeetingFilter.IncludeAllMeetings, from ?? DateTime.MinValue, to ?? DateTime.MaxValue)
                .Where(HasValidState)
                .Select(m => new MeetingInfo
                {
                    Id = m.Id.ToString(),
                    Title = m.Title,
                    NameplateEnabled = m.NameplateEnabled,
                    Schedule = _translator.CreateMeetingSchedule(m),
                    State = _translator.CreateMeetingStateInfo(m)
                })
                .Where(m => m.State.State == state)
                .Select(m =>
                {
                    // One extra service fetch per meeting that passes the state filter, used only
                    // to count its meeting users.
                    m.NumberOfDelegates = _coCoSService.GetMeetingFromCoconService(int.Parse(m.Id)).MeetingUsers.Count;
                    return m;
                })
                .ToList();
        }

        private bool HasValidState(Service.Meeting m)
        {
            // Only InvalidCastException from the state conversion marks a meeting invalid; any
            // other exception propagates and fails the whole listing.
            try
            {
                _translator.CreateMeetingState(m.State);
                return true;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }

        private void DoChangeMeetingState(string id, MeetingState state)
        {
            try
            {
                // A non-Ok result throws ApplicationException. That exception is not caught below,
                // because only TimeoutException is handled.
                var result = _coCoSService.SetMeetingState(int.Parse(id), _translator.CreateMeetingStatus(state));
                if (result.State != SolnoRia.ProcessorState.Ok)
                {
                    throw new ApplicationException($"Failed to change meeting state ({result.State}): {result.Message}");
                }
            }
            catch (TimeoutException ex)
            {
                _log.Warn(ex);
                // The state change may still complete after the timeout. Answering 202 Accepted
                // lets the client know the request was taken rather than failed.
                throw new HttpResponseException(HttpStatusCode.Accepted); // It may take a while, return so the client won't timeout
            }
        }

        private void DoPrepareCustomNameplateLayouts(string id)
        {
            // Reads details fresh, so a layout set earlier in ChangeMeetingState is already
            // visible here.
            var meeting = GetMeetingDetails(id);
            if (meeting.Delegates != null && meeting.Delegates.Any())
            {
                foreach (var meetingDelegate in meeting.Delegates)
                {
                    try
                    {
                        // Acts only on delegates that have no layout of their own but do have a
                        // default template; delegates that already have a layout are left as they
                        // are.
                        if (string.IsNullOrEmpty(meetingDelegate.NameplateLayoutId) && !string.IsNullOrEmpty(meetingDelegate.DefaultNameplateLayoutId))
                        {
                            var defaultLayout = _nameplatesController.GetNameplateLayoutDetails(meetingDelegate.DefaultNameplateLayoutId);
                            if (defaultLayout != null)
                            {
                                // Create a copy of the template layout
                                var customLayout = _nameplatesController.CreateNameplateLayout(new NameplateLayoutData
                                {
                                    Name = defaultLayout.Name,
                                    Type = NameplateLayoutType.MeetingCustom,
                                    FrontSide = defaultLayout.FrontSide,
                                    BackSide = defaultLayout.BackSide
                                });
                                if (customLayout != null)
                                {
                                    // The delegate now points at a private copy. The result of
                                    // this update is not checked, and any exception is logged per
                                    // delegate.
                                    _coCoSService.UpdateDelegateNameplateLayout(int.Parse(id), int.Parse(meetingDelegate.DelegateId), customLayout.Id);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex);
                    }
                }
            }
        }

        private void DoPrepareMeeting(string id)
        {
            // Re-reads details so the per-delegate layouts assigned by
            // DoPrepareCustomNameplateLayouts are used when rendering.
            var meeting = GetMeetingDetails(id);
            if (meeting.Delegates == null || !meeting.Delegates.Any())
            {
                return;
            }

            var layoutDetails = _nameplatesController.GetNameplateLayoutDetails(meeting.NameplateLayoutId);
            if (layoutDetails == null)
            {
                _log.Error("Failed to generate nameplate Bitmap");
                return;
            }

            // Image blocks of the meeting layout are rendered once per side and shared by all
            // delegates, keyed by ImageResourceId.
            var generatedFrontImages = GenerateBaseImages(layoutDetails.FrontSide);
            var generatedBackImages = GenerateBaseImages(layoutDetails.BackSide);

            foreach (var meetingDelegate in meeting.Delegates)
            {
                try
                {
                    var frontImage = GenerateBitmap(meetingDelegate, meeting, true, generatedFrontImages);
                    // When the meeting layout has no back side, the same byte array is sent for
                    // both sides.
                    var backImage = layoutDetails.BackSide == null ? frontImage : GenerateBitmap(meetingDelegate, meeting, false, generatedBackImages);

                    // Images are stored but not published here, unlike UpdateDelegateNameplate,
                    // which publishes after storing.
                    var result = _coCoSService.UpdateDelegateNameplateImages(int.Parse(meetingDelegate.DelegateId), frontImage, backImage);
                    if (result.State != SolnoRia.ProcessorState.Ok)
                    {
                        _log.Warn($"Failed to update nameplate image for delegate in meeting ({result.State}): {result.Message}");
                    }
                }
                catch (Exception ex)
                {
                    _log.Error(ex);
                }
                finally
                {
                    // Runs in finally, so the event is published for every delegate, failed or
                    // not, and it carries MeetingDelegateId rather than DelegateId.
                    _eventPublisher.Publish(new DelegateNameplateGenerated { MeetingId = int.Parse(id), MeetingDelegateId = int.Parse(meetingDelegate.MeetingDelegateId) });
                }
            }

            // The shared images are released only after the loop, because every delegate's render
            // may reuse them.
            DisposeImages(generatedFrontImages);
            DisposeImages(generatedBackImages);
        }
        
        private void UpdateDelegateNameplate(string delegateId, MeetingDetails meeting)
        {
            // Single throws if the delegate is not in the meeting snapshot.
            var meetingDelegate = meeting.Delegates.Single(md => md.DelegateId == delegateId);
            var intDelegateId = int.Parse(delegateId);
            // Both sides are rendered without shared images, so image blocks are rendered anew for
            // this delegate.
            var result = _coCoSService.UpdateDelegateNameplateImages(intDelegateId, GenerateBitmap(meetingDelegate, meeting, true), GenerateBitmap(meetingDelegate, meeting, false));
            if (result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException($"Failed to update nameplate image for delegate in meeting ({result.State}): {result.Message}");
            }
            // Publishing runs only after a successful image update, because a failed update throws
            // first.
            result = _coCoSService.PublishDelegateNameplateImages(intDelegateId);
            if (result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException($"Failed to pubish nameplate image for delegate in meeting ({result.State}): {result.Message}");
            }
        }

        private byte[] GenerateBitmap(MeetingDelegate meetingDelegate, MeetingDetails meeting, bool isFrontSide, Dictionary<string, MagickImage> images = null)
        {
            // The delegate's own layout wins when set; an empty string falls back to the meeting
            // layout.
            var layoutId = string.IsNullOrEmpty(meetingDelegate.NameplateLayoutId) ? meeting.NameplateLayoutId : meetingDelegate.NameplateLayoutId;
            var layoutDetails = _nameplatesController.GetNameplateLayoutDetails(layoutId);
            if (layoutDetails == null)
            {
                throw new ApplicationException("Failed to generate nameplate Bitmap");
            }

            // ?? binds tighter than ?:, so the back side is used when present and otherwise the
            // front side; for example, a layout with no BackSide renders its front for both calls.
            var bitmapResult = _bitmapGenerator.Generate(isFrontSide ? layoutDetails.FrontSide : layoutDetails.BackSide ?? layoutDetails.FrontSide, CreateNameplateBitmapGenerationRequest(meetingDelegate), images);
            using (var stream = new MemoryStream())
            {
                // The generated image is disposed as soon as it has been written to the stream as
                // BMP.
                using (var image = bitmapResult.Item1)
                {
                    image.Save(stream, ImageFormat.Bmp);
                }
                return stream.ToArray();
            }
        }

        private NameplateBitmapGenerationRequest CreateNameplateBitmapGenerationRequest(MeetingDelegate meetingDelegate)
        {
            // Nameplate size is read from app settings on every call; the text data comes from the
            // delegate's full details.
            return new NameplateBitmapGenerationRequest
            {
                Width = _configurationProvider.GetAppSetting("NameplateWidth").AsInt32(),
                Height = _configurationProvider.GetAppSetting("NameplateHeight").AsInt32(),
                Data = CreateNameplateData(_delegatesController.GetDelegateDetails(meetingDelegate.DelegateId))
            };
        }

        private List<KeyValuePair<string, string>> CreateNameplateData(DelegateDetails delegateDetails)
        {
            // Six named fields. country is null when the address is missing, and group is the
            // first group's name or an empty string when the delegate has no groups.
            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("title", delegateDetails.Title),
                new KeyValuePair<string, string>("firstName", delegateDetails.FirstName),
                new KeyValuePair<string, string>("middleName", delegateDetails.MiddleName),
                new KeyValuePair<string, string>("lastName", delegateDetails.LastName),
                new KeyValuePair<string, string>("country", delegateDetails.Address?.Country),
                new KeyValuePair<string, string>("group", delegateDetails.Groups.Any() ? delegateDetails.Groups.First().Name : string.Empty)
            };
        }

        private Service.MeetingUser GetMeetingUserByDelegateId(string id, string delegateId)
        {
            // Compares as strings, so "042" does not match user id 42; Single throws unless
            // exactly one meeting user matches.
            return _coCoSService.GetMeetingFromCoconService(int.Parse(id)).MeetingUsers
                .Single(mu => mu.UserId.ToString() == delegateId);
        }

        private static DateTime ParseDate(string since)
        {
            // The value must match MeetingTranslator.DateFormat exactly under the invariant
            // culture, otherwise FormatException.
            return DateTime.ParseExact(since, MeetingTranslator.DateFormat, CultureInfo.InvariantCulture);
        }

        private Service.AgendaItem FindAgendaItem(Service.Agenda agenda, string sequence)
        {
            // Searches top-level items and all nested children; a null sequence yields null, which
            // AddAgendaItem treats as appending at the top level.
            return sequence == null ? null : agenda.AgendaItems.Flatten(i => i.Children).FirstOrDefault(i => i.SequenceString == sequence);
        }

        private static void UpdateAgendaItemSequence(AddAgendaItemRequest request, Service.AgendaItem relatedAgendaItem, Service.AgendaItem agendaItem,
            Service.Meeting meeting)
        {
            // Sub-item case: with related "3" whose children have sequences 1 and 2, the new item
            // gets 3 and "3.3"; with no children it gets 1 and "3.1".
            if (relatedAgendaItem != null && request.IsSubItem)
            {
                if (relatedAgendaItem.Children.Count > 0)
                {
                    agendaItem.Sequence = relatedAgendaItem.Children.Max(x => x.Sequence) + 1;
                }
                else
                {
                    agendaItem.Sequence = 1;
                }
                agendaItem.SequenceString = relatedAgendaItem.SequenceString + "." + agendaItem.Sequence;
            }
            else if (relatedAgendaItem == null && !request.IsSubItem)
            {
                // Top-level append: with four top-level items the new item gets 5 and "5". Other
                // combinations keep the sequence the translator set.
                agendaItem.Sequence = meeting.Agenda.AgendaItems.Count + 1;
                agendaItem.SequenceString = agendaItem.Sequence.ToString();
            }
        }

        private NameplateIssue CreateNameplateIssue(MeetingDelegate meetingDelegate, NameplateLayoutDetails meetingNameplateLayout)
        {
            var issue = new NameplateIssue
            {
                DelegateId = meetingDelegate.DelegateId
            };
            // Here only null falls back to the meeting layout, so an empty string is looked up as
            // a layout id.
            var delegateNameplateLayout = meetingDelegate.NameplateLayoutId == null
                ? meetingNameplateLayout
                : _nameplatesController.GetNameplateLayoutDetails(meetingDelegate.NameplateLayoutId);
            var request = CreateNameplateBitmapGenerationRequest(meetingDelegate);

            // A missing front side counts as fitting; otherwise the front is rendered and Item2
            // supplies the fit flag.
            issue.IsFrontSideContentFit = delegateNameplateLayout.FrontSide == null ||
                                          _bitmapGenerator.Generate(delegateNameplateLayout.FrontSide, request, null).Item2;
            // With no back side, the back mirrors the front's result; with a back side, it is
            // rendered and judged on its own.
            issue.IsBackSideContentFit = delegateNameplateLayout.BackSide == null && issue.IsFrontSideContentFit ||
                                         delegateNameplateLayout.BackSide != null && _bitmapGenerator.Generate(delegateNameplateLayout.BackSide, request, null).Item2;

            return issue;
        }

        /// <summary>
        /// A null side gives an empty dictionary. Blocks without an ImageResourceId are skipped,
        /// and the first block rendered for a resource id is the one kept.
        /// </summary>
        private Dictionary<string, MagickImage> GenerateBaseImages(NameplateLayoutSide side)
        {
            var generatedImages = new Dictionary<string, MagickImage>();
            if (side != null)
            {
                foreach (var block in side.ContentBlocks)
                {
                    var width = _configurationProvider.GetAppSetting("NameplateWidth").AsInt32();
                    var height = _configurationProvider.GetAppSetting("NameplateHeight").AsInt32();
                    // Converts the block's layout position into a pixel rectangle for the
                    // configured nameplate size, which is read again for each block.
                    var rect = _bitmapGenerator.GetImageRectangle(side, block, width, height);
                    if (!string.IsNullOrEmpty(block.ImageResourceId))
                    {
                        var result = _bitmapGenerator.GenerateImage(block, rect.Width, rect.Height, null, null);
                        if (!generatedImages.ContainsKey(block.ImageResourceId))
                        {
                            generatedImages.Add(block.ImageResourceId, result.Item1);
                        }
                    }
                }
            }

            return generatedImages;
        }

        private void DisposeImages(Dictionary<string, MagickImage> images)
        {
            // Disposes every cached image, skipping null entries.
            foreach (var image in images.Values)
            {
                image?.Dispose();
            }
        }

        #endregion
    }
}
