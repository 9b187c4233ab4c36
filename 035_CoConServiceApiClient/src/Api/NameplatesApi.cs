/*
 * Exposes the nameplate layout operations (create, list, read, replace, patch, delete, and front
 * or back bitmap generation) as thin wrappers over ApiBase.Call and CallAsync. Each operation
 * comes in four forms: a blocking call returning the full ApiResponse, a blocking call returning
 * only its Data, and the async counterparts of both. The plain forms call their WithHttpInfo
 * sibling and unwrap Data, so request building, the ExceptionFactory check and deserialization all
 * happen in ApiBase. The path templates carry {id} or {type} placeholders that ApiBase fills, in
 * order, from the arguments after the body.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// The nameplate layouts of the room service: api/v2/nameplates/layouts (057's NameplatesController).
    /// </summary>
    public class NameplatesApi : ApiBase, INameplatesApi
    {
        /// <summary>
        /// A null configuration makes the base class fall back to Configuration.Default.
        /// </summary>
        public NameplatesApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// The operation name given to Call is what the ExceptionFactory receives; this path has no
        /// placeholders, so no path values follow the body.
        /// </summary>
        public NameplateLayoutDetails NameplatesCreateNameplateLayout(NameplateLayoutData data) => NameplatesCreateNameplateLayoutWithHttpInfo(data).Data;
        public ApiResponse<NameplateLayoutDetails> NameplatesCreateNameplateLayoutWithHttpInfo(NameplateLayoutData data) => Call<NameplateLayoutDetails>("NameplatesCreateNameplateLayout", Method.POST, "/api/v2/nameplates/layouts", data);
        /// <summary>
        /// An error that the ExceptionFactory turns into an exception surfaces here when the await
        /// completes, so the Data unwrap is never reached.
        /// </summary>
        public async Task<NameplateLayoutDetails> NameplatesCreateNameplateLayoutAsync(NameplateLayoutData data) => (await NameplatesCreateNameplateLayoutAsyncWithHttpInfo(data)).Data;
        public Task<ApiResponse<NameplateLayoutDetails>> NameplatesCreateNameplateLayoutAsyncWithHttpInfo(NameplateLayoutData data) => CallAsync<NameplateLayoutDetails>("NameplatesCreateNameplateLayout", Method.POST, "/api/v2/nameplates/layouts", data);

        /// <summary>
        /// id fills {id} in the path while request goes out as the JSON body, e.g. id "7" posts to
        /// /api/v2/nameplates/layouts/7/back.
        /// </summary>
        public NameplateBitmapGenerationResponse NameplatesGenerateBackBitmap(string id, NameplateBitmapGenerationRequest request) => NameplatesGenerateBackBitmapWithHttpInfo(id, request).Data;
        public ApiResponse<NameplateBitmapGenerationResponse> NameplatesGenerateBackBitmapWithHttpInfo(string id, NameplateBitmapGenerationRequest request) => Call<NameplateBitmapGenerationResponse>("NameplatesGenerateBackBitmap", Method.POST, "/api/v2/nameplates/layouts/{id}/back", request, id);
        public async Task<NameplateBitmapGenerationResponse> NameplatesGenerateBackBitmapAsync(string id, NameplateBitmapGenerationRequest request) => (await NameplatesGenerateBackBitmapAsyncWithHttpInfo(id, request)).Data;
        public Task<ApiResponse<NameplateBitmapGenerationResponse>> NameplatesGenerateBackBitmapAsyncWithHttpInfo(string id, NameplateBitmapGenerationRequest request) => CallAsync<NameplateBitmapGenerationResponse>("NameplatesGenerateBackBitmap", Method.POST, "/api/v2/nameplates/layouts/{id}/back", request, id);

        /// <summary>
        /// Same shape as the back bitmap call, differing only in the /front path segment and the
        /// operation name.
        /// </summary>
        public NameplateBitmapGenerationResponse NameplatesGenerateFrontBitmap(string id, NameplateBitmapGenerationRequest request) => NameplatesGenerateFrontBitmapWithHttpInfo(id, request).Data;
        public ApiResponse<NameplateBitmapGenerationResponse> NameplatesGenerateFrontBitmapWithHttpInfo(string id, NameplateBitmapGenerationRequest request) => Call<NameplateBitmapGenerationResponse>("NameplatesGenerateFrontBitmap", Method.POST, "/api/v2/nameplates/layouts/{id}/front", request, id);
        public async Task<NameplateBitmapGenerationResponse> NameplatesGenerateFrontBitmapAsync(string id, NameplateBitmapGenerationRequest request) => (await NameplatesGenerateFrontBitmapAsyncWithHttpInfo(id, request)).Data;
        public Task<ApiResponse<NameplateBitmapGenerationResponse>> NameplatesGenerateFrontBitmapAsyncWithHttpInfo(string id, NameplateBitmapGenerationRequest request) => CallAsync<NameplateBitmapGenerationResponse>("NameplatesGenerateFrontBitmap", Method.POST, "/api/v2/nameplates/layouts/{id}/front", request, id);

        public NameplateLayoutDetails NameplatesGetNameplateLayoutDetails(string id) => NameplatesGetNameplateLayoutDetailsWithHttpInfo(id).Data;
        /// <summary>
        /// GET with a null body, so ApiClient adds no request body and id is the only value sent.
        /// </summary>
        public ApiResponse<NameplateLayoutDetails> NameplatesGetNameplateLayoutDetailsWithHttpInfo(string id) => Call<NameplateLayoutDetails>("NameplatesGetNameplateLayoutDetails", Method.GET, "/api/v2/nameplates/layouts/{id}", null, id);
        public async Task<NameplateLayoutDetails> NameplatesGetNameplateLayoutDetailsAsync(string id) => (await NameplatesGetNameplateLayoutDetailsAsyncWithHttpInfo(id)).Data;
        public Task<ApiResponse<NameplateLayoutDetails>> NameplatesGetNameplateLayoutDetailsAsyncWithHttpInfo(string id) => CallAsync<NameplateLayoutDetails>("NameplatesGetNameplateLayoutDetails", Method.GET, "/api/v2/nameplates/layouts/{id}", null, id);

        public List<NameplateLayoutDetails> NameplatesGetNameplateLayouts(string type = null) => NameplatesGetNameplateLayoutsWithHttpInfo(type).Data;
        /// <summary>
        /// {type} sits in the query string but is filled by the same placeholder replacement as
        /// path values; a null type is turned into an empty string by Convert.ToString in ApiBase.
        /// </summary>
        public ApiResponse<List<NameplateLayoutDetails>> NameplatesGetNameplateLayoutsWithHttpInfo(string type = null) => Call<List<NameplateLayoutDetails>>("NameplatesGetNameplateLayouts", Method.GET, "/api/v2/nameplates/layouts?type={type}", null, type);
        public async Task<List<NameplateLayoutDetails>> NameplatesGetNameplateLayoutsAsync(string type = null) => (await NameplatesGetNameplateLayoutsAsyncWithHttpInfo(type)).Data;
        public Task<ApiResponse<List<NameplateLayoutDetails>>> NameplatesGetNameplateLayoutsAsyncWithHttpInfo(string type = null) => CallAsync<List<NameplateLayoutDetails>>("NameplatesGetNameplateLayouts", Method.GET, "/api/v2/nameplates/layouts?type={type}", null, type);

        public NameplateLayoutDetails NameplatesPatchNameplateLayout(string id, JsonPatchDocumentNameplateLayoutData patchData) => NameplatesPatchNameplateLayoutWithHttpInfo(id, patchData).Data;
        /// <summary>
        /// The patch document is serialized like any other body, with null members left out by the
        /// client's serializer settings.
        /// </summary>
        public ApiResponse<NameplateLayoutDetails> NameplatesPatchNameplateLayoutWithHttpInfo(string id, JsonPatchDocumentNameplateLayoutData patchData) => Call<NameplateLayoutDetails>("NameplatesPatchNameplateLayout", Method.PATCH, "/api/v2/nameplates/layouts/{id}", patchData, id);
        public async Task<NameplateLayoutDetails> NameplatesPatchNameplateLayoutAsync(string id, JsonPatchDocumentNameplateLayoutData patchData) => (await NameplatesPatchNameplateLayoutAsyncWithHttpInfo(id, patchData)).Data;
        public Task<ApiResponse<NameplateLayoutDetails>> NameplatesPatchNameplateLayoutAsyncWithHttpInfo(string id, JsonPatchDocumentNameplateLayoutData patchData) => CallAsync<NameplateLayoutDetails>("NameplatesPatchNameplateLayout", Method.PATCH, "/api/v2/nameplates/layouts/{id}", patchData, id);

        /// <summary>
        /// The response is discarded; a failed delete still throws from the ExceptionFactory check
        /// inside Call.
        /// </summary>
        public void NameplatesRemoveNameplateLayout(string id) => NameplatesRemoveNameplateLayoutWithHttpInfo(id);
        public ApiResponse<Object> NameplatesRemoveNameplateLayoutWithHttpInfo(string id) => Call<Object>("NameplatesRemoveNameplateLayout", Method.DELETE, "/api/v2/nameplates/layouts/{id}", null, id);
        /// <summary>
        /// Returns the Task&lt;ApiResponse&lt;Object&gt;&gt; directly as a plain Task, so callers
        /// await completion and any exception without seeing the response.
        /// </summary>
        public Task NameplatesRemoveNameplateLayoutAsync(string id) => NameplatesRemoveNameplateLayoutAsyncWithHttpInfo(id);
        /// <summary>
        /// Object as the result type means any JSON body is deserialized without a model type, and
        /// an empty body yields null.
        /// </summary>
        public Task<ApiResponse<Object>> NameplatesRemoveNameplateLayoutAsyncWithHttpInfo(string id) => CallAsync<Object>("NameplatesRemoveNameplateLayout", Method.DELETE, "/api/v2/nameplates/layouts/{id}", null, id);

        public NameplateLayoutDetails NameplatesUpdateNameplateLayout(string id, NameplateLayoutData data) => NameplatesUpdateNameplateLayoutWithHttpInfo(id, data).Data;
        /// <summary>
        /// PUT sends the whole NameplateLayoutData for the layout named by id, where the PATCH form
        /// sends a patch document instead.
        /// </summary>
        public ApiResponse<NameplateLayoutDetails> NameplatesUpdateNameplateLayoutWithHttpInfo(string id, NameplateLayoutData data) => Call<NameplateLayoutDetails>("NameplatesUpdateNameplateLayout", Method.PUT, "/api/v2/nameplates/layouts/{id}", data, id);
        public async Task<NameplateLayoutDetails> NameplatesUpdateNameplateLayoutAsync(string id, NameplateLayoutData data) => (await NameplatesUpdateNameplateLayoutAsyncWithHttpInfo(id, data)).Data;
        public Task<ApiResponse<NameplateLayoutDetails>> NameplatesUpdateNameplateLayoutAsyncWithHttpInfo(string id, NameplateLayoutData data) => CallAsync<NameplateLayoutDetails>("NameplatesUpdateNameplateLayout", Method.PUT, "/api/v2/nameplates/layouts/{id}", data, id);
    }
}
