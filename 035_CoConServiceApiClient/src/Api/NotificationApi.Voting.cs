using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    public partial class NotificationApi : INotificationApi, IApiAccessor
    {
        /// <summary>
        /// Returns information about the current state of the hung voting session. Typically shown to voting participants when the voting session is hung. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (HungVotingSessionState)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<HungVotingSessionState>> ApiV2NotificationEventsVotingHungvotingsessionstateGetAsyncWithHttpInfo()
        {
            // create path and map variables
            var localVarPath = "/api/v2/notification/events/voting/hungvotingsessionstate";
            // The path contains no {placeholders}, so this stays empty and is passed only because
            // CallApi needs the argument.
            var pathParams = new Dictionary<string, string>();

            // query params
            var queryParams = new List<KeyValuePair<string, string>>();
            // The headers start as a copy of Configuration.DefaultHeader, so adding Accept below
            // changes only this request's headers and never the shared defaults. If DefaultHeader
            // already holds an "Accept" key, the Add call below throws ArgumentException, because
            // Dictionary.Add rejects duplicate keys.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            // GET requests carry no body. The null body, the empty form dictionary and the empty
            // file dictionary together mean nothing is serialized into the request.
            Object postBody = null;


            // to determine the Content-Type header

            string[] httpContentTypes = new string[] {
            };
            // The list of candidate content types is empty because this endpoint declares none.
            // Whatever the selector returns for an empty list is passed to CallApiAsync unchanged.
            string httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            string[] httpHeaderAccepts = new string[] {
            };
            // The Accept candidate list is also empty. The selector decides from nothing, which is
            // why the null check below is needed.
            string httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Accept is sent only when the selector returns a value. A null result leaves the
            // header out, and the server then picks the response format itself.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // make the HTTP request
            var response = (IRestResponse)
                await Configuration.ApiClient.CallApiAsync(
                    localVarPath,
                    Method.GET,
                    queryParams,
                    postBody,
                    headerParams,
                    formParams,
                    fileParams,
                    pathParams,
                    httpContentType
                );
            // This is the numeric HTTP status, for example HttpStatusCode.OK gives 200. It is
            // stored as-is whether or not the call succeeded.
            int localVarStatusCode = (int)response.StatusCode;

            // Without an ExceptionFactory there is no status check at all. A 404 or 500 then comes
            // back as a normal ApiResponse carrying that status code, and its Data is whatever
            // Deserialize makes of the error body.
            if (ExceptionFactory != null)
            {
                // The operation name passed here has no "Async" suffix and matches the one used by
                // the blocking variant. A factory keyed on this name therefore handles both
                // variants alike, and the two strings must be kept equal.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingHungvotingsessionstateGet", response);
                // A factory that returns null means the response is accepted. Only a non-null
                // exception stops the call before deserialization.
                if (exception != null) throw exception;
            }

            // ToDictionary throws ArgumentException if the response has two headers with the same
            // Name. Keys are compared with the default string comparer, so the comparison is
            // case-sensitive.
            return new ApiResponse<HungVotingSessionState>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (HungVotingSessionState)Configuration.ApiClient.Deserialize(response, typeof(HungVotingSessionState)));

        }

        /// <summary>
        /// Returns information about stopping of a quorum voting session. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>QuorumSessionStopped</returns>
        public QuorumSessionStopped ApiV2NotificationEventsVotingQuorumsessionstoppedGet()
        {
            // The blocking wrapper keeps only Data. Status code and headers are dropped, so
            // callers that need them must use the WithHttpInfo variant.
            ApiResponse<QuorumSessionStopped> localVarResponse = ApiV2NotificationEventsVotingQuorumsessionstoppedGetWithHttpInfo();
            // Data can be null when the body is empty or cannot be read, and no exception is
            // raised for that here.
            return localVarResponse.Data;
        }

        /// <summary>
        /// Returns information about stopping of a quorum voting session. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of QuorumSessionStopped</returns>
        public ApiResponse<QuorumSessionStopped> ApiV2NotificationEventsVotingQuorumsessionstoppedGetWithHttpInfo()
        {
            // create path and map variables
            var localVarPath = "/api/v2/notification/events/voting/quorumsessionstopped";
            // No path placeholders exist in this route, so this dictionary is never filled.
            var pathParams = new Dictionary<string, string>();

            // query params
            var queryParams = new List<KeyValuePair<string, string>>();
            // A per-request copy of the defaults lets concurrent calls add Accept without touching
            // each other's headers or the shared configuration.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;


            // to determine the Content-Type header

            string[] httpContentTypes = new string[] {
            };
            string httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            string[] httpHeaderAccepts = new string[] {
            };
            // The candidate array is empty, so any Accept value comes only from the selector's
            // handling of an empty list.
            string httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // make the HTTP request
            var response = (IRestResponse)Configuration.ApiClient.CallApi(
                localVarPath,
                Method.GET,
                queryParams,
                postBody,
                headerParams,
                formParams,
                fileParams,
                pathParams,
                httpContentType
            );

            // In this blocking variant the status is read right after CallApi returns. The same
            // status rules apply as in the async variant.
            int localVarStatusCode = (int)response.StatusCode;

            // When ExceptionFactory is unset, error statuses pass through silently, as described
            // for the async variants.
            if (ExceptionFactory != null)
            {
                // The name given to the factory is identical to the async variant's, so one
                // mapping covers both.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingQuorumsessionstoppedGet", response);
                if (exception != null) throw exception;
            }

            // The cast to QuorumSessionStopped throws InvalidCastException if Deserialize returns
            // an object of another type. A null result passes the cast and becomes null Data.
            return new ApiResponse<QuorumSessionStopped>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (QuorumSessionStopped)Configuration.ApiClient.Deserialize(response, typeof(QuorumSessionStopped)));

        }

        /// <summary>
        /// Returns information about stopping of a quorum voting session. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of QuorumSessionStopped</returns>
        public async System.Threading.Tasks.Task<QuorumSessionStopped> ApiV2NotificationEventsVotingQuorumsessionstoppedGetAsync()
        {
            // Awaiting the HTTP-info variant and returning only Data discards status and headers.
            // Exceptions from the factory propagate through this await unchanged.
            ApiResponse<QuorumSessionStopped> localVarResponse = await ApiV2NotificationEventsVotingQuorumsessionstoppedGetAsyncWithHttpInfo();
            return localVarResponse.Data;

        }

        /// <summary>
        /// Returns information about stopping of a quorum voting session. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (QuorumSessionStopped)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<QuorumSessionStopped>> ApiV2NotificationEventsVotingQuorumsessionstoppedGetAsyncWithHttpInfo()
        {
            // create path and map variables
            var localVarPath = "/api/v2/notification/events/voting/quorumsessionstopped";
            // The route has no path variables.
            var pathParams = new Dictionary<string, string>();

            // query params
            var queryParams = new List<KeyValuePair<string, string>>();
            // The copy keeps the Accept header added later local to this request.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;


            // to determine the Content-Type header

            string[] httpContentTypes = new string[] {
            };
            // With no declared content types, the selector's default for an empty list is used.
            string httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            string[] httpHeaderAccepts = new string[] {
            };
            string httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // If DefaultHeader already contains Accept and the selector returns non-null, this Add
            // throws before any request is sent.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // make the HTTP request
            var response = (IRestResponse)
                await Configuration.ApiClient.CallApiAsync(
                    localVarPath,
                    Method.GET,
                    queryParams,
                    postBody,
                    headerParams,
                    formParams,
                    fileParams,
                    pathParams,
                    httpContentType
                );
            // The cast to int keeps the raw code, for example 204 for a response with no body.
            int localVarStatusCode = (int)response.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name matches the blocking variant on purpose, so the factory
                // cannot tell the two apart.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingQuorumsessionstoppedGet", response);
                if (exception != null) throw exception;
            }

            // Duplicate header names make ToDictionary throw, even after a successful status.
            return new ApiResponse<QuorumSessionStopped>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (QuorumSessionStopped)Configuration.ApiClient.Deserialize(response, typeof(QuorumSessionStopped)));

        }

        /// <summary>
        /// Returns information about the current quorum voting session. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>QuorumVotingSession</returns>
        public QuorumVotingSession ApiV2NotificationEventsVotingQuorumvotingsessionGet()
        {
            // Only Data reaches the caller. A missing body yields null rather than an exception.
            ApiResponse<QuorumVotingSession> localVarResponse = ApiV2NotificationEventsVotingQuorumvotingsessionGetWithHttpInfo();
            return localVarResponse.Data;
        }

        /// <summary>
        /// Returns information about the current quorum voting session. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of QuorumVotingSession</returns>
        public ApiResponse<QuorumVotingSession> ApiV2NotificationEventsVotingQuorumvotingsessionGetWithHttpInfo()
        {
            // create path and map variables
            var localVarPath = "/api/v2/notification/events/voting/quorumvotingsession";
            // Nothing is substituted into the path.
            var pathParams = new Dictionary<string, string>();

            // query params
            var queryParams = new List<KeyValuePair<string, string>>();
            // Defaults are copied, so adding Accept never changes Configuration.DefaultHeader.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;


            // to determine the Content-Type header

            string[] httpContentTypes = new string[] {
            };
            // No content type is declared for this GET, and the selector's result is forwarded
            // as-is.
            string httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            string[] httpHeaderAccepts = new string[] {
            };
            string httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // The header is added only for a non-null selector result.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // make the HTTP request
            var response = (IRestResponse)Configuration.ApiClient.CallApi(
                localVarPath,
                Method.GET,
                queryParams,
                postBody,
                headerParams,
                formParams,
                fileParams,
                pathParams,
                httpContentType
            );

            // The status is captured for the returned ApiResponse regardless of success.
            int localVarStatusCode = (int)response.StatusCode;

            // A null ExceptionFactory turns off all status-based errors for this call.
            if (ExceptionFactory != null)
            {
                // The operation name string must stay the same as in the async variant so that
                // shared factory logic keeps working.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingQuorumvotingsessionGet", response);
                if (exception != null) throw exception;
            }

            // A mismatched deserialized type throws InvalidCastException at this cast.
            return new ApiResponse<QuorumVotingSession>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (QuorumVotingSession)Configuration.ApiClient.Deserialize(response, typeof(QuorumVotingSession)));

        }

        /// <summary>
        /// Returns information about the current quorum voting session. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of QuorumVotingSession</returns>
        public async System.Threading.Tasks.Task<QuorumVotingSession> ApiV2NotificationEventsVotingQuorumvotingsessionGetAsync()
        {
            // Status and headers are dropped after the await. Use the WithHttpInfo variant to
            // inspect them.
            ApiResponse<QuorumVotingSession> localVarResponse = await ApiV2NotificationEventsVotingQuorumvotingsessionGetAsyncWithHttpInfo();
            return localVarResponse.Data;

        }

        /// <summary>
        /// Returns information about the current quorum voting session. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (QuorumVotingSession)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<QuorumVotingSession>> ApiV2NotificationEventsVotingQuorumvotingsessionGetAsyncWithHttpInfo()
        {
            // create path and map variables
            var localVarPath = "/api/v2/notification/events/voting/quorumvotingsession";
            // The route has no placeholders.
            var pathParams = new Dictionary<string, string>();

            // query params
            var queryParams = new List<KeyValuePair<string, string>>();
            // A per-call copy isolates this request's headers from the shared defaults.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;


            // to determine the Content-Type header

            string[] httpContentTypes = new string[] {
            };
            // The candidate list is empty, so the result depends only on the selector.
            string httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            string[] httpHeaderAccepts = new string[] {
            };
            string httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // A duplicate Accept key from the defaults makes this Add throw.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // make the HTTP request
            var response = (IRestResponse)
                await Configuration.ApiClient.CallApiAsync(
                    localVarPath,
                    Method.GET,
                    queryParams,
                    postBody,
                    headerParams,
                    formParams,
                    fileParams,
                    pathParams,
                    httpContentType
                );
            // An error status still reaches this line when no factory is set.
            int localVarStatusCode = (int)response.StatusCode;

            // Only a non-null exception from the factory aborts the call.
            if (ExceptionFactory != null)
            {
                // This name is shared with the blocking variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingQuorumvotingsessionGet", response);
                if (exception != null) throw exception;
            }

            // Headers with repeated names make ToDictionary throw ArgumentException.
            return new ApiResponse<QuorumVotingSession>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (QuorumVotingSession)Configuration.ApiClient.Deserialize(response, typeof(QuorumVotingSession)));

        }

        /// <summary>
        /// Returns information about votes cast. A vote is the voting session participant&#39;s vote for an option. Upon receiving information about a vote you may want to check with CDM if the voting participant should have the right to vote or if the vote was modified. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>VotingParticipantVoteCast</returns>
        public VotingParticipantVoteCast ApiV2NotificationEventsVotingVotingparticipantvotecastGet()
        {
            // Only the deserialized vote is returned, which can be null when the body is empty.
            ApiResponse<VotingParticipantVoteCast> localVarResponse = ApiV2NotificationEventsVotingVotingparticipantvotecastGetWithHttpInfo();
            return localVarResponse.Data;
        }

        /// <summary>
        /// Returns information about votes cast. A vote is the voting session participant&#39;s vote for an option. Upon receiving information about a vote you may want to check with CDM if the voting participant should have the right to vote or if the vote was modified. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of VotingParticipantVoteCast</returns>
        public ApiResponse<VotingParticipantVoteCast> ApiV2NotificationEventsVotingVotingparticipantvotecastGetWithHttpInfo()
        {
            // create path and map variables
            var localVarPath = "/api/v2/notification/events/voting/votingparticipantvotecast";
            // No path variables are used.
            var pathParams = new Dictionary<string, string>();

            // query params
            var queryParams = new List<KeyValuePair<string, string>>();
            // The defaults are copied so that adding Accept stays local to this call.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;


            // to determine the Content-Type header

            string[] httpContentTypes = new string[] {
            };
            // No content type is declared, and the selector's choice is forwarded.
            string httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            string[] httpHeaderAccepts = new string[] {
            };
            string httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Accept is sent only for a non-null selector result.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // make the HTTP request
            var response = (IRestResponse)Configuration.ApiClient.CallApi(
                localVarPath,
                Method.GET,
                queryParams,
                postBody,
                headerParams,
                formParams,
                fileParams,
                pathParams,
                httpContentType
            );

            // The raw numeric status is kept for the response object.
            int localVarStatusCode = (int)response.StatusCode;

            // Without a factory, failing statuses are not turned into exceptions.
            if (ExceptionFactory != null)
            {
                // The same operation name is used as in the async variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingVotingparticipantvotecastGet", response);
                if (exception != null) throw exception;
            }

            // The cast throws if Deserialize yields a different type, and passes null through.
            return new ApiResponse<VotingParticipantVoteCast>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VotingParticipantVoteCast)Configuration.ApiClient.Deserialize(response, typeof(VotingParticipantVoteCast)));

        }

        /// <summary>
        /// Returns information about votes cast. A vote is the voting session participant&#39;s vote for an option. Upon receiving information about a vote you may want to check with CDM if the voting participant should have the right to vote or if the vote was modified. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of VotingParticipantVoteCast</returns>
        public async System.Threading.Tasks.Task<VotingParticipantVoteCast> ApiV2NotificationEventsVotingVotingparticipantvotecastGetAsync()
        {
            // The await returns the full response, but only Data is handed back.
            ApiResponse<VotingParticipantVoteCast> localVarResponse = await ApiV2NotificationEventsVotingVotingparticipantvotecastGetAsyncWithHttpInfo();
            return localVarResponse.Data;

        }

        /// <summary>
        /// Returns information about votes cast. A vote is the voting session participant&#39;s vote for an option. Upon receiving information about a vote you may want to check with CDM if the voting participant should have the right to vote or if the vote was modified. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (VotingParticipantVoteCast)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<VotingParticipantVoteCast>> ApiV2NotificationEventsVotingVotingparticipantvotecastGetAsyncWithHttpInfo()
        {
            // create path and map variables
            var localVarPath = "/api/v2/notification/events/voting/votingparticipantvotecast";
            // This route has no placeholders.
            var pathParams = new Dictionary<string, string>();

            // query params
            var queryParams = new List<KeyValuePair<string, string>>();
            // The defaults are copied per request.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;


            // to determine the Content-Type header

            string[] httpContentTypes = new string[] {
            };
            // The content type comes from an empty candidate list.
            string httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            string[] httpHeaderAccepts = new string[] {
            };
            string httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // If the defaults already contain Accept, this Add throws ArgumentException.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // make the HTTP request
            var response = (IRestResponse)
                await Configuration.ApiClient.CallApiAsync(
                    localVarPath,
                    Method.GET,
                    queryParams,
                    postBody,
                    headerParams,
                    formParams,
                    fileParams,
                    pathParams,
                    httpContentType
                );
            // The status is recorded even for error responses.
            int localVarStatusCode = (int)response.StatusCode;

            // Error handling depends entirely on ExceptionFactory being set.
            if (ExceptionFactory != null)
            {
                // This name matches the blocking variant's string.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingVotingparticipantvotecastGet", response);
                if (exception != null) throw exception;
            }

            // Repeated header names throw in ToDictionary.
            return new ApiResponse<VotingParticipantVoteCast>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VotingParticipantVoteCast)Configuration.ApiClient.Deserialize(response, typeof(VotingParticipantVoteCast)));

        }

        /// <summary>
        /// Returns information about voting session state changes.  Typically, this allows the backoffice user to synchronize his voting session state with the one defined for section rooms. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>VotingSessionStateChanged</returns>
        public VotingSessionStateChanged ApiV2NotificationEventsVotingVotingsessionstatechangedGet()
        {
            // Status and headers are discarded, and Data may be null.
            ApiResponse<VotingSessionStateChanged> localVarResponse = ApiV2NotificationEventsVotingVotingsessionstatechangedGetWithHttpInfo();
            return localVarResponse.Data;
        }

        /// <summary>
        /// Returns information about voting session state changes.  Typically, this allows the backoffice user to synchronize his voting session state with the one defined for section rooms. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of VotingSessionStateChanged</returns>
        public ApiResponse<VotingSessionStateChanged> ApiV2NotificationEventsVotingVotingsessionstatechangedGetWithHttpInfo()
        {
            // create path and map variables
            var localVarPath = "/api/v2/notification/events/voting/votingsessionstatechanged";
            // The route needs no path variables.
            var pathParams = new Dictionary<string, string>();

            // query params
            var queryParams = new List<KeyValuePair<string, string>>();
            // A copy, so the shared DefaultHeader is never changed.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;


            // to determine the Content-Type header

            string[] httpContentTypes = new string[] {
            };
            // No content type is declared for this endpoint.
            string httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            string[] httpHeaderAccepts = new string[] {
            };
            string httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // The header is added only when the selector returns a value.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // make the HTTP request
            var response = (IRestResponse)Configuration.ApiClient.CallApi(
                localVarPath,
                Method.GET,
                queryParams,
                postBody,
                headerParams,
                formParams,
                fileParams,
                pathParams,
                httpContentType
            );

            // The raw status is kept, for example 200.
            int localVarStatusCode = (int)response.StatusCode;

            // A null factory means no exception for any status.
            if (ExceptionFactory != null)
            {
                // This must equal the async variant's operation name.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingVotingsessionstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // A type mismatch in Deserialize throws at this cast.
            return new ApiResponse<VotingSessionStateChanged>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VotingSessionStateChanged)Configuration.ApiClient.Deserialize(response, typeof(VotingSessionStateChanged)));

        }

        /// <summary>
        /// Returns information about voting session state changes.  Typically, this allows the backoffice user to synchronize his voting session state with the one defined for section rooms. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of VotingSessionStateChanged</returns>
        public async System.Threading.Tasks.Task<VotingSessionStateChanged> ApiV2NotificationEventsVotingVotingsessionstatechangedGetAsync()
        {
            // Only Data is returned after awaiting the full response.
            ApiResponse<VotingSessionStateChanged> localVarResponse = await ApiV2NotificationEventsVotingVotingsessionstatechangedGetAsyncWithHttpInfo();
            return localVarResponse.Data;

        }

        /// <summary>
        /// Returns information about voting session state changes.  Typically, this allows the backoffice user to synchronize his voting session state with the one defined for section rooms. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (VotingSessionStateChanged)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<VotingSessionStateChanged>> ApiV2NotificationEventsVotingVotingsessionstatechangedGetAsyncWithHttpInfo()
        {
            // create path and map variables
            var localVarPath = "/api/v2/notification/events/voting/votingsessionstatechanged";
            // No path substitution happens for this route.
            var pathParams = new Dictionary<string, string>();

            // query params
            var queryParams = new List<KeyValuePair<string, string>>();
            // Per-call header copy.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;


            // to determine the Content-Type header

            string[] httpContentTypes = new string[] {
            };
            // The candidate list is empty.
            string httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            string[] httpHeaderAccepts = new string[] {
            };
            string httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // A duplicate Accept key makes this Add throw.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // make the HTTP request
            var response = (IRestResponse)
                await Configuration.ApiClient.CallApiAsync(
                    localVarPath,
                    Method.GET,
                    queryParams,
                    postBody,
                    headerParams,
                    formParams,
                    fileParams,
                    pathParams,
                    httpContentType
                );
            // Captured before the factory check so that it is available even on error paths.
            int localVarStatusCode = (int)response.StatusCode;

            // Skipped entirely when no factory is configured.
            if (ExceptionFactory != null)
            {
                // This name is shared with the blocking variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingVotingsessionstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // Duplicate header names throw here.
            return new ApiResponse<VotingSessionStateChanged>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VotingSessionStateChanged)Configuration.ApiClient.Deserialize(response, typeof(VotingSessionStateChanged)));

        }

        /// <summary>
        /// Returns information about voting session ended timer, this message will occur when the timer reaches 0. Typically, this allows the backoffice user to synchronize his voting session state with the one defined for section rooms. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>VotingSessionTimerStateChanged</returns>
        public VotingSessionTimerStateChanged ApiV2NotificationEventsVotingVotingsessiontimerstatechangedGet()
        {
            // Only Data is returned, so status and headers are lost.
            ApiResponse<VotingSessionTimerStateChanged> localVarResponse = ApiV2NotificationEventsVotingVotingsessiontimerstatechangedGetWithHttpInfo();
            return localVarResponse.Data;
        }

        /// <summary>
        /// Returns information about voting session ended timer, this message will occur when the timer reaches 0. Typically, this allows the backoffice user to synchronize his voting session state with the one defined for section rooms. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of VotingSessionTimerStateChanged</returns>
        public ApiResponse<VotingSessionTimerStateChanged> ApiV2NotificationEventsVotingVotingsessiontimerstatechangedGetWithHttpInfo()
        {
            // create path and map variables
            var localVarPath = "/api/v2/notification/events/voting/votingsessiontimerstatechanged";
            // The route has no placeholders.
            var pathParams = new Dictionary<string, string>();

            // query params
            var queryParams = new List<KeyValuePair<string, string>>();
            // The defaults are copied so Accept stays local to this request.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;


            // to determine the Content-Type header

            string[] httpContentTypes = new string[] {
            };
            // The selector receives an empty list of content types.
            string httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            string[] httpHeaderAccepts = new string[] {
            };
            string httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Accept is added only for a non-null result.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // make the HTTP request
            var response = (IRestResponse)Configuration.ApiClient.CallApi(
                localVarPath,
                Method.GET,
                queryParams,
                postBody,
                headerParams,
                formParams,
                fileParams,
                pathParams,
                httpContentType
            );

            // The numeric status is stored as returned by the server.
            int localVarStatusCode = (int)response.StatusCode;

            // No factory means no status-based exceptions.
            if (ExceptionFactory != null)
            {
                // This name is identical in the async variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingVotingsessiontimerstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // The cast fails with InvalidCastException on a type mismatch.
            return new ApiResponse<VotingSessionTimerStateChanged>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VotingSessionTimerStateChanged)Configuration.ApiClient.Deserialize(response, typeof(VotingSessionTimerStateChanged)));

        }

        /// <summary>
        /// Returns information about voting session ended timer, this message will occur when the timer reaches 0. Typically, this allows the backoffice user to synchronize his voting session state with the one defined for section rooms. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of VotingSessionTimerStateChanged</returns>
        public async System.Threading.Tasks.Task<VotingSessionTimerStateChanged> ApiV2NotificationEventsVotingVotingsessiontimerstatechangedGetAsync()
        {
            // Status and headers are dropped after the await.
            ApiResponse<VotingSessionTimerStateChanged> localVarResponse = await ApiV2NotificationEventsVotingVotingsessiontimerstatechangedGetAsyncWithHttpInfo();
            return localVarResponse.Data;

        }

        /// <summary>
        /// Returns information about voting session ended timer, this message will occur when the timer reaches 0. Typically, this allows the backoffice user to synchronize his voting session state with the one defined for section rooms. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (VotingSessionTimerStateChanged)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<VotingSessionTimerStateChanged>> ApiV2NotificationEventsVotingVotingsessiontimerstatechangedGetAsyncWithHttpInfo()
        {
            // create path and map variables
            var localVarPath = "/api/v2/notification/events/voting/votingsessiontimerstatechanged";
            // No path variables are used.
            var pathParams = new Dictionary<string, string>();

            // query params
            var queryParams = new List<KeyValuePair<string, string>>();
            // A per-request header copy.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;


            // to determine the Content-Type header

            string[] httpContentTypes = new string[] {
            };
            // The candidate content-type list is empty.
            string httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            string[] httpHeaderAccepts = new string[] {
            };
            string httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // A duplicate Accept key from the defaults makes this Add throw.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // make the HTTP request
            var response = (IRestResponse)
                await Configuration.ApiClient.CallApiAsync(
                    localVarPath,
                    Method.GET,
                    queryParams,
                    postBody,
                    headerParams,
                    formParams,
                    fileParams,
                    pathParams,
                    httpContentType
                );
            // The status is kept even when the request failed.
            int localVarStatusCode = (int)response.StatusCode;

            // Status checking relies entirely on ExceptionFactory.
            if (ExceptionFactory != null)
            {
                // This must match the blocking variant's operation name.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingVotingsessiontimerstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // Repeated header names make ToDictionary throw.
            return new ApiResponse<VotingSessionTimerStateChanged>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VotingSessionTimerStateChanged)Configuration.ApiClient.Deserialize(response, typeof(VotingSessionTimerStateChanged)));

        }

        /// <summary>
        /// Returns information about voting session timer tick, this message will occur at a regular interval while the timer is running. 
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>VotingSessionTimerTicked</returns>
        public VotingSessionTimerTicked ApiV2NotificationEventsVotingVotingsessiontimertickedGet()
        {
            // Delegates to the blocking WithHttpInfo variant, which is not shown here, and returns
            // only its Data.
            ApiResponse<VotingSessionTimerTicked> localVarResponse = ApiV2NotificationEventsVotingVotingsessiontimertickedGetWithHttpInfo();
            // Data may be null, and status and headers are not available to the caller.
            return localVarResponse.Data;
        }
    }
}
