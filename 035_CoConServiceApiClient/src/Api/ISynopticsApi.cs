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
    public interface ISynopticsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>RoomSynopticDetails</returns>
        RoomSynopticDetails SynopticsCreateEmptyRoomSynoptic(string name, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of RoomSynopticDetails</returns>
        ApiResponse<RoomSynopticDetails> SynopticsCreateEmptyRoomSynopticWithHttpInfo(string name, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>RoomSynopticDetails</returns>
        RoomSynopticDetails SynopticsCreateRoomSynoptic(RoomSynopticData model, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of RoomSynopticDetails</returns>
        ApiResponse<RoomSynopticDetails> SynopticsCreateRoomSynopticWithHttpInfo(RoomSynopticData model, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;RoomSynopticInfo&gt;</returns>
        List<RoomSynopticInfo> SynopticsGetAllRoomSynoptics(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;RoomSynopticInfo&gt;</returns>
        ApiResponse<List<RoomSynopticInfo>> SynopticsGetAllRoomSynopticsWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>RoomSynopticDetails</returns>
        RoomSynopticDetails SynopticsGetRoomSynopticDetails(string id, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of RoomSynopticDetails</returns>
        ApiResponse<RoomSynopticDetails> SynopticsGetRoomSynopticDetailsWithHttpInfo(string id, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>RoomSynopticDetails</returns>
        RoomSynopticDetails SynopticsPatchRoomSynoptic(string id, JsonPatchDocumentRoomSynopticDetails patchData, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of RoomSynopticDetails</returns>
        ApiResponse<RoomSynopticDetails> SynopticsPatchRoomSynopticWithHttpInfo(string id, JsonPatchDocumentRoomSynopticDetails patchData, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void SynopticsRemoveRoomSynoptic(string id, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SynopticsRemoveRoomSynopticWithHttpInfo(string id, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>RoomSynopticDetails</returns>
        RoomSynopticDetails SynopticsUpdateRoomSynoptic(string id, RoomSynopticData model, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of RoomSynopticDetails</returns>
        ApiResponse<RoomSynopticDetails> SynopticsUpdateRoomSynopticWithHttpInfo(string id, RoomSynopticData model, string room);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of RoomSynopticDetails</returns>
        System.Threading.Tasks.Task<RoomSynopticDetails> SynopticsCreateEmptyRoomSynopticAsync(string name, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (RoomSynopticDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<RoomSynopticDetails>> SynopticsCreateEmptyRoomSynopticAsyncWithHttpInfo(string name, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of RoomSynopticDetails</returns>
        System.Threading.Tasks.Task<RoomSynopticDetails> SynopticsCreateRoomSynopticAsync(RoomSynopticData model, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (RoomSynopticDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<RoomSynopticDetails>> SynopticsCreateRoomSynopticAsyncWithHttpInfo(RoomSynopticData model, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;RoomSynopticInfo&gt;</returns>
        System.Threading.Tasks.Task<List<RoomSynopticInfo>> SynopticsGetAllRoomSynopticsAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;RoomSynopticInfo&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<RoomSynopticInfo>>> SynopticsGetAllRoomSynopticsAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of RoomSynopticDetails</returns>
        System.Threading.Tasks.Task<RoomSynopticDetails> SynopticsGetRoomSynopticDetailsAsync(string id, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (RoomSynopticDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<RoomSynopticDetails>> SynopticsGetRoomSynopticDetailsAsyncWithHttpInfo(string id, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of RoomSynopticDetails</returns>
        System.Threading.Tasks.Task<RoomSynopticDetails> SynopticsPatchRoomSynopticAsync(string id, JsonPatchDocumentRoomSynopticDetails patchData, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (RoomSynopticDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<RoomSynopticDetails>> SynopticsPatchRoomSynopticAsyncWithHttpInfo(string id, JsonPatchDocumentRoomSynopticDetails patchData, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SynopticsRemoveRoomSynopticAsync(string id, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> SynopticsRemoveRoomSynopticAsyncWithHttpInfo(string id, string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of RoomSynopticDetails</returns>
        System.Threading.Tasks.Task<RoomSynopticDetails> SynopticsUpdateRoomSynopticAsync(string id, RoomSynopticData model, string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (RoomSynopticDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<RoomSynopticDetails>> SynopticsUpdateRoomSynopticAsyncWithHttpInfo(string id, RoomSynopticData model, string room);
        #endregion Asynchronous Operations
    }
}
