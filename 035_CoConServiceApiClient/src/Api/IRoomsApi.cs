using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IRoomsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void RoomsChangeDefaultMeetingNameplateLayout(string id, string nameplateLayoutId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> RoomsChangeDefaultMeetingNameplateLayoutWithHttpInfo(string id, string nameplateLayoutId);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void RoomsChangeDefaultNameplateLayout(string id, string nameplateLayoutId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> RoomsChangeDefaultNameplateLayoutWithHttpInfo(string id, string nameplateLayoutId);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void RoomsChangeDefaultRoomSynoptic(string id, string synopticId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> RoomsChangeDefaultRoomSynopticWithHttpInfo(string id, string synopticId);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void RoomsChangeDesksPerBooth(string id, int? desksPerBooth);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> RoomsChangeDesksPerBoothWithHttpInfo(string id, int? desksPerBooth);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void RoomsChangeSeatCapability(string id, int? seatId, string capability, bool? state);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> RoomsChangeSeatCapabilityWithHttpInfo(string id, int? seatId, string capability, bool? state);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void RoomsChangeSeatPriority(string id, int? seatId, string priority);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> RoomsChangeSeatPriorityWithHttpInfo(string id, int? seatId, string priority);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>int?</returns>
        int? RoomsGetDesksPerBooth(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of int?</returns>
        ApiResponse<int?> RoomsGetDesksPerBoothWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MeetingRoomDetails</returns>
        MeetingRoomDetails RoomsGetMeetingRoomDetails(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of MeetingRoomDetails</returns>
        ApiResponse<MeetingRoomDetails> RoomsGetMeetingRoomDetailsWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;MeetingRoomInfo&gt;</returns>
        List<MeetingRoomInfo> RoomsGetMeetingRooms();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;MeetingRoomInfo&gt;</returns>
        ApiResponse<List<MeetingRoomInfo>> RoomsGetMeetingRoomsWithHttpInfo();
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void RoomsMoveNodeToBooth(string id, int? nodeId, int? booth, int? desk);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> RoomsMoveNodeToBoothWithHttpInfo(string id, int? nodeId, int? booth, int? desk);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void RoomsRemoveNodeFromBooth(string id, int? nodeId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> RoomsRemoveNodeFromBoothWithHttpInfo(string id, int? nodeId);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void RoomsResetDefaultRoomSynoptic(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> RoomsResetDefaultRoomSynopticWithHttpInfo(string id);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task RoomsChangeDefaultMeetingNameplateLayoutAsync(string id, string nameplateLayoutId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> RoomsChangeDefaultMeetingNameplateLayoutAsyncWithHttpInfo(string id, string nameplateLayoutId);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task RoomsChangeDefaultNameplateLayoutAsync(string id, string nameplateLayoutId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> RoomsChangeDefaultNameplateLayoutAsyncWithHttpInfo(string id, string nameplateLayoutId);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task RoomsChangeDefaultRoomSynopticAsync(string id, string synopticId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> RoomsChangeDefaultRoomSynopticAsyncWithHttpInfo(string id, string synopticId);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task RoomsChangeDesksPerBoothAsync(string id, int? desksPerBooth);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> RoomsChangeDesksPerBoothAsyncWithHttpInfo(string id, int? desksPerBooth);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task RoomsChangeSeatCapabilityAsync(string id, int? seatId, string capability, bool? state);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> RoomsChangeSeatCapabilityAsyncWithHttpInfo(string id, int? seatId, string capability, bool? state);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task RoomsChangeSeatPriorityAsync(string id, int? seatId, string priority);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> RoomsChangeSeatPriorityAsyncWithHttpInfo(string id, int? seatId, string priority);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of int?</returns>
        System.Threading.Tasks.Task<int?> RoomsGetDesksPerBoothAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (int?)</returns>
        System.Threading.Tasks.Task<ApiResponse<int?>> RoomsGetDesksPerBoothAsyncWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of MeetingRoomDetails</returns>
        System.Threading.Tasks.Task<MeetingRoomDetails> RoomsGetMeetingRoomDetailsAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (MeetingRoomDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<MeetingRoomDetails>> RoomsGetMeetingRoomDetailsAsyncWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;MeetingRoomInfo&gt;</returns>
        System.Threading.Tasks.Task<List<MeetingRoomInfo>> RoomsGetMeetingRoomsAsync();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;MeetingRoomInfo&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<MeetingRoomInfo>>> RoomsGetMeetingRoomsAsyncWithHttpInfo();
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task RoomsMoveNodeToBoothAsync(string id, int? nodeId, int? booth, int? desk);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> RoomsMoveNodeToBoothAsyncWithHttpInfo(string id, int? nodeId, int? booth, int? desk);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task RoomsRemoveNodeFromBoothAsync(string id, int? nodeId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> RoomsRemoveNodeFromBoothAsyncWithHttpInfo(string id, int? nodeId);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task RoomsResetDefaultRoomSynopticAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> RoomsResetDefaultRoomSynopticAsyncWithHttpInfo(string id);
        #endregion Asynchronous Operations
    }
}
