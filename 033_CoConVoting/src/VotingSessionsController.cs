/*
 * Serves voting sessions over HTTP, each addressed by a composite string id from which
 * VotingTranslator extracts the numeric agenda item id and the meeting id. Each action looks the
 * agenda item up through ICoCoSService and casts it to the legacy VotingAgendaItem, and a null
 * cast is handled as a missing item. Reads use IsActiveVotingSession to choose between live data
 * from the service and data recorded on the item. The start, pause, resume, stop and clear calls
 * on the service take no id, so control actions first run ValidateAgendaItem to require that the
 * item is the active one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using CoCon.Voting.Models;
using SolnoRia.ClientFramework.Service;
using Swashbuckle.Swagger.Annotations;
using Microsoft.Web.Http;
using CoCon.Meeting;
using CoCon.Meeting.Models;

using VotingAgendaItem = SolnoRia.ClientFramework.Service.VotingAgendaItem;

namespace CoCon.Voting
{
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/voting/sessions")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class VotingSessionsController : ApiController
    {
        private readonly ICoCoSService _coCoSService;
        /// <summary>
        /// Used only by ScheduleVotingSession, to create the agenda item inside its meeting.
        /// </summary>
        private readonly MeetingsController _meetingsController;
        private readonly VotingTranslator _translator;

        public VotingSessionsController(ICoCoSService coCoSService, MeetingsController meetingsController, VotingTranslator votingTranslator)
        {
            _coCoSService = coCoSService;
            _meetingsController = meetingsController;
            _translator = votingTranslator;
        }

        /// <summary>
        /// Get details about a voting session.
        /// </summary>
        [HttpGet]
        [Route("{id}")]
        public VotingSessionDetails GetVotingSessionDetails(string id)
        {
            // An unknown or non-voting item results in a not-found response.
            var agendaItem = _coCoSService.GetAgendaItemById(int.Parse(_translator.ExtractAgendaItemId(id))) as VotingAgendaItem;
            if (agendaItem == null)
            {
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            // AgendaItemId repeats the composite session id, not the extracted number. State comes
            // from GetVotingStatus, which takes no id, so it describes the service's current
            // voting whatever item is asked for. In recorded participants, a missing meeting user
            // gives a null DelegateId, and a missing user gives weight 1.
            var votingSession = new VotingSessionDetails
            {
                Id = id,
                MeetingId = _translator.ExtractMeetingId(id),
                AgendaItemId = id,
                State = new VotingSessionStateInfo
                {
                    StartTime = agendaItem.VotingStartTime,
                    EndTime = agendaItem.VotingEndTime,
                    State = CreateVotingSessionState(_coCoSService.GetVotingStatus())
                },
                Participants = !IsActiveVotingSession(agendaItem)
                    ? agendaItem.VoteParticipants.Select(x =>
                        new VotingParticipant
                        {
                            DelegateId = x.MeetingUser?.UserId.ToString(),
                            IsPresent = x.IsPresent,
                            VotingWeight = x.MeetingUser?.User?.VotingWeight ?? 1
                        }).ToList() // if not currentVotingSession, get recorded data from previous voting session
                    : CreateVotingParticipants(), // if currentVotingSession, create participants from votingSetData.
                Votes = CreateVotes(agendaItem)
            };

            return votingSession;
        }

        /// <summary>
        /// Get the state for a voting session.
        /// </summary>
        [HttpGet]
        [Route("{id}/state")]
        public VotingSessionStateInfo GetVotingSessionState(string id)
        {
            var agendaItem = _coCoSService.GetAgendaItemById(int.Parse(_translator.ExtractAgendaItemId(id))) as VotingAgendaItem;
            // Unlike GetVotingSessionDetails, an unknown or non-voting item gives an empty state
            // object here rather than a not-found response.
            return agendaItem == null ? new VotingSessionStateInfo() : new VotingSessionStateInfo()
            {
                StartTime = agendaItem.VotingStartTime,
                EndTime = agendaItem.VotingEndTime,
                State = CreateVotingSessionState(_coCoSService.GetVotingStatus())
            };
        }

        /// <summary>
        /// Get the result for a voting session.
        /// </summary>
        [HttpGet]
        [Route("{id}/result")]
        public VotingResultSummary GetVotingResult(string id)
        {
            var agendaItem = _coCoSService.GetAgendaItemById(int.Parse(_translator.ExtractAgendaItemId(id))) as VotingAgendaItem;
            if (agendaItem == null)
            {
                // An unknown or non-voting item returns null here instead of throwing.
                return null;
            }

            VotingAgendaItemResult result = null;
            // The live summary is used as it is, except that the stored winning option is copied
            // in when the live summary has none. A live winning option is never overwritten.
            if (IsActiveVotingSession(agendaItem))
            {
                result = _coCoSService.GetResultSummary();
                if (result != null && agendaItem.VotingAgendaItemResult != null && result.VotingResultOption == null)
                {
                    result.VotingResultOption = agendaItem.VotingAgendaItemResult.VotingResultOption;
                }
            }
            else
            {
                result = agendaItem.VotingAgendaItemResult;
            }

            if (result == null)
            {
                // Reached when the chosen source, live or recorded, returns null.
                throw new ApplicationException("No results available yet.");
            }

            // Each count goes through ToVotingResult with the item's weighting flag. Option
            // details without a VotingOption are dropped. An option is marked winning only when
            // its id equals the result's VotingResultOption id, so a result with no winner marks
            // none.
            return new VotingResultSummary()
            {
                Total = ToVotingResult(result.Total, agendaItem.IsIncludingVotingWeight),
                Voted = ToVotingResult(result.Voted, agendaItem.IsIncludingVotingWeight),
                NotVoted = ToVotingResult(result.NotVoted, agendaItem.IsIncludingVotingWeight),
                AuthorityRegistered = result.AuthorityAssigned.Register,
                AuthorityPresent = result.AuthorityAssigned.Present,
                AuthorityVoted = result.AuthorityAssigned.voted,
                VotingOptionResults = result.VotingOptionVoteDetails
                    .Where(vovd => vovd.VotingOption != null)
                    .Select(vovd => new VotingOptionResult()
                {
                    VotingOptionNumber = vovd.VotingOption.OptionChoice.Value,
                    Result = ToVotingResult(vovd.VotingWeight, agendaItem.IsIncludingVotingWeight),
                    IsWinning = result.VotingResultOption != null && result.VotingResultOption.Id == vovd.VotingOption.Id
                }).ToList(),
                Message = result.Message,
            };
        }

        /// <summary>
        /// Schedule a voting session.
        /// </summary>
        [HttpPost]
        [Route("")]
        public VotingSessionDetails ScheduleVotingSession(ScheduleVotingSessionRequest request)
        {
            // Creates an agenda item of type Voting under the request's meeting. It is then
            // re-read through GetVotingSessionDetails, which responds not found unless the new
            // item comes back as a VotingAgendaItem.
            var agendaItem = _meetingsController.AddAgendaItem(request.MeetingId, new AddAgendaItemRequest()
            {
                Title = request.Title,
                Type = Meeting.Agenda.AgendaItemType.Voting
            });
            return GetVotingSessionDetails(agendaItem.AgendaItemId);
        }

        /// <summary>
        /// Reschedule a voting session.
        /// </summary>
        [HttpPost]
        [Route("{id}/reschedule")]
        public VotingSessionDetails RescheduleVotingSession(string id)
        {
            ValidateAgendaItem(id);
            // Rescheduling only clears the service's current result and re-reads the details. No
            // agenda data is changed.
            _coCoSService.ClearVotingResult();  // clear any running voting.
            return GetVotingSessionDetails(id);
        }

        /// <summary>
        /// Start a voting session.
        /// </summary>
        [HttpPut]
        [Route("{id}/start")]
        public void StartVotingSession(string id)
        {
            ValidateAgendaItem(id);
            // No voting status is checked here, so which transitions are accepted is left to the
            // service call; the same holds for pause, resume and stop.
            _coCoSService.StartVoting();
        }

        /// <summary>
        /// Pause a voting session.
        /// </summary>
        [HttpPut]
        [Route("{id}/pause")]
        public void PauseVotingSession(string id)
        {
            ValidateAgendaItem(id);
            _coCoSService.PauseVoting();
        }

        /// <summary>
        /// Resume a voting session.
        /// </summary>
        [HttpPut]
        [Route("{id}/resume")]
        public void ResumeVotingSession(string id)
        {
            ValidateAgendaItem(id);
            _coCoSService.ResumeVoting();
        }

        /// <summary>
        /// End a voting session.
        /// </summary>
        [HttpPut]
        [Route("{id}/stop")]
        public void StopVotingSession(string id)
        {
            ValidateAgendaItem(id);
            _coCoSService.StopVoting(true);
        }

        /// <summary>
        /// Clear a voting session.
        /// Allowed in state: Close, Ended
        /// </summary>
        [HttpPut]
        [Route("{id}/clear")]
        public void ClearVotingSession(string id)
        {
            ValidateAgendaItem(id);
            // Only a stopped or retrieved voting may be cleared. Any other status, idle included,
            // throws before anything is cleared.
            if (!IsValidStateTransition(_coCoSService.GetVotingStatus(), VotingStatus.VotingIdle))
            {
                throw new ApplicationException("Invalid state transition");
            }
            _coCoSService.ClearVotingResult();
        }

        private void ValidateAgendaItem(string id)
        {
            var agendaItem = _coCoSService.GetAgendaItemById(int.Parse(_translator.ExtractAgendaItemId(id))) as VotingAgendaItem;
            if (agendaItem == null)
            {
                throw new ArgumentException("Agenda item for voting session not found.");
            }

            // Compares the service's single active agenda item id with this item's Id. A valid
            // voting item that is not the active one is rejected with an ArgumentException.
            if (_coCoSService.GetActiveAgendaItem() != agendaItem.Id)
            {
                throw new ArgumentException("Agenda item for voting session is not currently active");
            }
        }

        #region [data conversion helpers]

        /// <summary>
        /// A null weight stays null. Without weighting, the vote count also serves as the weight:
        /// Count 3 and Weight 7.5 give {3, 7.5} when weighted and {3, 3} when not.
        /// </summary>
        private VotingResult ToVotingResult(VotingWeight result, bool isincludeWeight)
        {
            return result == null
                ? null
                : isincludeWeight
                    ? new VotingResult { NumberOfVotes = result.Count, Weight = result.Weight }
                    : new VotingResult { NumberOfVotes = result.Count, Weight = result.Count };
        }

        private ICollection<Vote> CreateVotes(VotingAgendaItem agendaItem)
        {
            // Fetched once and searched for each vote to turn a system unit id into a seat number.
            // First throws InvalidOperationException when no seat in the current room holds that
            // unit, and Number.Value throws when the matching seat has no number.
            var allSeats = _coCoSService.GetSeatsInCurrentRoom();

            if(IsActiveVotingSession(agendaItem))
            {
                List<Vote> votes = new List<Vote>();
                // Each live entry pairs a voting user with the options that user chose, and each
                // choice becomes one Vote carrying that user's seat, weight and authority details.
                _coCoSService.GetVotingChoiceInfo().ToList().ForEach(mu=>
                {
                    var VotingDelegateId = mu.Key.ID.ToString();
                    var AuthorizedDelegateId = mu.Key.IsAuthorityVote ? mu.Key.AuthorizedUserId.ToString() : null;
                    var SeatNumber = allSeats.First(x => x.Units.Any(u => u.SystemUnitId == mu.Key.SystemUnitId)).Number.Value;
                    var VoteWeight = mu.Key.Weight;
                    // Live choices are shifted down by one, so a choice of 2 is reported as option
                    // 1; recorded votes below keep OptionChoice unchanged.
                    votes.AddRange(mu.Value.Select(vote => new Vote()
                    {
                        VotingDelegateId = VotingDelegateId,
                        IsAuthorityVote = mu.Key.IsAuthorityVote,
                        AuthorizedDelegateId = AuthorizedDelegateId,
                        SeatNumber = SeatNumber,
                        VotingOption = (vote - 1),
                        VoteWeight = VoteWeight,
                    }));
                });
                return votes;
            }
            else
            {
                // Recorded details with no voted option are skipped. An authorized delegate is
                // reported only for an authority vote that also has AuthorityByUserId, and a
                // missing user gives a null VotingDelegateId.
                return agendaItem.VotingDetails.Where(vd=>vd.VotedOption != null).Select(vd => new Vote()
            {
                VotingDelegateId = vd.VoteUser?.UserId.ToString(),
                IsAuthorityVote = vd.IsAuthorityVote ?? false,
                AuthorizedDelegateId = (vd.IsAuthorityVote ?? false) && vd.AuthorityByUserId.HasValue ? vd.AuthorityByUserId.Value.ToString() : null,
                    SeatNumber = allSeats.First(x => x.Units.Any(u => u.SystemUnitId == vd.SystemUnitId)).Number.Value,
                VotingOption = vd.VotedOption.OptionChoice.Value, // voted option
                    VoteWeight = vd.Weight,
            }).ToList();
            }
        }

        private ICollection<VotingParticipant> CreateVotingParticipants()
        {
            // The weight is taken from the live vote user with no fallback, unlike the recorded
            // path, which uses 1 when the user is missing.
            return _coCoSService.GetVoteUsers().Select(x => new VotingParticipant
            {
                DelegateId = x.ID.ToString(),
                IsPresent = true,   // only users in the room are retrieved, so all users in that list are present
                VotingWeight = x.Weight 
            }).ToList();

        }

        private VotingSessionState CreateVotingSessionState(VotingStatus state)
        {
            // Stopped and Retrieved both map to Ended; idle, and any status not listed, maps to
            // Scheduled.
            switch (state)
            {
                case VotingStatus.VotingPresentChecking:
                    return VotingSessionState.CheckingPresence;
                case VotingStatus.VotingPaused:
                    return VotingSessionState.Paused;
                case VotingStatus.VotingStarted:
                    return VotingSessionState.Running;
                case VotingStatus.VotingStopped:
                    return VotingSessionState.Ended;
                case VotingStatus.VotingRetrieved:
                    return VotingSessionState.Ended;
                default:
                    return VotingSessionState.Scheduled;
            }
        }

        /// <summary>
        /// Trace: the item state must be exactly "active", and any VoteState other than "Ended"
        /// then means active whatever the status. With "Ended", an Idle or Retrieved status gives
        /// false, Stopped gives true only when IsSignageIndicate is true, and any other status
        /// gives true. Example: "active", "Ended", Stopped and IsSignageIndicate null give false,
        /// so recorded data is shown.
        /// </summary>
        private bool IsActiveVotingSession(VotingAgendaItem agendaItem)
        {
            if (agendaItem == null) return false;
            if (agendaItem.State != "active") return false;
            var votingStatus = _coCoSService.GetVotingStatus();
            if (agendaItem.VoteState != "Ended") return true;
            if (votingStatus == VotingStatus.VotingIdle) return false;
            if (votingStatus == VotingStatus.VotingRetrieved) return false;
            if (votingStatus == VotingStatus.VotingStopped)
            {
                if (agendaItem.IsSignageIndicate.HasValue )
                {
                    if (agendaItem.IsSignageIndicate.Value) return true;
                }
                return false;
            }
            return true;
        }

        private bool IsValidStateTransition(VotingStatus from, VotingStatus to)
        {
            // The only accepted moves are to idle from stopped or retrieved; every other pair is
            // rejected, idle to idle included.
            return to == VotingStatus.VotingIdle && (from == VotingStatus.VotingStopped || from == VotingStatus.VotingRetrieved);
        }

        #endregion
    }
}
