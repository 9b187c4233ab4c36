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
    public interface ISignageLayoutsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SignageLayoutDetails</returns>
        SignageLayoutDetails SignageLayoutsCreateSignageLayout(SignageLayoutData data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SignageLayoutDetails</returns>
        ApiResponse<SignageLayoutDetails> SignageLayoutsCreateSignageLayoutWithHttpInfo(SignageLayoutData data);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SignageLayoutDetails</returns>
        SignageLayoutDetails SignageLayoutsGetSignageLayoutDetails(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SignageLayoutDetails</returns>
        ApiResponse<SignageLayoutDetails> SignageLayoutsGetSignageLayoutDetailsWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type"> (optional)</param>
        /// <returns>List&lt;SignageLayoutDetails&gt;</returns>
        List<SignageLayoutDetails> SignageLayoutsGetSignageLayouts(string type = null);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type"> (optional)</param>
        /// <returns>ApiResponse of List&lt;SignageLayoutDetails&gt;</returns>
        ApiResponse<List<SignageLayoutDetails>> SignageLayoutsGetSignageLayoutsWithHttpInfo(string type = null);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SignageLayoutDetails</returns>
        SignageLayoutDetails SignageLayoutsPatchSignageLayout(string id, JsonPatchDocumentSignageLayoutData patchData);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SignageLayoutDetails</returns>
        ApiResponse<SignageLayoutDetails> SignageLayoutsPatchSignageLayoutWithHttpInfo(string id, JsonPatchDocumentSignageLayoutData patchData);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void SignageLayoutsRemoveSignageLayout(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SignageLayoutsRemoveSignageLayoutWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SignageLayoutDetails</returns>
        SignageLayoutDetails SignageLayoutsUpdateSignageLayout(string id, SignageLayoutData data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SignageLayoutDetails</returns>
        ApiResponse<SignageLayoutDetails> SignageLayoutsUpdateSignageLayoutWithHttpInfo(string id, SignageLayoutData data);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SignageLayoutDetails</returns>
        System.Threading.Tasks.Task<SignageLayoutDetails> SignageLayoutsCreateSignageLayoutAsync(SignageLayoutData data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SignageLayoutDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<SignageLayoutDetails>> SignageLayoutsCreateSignageLayoutAsyncWithHttpInfo(SignageLayoutData data);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SignageLayoutDetails</returns>
        System.Threading.Tasks.Task<SignageLayoutDetails> SignageLayoutsGetSignageLayoutDetailsAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SignageLayoutDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<SignageLayoutDetails>> SignageLayoutsGetSignageLayoutDetailsAsyncWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type"> (optional)</param>
        /// <returns>Task of List&lt;SignageLayoutDetails&gt;</returns>
        System.Threading.Tasks.Task<List<SignageLayoutDetails>> SignageLayoutsGetSignageLayoutsAsync(string type = null);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type"> (optional)</param>
        /// <returns>Task of ApiResponse (List&lt;SignageLayoutDetails&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<SignageLayoutDetails>>> SignageLayoutsGetSignageLayoutsAsyncWithHttpInfo(string type = null);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SignageLayoutDetails</returns>
        System.Threading.Tasks.Task<SignageLayoutDetails> SignageLayoutsPatchSignageLayoutAsync(string id, JsonPatchDocumentSignageLayoutData patchData);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SignageLayoutDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<SignageLayoutDetails>> SignageLayoutsPatchSignageLayoutAsyncWithHttpInfo(string id, JsonPatchDocumentSignageLayoutData patchData);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SignageLayoutsRemoveSignageLayoutAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> SignageLayoutsRemoveSignageLayoutAsyncWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SignageLayoutDetails</returns>
        System.Threading.Tasks.Task<SignageLayoutDetails> SignageLayoutsUpdateSignageLayoutAsync(string id, SignageLayoutData data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SignageLayoutDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<SignageLayoutDetails>> SignageLayoutsUpdateSignageLayoutAsyncWithHttpInfo(string id, SignageLayoutData data);
        #endregion Asynchronous Operations
    }
}
