/*
 * Turns each authority operation into one request through the inherited Call or CallAsync. Each
 * request is given the operation name, HTTP method, path template, a body or null, and the values
 * for the template's placeholders. The shape repeats per operation: the WithHttpInfo method builds
 * the request and returns the whole ApiResponse, and the plain method unwraps its Data. The async
 * pair does the same over a Task. GetAllActiveAuthoritiesByTime and UnregisterAuthority have only
 * the synchronous pair, so giving them async forms means changing IAuthoritiesApi and this class
 * together.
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
    /// The voting proxies (authorities) of the room service: api/v2/authorities (002's AuthoritiesController).
    /// </summary>
    public class AuthoritiesApi : ApiBase, IAuthoritiesApi
    {
        /// <summary>
        /// The configuration, null when omitted, goes unchanged to ApiBase. This class declares no
        /// fields of its own, so every request depends only on what the base holds.
        /// </summary>
        public AuthoritiesApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// Deletes several authorities in one DELETE on the collection path, with the id list sent
        /// as the request body rather than in the URL. The result is a nullable bool, so callers
        /// have to handle null rather than treat it as a plain bool.
        /// </summary>
        public bool? AuthoritiesDeleteAuthorities(List<string> ids) => AuthoritiesDeleteAuthoritiesWithHttpInfo(ids).Data;
        public ApiResponse<bool?> AuthoritiesDeleteAuthoritiesWithHttpInfo(List<string> ids) => Call<bool?>("AuthoritiesDeleteAuthorities", Method.DELETE, "/api/v2/authorities", ids);
        public async Task<bool?> AuthoritiesDeleteAuthoritiesAsync(List<string> ids) => (await AuthoritiesDeleteAuthoritiesAsyncWithHttpInfo(ids)).Data;
        /// <summary>
        /// Returns CallAsync's task directly, without await, so any failure surfaces when the
        /// caller awaits it. The Async method above awaits it and then takes Data.
        /// </summary>
        public Task<ApiResponse<bool?>> AuthoritiesDeleteAuthoritiesAsyncWithHttpInfo(List<string> ids) => CallAsync<bool?>("AuthoritiesDeleteAuthorities", Method.DELETE, "/api/v2/authorities", ids);

        /// <summary>
        /// Active authorities come from a GET on the bare collection path. Register posts to that
        /// same path and DeleteAuthorities deletes on it, so only the HTTP method tells the three
        /// apart.
        /// </summary>
        public List<AuthorityInfo> AuthoritiesGetAllActiveAuthorities() => AuthoritiesGetAllActiveAuthoritiesWithHttpInfo().Data;
        public ApiResponse<List<AuthorityInfo>> AuthoritiesGetAllActiveAuthoritiesWithHttpInfo() => Call<List<AuthorityInfo>>("AuthoritiesGetAllActiveAuthorities", Method.GET, "/api/v2/authorities", null);
        public async Task<List<AuthorityInfo>> AuthoritiesGetAllActiveAuthoritiesAsync() => (await AuthoritiesGetAllActiveAuthoritiesAsyncWithHttpInfo()).Data;
        public Task<ApiResponse<List<AuthorityInfo>>> AuthoritiesGetAllActiveAuthoritiesAsyncWithHttpInfo() => CallAsync<List<AuthorityInfo>>("AuthoritiesGetAllActiveAuthorities", Method.GET, "/api/v2/authorities", null);

        /// <summary>
        /// The time-ordered variant uses its own time path segment and exists only as a synchronous
        /// pair.
        /// </summary>
        public List<AuthorityInfo> AuthoritiesGetAllActiveAuthoritiesByTime() => AuthoritiesGetAllActiveAuthoritiesByTimeWithHttpInfo().Data;
        public ApiResponse<List<AuthorityInfo>> AuthoritiesGetAllActiveAuthoritiesByTimeWithHttpInfo() => Call<List<AuthorityInfo>>("AuthoritiesGetAllActiveAuthoritiesByTime", Method.GET, "/api/v2/authorities/time", null);

        public List<AuthorityInfo> AuthoritiesGetAllExpiredAuthorities() => AuthoritiesGetAllExpiredAuthoritiesWithHttpInfo().Data;
        public ApiResponse<List<AuthorityInfo>> AuthoritiesGetAllExpiredAuthoritiesWithHttpInfo() => Call<List<AuthorityInfo>>("AuthoritiesGetAllExpiredAuthorities", Method.GET, "/api/v2/authorities/expired", null);
        public async Task<List<AuthorityInfo>> AuthoritiesGetAllExpiredAuthoritiesAsync() => (await AuthoritiesGetAllExpiredAuthoritiesAsyncWithHttpInfo()).Data;
        public Task<ApiResponse<List<AuthorityInfo>>> AuthoritiesGetAllExpiredAuthoritiesAsyncWithHttpInfo() => CallAsync<List<AuthorityInfo>>("AuthoritiesGetAllExpiredAuthorities", Method.GET, "/api/v2/authorities/expired", null);

        /// <summary>
        /// Partial update: the patch document is the body and the id fills the {id} placeholder.
        /// UpdateAuthority instead PUTs a full AuthorityData to the same path.
        /// </summary>
        public bool? AuthoritiesPatchAuthority(string id, JsonPatchDocumentAuthorityData patchData) => AuthoritiesPatchAuthorityWithHttpInfo(id, patchData).Data;
        public ApiResponse<bool?> AuthoritiesPatchAuthorityWithHttpInfo(string id, JsonPatchDocumentAuthorityData patchData) => Call<bool?>("AuthoritiesPatchAuthority", Method.PATCH, "/api/v2/authorities/{id}", patchData, id);
        public async Task<bool?> AuthoritiesPatchAuthorityAsync(string id, JsonPatchDocumentAuthorityData patchData) => (await AuthoritiesPatchAuthorityAsyncWithHttpInfo(id, patchData)).Data;
        public Task<ApiResponse<bool?>> AuthoritiesPatchAuthorityAsyncWithHttpInfo(string id, JsonPatchDocumentAuthorityData patchData) => CallAsync<bool?>("AuthoritiesPatchAuthority", Method.PATCH, "/api/v2/authorities/{id}", patchData, id);

        /// <summary>
        /// Registration POSTs an AuthorityData and gets back an AuthorityInfo, the same type the
        /// GET lists return, so the caller receives the registered record in the shape the lists
        /// use.
        /// </summary>
        public AuthorityInfo AuthoritiesRegisterAuthority(AuthorityData authority) => AuthoritiesRegisterAuthorityWithHttpInfo(authority).Data;
        public ApiResponse<AuthorityInfo> AuthoritiesRegisterAuthorityWithHttpInfo(AuthorityData authority) => Call<AuthorityInfo>("AuthoritiesRegisterAuthority", Method.POST, "/api/v2/authorities", authority);
        public async Task<AuthorityInfo> AuthoritiesRegisterAuthorityAsync(AuthorityData authority) => (await AuthoritiesRegisterAuthorityAsyncWithHttpInfo(authority)).Data;
        public Task<ApiResponse<AuthorityInfo>> AuthoritiesRegisterAuthorityAsyncWithHttpInfo(AuthorityData authority) => CallAsync<AuthorityInfo>("AuthoritiesRegisterAuthority", Method.POST, "/api/v2/authorities", authority);

        /// <summary>
        /// Removes one authority by id with DELETE and no body, unlike DeleteAuthorities, which
        /// sends a list. This operation has no async pair.
        /// </summary>
        public bool? AuthoritiesUnregisterAuthority(string id) => AuthoritiesUnregisterAuthorityWithHttpInfo(id).Data;
        public ApiResponse<bool?> AuthoritiesUnregisterAuthorityWithHttpInfo(string id) => Call<bool?>("AuthoritiesUnregisterAuthority", Method.DELETE, "/api/v2/authorities/{id}", null, id);

        public bool? AuthoritiesUpdateAuthority(string id, AuthorityData updatedAuthority) => AuthoritiesUpdateAuthorityWithHttpInfo(id, updatedAuthority).Data;
        public ApiResponse<bool?> AuthoritiesUpdateAuthorityWithHttpInfo(string id, AuthorityData updatedAuthority) => Call<bool?>("AuthoritiesUpdateAuthority", Method.PUT, "/api/v2/authorities/{id}", updatedAuthority, id);
        public async Task<bool?> AuthoritiesUpdateAuthorityAsync(string id, AuthorityData updatedAuthority) => (await AuthoritiesUpdateAuthorityAsyncWithHttpInfo(id, updatedAuthority)).Data;
        public Task<ApiResponse<bool?>> AuthoritiesUpdateAuthorityAsyncWithHttpInfo(string id, AuthorityData updatedAuthority) => CallAsync<bool?>("AuthoritiesUpdateAuthority", Method.PUT, "/api/v2/authorities/{id}", updatedAuthority, id);
    }
}
