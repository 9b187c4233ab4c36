/*
 * Declares the authority operations the client class implements, so callers can depend on the
 * interface instead of the concrete class. Each operation has a plain form returning the payload
 * and a WithHttpInfo form returning the whole ApiResponse. Most also have Async counterparts of
 * both.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// The operations of api/v2/authorities that the server's processor and the clients call.
    /// </summary>
    public interface IAuthoritiesApi : IApiAccessor
    {
        /// <summary>
        /// The write operations Delete, Patch, Unregister and Update return a nullable bool, so a
        /// null result is possible by type and must be handled. Register is the exception and
        /// returns AuthorityInfo.
        /// </summary>
        bool? AuthoritiesDeleteAuthorities(List<string> ids);
        ApiResponse<bool?> AuthoritiesDeleteAuthoritiesWithHttpInfo(List<string> ids);
        Task<bool?> AuthoritiesDeleteAuthoritiesAsync(List<string> ids);
        Task<ApiResponse<bool?>> AuthoritiesDeleteAuthoritiesAsyncWithHttpInfo(List<string> ids);

        /// <summary>
        /// The list operations all return List&lt;AuthorityInfo&gt;. The active, time and expired
        /// lists differ only in which endpoint the implementation calls.
        /// </summary>
        List<AuthorityInfo> AuthoritiesGetAllActiveAuthorities();
        ApiResponse<List<AuthorityInfo>> AuthoritiesGetAllActiveAuthoritiesWithHttpInfo();
        Task<List<AuthorityInfo>> AuthoritiesGetAllActiveAuthoritiesAsync();
        Task<ApiResponse<List<AuthorityInfo>>> AuthoritiesGetAllActiveAuthoritiesAsyncWithHttpInfo();

        /// <summary>
        /// Only two members here, with no Async forms, and any implementation must still provide
        /// both.
        /// </summary>
        List<AuthorityInfo> AuthoritiesGetAllActiveAuthoritiesByTime();
        ApiResponse<List<AuthorityInfo>> AuthoritiesGetAllActiveAuthoritiesByTimeWithHttpInfo();

        List<AuthorityInfo> AuthoritiesGetAllExpiredAuthorities();
        ApiResponse<List<AuthorityInfo>> AuthoritiesGetAllExpiredAuthoritiesWithHttpInfo();
        Task<List<AuthorityInfo>> AuthoritiesGetAllExpiredAuthoritiesAsync();
        Task<ApiResponse<List<AuthorityInfo>>> AuthoritiesGetAllExpiredAuthoritiesAsyncWithHttpInfo();

        bool? AuthoritiesPatchAuthority(string id, JsonPatchDocumentAuthorityData patchData);
        ApiResponse<bool?> AuthoritiesPatchAuthorityWithHttpInfo(string id, JsonPatchDocumentAuthorityData patchData);
        Task<bool?> AuthoritiesPatchAuthorityAsync(string id, JsonPatchDocumentAuthorityData patchData);
        Task<ApiResponse<bool?>> AuthoritiesPatchAuthorityAsyncWithHttpInfo(string id, JsonPatchDocumentAuthorityData patchData);

        AuthorityInfo AuthoritiesRegisterAuthority(AuthorityData authority);
        ApiResponse<AuthorityInfo> AuthoritiesRegisterAuthorityWithHttpInfo(AuthorityData authority);
        Task<AuthorityInfo> AuthoritiesRegisterAuthorityAsync(AuthorityData authority);
        Task<ApiResponse<AuthorityInfo>> AuthoritiesRegisterAuthorityAsyncWithHttpInfo(AuthorityData authority);

        /// <summary>
        /// Unregistering is likewise synchronous only, so an async caller has to wrap these itself.
        /// </summary>
        bool? AuthoritiesUnregisterAuthority(string id);
        ApiResponse<bool?> AuthoritiesUnregisterAuthorityWithHttpInfo(string id);

        bool? AuthoritiesUpdateAuthority(string id, AuthorityData updatedAuthority);
        ApiResponse<bool?> AuthoritiesUpdateAuthorityWithHttpInfo(string id, AuthorityData updatedAuthority);
        Task<bool?> AuthoritiesUpdateAuthorityAsync(string id, AuthorityData updatedAuthority);
        Task<ApiResponse<bool?>> AuthoritiesUpdateAuthorityAsyncWithHttpInfo(string id, AuthorityData updatedAuthority);
    }
}
