using System;
using System.Threading.Tasks;
using RestSharp;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ISignageApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void SignageChangeDefaultSignageLanguage(string room, string lang);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SignageChangeDefaultSignageLanguageWithHttpInfo(string room, string lang);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>string</returns>
        string SignageGetDefaultSignageLanguage(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of string</returns>
        ApiResponse<string> SignageGetDefaultSignageLanguageWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>string</returns>
        string SignageGetMeetingRoomSignageState(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of string</returns>
        ApiResponse<string> SignageGetMeetingRoomSignageStateWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SignageSynchronizationEvent</returns>
        SignageSynchronizationEvent SignageGetMeetingRoomSignageSynchronizeDocumentState(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SignageSynchronizationEvent</returns>
        ApiResponse<SignageSynchronizationEvent> SignageGetMeetingRoomSignageSynchronizeDocumentStateWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SignageSharedDocument</returns>
        SignageSharedDocument SignageGetSignageDocumentInfo(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SignageSharedDocument</returns>
        ApiResponse<SignageSharedDocument> SignageGetSignageDocumentInfoWithHttpInfo(string room);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SignageChangeDefaultSignageLanguageAsync(string room, string lang);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> SignageChangeDefaultSignageLanguageAsyncWithHttpInfo(string room, string lang);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of string</returns>
        System.Threading.Tasks.Task<string> SignageGetDefaultSignageLanguageAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (string)</returns>
        System.Threading.Tasks.Task<ApiResponse<string>> SignageGetDefaultSignageLanguageAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of string</returns>
        System.Threading.Tasks.Task<string> SignageGetMeetingRoomSignageStateAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (string)</returns>
        System.Threading.Tasks.Task<ApiResponse<string>> SignageGetMeetingRoomSignageStateAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SignageSynchronizationEvent</returns>
        System.Threading.Tasks.Task<SignageSynchronizationEvent> SignageGetMeetingRoomSignageSynchronizeDocumentStateAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SignageSynchronizationEvent)</returns>
        System.Threading.Tasks.Task<ApiResponse<SignageSynchronizationEvent>> SignageGetMeetingRoomSignageSynchronizeDocumentStateAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SignageSharedDocument</returns>
        System.Threading.Tasks.Task<SignageSharedDocument> SignageGetSignageDocumentInfoAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SignageSharedDocument)</returns>
        System.Threading.Tasks.Task<ApiResponse<SignageSharedDocument>> SignageGetSignageDocumentInfoAsyncWithHttpInfo(string room);
        #endregion Asynchronous Operations
    }
}
