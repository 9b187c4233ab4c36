/*
 * Exposes a versioned Web API for a discussion room covering seat microphone states and
 * priorities, current and default conference settings, the default channel selector volume, and
 * speaker-list operations. Each action hands its work to the injected IDiscussionService. The seat
 * toggles and the PATCH actions are read-modify-write: they fetch the current object through the
 * service, change it in memory, then send the whole object back. Actions declared void send
 * nothing from the service back to the HTTP caller.
 */
using CoCon.Discussion.Data;
using CoCon.Discussion.Models;
using Microsoft.AspNetCore.JsonPatch;
using System.Threading.Tasks;
using System.Web.Http;
using Microsoft.Web.Http;
using System.Collections.Generic;
using System.Linq;

namespace CoCon.Discussion
{
    /// <summary>
    /// The prefix carries a version segment, checked against the 2.0 declared here, and a room
    /// segment; no action below takes room as a parameter.
    /// </summary>
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/discussion/{room}")]
    public class DiscussionController : ApiController
    {
        /// <summary>
        /// Every action goes through this service; the controller itself keeps no state between
        /// requests.
        /// </summary>
        private readonly IDiscussionService _service;
        public DiscussionController(IDiscussionService service)
        {
            _service = service;
        }

        #region Seat microphone settings CRUD interfaces

        [HttpGet]
        [Route("seats")]
        public async Task<IEnumerable<SeatMicrophoneState>> GetSeatMicrophoneStates()
        {
            return await _service.SeatMicrophoneStates();
        }
        [HttpGet]
        [Route("seats/priorities")]
        public async Task<IEnumerable<SeatPriorityState>> GetSeatPriorities()
        {
            return await _service.GetSeatPriorities();
        }
        [HttpGet]
        [Route("seats/{seatNumber}")]
        public async Task<SeatMicrophoneState> GetSeatMicrophoneState(int seatNumber)
        {
            // Loads the full list on each call and takes the first entry with a matching seat
            // number. When no seat matches it returns null; for example, asking for seat 7 when
            // only seats 1 to 4 exist gives null.
            return (await GetSeatMicrophoneStates()).FirstOrDefault(s => s.SeatNumber == seatNumber);
        }
        [HttpPut]
        [Route("seats/{seatNumber}/microphone")]
        public async Task ToggleSeatMicrophone(int seatNumber)
        {
            var state = await GetSeatMicrophoneState(seatNumber);
            // An unknown seat is ignored. The request still completes without an error, and
            // nothing is sent to the service.
            if(state != null)
            {
                // Only On becomes Off, and any other state becomes On, so a toggle can never leave
                // the seat in a third state.
                state.MicrophoneState = state.MicrophoneState == MicrophoneState.On ? MicrophoneState.Off : MicrophoneState.On;
                await _service.ChangeSeatMicrophoneState(state);
            }
        }
        [HttpPut]
        [Route("seats/{seatNumber}/request")]
        public async Task ToggleRequest(int seatNumber)
        {
            var state = await GetSeatMicrophoneState(seatNumber);
            if (state != null)
            {
                // Only this flag changes. The rest of the fetched state goes back to the service
                // unchanged.
                state.IsRequestingToSpeak = !state.IsRequestingToSpeak;
                await _service.ChangeSeatMicrophoneState(state);
            }
        }
        [HttpPut]
        [Route("seats/{seatNumber}/reply")]
        public async Task ToggleReply(int seatNumber)
        {
            var state = await GetSeatMicrophoneState(seatNumber);
            if (state != null)
            {
                state.IsRequestingToReply = !state.IsRequestingToReply;
                await _service.ChangeSeatMicrophoneState(state);
            }
        }

        #endregion

        #region Room conference settings CRUD interfaces

        [HttpGet]
        [Route("settings")]
        public async Task<RoomConferenceSettings> GetRoomConferenceSettings()
        {
            return await _service.GetRoomConferenceSettings();
        }
        [HttpPut]
        [Route("settings")]
        public async Task ChangeRoomConferenceSettings(RoomConferenceSettings settings)
        {
            await _service.ChangeRoomConferenceSettings(settings);
        }
        [HttpPatch]
        [Route("settings")]
        public async Task PatchRoomConferenceSettings(JsonPatchDocument<RoomConferenceSettings> patchData)
        {
            // Reading the stored settings first lets a patch naming only a few fields keep every
            // other field's current value.
            var settings = await _service.GetRoomConferenceSettings();
            patchData.ApplyTo(settings);
            // The patched object goes through the PUT action, so PUT and PATCH end in the same
            // service call.
            await ChangeRoomConferenceSettings(settings);
        }

        [HttpGet]
        [Route("settings/default")]
        public async Task<RoomConferenceSettings> GetDefaultRoomConferenceSettings()
        {
            return await _service.GetDefaultRoomConferenceSettings();
        }
        [HttpPut]
        [Route("settings/default")]
        public async Task ChangeDefaultRoomConferenceSettings(RoomConferenceSettings settings)
        {
            await _service.ChangeDefaultRoomConferenceSettings(settings);
        }
        [HttpPatch]
        [Route("settings/default")]
        public async Task PatchDefaultRoomConferenceSettings(JsonPatchDocument<RoomConferenceSettings> patchData)
        {
            // Same read, patch, write sequence as above, but against the default settings rather
            // than the current ones.
            var settings = await _service.GetDefaultRoomConferenceSettings();
            patchData.ApplyTo(settings);
            await ChangeDefaultRoomConferenceSettings(settings);
        }

        #endregion

        #region Channel selector volume controller interface

        [HttpGet]
        [Route("channelselectors/volume/default")]
        public async Task<int> GetDefaultChannelSelectorVolume()
        {
            return await _service.GetDefaultHeadphoneVolumeFromCu();
        }
        [HttpPut]
        [Route("channelselectors/volume/default/{gain}")]
        public async Task ChangeDefaultChannelSelectorVolume(int gain)
        {
            // The gain from the URL is passed on as is; this layer checks no range.
            await _service.NotifyDefaultHeadphoneVolumeToCu(gain);
        }
        [HttpPost]
        [Route("channelselectors/volume/default/apply")]
        public void ApplyDefaultChannelSelectorVolume()
        {
            // The action returns no content and does not wait for any reply.
            _service.ApplyDefaultChannelSelectorVolumeToCu();
        }

        #endregion

        #region Discussion operation interface

        [HttpPut]
        [Route("speakers/next")]
        public void MoveToNextSpeaker()
        {
            _service.MoveToNextSpeaker();
        }
        [HttpPut]
        [Route("speakers/previous")]
        public void MoveToPreviousSpeaker()
        {
            _service.MoveToPreviousSpeaker();
        }
        [HttpDelete]
        [Route("speakers/delegates")]
        public void ClearSpeakers()
        {
            // This route and the two near it each call a different service method. This one, under
            // speakers/delegates, clears speakers, the next clears requests, and the bare speakers
            // route clears both.
            _service.ClearSpeakers();
        }
        [HttpDelete]
        [Route("speakers/request")]
        public void ClearSpeakerRequests()
        {
            _service.ClearSpeakerRequests();
        }
        [HttpDelete]
        [Route("speakers")]
        public void ClearAll()
        {
            _service.ClearAll();
        }

        #endregion
    }
}
