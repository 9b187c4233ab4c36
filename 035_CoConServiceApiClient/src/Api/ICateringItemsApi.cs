using System;
using System.Collections.Generic;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ICateringItemsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>CateringItem</returns>
        CateringItem CateringItemsAddCateringItem(CateringItemData data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of CateringItem</returns>
        ApiResponse<CateringItem> CateringItemsAddCateringItemWithHttpInfo(CateringItemData data);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;CateringItem&gt;</returns>
        List<CateringItem> CateringItemsGetCateringItems();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;CateringItem&gt;</returns>
        ApiResponse<List<CateringItem>> CateringItemsGetCateringItemsWithHttpInfo();
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void CateringItemsPatchCateringItem(string id, JsonPatchDocumentCateringItemData patchData);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> CateringItemsPatchCateringItemWithHttpInfo(string id, JsonPatchDocumentCateringItemData patchData);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void CateringItemsRemoveCateringItem(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> CateringItemsRemoveCateringItemWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void CateringItemsUpdateCateringItem(string id, CateringItemData data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> CateringItemsUpdateCateringItemWithHttpInfo(string id, CateringItemData data);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of CateringItem</returns>
        System.Threading.Tasks.Task<CateringItem> CateringItemsAddCateringItemAsync(CateringItemData data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (CateringItem)</returns>
        System.Threading.Tasks.Task<ApiResponse<CateringItem>> CateringItemsAddCateringItemAsyncWithHttpInfo(CateringItemData data);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;CateringItem&gt;</returns>
        System.Threading.Tasks.Task<List<CateringItem>> CateringItemsGetCateringItemsAsync();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;CateringItem&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<CateringItem>>> CateringItemsGetCateringItemsAsyncWithHttpInfo();
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task CateringItemsPatchCateringItemAsync(string id, JsonPatchDocumentCateringItemData patchData);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> CateringItemsPatchCateringItemAsyncWithHttpInfo(string id, JsonPatchDocumentCateringItemData patchData);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task CateringItemsRemoveCateringItemAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> CateringItemsRemoveCateringItemAsyncWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task CateringItemsUpdateCateringItemAsync(string id, CateringItemData data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> CateringItemsUpdateCateringItemAsyncWithHttpInfo(string id, CateringItemData data);
        #endregion Asynchronous Operations
    }
}
