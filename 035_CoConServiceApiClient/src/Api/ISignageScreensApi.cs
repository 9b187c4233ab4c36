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
    public interface ISignageScreensApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void SignageScreensAssignLayoutToScreen(string id, string layoutId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SignageScreensAssignLayoutToScreenWithHttpInfo(string id, string layoutId);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void SignageScreensCloseSession(string id, string sessionId, bool? endedByManager);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SignageScreensCloseSessionWithHttpInfo(string id, string sessionId, bool? endedByManager);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;SignageScreen&gt;</returns>
        List<SignageScreen> SignageScreensGetRegisteredScreens(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;SignageScreen&gt;</returns>
        ApiResponse<List<SignageScreen>> SignageScreensGetRegisteredScreensWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>string</returns>
        string SignageScreensGetScreenIpAddress();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of string</returns>
        ApiResponse<string> SignageScreensGetScreenIpAddressWithHttpInfo();
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SignageScreen</returns>
        SignageScreen SignageScreensGetSignageScreen(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SignageScreen</returns>
        ApiResponse<SignageScreen> SignageScreensGetSignageScreenWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void SignageScreensKeepSessionAlive(string id, string sessionId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SignageScreensKeepSessionAliveWithHttpInfo(string id, string sessionId);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SignageSession</returns>
        SignageSession SignageScreensOpenSession(string id, string ip, string language);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SignageSession</returns>
        ApiResponse<SignageSession> SignageScreensOpenSessionWithHttpInfo(string id, string ip, string language);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SignageScreen</returns>
        SignageScreen SignageScreensRegisterScreen(SignageScreenRegistrationRequest request);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SignageScreen</returns>
        ApiResponse<SignageScreen> SignageScreensRegisterScreenWithHttpInfo(SignageScreenRegistrationRequest request);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void SignageScreensRenameScreen(string id, string name);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SignageScreensRenameScreenWithHttpInfo(string id, string name);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void SignageScreensUnregisterScreen(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SignageScreensUnregisterScreenWithHttpInfo(string id);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SignageScreensAssignLayoutToScreenAsync(string id, string layoutId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> SignageScreensAssignLayoutToScreenAsyncWithHttpInfo(string id, string layoutId);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SignageScreensCloseSessionAsync(string id, string sessionId, bool? endedByManager);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> SignageScreensCloseSessionAsyncWithHttpInfo(string id, string sessionId, bool? endedByManager);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;SignageScreen&gt;</returns>
        System.Threading.Tasks.Task<List<SignageScreen>> SignageScreensGetRegisteredScreensAsync(string room);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;SignageScreen&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<SignageScreen>>> SignageScreensGetRegisteredScreensAsyncWithHttpInfo(string room);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of string</returns>
        System.Threading.Tasks.Task<string> SignageScreensGetScreenIpAddressAsync();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (string)</returns>
        System.Threading.Tasks.Task<ApiResponse<string>> SignageScreensGetScreenIpAddressAsyncWithHttpInfo();
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SignageScreen</returns>
        System.Threading.Tasks.Task<SignageScreen> SignageScreensGetSignageScreenAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SignageScreen)</returns>
        System.Threading.Tasks.Task<ApiResponse<SignageScreen>> SignageScreensGetSignageScreenAsyncWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SignageScreensKeepSessionAliveAsync(string id, string sessionId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> SignageScreensKeepSessionAliveAsyncWithHttpInfo(string id, string sessionId);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SignageSession</returns>
        System.Threading.Tasks.Task<SignageSession> SignageScreensOpenSessionAsync(string id, string ip, string language);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SignageSession)</returns>
        System.Threading.Tasks.Task<ApiResponse<SignageSession>> SignageScreensOpenSessionAsyncWithHttpInfo(string id, string ip, string language);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SignageScreen</returns>
        System.Threading.Tasks.Task<SignageScreen> SignageScreensRegisterScreenAsync(SignageScreenRegistrationRequest request);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SignageScreen)</returns>
        System.Threading.Tasks.Task<ApiResponse<SignageScreen>> SignageScreensRegisterScreenAsyncWithHttpInfo(SignageScreenRegistrationRequest request);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SignageScreensRenameScreenAsync(string id, string name);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> SignageScreensRenameScreenAsyncWithHttpInfo(string id, string name);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SignageScreensUnregisterScreenAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> SignageScreensUnregisterScreenAsyncWithHttpInfo(string id);
        #endregion Asynchronous Operations
    }
}
