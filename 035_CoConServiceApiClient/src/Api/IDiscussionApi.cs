using System;
using System.Collections.Generic;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IDiscussionApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionApplyDefaultChannelSelectorVolume(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionApplyDefaultChannelSelectorVolumeWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionChangeDefaultChannelSelectorVolume(int? gain, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionChangeDefaultChannelSelectorVolumeWithHttpInfo(int? gain, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionChangeDefaultRoomConferenceSettings(RoomConferenceSettings settings, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionChangeDefaultRoomConferenceSettingsWithHttpInfo(RoomConferenceSettings settings, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionChangeRoomConferenceSettings(RoomConferenceSettings settings, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionChangeRoomConferenceSettingsWithHttpInfo(RoomConferenceSettings settings, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionClearAll(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionClearAllWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionClearSpeakerRequests(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionClearSpeakerRequestsWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionClearSpeakers(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionClearSpeakersWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>int?</returns>
        int? DiscussionGetDefaultChannelSelectorVolume(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of int?</returns>
        ApiResponse<int?> DiscussionGetDefaultChannelSelectorVolumeWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>RoomConferenceSettings</returns>
        RoomConferenceSettings DiscussionGetDefaultRoomConferenceSettings(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of RoomConferenceSettings</returns>
        ApiResponse<RoomConferenceSettings> DiscussionGetDefaultRoomConferenceSettingsWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>RoomConferenceSettings</returns>
        RoomConferenceSettings DiscussionGetRoomConferenceSettings(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of RoomConferenceSettings</returns>
        ApiResponse<RoomConferenceSettings> DiscussionGetRoomConferenceSettingsWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SeatMicrophoneState</returns>
        SeatMicrophoneState DiscussionGetSeatMicrophoneState(int? seatNumber, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SeatMicrophoneState</returns>
        ApiResponse<SeatMicrophoneState> DiscussionGetSeatMicrophoneStateWithHttpInfo(int? seatNumber, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;SeatMicrophoneState&gt;</returns>
        List<SeatMicrophoneState> DiscussionGetSeatMicrophoneStates(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;SeatMicrophoneState&gt;</returns>
        ApiResponse<List<SeatMicrophoneState>> DiscussionGetSeatMicrophoneStatesWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;SeatPriorityState&gt;</returns>
        List<SeatPriorityState> DiscussionGetSeatPriorities(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;SeatPriorityState&gt;</returns>
        ApiResponse<List<SeatPriorityState>> DiscussionGetSeatPrioritiesWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionMoveToNextSpeaker(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionMoveToNextSpeakerWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionMoveToPreviousSpeaker(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionMoveToPreviousSpeakerWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionPatchDefaultRoomConferenceSettings(JsonPatchDocumentRoomConferenceSettings patchData, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionPatchDefaultRoomConferenceSettingsWithHttpInfo(JsonPatchDocumentRoomConferenceSettings patchData, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionPatchRoomConferenceSettings(JsonPatchDocumentRoomConferenceSettings patchData, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionPatchRoomConferenceSettingsWithHttpInfo(JsonPatchDocumentRoomConferenceSettings patchData, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionToggleReply(int? seatNumber, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionToggleReplyWithHttpInfo(int? seatNumber, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionToggleRequest(int? seatNumber, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionToggleRequestWithHttpInfo(int? seatNumber, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DiscussionToggleSeatMicrophone(int? seatNumber, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DiscussionToggleSeatMicrophoneWithHttpInfo(int? seatNumber, string room);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionApplyDefaultChannelSelectorVolumeAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionApplyDefaultChannelSelectorVolumeAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionChangeDefaultChannelSelectorVolumeAsync(int? gain, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionChangeDefaultChannelSelectorVolumeAsyncWithHttpInfo(int? gain, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionChangeDefaultRoomConferenceSettingsAsync(RoomConferenceSettings settings, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionChangeDefaultRoomConferenceSettingsAsyncWithHttpInfo(RoomConferenceSettings settings, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionChangeRoomConferenceSettingsAsync(RoomConferenceSettings settings, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionChangeRoomConferenceSettingsAsyncWithHttpInfo(RoomConferenceSettings settings, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionClearAllAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionClearAllAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionClearSpeakerRequestsAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionClearSpeakerRequestsAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionClearSpeakersAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionClearSpeakersAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of int?</returns>
        System.Threading.Tasks.Task<int?> DiscussionGetDefaultChannelSelectorVolumeAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (int?)</returns>
        System.Threading.Tasks.Task<ApiResponse<int?>> DiscussionGetDefaultChannelSelectorVolumeAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of RoomConferenceSettings</returns>
        System.Threading.Tasks.Task<RoomConferenceSettings> DiscussionGetDefaultRoomConferenceSettingsAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (RoomConferenceSettings)</returns>
        System.Threading.Tasks.Task<ApiResponse<RoomConferenceSettings>> DiscussionGetDefaultRoomConferenceSettingsAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of RoomConferenceSettings</returns>
        System.Threading.Tasks.Task<RoomConferenceSettings> DiscussionGetRoomConferenceSettingsAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (RoomConferenceSettings)</returns>
        System.Threading.Tasks.Task<ApiResponse<RoomConferenceSettings>> DiscussionGetRoomConferenceSettingsAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SeatMicrophoneState</returns>
        System.Threading.Tasks.Task<SeatMicrophoneState> DiscussionGetSeatMicrophoneStateAsync(int? seatNumber, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SeatMicrophoneState)</returns>
        System.Threading.Tasks.Task<ApiResponse<SeatMicrophoneState>> DiscussionGetSeatMicrophoneStateAsyncWithHttpInfo(int? seatNumber, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;SeatMicrophoneState&gt;</returns>
        System.Threading.Tasks.Task<List<SeatMicrophoneState>> DiscussionGetSeatMicrophoneStatesAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;SeatMicrophoneState&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<SeatMicrophoneState>>> DiscussionGetSeatMicrophoneStatesAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;SeatPriorityState&gt;</returns>
        System.Threading.Tasks.Task<List<SeatPriorityState>> DiscussionGetSeatPrioritiesAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;SeatPriorityState&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<SeatPriorityState>>> DiscussionGetSeatPrioritiesAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionMoveToNextSpeakerAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionMoveToNextSpeakerAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionMoveToPreviousSpeakerAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionMoveToPreviousSpeakerAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionPatchDefaultRoomConferenceSettingsAsync(JsonPatchDocumentRoomConferenceSettings patchData, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionPatchDefaultRoomConferenceSettingsAsyncWithHttpInfo(JsonPatchDocumentRoomConferenceSettings patchData, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionPatchRoomConferenceSettingsAsync(JsonPatchDocumentRoomConferenceSettings patchData, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionPatchRoomConferenceSettingsAsyncWithHttpInfo(JsonPatchDocumentRoomConferenceSettings patchData, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionToggleReplyAsync(int? seatNumber, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionToggleReplyAsyncWithHttpInfo(int? seatNumber, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionToggleRequestAsync(int? seatNumber, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionToggleRequestAsyncWithHttpInfo(int? seatNumber, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DiscussionToggleSeatMicrophoneAsync(int? seatNumber, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DiscussionToggleSeatMicrophoneAsyncWithHttpInfo(int? seatNumber, string room);
        #endregion Asynchronous Operations
    }
}
