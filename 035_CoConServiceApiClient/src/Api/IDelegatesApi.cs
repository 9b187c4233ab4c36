using System;
using System.Collections.Generic;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IDelegatesApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="allowDuplicates"> (optional)</param>
        /// <returns>DelegateDetails</returns>
        DelegateDetails DelegatesChangeDelegateDetails(string id, DelegateData data, bool? allowDuplicates = null);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="allowDuplicates"> (optional)</param>
        /// <returns>ApiResponse of DelegateDetails</returns>
        ApiResponse<DelegateDetails> DelegatesChangeDelegateDetailsWithHttpInfo(string id, DelegateData data, bool? allowDuplicates = null);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>DelegateDetails</returns>
        DelegateDetails DelegatesGetDelegateDetails(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of DelegateDetails</returns>
        ApiResponse<DelegateDetails> DelegatesGetDelegateDetailsWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>NameplateIssue</returns>
        NameplateIssue DelegatesGetDelegateNameplateIssue(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of NameplateIssue</returns>
        ApiResponse<NameplateIssue> DelegatesGetDelegateNameplateIssueWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;NameplateIssue&gt;</returns>
        List<NameplateIssue> DelegatesGetDelegatesNameplateIssues();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;NameplateIssue&gt;</returns>
        ApiResponse<List<NameplateIssue>> DelegatesGetDelegatesNameplateIssuesWithHttpInfo();
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;DelegateInfo&gt;</returns>
        List<DelegateInfo> DelegatesGetRegisteredDelegates();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;DelegateInfo&gt;</returns>
        ApiResponse<List<DelegateInfo>> DelegatesGetRegisteredDelegatesWithHttpInfo();
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;DelegateInfo&gt;</returns>
        List<DelegateInfo> DelegatesImportDelegates(List<DelegateData> data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;DelegateInfo&gt;</returns>
        ApiResponse<List<DelegateInfo>> DelegatesImportDelegatesWithHttpInfo(List<DelegateData> data);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="allowDuplicates"> (optional)</param>
        /// <returns>DelegateDetails</returns>
        DelegateDetails DelegatesPatchDelegateDetails(string id, JsonPatchDocumentDelegateData patchData, bool? allowDuplicates = null);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="allowDuplicates"> (optional)</param>
        /// <returns>ApiResponse of DelegateDetails</returns>
        ApiResponse<DelegateDetails> DelegatesPatchDelegateDetailsWithHttpInfo(string id, JsonPatchDocumentDelegateData patchData, bool? allowDuplicates = null);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="allowDuplicates"> (optional)</param>
        /// <returns>DelegateDetails</returns>
        DelegateDetails DelegatesRegisterDelegate(DelegateData data, bool? allowDuplicates = null);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="allowDuplicates"> (optional)</param>
        /// <returns>ApiResponse of DelegateDetails</returns>
        ApiResponse<DelegateDetails> DelegatesRegisterDelegateWithHttpInfo(DelegateData data, bool? allowDuplicates = null);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DelegatesResetDelegateLayout(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DelegatesResetDelegateLayoutWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DelegatesUnregisterDelegate(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DelegatesUnregisterDelegateWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void DelegatesUpdateDelegateNameplateLayout(string id, string nameplateLayoutId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DelegatesUpdateDelegateNameplateLayoutWithHttpInfo(string id, string nameplateLayoutId);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="allowDuplicates"> (optional)</param>
        /// <returns>Task of DelegateDetails</returns>
        System.Threading.Tasks.Task<DelegateDetails> DelegatesChangeDelegateDetailsAsync(string id, DelegateData data, bool? allowDuplicates = null);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="allowDuplicates"> (optional)</param>
        /// <returns>Task of ApiResponse (DelegateDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<DelegateDetails>> DelegatesChangeDelegateDetailsAsyncWithHttpInfo(string id, DelegateData data, bool? allowDuplicates = null);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of DelegateDetails</returns>
        System.Threading.Tasks.Task<DelegateDetails> DelegatesGetDelegateDetailsAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (DelegateDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<DelegateDetails>> DelegatesGetDelegateDetailsAsyncWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of NameplateIssue</returns>
        System.Threading.Tasks.Task<NameplateIssue> DelegatesGetDelegateNameplateIssueAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (NameplateIssue)</returns>
        System.Threading.Tasks.Task<ApiResponse<NameplateIssue>> DelegatesGetDelegateNameplateIssueAsyncWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;NameplateIssue&gt;</returns>
        System.Threading.Tasks.Task<List<NameplateIssue>> DelegatesGetDelegatesNameplateIssuesAsync();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;NameplateIssue&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<NameplateIssue>>> DelegatesGetDelegatesNameplateIssuesAsyncWithHttpInfo();
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;DelegateInfo&gt;</returns>
        System.Threading.Tasks.Task<List<DelegateInfo>> DelegatesGetRegisteredDelegatesAsync();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;DelegateInfo&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<DelegateInfo>>> DelegatesGetRegisteredDelegatesAsyncWithHttpInfo();
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;DelegateInfo&gt;</returns>
        System.Threading.Tasks.Task<List<DelegateInfo>> DelegatesImportDelegatesAsync(List<DelegateData> data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;DelegateInfo&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<DelegateInfo>>> DelegatesImportDelegatesAsyncWithHttpInfo(List<DelegateData> data);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="allowDuplicates"> (optional)</param>
        /// <returns>Task of DelegateDetails</returns>
        System.Threading.Tasks.Task<DelegateDetails> DelegatesPatchDelegateDetailsAsync(string id, JsonPatchDocumentDelegateData patchData, bool? allowDuplicates = null);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="allowDuplicates"> (optional)</param>
        /// <returns>Task of ApiResponse (DelegateDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<DelegateDetails>> DelegatesPatchDelegateDetailsAsyncWithHttpInfo(string id, JsonPatchDocumentDelegateData patchData, bool? allowDuplicates = null);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="allowDuplicates"> (optional)</param>
        /// <returns>Task of DelegateDetails</returns>
        System.Threading.Tasks.Task<DelegateDetails> DelegatesRegisterDelegateAsync(DelegateData data, bool? allowDuplicates = null);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="allowDuplicates"> (optional)</param>
        /// <returns>Task of ApiResponse (DelegateDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<DelegateDetails>> DelegatesRegisterDelegateAsyncWithHttpInfo(DelegateData data, bool? allowDuplicates = null);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DelegatesResetDelegateLayoutAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DelegatesResetDelegateLayoutAsyncWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DelegatesUnregisterDelegateAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DelegatesUnregisterDelegateAsyncWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DelegatesUpdateDelegateNameplateLayoutAsync(string id, string nameplateLayoutId);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DelegatesUpdateDelegateNameplateLayoutAsyncWithHttpInfo(string id, string nameplateLayoutId);
        #endregion Asynchronous Operations
    }
}
