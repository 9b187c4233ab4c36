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
        /// Sends a GET with no body or parameters, runs the result through ExceptionFactory, then
        /// wraps status code, response headers and the deserialized MeetingTimerStateChanged in an
        /// ApiResponse.
        /// </summary>
        public ApiResponse<MeetingTimerStateChanged> ApiV2NotificationEventsTimingMeetingtimerstatechangedGetWithHttpInfo()
        {
            string path = "/api/v2/notification/events/timing/meetingtimerstatechanged";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Starts from a copy of Configuration.DefaultHeader, so adding Accept below changes
            // only this request and never the shared defaults.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // The endpoint takes no body, so no content types are offered and
            // SelectHeaderContentType picks from an empty list.
            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // No accept types are declared for this endpoint, so whether an Accept header is sent
            // depends only on what SelectHeaderAccept returns for an empty array.
            String[] accepts = new String[] { };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            // The Accept header is added only when a value was chosen; Dictionary.Add throws if
            // DefaultHeader already holds an "Accept" key, so do not put one there.
            if (accept != null)
                headerParams.Add("Accept", accept);

            // make the HTTP request
            IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams,
                contentType);

            // The status code is captured before the ExceptionFactory check, but it is only
            // returned on the success path; if a factory exception is thrown, the caller sees that
            // exception instead.
            int statusCode = (int)response.StatusCode;

            
            // With no ExceptionFactory set, every response, including error statuses, falls
            // through to deserialization and is returned to the caller.
            if (ExceptionFactory != null)
            {
                // The operation name passed here is the one the factory sees; it must stay equal
                // to the synchronous method name so that the blocking and async variants report
                // the same operation.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingMeetingtimerstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // Header names become dictionary keys, and ToDictionary throws if the response repeats
            // a header name. Header values are flattened with ToString.
            return new ApiResponse<MeetingTimerStateChanged>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (MeetingTimerStateChanged)Configuration.ApiClient.Deserialize(response, typeof(MeetingTimerStateChanged)));
            
        }

        /// <summary>
        /// gets a notification about a temporary change of the meeting timer state
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MeetingTimerStateChanged</returns>
        public async System.Threading.Tasks.Task<MeetingTimerStateChanged> ApiV2NotificationEventsTimingMeetingtimerstatechangedGetAsync(
        )
        {
            // Returns only the payload; status code and headers are dropped, so use the
            // WithHttpInfo variant when they are needed.
            return (await ApiV2NotificationEventsTimingMeetingtimerstatechangedGetAsyncWithHttpInfo()).Data;
        }

        /// <summary>
        /// gets a notification about a temporary change of the meeting timer state
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (MeetingTimerStateChanged)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<MeetingTimerStateChanged>> ApiV2NotificationEventsTimingMeetingtimerstatechangedGetAsyncWithHttpInfo(
        )
        {
            // Same endpoint as the blocking variant; the two paths must be kept in step when
            // either changes.
            string path = "/api/v2/notification/events/timing/meetingtimerstatechanged";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Copied per call, as in the blocking variant, so concurrent async calls do not share
            // or mutate one header dictionary.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            String[] accepts = new String[] { };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            // Same duplicate "Accept" rule as the blocking variant: Add throws if the default
            // headers already contain that key.
            if (accept != null)
                headerParams.Add("Accept", accept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams,
                contentType);

            // Read after the await completes; the request itself is not cancellable from here,
            // since no token is passed.
            int statusCode = (int)response.StatusCode;

            // Uses the same factory name as the blocking variant, so error handling does not
            // depend on which call style the caller chose.
            if (ExceptionFactory != null)
            {
                // The name is shared with the blocking call on purpose; the factory cannot tell
                // sync from async.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingMeetingtimerstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // Same result shape as the blocking variant, so callers may switch between them
            // without changing how they read Data, headers or status.
            return new ApiResponse<MeetingTimerStateChanged>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (MeetingTimerStateChanged)Configuration.ApiClient.Deserialize(response, typeof(MeetingTimerStateChanged)));
            
        }

        /// <summary>
        /// gets a notification about a change to the meeting timer
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MeetingTimerTicked</returns>
        public MeetingTimerTicked ApiV2NotificationEventsTimingMeetingtimertickedGet()
        {
             // Thin wrapper: any exception from the WithHttpInfo call propagates unchanged, and
             // only Data is returned.
             ApiResponse<MeetingTimerTicked> localVarResponse = ApiV2NotificationEventsTimingMeetingtimertickedGetWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// gets a notification about a change to the meeting timer
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of MeetingTimerTicked</returns>
        public ApiResponse<MeetingTimerTicked> ApiV2NotificationEventsTimingMeetingtimertickedGetWithHttpInfo()
        {
            // Ticks use their own endpoint, separate from the meeting timer state-change endpoint
            // above.
            string path = "/api/v2/notification/events/timing/meetingtimerticked";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Starts from a copy of the default headers, so per-request additions never leak into
            // Configuration.DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            String[] accepts = new String[] { };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            // Add throws on a duplicate key, so an "Accept" entry in the default headers would
            // make this call fail.
            if (accept != null)
                headerParams.Add("Accept", accept);

            // make the HTTP request
            IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams,
                contentType);

            int statusCode = (int)response.StatusCode;

            
            // Without a factory, error responses are returned, and Data holds whatever
            // deserialization yields for that body.
            if (ExceptionFactory != null)
            {
                // The operation name is shared with the async variant below.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingMeetingtimertickedGet", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws on repeated header names, so a response that repeats a header
            // name fails here rather than returning.
            return new ApiResponse<MeetingTimerTicked>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (MeetingTimerTicked)Configuration.ApiClient.Deserialize(response, typeof(MeetingTimerTicked)));
            
        }

        /// <summary>
        /// gets a notification about a change to the meeting timer
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of MeetingTimerTicked</returns>
        public async System.Threading.Tasks.Task<MeetingTimerTicked> ApiV2NotificationEventsTimingMeetingtimertickedGetAsync()
        {
             // Awaits the full response and discards status and headers.
             ApiResponse<MeetingTimerTicked> localVarResponse = await ApiV2NotificationEventsTimingMeetingtimertickedGetAsyncWithHttpInfo();
             return localVarResponse.Data;

        }

        /// <summary>
        /// gets a notification about a change to the meeting timer
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (MeetingTimerTicked)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<MeetingTimerTicked>> ApiV2NotificationEventsTimingMeetingtimertickedGetAsyncWithHttpInfo()
        {
            // Must match the blocking tick endpoint.
            string path = "/api/v2/notification/events/timing/meetingtimerticked";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            String[] accepts = new String[] { };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            // Same duplicate "Accept" constraint as the other variants.
            if (accept != null)
                headerParams.Add("Accept", accept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams,
                contentType);

            int statusCode = (int)response.StatusCode;
            
            if (ExceptionFactory != null)
            {
                // Same operation name as the blocking tick call, keeping factory behaviour
                // identical.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingMeetingtimertickedGet", response);
                if (exception != null) throw exception;
            }

            // Mirrors the blocking result so either variant can be used interchangeably.
            return new ApiResponse<MeetingTimerTicked>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (MeetingTimerTicked)Configuration.ApiClient.Deserialize(response, typeof(MeetingTimerTicked)));
            
        }

        /// <summary>
        /// gets a notification about a temporary change to the seat visual timer state
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SeatTimerStateChanged</returns>
        public SeatTimerStateChanged ApiV2NotificationEventsTimingSeattimerstatechangedGet()
        {
             // Returns only Data; callers needing the status code use the WithHttpInfo method.
             ApiResponse<SeatTimerStateChanged> localVarResponse = ApiV2NotificationEventsTimingSeattimerstatechangedGetWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// gets a notification about a temporary change to the seat visual timer state
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SeatTimerStateChanged</returns>
        public ApiResponse<SeatTimerStateChanged> ApiV2NotificationEventsTimingSeattimerstatechangedGetWithHttpInfo()
        {
            // Seat timer state changes have their own endpoint, separate from seat timer ticks.
            string path = "/api/v2/notification/events/timing/seattimerstatechanged";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            String[] accepts = new String[] { };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            // Adding fails if the copied defaults already contain "Accept".
            if (accept != null)
                headerParams.Add("Accept", accept);

            // make the HTTP request
            IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams,
                contentType);

            int statusCode = (int)response.StatusCode;

            
            // Error statuses reach the caller as results unless a factory converts them.
            if (ExceptionFactory != null)
            {
                // The factory key here is the synchronous method name, also used by the async
                // variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingSeattimerstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // Repeated response header names make ToDictionary throw before a result is built.
            return new ApiResponse<SeatTimerStateChanged>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SeatTimerStateChanged)Configuration.ApiClient.Deserialize(response, typeof(SeatTimerStateChanged)));
            
        }

        /// <summary>
        /// gets a notification about a temporary change of the seat timer state
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SeatTimerStateChanged</returns>
        public async System.Threading.Tasks.Task<SeatTimerStateChanged> ApiV2NotificationEventsTimingSeattimerstatechangedGetAsync()
        {
             // Discards status code and headers from the awaited response.
             ApiResponse<SeatTimerStateChanged> localVarResponse = await ApiV2NotificationEventsTimingSeattimerstatechangedGetAsyncWithHttpInfo();
             return localVarResponse.Data;

        }

        /// <summary>
        /// gets a notification about a temporary change of the seat timer state
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SeatTimerStateChanged)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SeatTimerStateChanged>> ApiV2NotificationEventsTimingSeattimerstatechangedGetAsyncWithHttpInfo()
        {
            // Must stay identical to the blocking seat state-change path.
            string path = "/api/v2/notification/events/timing/seattimerstatechanged";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            String[] accepts = new String[] { };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("Accept", accept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams,
                contentType);

            int statusCode = (int)response.StatusCode;
            
            if (ExceptionFactory != null)
            {
                // Same factory name as the blocking variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingSeattimerstatechangedGet", response);
                if (exception != null) throw exception;
            }

            return new ApiResponse<SeatTimerStateChanged>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SeatTimerStateChanged)Configuration.ApiClient.Deserialize(response, typeof(SeatTimerStateChanged)));
            
        }

        /// <summary>
        /// gets a notification about a change to the visual seat section timer
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SeatTimerTicked</returns>
        public SeatTimerTicked ApiV2NotificationEventsTimingSeattimertickedGet()
        {
             // Thin wrapper over the WithHttpInfo call; exceptions propagate unchanged.
             ApiResponse<SeatTimerTicked> localVarResponse = ApiV2NotificationEventsTimingSeattimertickedGetWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// gets a notification about a change to the visual seat section timer
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SeatTimerTicked</returns>
        public ApiResponse<SeatTimerTicked> ApiV2NotificationEventsTimingSeattimertickedGetWithHttpInfo()
        {
            // Seat tick endpoint, separate from the seat state-change endpoint.
            string path = "/api/v2/notification/events/timing/seattimerticked";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            String[] accepts = new String[] { };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            // Duplicate "Accept" in the defaults would make Add throw.
            if (accept != null)
                headerParams.Add("Accept", accept);

            // make the HTTP request
            IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams,
                contentType);

            int statusCode = (int)response.StatusCode;

            
            if (ExceptionFactory != null)
            {
                // Operation name shared with the async seat tick call.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingSeattimertickedGet", response);
                if (exception != null) throw exception;
            }

            // Header flattening and deserialization are the same as in every other call in this
            // class.
            return new ApiResponse<SeatTimerTicked>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SeatTimerTicked)Configuration.ApiClient.Deserialize(response, typeof(SeatTimerTicked)));
            
        }

        /// <summary>
        /// gets a notification about a change to the visual seat section timer
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SeatTimerTicked</returns>
        public async System.Threading.Tasks.Task<SeatTimerTicked> ApiV2NotificationEventsTimingSeattimertickedGetAsync()
        {
             // Returns the payload only.
             ApiResponse<SeatTimerTicked> localVarResponse = await ApiV2NotificationEventsTimingSeattimertickedGetAsyncWithHttpInfo();
             return localVarResponse.Data;

        }

        /// <summary>
        /// gets a notification about a change to the visual seat section timer
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SeatTimerTicked)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SeatTimerTicked>> ApiV2NotificationEventsTimingSeattimertickedGetAsyncWithHttpInfo()
        {
            // Must match the blocking seat tick path.
            string path = "/api/v2/notification/events/timing/seattimerticked";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            String[] accepts = new String[] { };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("Accept", accept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams,
                contentType);

            int statusCode = (int)response.StatusCode;
            
            if (ExceptionFactory != null)
            {
                // Same factory name as the blocking variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingSeattimertickedGet", response);
                if (exception != null) throw exception;
            }

            return new ApiResponse<SeatTimerTicked>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SeatTimerTicked)Configuration.ApiClient.Deserialize(response, typeof(SeatTimerTicked)));
            
        }

        /// <summary>
        /// gets a notification about a clear message request on the single candidate signage session on the PCU
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ClearMessageOnSignageSession</returns>
        public ClearMessageOnSignageSession ApiV2NotificationEventsVotingClearmessageonsignagesessionGet()
        {
             // Returns only Data from the clear-message notification.
             ApiResponse<ClearMessageOnSignageSession> localVarResponse = ApiV2NotificationEventsVotingClearmessageonsignagesessionGetWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// gets a notification about a clear message request on the single candidate signage session on the PCU
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of ClearMessageOnSignageSession</returns>
        public ApiResponse<ClearMessageOnSignageSession> ApiV2NotificationEventsVotingClearmessageonsignagesessionGetWithHttpInfo()
        {
            // Voting notifications live under a separate "voting" segment rather than "timing".
            string path = "/api/v2/notification/events/voting/clearmessageonsignagesession";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            String[] accepts = new String[] { };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            // Add throws if "Accept" is already among the copied default headers.
            if (accept != null)
                headerParams.Add("Accept", accept);

            // make the HTTP request
            IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams,
                contentType);

            int statusCode = (int)response.StatusCode;

            
            if (ExceptionFactory != null)
            {
                // Operation name shared with the async clear-message call.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingClearmessageonsignagesessionGet", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response repeats a header name.
            return new ApiResponse<ClearMessageOnSignageSession>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ClearMessageOnSignageSession)Configuration.ApiClient.Deserialize(response, typeof(ClearMessageOnSignageSession)));
            
        }

        /// <summary>
        /// gets a notification about a clear message request on the single candidate signage session on the PCU
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ClearMessageOnSignageSession</returns>
        public async System.Threading.Tasks.Task<ClearMessageOnSignageSession> ApiV2NotificationEventsVotingClearmessageonsignagesessionGetAsync()
        {
             // Discards status and headers.
             ApiResponse<ClearMessageOnSignageSession> localVarResponse = await ApiV2NotificationEventsVotingClearmessageonsignagesessionGetAsyncWithHttpInfo();
             return localVarResponse.Data;

        }

        /// <summary>
        /// gets a notification about a clear message request on the single candidate signage session on the PCU
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (ClearMessageOnSignageSession)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ClearMessageOnSignageSession>> ApiV2NotificationEventsVotingClearmessageonsignagesessionGetAsyncWithHttpInfo()
        {
            // Must match the blocking clear-message path.
            string path = "/api/v2/notification/events/voting/clearmessageonsignagesession";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            String[] accepts = new String[] { };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("Accept", accept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams,
                contentType);

            int statusCode = (int)response.StatusCode;
            
            if (ExceptionFactory != null)
            {
                // Same factory name as the blocking variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingClearmessageonsignagesessionGet", response);
                if (exception != null) throw exception;
            }

            return new ApiResponse<ClearMessageOnSignageSession>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ClearMessageOnSignageSession)Configuration.ApiClient.Deserialize(response, typeof(ClearMessageOnSignageSession)));
            
        }

        /// <summary>
        /// gets a notification about the special session state of a hung voting on the single candidate signage session on the PCU
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>HungVotingSessionState</returns>
        public HungVotingSessionState ApiV2NotificationEventsVotingHungvotingsessionstateGet()
        {
             // Returns only Data; no async WithHttpInfo variant for this endpoint appears in this
             // class, so the async call below depends on one being available elsewhere in the
             // partial class.
             ApiResponse<HungVotingSessionState> localVarResponse = ApiV2NotificationEventsVotingHungvotingsessionstateGetWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// gets a notification about the special session state of a hung voting on the single candidate
        /// signage session on the PCU
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of HungVotingSessionState</returns>
        public ApiResponse<HungVotingSessionState> ApiV2NotificationEventsVotingHungvotingsessionstateGetWithHttpInfo()
        {
            // Hung voting state endpoint under the voting segment.
            string path = "/api/v2/notification/events/voting/hungvotingsessionstate";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            String[] accepts = new String[] { };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            // Duplicate "Accept" in the defaults would make Add throw.
            if (accept != null)
                headerParams.Add("Accept", accept);

            // make the HTTP request
            IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams,
                contentType);

            int statusCode = (int)response.StatusCode;

            
            if (ExceptionFactory != null)
            {
                // The factory sees this name for hung-voting errors.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsVotingHungvotingsessionstateGet", response);
                if (exception != null) throw exception;
            }

            // Response headers with repeated names make this throw before a result is built.
            return new ApiResponse<HungVotingSessionState>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (HungVotingSessionState)Configuration.ApiClient.Deserialize(response, typeof(HungVotingSessionState)));
            
        }

        /// <summary>
        /// gets a notification about the special session state of a hung voting on the single candidate signage session on the PCU
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of HungVotingSessionState</returns>
        public async System.Threading.Tasks.Task<HungVotingSessionState> ApiV2NotificationEventsVotingHungvotingsessionstateGetAsync()
        {
             // Awaits the WithHttpInfo variant and keeps only Data.
             ApiResponse<HungVotingSessionState> localVarResponse = await ApiV2NotificationEventsVotingHungvotingsessionstateGetAsyncWithHttpInfo();
             return localVarResponse.Data;

        }
    }
}
