/*
 * Issues parameterless GET requests to the timing notification endpoints under
 * /api/v2/notification/events/timing and turns each reply into a typed model for delegate, group,
 * meeting agenda item and meeting timer events. The data-only methods, sync or async, call their
 * WithHttpInfo counterpart and return just its Data. The WithHttpInfo methods do the actual work.
 * They copy Configuration.DefaultHeader, choose the Accept and Content-Type values from empty
 * lists, send the request through Configuration.ApiClient, let ExceptionFactory inspect the
 * response, and build an ApiResponse holding the status code, headers and deserialized body.
 * Configuration and ExceptionFactory are the only state these methods read, and none of them keeps
 * state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class NotificationApi : INotificationApi
    {
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of DelegateTimerStateChanged</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DelegateTimerStateChanged>> ApiV2NotificationEventsTimingDelegatetimerstatechangedGetAsyncWithHttpInfo()
        {

            // The path is a fixed literal with no placeholders, so nothing is substituted into it;
            // it is handed to ApiClient unchanged as the route of the GET request.
            var path = "/api/v2/notification/events/timing/delegatetimerstatechanged";

            // Each collection below starts empty because this endpoint takes no query, form, file
            // or body input; they are still created because CallApiAsync takes every one of them
            // as an argument.
            var queryParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<string,string>>();
            // Copying DefaultHeader into a new dictionary means the Accept header added further
            // down changes only this request's headers, not the Configuration shared by every
            // call.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // postBody stays null, so the GET is sent without a body.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The Content-Type list is empty, so the value sent is whatever
            // SelectHeaderContentType returns for an empty list; it is passed on even though no
            // body goes out.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            };
            // The Accept list is empty as well, so the header value depends entirely on what
            // SelectHeaderAccept returns for no candidates.
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // The Accept header is added only when a non-null value came back. Dictionary.Add
            // throws ArgumentException if the copied default headers already hold an "Accept" key
            // with the same casing.
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);
            // make the HTTP request
            IRestResponse response = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams, queryParams, httpContentType);

            // HttpStatusCode is an enum, so this cast yields its numeric code; HttpStatusCode.OK,
            // for example, becomes 200, and that number is what ApiResponse reports as the status.
            int localVarStatusCode = (int) response.StatusCode;

            // ExceptionFactory is optional. When it is null, no status check happens here, and any
            // response, including an error status, goes straight on to deserialization.
            if (ExceptionFactory != null)
            {
                // The factory receives the operation name and the raw response and decides whether
                // they form an error; a null result means the response is accepted as it is.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingDelegatetimerstatechangedGet", response);
                // Throwing here ends the method before the body is deserialized, so the caller
                // gets the exception instead of an ApiResponse.
                if (exception != null) throw exception;
            }

            // Headers are flattened into a name-to-string map, and ToDictionary throws
            // ArgumentException if two headers share a name. The object from Deserialize is cast
            // to the expected model, and an object of any other type fails with
            // InvalidCastException.
            return new ApiResponse<DelegateTimerStateChanged>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DelegateTimerStateChanged) Configuration.ApiClient.Deserialize(response, typeof(DelegateTimerStateChanged)));

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>DelegateTimerTicked</returns>
        public DelegateTimerTicked ApiV2NotificationEventsTimingDelegatetimertickedGet()
        {
             // Delegates to the full-response variant and keeps only its body, so the status code
             // and headers are dropped; an exception raised by the factory check passes through
             // unchanged.
             ApiResponse<DelegateTimerTicked> localVarResponse = ApiV2NotificationEventsTimingDelegatetimertickedGetWithHttpInfo();
             // Data holds whatever Deserialize produced for the response body, so callers that
             // need the status code must use the WithHttpInfo form instead.
             return localVarResponse.Data;
        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of DelegateTimerTicked</returns>
        public ApiResponse< DelegateTimerTicked > ApiV2NotificationEventsTimingDelegatetimertickedGetWithHttpInfo()
        {

            // Same route as the async full-response variant further down; the two differ only in
            // calling CallApi rather than awaiting CallApiAsync.
            var path = "/api/v2/notification/events/timing/delegatetimerticked";

            var queryParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<string,string>>();
            // A fresh copy of the default headers is taken on every call, so concurrent calls
            // never add the Accept header to the same dictionary.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // No request body; CallApi still takes the argument, so null is passed explicitly.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The Content-Type choice is made from an empty list, the same as for every other
            // endpoint in this class, because these GET routes declare no request media types.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            };
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // The null check keeps a missing Accept choice from being sent as a header with no
            // value; the header is simply left off.
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) this.Configuration.ApiClient.CallApi(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams, queryParams, httpContentType);

            // The status code is read before the factory check so that it is ready for the
            // ApiResponse built after the check passes.
            int localVarStatusCode = (int) response.StatusCode;

            // Without a factory, a failing status such as 404 still produces an ApiResponse
            // carrying 404 and whatever Deserialize made of the error body.
            if (ExceptionFactory != null)
            {
                // The operation name passed here matches the one used by the async variant, so a
                // factory cannot tell sync calls from async ones by this string.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingDelegatetimertickedGet", response);
                // Only a non-null exception is thrown; the factory itself never stops the method
                // by returning.
                if (exception != null) throw exception;
            }

            // The returned ApiResponse bundles the numeric status, the header map and the typed
            // body in one object, and the data-only wrapper reads just the body from it.
            return new ApiResponse<DelegateTimerTicked>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DelegateTimerTicked) Configuration.ApiClient.Deserialize(response, typeof(DelegateTimerTicked)));

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of DelegateTimerTicked</returns>
        public async System.Threading.Tasks.Task<DelegateTimerTicked> ApiV2NotificationEventsTimingDelegatetimertickedGetAsync()
        {
             // Awaits the full-response variant; any exception thrown inside it, including one
             // created by ExceptionFactory, surfaces at this await.
             ApiResponse<DelegateTimerTicked> localVarResponse = await ApiV2NotificationEventsTimingDelegatetimertickedGetAsyncWithHttpInfo();
             // Only the deserialized body is returned to the caller; status and headers are
             // discarded here.
             return localVarResponse.Data;

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (DelegateTimerTicked)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DelegateTimerTicked>> ApiV2NotificationEventsTimingDelegatetimertickedGetAsyncWithHttpInfo()
        {

            // Identical route to the synchronous full-response method above, so both hit the same
            // endpoint and deserialize to the same model.
            var path = "/api/v2/notification/events/timing/delegatetimerticked";

            var queryParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<string,string>>();
            // The defaults are copied here rather than used directly because headerParams is
            // changed below when an Accept value exists.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // postBody is null, as for every GET in this class.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The selected content type travels with the request even though the body is empty.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            };
            // An empty list of candidates is passed, so this endpoint expresses no preference
            // among response formats.
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams, queryParams, httpContentType);

            // The cast to int happens after the awaited call completes, so it always reads a
            // finished response.
            int localVarStatusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                // The name reported to the factory omits the Async suffix, matching the name used
                // by the synchronous variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingDelegatetimertickedGet", response);
                if (exception != null) throw exception;
            }

            // The header values come from calling ToString on each value object, so the map always
            // holds strings regardless of how RestSharp stored them.
            return new ApiResponse<DelegateTimerTicked>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DelegateTimerTicked) Configuration.ApiClient.Deserialize(response, typeof(DelegateTimerTicked)));

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>GroupTimerStateChanged</returns>
        public GroupTimerStateChanged ApiV2NotificationEventsTimingGrouptimerstatechangedGet()
        {
             // Synchronous shortcut that blocks on the full-response call and returns only the
             // group timer state-change body.
             ApiResponse<GroupTimerStateChanged> localVarResponse = ApiV2NotificationEventsTimingGrouptimerstatechangedGetWithHttpInfo();
             // Status and headers are dropped here; callers who need them should call the
             // WithHttpInfo form directly.
             return localVarResponse.Data;
        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of GroupTimerStateChanged</returns>
        public ApiResponse< GroupTimerStateChanged > ApiV2NotificationEventsTimingGrouptimerstatechangedGetWithHttpInfo()
        {

            // Fixed route for group timer state changes; no segment of it depends on caller input.
            var path = "/api/v2/notification/events/timing/grouptimerstatechanged";

            var queryParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<string,string>>();
            // The copy constructor gives this request its own header dictionary seeded with the
            // configured defaults.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // A null postBody with empty form and file collections means nothing but headers
            // accompanies the GET.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // Chosen from an empty list, as the endpoint takes no request content.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            };
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // If SelectHeaderAccept returns null, no Accept header is added and only the copied
            // defaults are sent.
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) this.Configuration.ApiClient.CallApi(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams, queryParams, httpContentType);

            // The enum value is converted to its integer code, for example HttpStatusCode.NotFound
            // becomes 404.
            int localVarStatusCode = (int) response.StatusCode;

            // The factory check is the only place in this method where a failed status can become
            // an exception.
            if (ExceptionFactory != null)
            {
                // The factory is handed the full RestSharp response, so it can look at status,
                // headers and body when building its exception.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingGrouptimerstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // Deserialize receives the model type explicitly, because ApiClient works with object
            // and the cast restores the static type.
            return new ApiResponse<GroupTimerStateChanged>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (GroupTimerStateChanged) Configuration.ApiClient.Deserialize(response, typeof(GroupTimerStateChanged)));

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of GroupTimerStateChanged</returns>
        public async System.Threading.Tasks.Task<GroupTimerStateChanged> ApiV2NotificationEventsTimingGrouptimerstatechangedGetAsync()
        {
             // Awaits the full-response call for group timer state changes and unwraps its Data.
             ApiResponse<GroupTimerStateChanged> localVarResponse = await ApiV2NotificationEventsTimingGrouptimerstatechangedGetAsyncWithHttpInfo();
             // Returns the deserialized model only; nothing else from the response reaches the
             // caller.
             return localVarResponse.Data;

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (GroupTimerStateChanged)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<GroupTimerStateChanged>> ApiV2NotificationEventsTimingGrouptimerstatechangedGetAsyncWithHttpInfo()
        {

            // Route shared with the synchronous group timer state-change method.
            var path = "/api/v2/notification/events/timing/grouptimerstatechanged";

            var queryParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<string,string>>();
            // The per-request header dictionary starts from the defaults and may gain an Accept
            // entry below.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // No body is sent with this GET.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // Content-Type selection from an empty candidate list.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            };
            // Accept selection from an empty candidate list; a null result skips the header.
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams, queryParams, httpContentType);

            // Numeric status code, read once the awaited call has produced a response.
            int localVarStatusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                // The reported operation name is the synchronous method's name, shared by both
                // variants.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingGrouptimerstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // Builds the full response with the status, header map and group timer state-change
            // body cast to its model type.
            return new ApiResponse<GroupTimerStateChanged>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (GroupTimerStateChanged) Configuration.ApiClient.Deserialize(response, typeof(GroupTimerStateChanged)));

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>GroupTimerTicked</returns>
        public GroupTimerTicked ApiV2NotificationEventsTimingGrouptimertickedGet()
        {
             // Blocks on the synchronous full-response call for group timer ticks and keeps only
             // the body.
             ApiResponse<GroupTimerTicked> localVarResponse = ApiV2NotificationEventsTimingGrouptimertickedGetWithHttpInfo();
             // The deserialized group timer tick body, exactly as Deserialize produced it.
             return localVarResponse.Data;
        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of GroupTimerTicked</returns>
        public ApiResponse< GroupTimerTicked > ApiV2NotificationEventsTimingGrouptimertickedGetWithHttpInfo()
        {

            // Fixed route for group timer tick events.
            var path = "/api/v2/notification/events/timing/grouptimerticked";

            var queryParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<string,string>>();
            // Defaults are copied so that adding Accept leaves Configuration.DefaultHeader
            // untouched.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // No body accompanies this request.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // Empty content-type candidates, since the request carries no content.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            };
            // Empty Accept candidates; whether a header is added depends on a non-null result.
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) this.Configuration.ApiClient.CallApi(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams, queryParams, httpContentType);

            // Numeric status code for the ApiResponse, for example 200 for HttpStatusCode.OK.
            int localVarStatusCode = (int) response.StatusCode;

            // With no factory configured, error replies are not turned into exceptions here and go
            // on to deserialization.
            if (ExceptionFactory != null)
            {
                // The name matches the one used by the async variant, so one factory rule covers
                // both.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingGrouptimertickedGet", response);
                if (exception != null) throw exception;
            }

            // Returns status, header map and the group timer tick body; duplicate header names
            // make ToDictionary throw before the object is built.
            return new ApiResponse<GroupTimerTicked>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (GroupTimerTicked) Configuration.ApiClient.Deserialize(response, typeof(GroupTimerTicked)));

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of GroupTimerTicked</returns>
        public async System.Threading.Tasks.Task<GroupTimerTicked> ApiV2NotificationEventsTimingGrouptimertickedGetAsync()
        {
             // Awaits the full-response call and returns its Data; an exception from the inner
             // call appears at this await.
             ApiResponse<GroupTimerTicked> localVarResponse = await ApiV2NotificationEventsTimingGrouptimertickedGetAsyncWithHttpInfo();
             // Only the group timer tick body is passed back.
             return localVarResponse.Data;

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (GroupTimerTicked)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<GroupTimerTicked>> ApiV2NotificationEventsTimingGrouptimertickedGetAsyncWithHttpInfo()
        {

            // Same route as the synchronous group timer tick call.
            var path = "/api/v2/notification/events/timing/grouptimerticked";

            var queryParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<string,string>>();
            // A new header dictionary per call, seeded from the configured defaults.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // Null body, as for every request in this class.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // Content-Type is chosen from an empty list.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            };
            // Accept is chosen from an empty list and added only when not null.
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams, queryParams, httpContentType);

            // Converted from the enum to an int once the await completes.
            int localVarStatusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                // The factory sees the synchronous method's name and the raw response.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingGrouptimertickedGet", response);
                if (exception != null) throw exception;
            }

            // Wraps status, headers and the cast group timer tick body in an ApiResponse.
            return new ApiResponse<GroupTimerTicked>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (GroupTimerTicked) Configuration.ApiClient.Deserialize(response, typeof(GroupTimerTicked)));

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MeetingAgendaItemTimerStateChanged</returns>
        public MeetingAgendaItemTimerStateChanged ApiV2NotificationEventsTimingMeetingagendaitemtimerstatechangedGet()
        {
             // Synchronous call for meeting agenda item timer state changes that returns only the
             // body.
             ApiResponse<MeetingAgendaItemTimerStateChanged> localVarResponse = ApiV2NotificationEventsTimingMeetingagendaitemtimerstatechangedGetWithHttpInfo();
             // Status and headers are discarded here.
             return localVarResponse.Data;
        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of MeetingAgendaItemTimerStateChanged</returns>
        public ApiResponse< MeetingAgendaItemTimerStateChanged > ApiV2NotificationEventsTimingMeetingagendaitemtimerstatechangedGetWithHttpInfo()
        {

            // Fixed route for meeting agenda item timer state changes.
            var path = "/api/v2/notification/events/timing/meetingagendaitemtimerstatechanged";

            var queryParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<string,string>>();
            // Copies the defaults so that the per-request Accept entry stays local to this call.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // No request body.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // Empty content-type candidates.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            };
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // The Accept header is added only when a value was chosen; a matching key already in
            // the defaults makes Add throw.
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) this.Configuration.ApiClient.CallApi(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams, queryParams, httpContentType);

            // The integer status code that ApiResponse exposes.
            int localVarStatusCode = (int) response.StatusCode;

            // A null factory means no status-based exception is raised here.
            if (ExceptionFactory != null)
            {
                // The operation name passed here is shared with the async variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingMeetingagendaitemtimerstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // The body is cast from the object that Deserialize returns to the meeting agenda item
            // timer state-change model.
            return new ApiResponse<MeetingAgendaItemTimerStateChanged>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (MeetingAgendaItemTimerStateChanged) Configuration.ApiClient.Deserialize(response, typeof(MeetingAgendaItemTimerStateChanged)));

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of MeetingAgendaItemTimerStateChanged</returns>
        public async System.Threading.Tasks.Task<MeetingAgendaItemTimerStateChanged> ApiV2NotificationEventsTimingMeetingagendaitemtimerstatechangedGetAsync()
        {
             // Awaits the full-response variant and unwraps Data for the caller.
             ApiResponse<MeetingAgendaItemTimerStateChanged> localVarResponse = await ApiV2NotificationEventsTimingMeetingagendaitemtimerstatechangedGetAsyncWithHttpInfo();
             // Only the body is returned.
             return localVarResponse.Data;

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (MeetingAgendaItemTimerStateChanged)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<MeetingAgendaItemTimerStateChanged>> ApiV2NotificationEventsTimingMeetingagendaitemtimerstatechangedGetAsyncWithHttpInfo()
        {

            // Same route as the synchronous meeting agenda item state-change call.
            var path = "/api/v2/notification/events/timing/meetingagendaitemtimerstatechanged";

            var queryParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<string,string>>();
            // Per-call copy of the default headers.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // No body.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // Content-Type chosen from an empty list.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            };
            // Accept chosen from an empty list; null means no header is added.
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams, queryParams, httpContentType);

            // Numeric status read from the awaited response.
            int localVarStatusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                // Same operation name as the synchronous variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingMeetingagendaitemtimerstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // ApiResponse with status, headers and the cast meeting agenda item state-change body.
            return new ApiResponse<MeetingAgendaItemTimerStateChanged>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (MeetingAgendaItemTimerStateChanged) Configuration.ApiClient.Deserialize(response, typeof(MeetingAgendaItemTimerStateChanged)));

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MeetingAgendaItemTimerTicked</returns>
        public MeetingAgendaItemTimerTicked ApiV2NotificationEventsTimingMeetingagendaitemtimertickedGet()
        {
             // Blocks on the full-response call for meeting agenda item timer ticks and returns
             // only its body.
             ApiResponse<MeetingAgendaItemTimerTicked> localVarResponse = ApiV2NotificationEventsTimingMeetingagendaitemtimertickedGetWithHttpInfo();
             // The deserialized tick model, taken from the ApiResponse.
             return localVarResponse.Data;
        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of MeetingAgendaItemTimerTicked</returns>
        public ApiResponse< MeetingAgendaItemTimerTicked > ApiV2NotificationEventsTimingMeetingagendaitemtimertickedGetWithHttpInfo()
        {

            // Fixed route for meeting agenda item timer tick events.
            var path = "/api/v2/notification/events/timing/meetingagendaitemtimerticked";

            var queryParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<string,string>>();
            // The header copy isolates this request from the shared defaults.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // No body is sent.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // Content-Type comes from an empty candidate list.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            };
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Accept is added only when SelectHeaderAccept returns a value.
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) this.Configuration.ApiClient.CallApi(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams, queryParams, httpContentType);

            // Integer form of the response status.
            int localVarStatusCode = (int) response.StatusCode;

            // Error statuses reach deserialization unless a factory is set and returns an
            // exception.
            if (ExceptionFactory != null)
            {
                // The operation name is shared with the async counterpart.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingMeetingagendaitemtimertickedGet", response);
                if (exception != null) throw exception;
            }

            // Builds the ApiResponse from the status, header map and cast tick body.
            return new ApiResponse<MeetingAgendaItemTimerTicked>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (MeetingAgendaItemTimerTicked) Configuration.ApiClient.Deserialize(response, typeof(MeetingAgendaItemTimerTicked)));

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of MeetingAgendaItemTimerTicked</returns>
        public async System.Threading.Tasks.Task<MeetingAgendaItemTimerTicked> ApiV2NotificationEventsTimingMeetingagendaitemtimertickedGetAsync()
        {
             // Awaits the full-response call; exceptions surface here, and only Data is kept.
             ApiResponse<MeetingAgendaItemTimerTicked> localVarResponse = await ApiV2NotificationEventsTimingMeetingagendaitemtimertickedGetAsyncWithHttpInfo();
             // The meeting agenda item tick body alone is returned.
             return localVarResponse.Data;

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (MeetingAgendaItemTimerTicked)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<MeetingAgendaItemTimerTicked>> ApiV2NotificationEventsTimingMeetingagendaitemtimertickedGetAsyncWithHttpInfo()
        {

            // Same route as the synchronous tick call above.
            var path = "/api/v2/notification/events/timing/meetingagendaitemtimerticked";

            var queryParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<string,string>>();
            // A fresh header dictionary copied from the defaults.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // Null body for this GET.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // Content-Type picked from an empty list.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            };
            // Accept picked from an empty list and added only if not null.
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams, queryParams, httpContentType);

            // Status code read after the await completes.
            int localVarStatusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                // The factory gets the synchronous method's name and the raw response.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsTimingMeetingagendaitemtimertickedGet", response);
                if (exception != null) throw exception;
            }

            // Returns status, headers and the meeting agenda item tick body cast to its model.
            return new ApiResponse<MeetingAgendaItemTimerTicked>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (MeetingAgendaItemTimerTicked) Configuration.ApiClient.Deserialize(response, typeof(MeetingAgendaItemTimerTicked)));

        }

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MeetingTimerStateChanged</returns>
        public MeetingTimerStateChanged ApiV2NotificationEventsTimingMeetingtimerstatechangedGet()
        {
             // Synchronous call for meeting timer state changes that returns only the body from
             // the full-response method.
             ApiResponse<MeetingTimerStateChanged> localVarResponse = ApiV2NotificationEventsTimingMeetingtimerstatechangedGetWithHttpInfo();
             // Status code and headers are dropped; callers who need them use the WithHttpInfo
             // form.
             return localVarResponse.Data;
        }
    }
}
