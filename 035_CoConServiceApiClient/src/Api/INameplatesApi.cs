using RestSharp;
using System;
using System.Collections.Generic;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;
using Newtonsoft.Json;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface INameplatesApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Creates a nameplate layout
        /// </summary>
        /// <param name="data"></param>
        /// <returns>NameplateLayoutDetails</returns>
        NameplateLayoutDetails NameplatesCreateNameplateLayout(NameplateLayoutData data);

        /// <summary>
        /// Creates a nameplate layout
        /// </summary>
        /// <param name="data"></param>
        /// <returns>ApiResponse of NameplateLayoutDetails</returns>
        ApiResponse<NameplateLayoutDetails> NameplatesCreateNameplateLayoutWithHttpInfo(NameplateLayoutData data);
        /// <summary>
        /// Generates the back bitmap for a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="request"></param>
        /// <returns>NameplateBitmapGenerationResponse</returns>
        NameplateBitmapGenerationResponse NameplatesGenerateBackBitmap(string id, NameplateBitmapGenerationRequest request);

        /// <summary>
        /// Generates the back bitmap for a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="request"></param>
        /// <returns>ApiResponse of NameplateBitmapGenerationResponse</returns>
        ApiResponse<NameplateBitmapGenerationResponse> NameplatesGenerateBackBitmapWithHttpInfo(string id, NameplateBitmapGenerationRequest request);
        /// <summary>
        /// Generates the front bitmap for a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="request"></param>
        /// <returns>NameplateBitmapGenerationResponse</returns>
        NameplateBitmapGenerationResponse NameplatesGenerateFrontBitmap(string id, NameplateBitmapGenerationRequest request);

        /// <summary>
        /// Generates the front bitmap for a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="request"></param>
        /// <returns>ApiResponse of NameplateBitmapGenerationResponse</returns>
        ApiResponse<NameplateBitmapGenerationResponse> NameplatesGenerateFrontBitmapWithHttpInfo(string id, NameplateBitmapGenerationRequest request);
        /// <summary>
        /// Gets the details of a nameplate layout
        /// </summary>
        /// <param name="id">Nameplate layout Id</param>
        /// <returns>NameplateLayoutDetails</returns>
        NameplateLayoutDetails NameplatesGetNameplateLayoutDetails(string id);

        /// <summary>
        /// Gets the details of a nameplate layout
        /// </summary>
        /// <param name="id">Nameplate layout Id</param>
        /// <returns>ApiResponse of NameplateLayoutDetails</returns>
        ApiResponse<NameplateLayoutDetails> NameplatesGetNameplateLayoutDetailsWithHttpInfo(string id);
        /// <summary>
        /// Gets the list of nameplate layouts optionally filtered by type
        /// </summary>
        /// <param name="type">Nameplate layout type Optional (optional)</param>
        /// <returns>List&lt;NameplateLayoutDetails&gt;</returns>
        List<NameplateLayoutDetails> NameplatesGetNameplateLayouts(string type = null);

        /// <summary>
        /// Gets the list of nameplate layouts optionally filtered by type
        /// </summary>
        /// <param name="type">Nameplate layout type Optional (optional)</param>
        /// <returns>ApiResponse of List&lt;NameplateLayoutDetails&gt;</returns>
        ApiResponse<List<NameplateLayoutDetails>> NameplatesGetNameplateLayoutsWithHttpInfo(string type = null);
        /// <summary>
        /// Changes a nameplate layout
        /// </summary>
        /// <param name="id">Nameplate layout Id</param>
        /// <param name="patchData">Patch document</param>
        /// <returns>NameplateLayoutDetails</returns>
        NameplateLayoutDetails NameplatesPatchNameplateLayout(string id, JsonPatchDocumentNameplateLayoutData patchData);

        /// <summary>
        /// Changes a nameplate layout
        /// </summary>
        /// <param name="id">Nameplate layout Id</param>
        /// <param name="patchData">Patch document</param>
        /// <returns>ApiResponse of NameplateLayoutDetails</returns>
        ApiResponse<NameplateLayoutDetails> NameplatesPatchNameplateLayoutWithHttpInfo(string id, JsonPatchDocumentNameplateLayoutData patchData);
        /// <summary>
        /// Removes a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        void NameplatesRemoveNameplateLayout(string id);

        /// <summary>
        /// Removes a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> NameplatesRemoveNameplateLayoutWithHttpInfo(string id);
        /// <summary>
        /// Updates a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <returns>NameplateLayoutDetails</returns>
        NameplateLayoutDetails NameplatesUpdateNameplateLayout(string id, NameplateLayoutData data);

        /// <summary>
        /// Updates a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <returns>ApiResponse of NameplateLayoutDetails</returns>
        ApiResponse<NameplateLayoutDetails> NameplatesUpdateNameplateLayoutWithHttpInfo(string id, NameplateLayoutData data);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Creates a nameplate layout
        /// </summary>
        /// <param name="data"></param>
        /// <returns>Task of NameplateLayoutDetails</returns>
        System.Threading.Tasks.Task<NameplateLayoutDetails> NameplatesCreateNameplateLayoutAsync(NameplateLayoutData data);

        /// <summary>
        /// Creates a nameplate layout
        /// </summary>
        /// <param name="data"></param>
        /// <returns>Task of ApiResponse (NameplateLayoutDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<NameplateLayoutDetails>> NameplatesCreateNameplateLayoutAsyncWithHttpInfo(NameplateLayoutData data);
        /// <summary>
        /// Generates the back bitmap for a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="request"></param>
        /// <returns>Task of NameplateBitmapGenerationResponse</returns>
        System.Threading.Tasks.Task<NameplateBitmapGenerationResponse> NameplatesGenerateBackBitmapAsync(string id, NameplateBitmapGenerationRequest request);

        /// <summary>
        /// Generates the back bitmap for a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (NameplateBitmapGenerationResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<NameplateBitmapGenerationResponse>> NameplatesGenerateBackBitmapAsyncWithHttpInfo(string id, NameplateBitmapGenerationRequest request);
        /// <summary>
        /// Generates the front bitmap for a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="request"></param>
        /// <returns>Task of NameplateBitmapGenerationResponse</returns>
        System.Threading.Tasks.Task<NameplateBitmapGenerationResponse> NameplatesGenerateFrontBitmapAsync(string id, NameplateBitmapGenerationRequest request);

        /// <summary>
        /// Generates the front bitmap for a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (NameplateBitmapGenerationResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<NameplateBitmapGenerationResponse>> NameplatesGenerateFrontBitmapAsyncWithHttpInfo(string id, NameplateBitmapGenerationRequest request);
        /// <summary>
        /// Gets the details of a nameplate layout
        /// </summary>
        /// <param name="id">Nameplate layout Id</param>
        /// <returns>Task of NameplateLayoutDetails</returns>
        System.Threading.Tasks.Task<NameplateLayoutDetails> NameplatesGetNameplateLayoutDetailsAsync(string id);

        /// <summary>
        /// Gets the details of a nameplate layout
        /// </summary>
        /// <param name="id">Nameplate layout Id</param>
        /// <returns>Task of ApiResponse (NameplateLayoutDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<NameplateLayoutDetails>> NameplatesGetNameplateLayoutDetailsAsyncWithHttpInfo(string id);
        /// <summary>
        /// Gets the list of nameplate layouts optionally filtered by type
        /// </summary>
        /// <param name="type">Nameplate layout type Optional (optional)</param>
        /// <returns>Task of List&lt;NameplateLayoutDetails&gt;</returns>
        System.Threading.Tasks.Task<List<NameplateLayoutDetails>> NameplatesGetNameplateLayoutsAsync(string type = null);

        /// <summary>
        /// Gets the list of nameplate layouts optionally filtered by type
        /// </summary>
        /// <param name="type">Nameplate layout type Optional (optional)</param>
        /// <returns>Task of ApiResponse (List&lt;NameplateLayoutDetails&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<NameplateLayoutDetails>>> NameplatesGetNameplateLayoutsAsyncWithHttpInfo(string type = null);
        /// <summary>
        /// Changes a nameplate layout
        /// </summary>
        /// <param name="id">Nameplate layout Id</param>
        /// <param name="patchData">Patch document</param>
        /// <returns>Task of NameplateLayoutDetails</returns>
        System.Threading.Tasks.Task<NameplateLayoutDetails> NameplatesPatchNameplateLayoutAsync(string id, JsonPatchDocumentNameplateLayoutData patchData);

        /// <summary>
        /// Changes a nameplate layout
        /// </summary>
        /// <param name="id">Nameplate layout Id</param>
        /// <param name="patchData">Patch document</param>
        /// <returns>Task of ApiResponse (NameplateLayoutDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<NameplateLayoutDetails>> NameplatesPatchNameplateLayoutAsyncWithHttpInfo(string id, JsonPatchDocumentNameplateLayoutData patchData);
        /// <summary>
        /// Removes a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task NameplatesRemoveNameplateLayoutAsync(string id);

        /// <summary>
        /// Removes a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> NameplatesRemoveNameplateLayoutAsyncWithHttpInfo(string id);
        /// <summary>
        /// Updates a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <returns>Task of NameplateLayoutDetails</returns>
        System.Threading.Tasks.Task<NameplateLayoutDetails> NameplatesUpdateNameplateLayoutAsync(string id, NameplateLayoutData data);

        /// <summary>
        /// Updates a nameplate layout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <returns>Task of ApiResponse (NameplateLayoutDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<NameplateLayoutDetails>> NameplatesUpdateNameplateLayoutAsyncWithHttpInfo(string id, NameplateLayoutData data);
        #endregion Asynchronous Operations
    }
}
