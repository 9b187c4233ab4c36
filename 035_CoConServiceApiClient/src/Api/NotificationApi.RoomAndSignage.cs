/*
 * Wraps several notification event endpoints under /api/v2/notification/events, in room management
 * and signage, as parameterless GET calls that each return a typed event model. Each WithHttpInfo
 * method builds empty path, form, query and file collections, a header set copied from
 * Configuration.DefaultHeader, and a null body, then passes them to Configuration.ApiClient
 * through CallApi (blocking) or CallApiAsync (awaited). The raw response first goes to the
 * optional ExceptionFactory, which may turn it into an exception, and is then deserialized into
 * the event model and wrapped with the numeric status code and headers in an ApiResponse. The
 * shorter methods without WithHttpInfo call their matching WithHttpInfo method and hand back only
 * its Data. Configuration and ExceptionFactory are the only shared state these methods read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class NotificationApi : INotificationApi, IApiAccessor
    {
        /// <summary>
        /// NodeAdded
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of NodeAdded</returns>
        public async System.Threading.Tasks.Task<ApiResponse<NodeAdded>> ApiV2NotificationEventsRoommanagementNodeaddedGetAsyncWithHttpInfo()
        {

            // The route is a fixed string with no placeholders, so the empty pathParams have
            // nothing to substitute; to point this call elsewhere, only this string needs
            // changing.
            var path = "/api/v2/notification/events/roommanagement/nodeadded";


            // All five collections start empty because the operation takes no inputs. They are
            // still built because CallApiAsync takes each of them by position.
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // The copy constructor gives this request its own header dictionary, so adding Accept
            // below leaves Configuration.DefaultHeader unchanged. The defaults must not already
            // hold an Accept key, since Dictionary.Add throws on a duplicate key.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            // A null body matches the GET request sent below, and the form and file collections
            // stay empty for the same reason.
            Object postBody = null;

            // The endpoint declares no request content type, so SelectHeaderContentType gets an
            // empty array and its result is passed through as is.
            String[] httpContentTypes = new String[] {

            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {

            };
            // SelectHeaderAccept may return null, and the check below keeps a null from being
            // stored as a header value.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // When null, no Accept header is added here, and the request carries only the copied
            // default headers.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);



            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
            // statusCode keeps the HttpStatusCode enum from the response and is turned into an int
            // only when the ApiResponse is built.
            var statusCode = response.StatusCode;

            // With no ExceptionFactory set, this method does no status check of its own. A failing
            // response, such as 404, goes on to deserialization and is returned with StatusCode
            // 404 and whatever Deserialize produced.
            if (ExceptionFactory != null)
            {
                // The factory gets the operation name without an Async suffix, so a handler keyed
                // on names cannot tell from the name alone whether the call was blocking or
                // awaited.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsRoommanagementNodeaddedGet", response);
                // A null result from the factory means the response is accepted and execution
                // continues. Only a non-null exception is thrown, and it propagates through the
                // awaiting caller.
                if (exception != null) throw exception;
            }

            // The status enum is cast to its numeric value, so OK becomes 200. Headers are
            // flattened into a name-to-string map, and ToDictionary throws if two headers share a
            // name. The body is deserialized as NodeAdded and cast, so a null result becomes null
            // Data.
            return new ApiResponse<NodeAdded>((int) statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (NodeAdded) Configuration.ApiClient.Deserialize(response, typeof(NodeAdded)));
            
        }

        /// <summary>
        /// NodeRemoved
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>NodeRemoved</returns>
        public NodeRemoved ApiV2NotificationEventsRoommanagementNoderemovedGet()
        {
             // The whole request is delegated to the WithHttpInfo variant below, so any exception
             // from ExceptionFactory, header mapping or deserialization reaches the caller
             // unchanged.
             ApiResponse<NodeRemoved> localVarResponse = ApiV2NotificationEventsRoommanagementNoderemovedGetWithHttpInfo();
             // Only Data is returned, and the status code and headers are dropped. A caller that
             // needs them must call the WithHttpInfo method directly.
             return localVarResponse.Data;
        }

        /// <summary>
        /// NodeRemoved
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of NodeRemoved</returns>
        public ApiResponse< NodeRemoved > ApiV2NotificationEventsRoommanagementNoderemovedGetWithHttpInfo()
        {

            // This route also appears in the async NodeRemoved method further down, and the two
            // must be edited together to keep both variants on the same endpoint.
            var path = "/api/v2/notification/events/roommanagement/noderemoved";


            // Empty because NodeRemoved takes no parameters. CallApi still needs every collection
            // by position, in this fixed order of arguments.
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // This is a per-request copy of the default headers. The later Add affects only this
            // dictionary, and it fails if the defaults already carry Accept.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {

            };
            // No content types are listed, so the client's selector gets an empty array. The
            // result is passed to CallApi even though the GET carries no body.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {

            };
            // The Accept value comes from the client's selector over an empty list. The null check
            // on the next line decides whether it is sent at all.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);



            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
            // The response is already cast to IRestResponse above. A result of another type would
            // fail at that cast before reaching this line.
            var statusCode = response.StatusCode;

            // Status handling rests entirely on ExceptionFactory. Without it, a server error still
            // produces an ApiResponse rather than an exception.
            if (ExceptionFactory != null)
            {
                // The same name is used by the async NodeRemoved variant, so a factory that reacts
                // by name treats both paths alike.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsRoommanagementNoderemovedGet", response);
                // Throwing here happens before deserialization, so a rejected response is never
                // turned into a NodeRemoved.
                if (exception != null) throw exception;
            }

            // The numeric status, header map and deserialized NodeRemoved are combined here. For a
            // 204 with an empty body, Data holds whatever Deserialize returns for that body, cast
            // to NodeRemoved.
            return new ApiResponse<NodeRemoved>((int) statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (NodeRemoved) Configuration.ApiClient.Deserialize(response, typeof(NodeRemoved)));
            
        }

        /// <summary>
        /// NodeRemoved
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of NodeRemoved</returns>
        public async System.Threading.Tasks.Task<NodeRemoved> ApiV2NotificationEventsRoommanagementNoderemovedGetAsync()
        {
             // Awaiting the WithHttpInfo task means any exception thrown there faults this task
             // too, with nothing wrapped or caught on the way.
             ApiResponse<NodeRemoved> localVarResponse = await ApiV2NotificationEventsRoommanagementNoderemovedGetAsyncWithHttpInfo();
             // Unwraps only Data, in the same way as the blocking NodeRemoved method above.
             return localVarResponse.Data;

        }

        /// <summary>
        /// NodeRemoved
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (NodeRemoved)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<NodeRemoved>> ApiV2NotificationEventsRoommanagementNoderemovedGetAsyncWithHttpInfo()
        {

            // Matches the path in the blocking NodeRemoved WithHttpInfo method above, and both
            // variants must be kept in step.
            var path = "/api/v2/notification/events/roommanagement/noderemoved";


            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // Each call builds a fresh header copy, so concurrent awaited calls do not share or
            // mutate one header dictionary.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {

            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {

            };
            // The same Accept selection as the blocking path, and headers stay identical between
            // the two variants.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);



            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
            // Read once and reused only for the integer conversion in the return statement.
            var statusCode = response.StatusCode;

            // The checks run after the await completes, so the factory sees the full response just
            // as in the blocking path.
            if (ExceptionFactory != null)
            {
                // The name has no Async suffix and matches the blocking variant's name exactly.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsRoommanagementNoderemovedGet", response);
                if (exception != null) throw exception;
            }

            // Built the same way as the blocking variant's result, so callers get the same shape
            // whichever path they use.
            return new ApiResponse<NodeRemoved>((int) statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (NodeRemoved) Configuration.ApiClient.Deserialize(response, typeof(NodeRemoved)));
            
        }

        /// <summary>
        /// SeatPriorityChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SeatPriorityChanged</returns>
        public SeatPriorityChanged ApiV2NotificationEventsRoommanagementSeatprioritychangedGet()
        {
             // Forwards to the WithHttpInfo method, which does all the request work, and blocks
             // the calling thread for the duration of CallApi.
             ApiResponse<SeatPriorityChanged> localVarResponse = ApiV2NotificationEventsRoommanagementSeatprioritychangedGetWithHttpInfo();
             // A null Data, as when Deserialize returns null, is returned to the caller without
             // any check.
             return localVarResponse.Data;
        }

        /// <summary>
        /// SeatPriorityChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SeatPriorityChanged</returns>
        public ApiResponse< SeatPriorityChanged > ApiV2NotificationEventsRoommanagementSeatprioritychangedGetWithHttpInfo()
        {

            // The fixed SeatPriorityChanged route, with no path parameters. Both
            // SeatPriorityChanged WithHttpInfo methods repeat this literal.
            var path = "/api/v2/notification/events/roommanagement/seatprioritychanged";


            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // A private copy of the defaults. If DefaultHeader already held Accept, the later Add
            // would throw ArgumentException before any request was sent.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {

            };
            // The content type is chosen from an empty list, the same for every endpoint in this
            // file.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {

            };
            // Only a non-null selection is added, so the request never carries an Accept header
            // with a null value.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);



            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
            // Holds the enum value. The cast in the return turns it into a number, so Created
            // becomes 201.
            var statusCode = response.StatusCode;

            // Skipped entirely when no factory is set, and the response then always goes on to
            // deserialization.
            if (ExceptionFactory != null)
            {
                // The factory can tell endpoints apart by this name. It is the only identifier
                // passed besides the response itself.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsRoommanagementSeatprioritychangedGet", response);
                if (exception != null) throw exception;
            }

            // Deserializes into SeatPriorityChanged. If the client returns an object of another
            // type, the cast throws InvalidCastException.
            return new ApiResponse<SeatPriorityChanged>((int) statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SeatPriorityChanged) Configuration.ApiClient.Deserialize(response, typeof(SeatPriorityChanged)));
            
        }

        /// <summary>
        /// SeatPriorityChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SeatPriorityChanged</returns>
        public async System.Threading.Tasks.Task<SeatPriorityChanged> ApiV2NotificationEventsRoommanagementSeatprioritychangedGetAsync()
        {
             // The awaited WithHttpInfo call carries all the request logic. Only the Data
             // extraction happens here.
             ApiResponse<SeatPriorityChanged> localVarResponse = await ApiV2NotificationEventsRoommanagementSeatprioritychangedGetAsyncWithHttpInfo();
             // Discards the status and headers, in the same way as the blocking
             // SeatPriorityChanged method.
             return localVarResponse.Data;

        }

        /// <summary>
        /// SeatPriorityChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SeatPriorityChanged)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SeatPriorityChanged>> ApiV2NotificationEventsRoommanagementSeatprioritychangedGetAsyncWithHttpInfo()
        {

            // Must match the route in the blocking SeatPriorityChanged method so that both
            // variants reach the same endpoint.
            var path = "/api/v2/notification/events/roommanagement/seatprioritychanged";


            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // The fresh copy keeps the Accept addition local to this awaited request.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {

            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {

            };
            // The Accept value is selected the same way as in the blocking variant.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);



            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
            // Captured after the await so the integer status reflects the completed response.
            var statusCode = response.StatusCode;

            // Without a factory, no error is raised for any status, and failures show only through
            // StatusCode in the result.
            if (ExceptionFactory != null)
            {
                // Shared with the blocking variant, so factory logic keyed on this string covers
                // both.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsRoommanagementSeatprioritychangedGet", response);
                if (exception != null) throw exception;
            }

            // Returns the awaited response as SeatPriorityChanged, with the status and header map
            // alongside it.
            return new ApiResponse<SeatPriorityChanged>((int) statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SeatPriorityChanged) Configuration.ApiClient.Deserialize(response, typeof(SeatPriorityChanged)));
            
        }

        /// <summary>
        /// UnitStateChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>UnitStateChanged</returns>
        public UnitStateChanged ApiV2NotificationEventsRoommanagementUnitstatechangedGet()
        {
             // Runs the blocking request through the WithHttpInfo variant and keeps only the
             // payload.
             ApiResponse<UnitStateChanged> localVarResponse = ApiV2NotificationEventsRoommanagementUnitstatechangedGetWithHttpInfo();
             // A caller cannot tell a null payload from a missing body here, because the status
             // code is dropped.
             return localVarResponse.Data;
        }

        /// <summary>
        /// UnitStateChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of UnitStateChanged</returns>
        public ApiResponse< UnitStateChanged > ApiV2NotificationEventsRoommanagementUnitstatechangedGetWithHttpInfo()
        {

            // The UnitStateChanged route sits in the same roommanagement group as the node and
            // seat routes above.
            var path = "/api/v2/notification/events/roommanagement/unitstatechanged";


            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // Copied per call so that adding Accept never mutates the shared default headers.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {

            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {

            };
            // Accept selection over an empty list, as in every method in this file.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);



            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
            // The status used both for the ApiResponse and, through the response object, by
            // ExceptionFactory.
            var statusCode = response.StatusCode;

            // The factory decides whether this response counts as an error. With none set, every
            // status is returned as data.
            if (ExceptionFactory != null)
            {
                // The operation name lets the factory tell this endpoint apart. It must match the
                // name used by the async UnitStateChanged variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsRoommanagementUnitstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // Deserializes into UnitStateChanged. If two response headers share a name,
            // ToDictionary throws before the ApiResponse is built.
            return new ApiResponse<UnitStateChanged>((int) statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (UnitStateChanged) Configuration.ApiClient.Deserialize(response, typeof(UnitStateChanged)));
            
        }

        /// <summary>
        /// UnitStateChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of UnitStateChanged</returns>
        public async System.Threading.Tasks.Task<UnitStateChanged> ApiV2NotificationEventsRoommanagementUnitstatechangedGetAsync()
        {
             // Awaits the WithHttpInfo variant, and a thrown factory exception faults this task.
             ApiResponse<UnitStateChanged> localVarResponse = await ApiV2NotificationEventsRoommanagementUnitstatechangedGetAsyncWithHttpInfo();
             // Returns only the payload, in the same way as the blocking UnitStateChanged method.
             return localVarResponse.Data;

        }

        /// <summary>
        /// UnitStateChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (UnitStateChanged)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<UnitStateChanged>> ApiV2NotificationEventsRoommanagementUnitstatechangedGetAsyncWithHttpInfo()
        {

            // Kept identical to the blocking UnitStateChanged route.
            var path = "/api/v2/notification/events/roommanagement/unitstatechanged";


            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // A new dictionary per call, seeded from Configuration.DefaultHeader at the moment of
            // the call.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {

            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {

            };
            // Null is possible here and is filtered out on the next line.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);



            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
            // Read after the awaited call completes, and converted to int only at construction.
            var statusCode = response.StatusCode;

            // With no factory, a failing status still yields a result instead of an exception.
            if (ExceptionFactory != null)
            {
                // The name carries no Async suffix, so both UnitStateChanged paths report
                // identically.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsRoommanagementUnitstatechangedGet", response);
                if (exception != null) throw exception;
            }

            // Builds the awaited result with the same fields as the blocking variant.
            return new ApiResponse<UnitStateChanged>((int) statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (UnitStateChanged) Configuration.ApiClient.Deserialize(response, typeof(UnitStateChanged)));
            
        }

        /// <summary>
        /// DefaultSignageLanguageChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>DefaultSignageLanguageChanged</returns>
        public DefaultSignageLanguageChanged ApiV2NotificationEventsSignageDefaultsignagelanguagechangedGet()
        {
             // The first signage endpoint in this file. It delegates to the blocking WithHttpInfo
             // method.
             ApiResponse<DefaultSignageLanguageChanged> localVarResponse = ApiV2NotificationEventsSignageDefaultsignagelanguagechangedGetWithHttpInfo();
             // Returns Data only, so the status and headers are not available to the caller.
             return localVarResponse.Data;
        }

        /// <summary>
        /// DefaultSignageLanguageChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of DefaultSignageLanguageChanged</returns>
        public ApiResponse< DefaultSignageLanguageChanged > ApiV2NotificationEventsSignageDefaultsignagelanguagechangedGetWithHttpInfo()
        {

            // The signage route group differs from the roommanagement paths above only in its
            // segment name.
            var path = "/api/v2/notification/events/signage/defaultsignagelanguagechanged";


            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // Per-call copy of the defaults, with the same rule that they must not already contain
            // Accept.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {

            };
            // The content type is chosen from no candidates, since this GET has no body.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {

            };
            // The Accept header is added only when the selector returns a value.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);



            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
            // The HttpStatusCode enum, later cast to int, so NotFound becomes 404.
            var statusCode = response.StatusCode;

            // ExceptionFactory is the only error gate. Without it, the code goes straight to
            // deserialization.
            if (ExceptionFactory != null)
            {
                // The name identifies the default signage language event to the factory.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsSignageDefaultsignagelanguagechangedGet", response);
                if (exception != null) throw exception;
            }

            // Deserializes into DefaultSignageLanguageChanged and wraps it with the numeric status
            // and the flattened headers.
            return new ApiResponse<DefaultSignageLanguageChanged>((int) statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DefaultSignageLanguageChanged) Configuration.ApiClient.Deserialize(response, typeof(DefaultSignageLanguageChanged)));
            
        }

        /// <summary>
        /// DefaultSignageLanguageChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of DefaultSignageLanguageChanged</returns>
        public async System.Threading.Tasks.Task<DefaultSignageLanguageChanged> ApiV2NotificationEventsSignageDefaultsignagelanguagechangedGetAsync()
        {
             // The awaited delegation mirrors the blocking method above.
             ApiResponse<DefaultSignageLanguageChanged> localVarResponse = await ApiV2NotificationEventsSignageDefaultsignagelanguagechangedGetAsyncWithHttpInfo();
             // Unwraps Data after the await, with no null check.
             return localVarResponse.Data;

        }

        /// <summary>
        /// DefaultSignageLanguageChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (DefaultSignageLanguageChanged)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DefaultSignageLanguageChanged>> ApiV2NotificationEventsSignageDefaultsignagelanguagechangedGetAsyncWithHttpInfo()
        {

            // Must stay equal to the blocking DefaultSignageLanguageChanged route.
            var path = "/api/v2/notification/events/signage/defaultsignagelanguagechanged";


            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // A fresh header copy for each awaited request.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {

            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {

            };
            // Same Accept handling as every other method here.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);



            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
            // Captured once the awaited call has finished.
            var statusCode = response.StatusCode;

            // With the factory unset, errors show only through the returned status code.
            if (ExceptionFactory != null)
            {
                // The same name as the blocking variant, so one factory rule covers both.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsSignageDefaultsignagelanguagechangedGet", response);
                if (exception != null) throw exception;
            }

            // The result has the same shape as the blocking DefaultSignageLanguageChanged call.
            return new ApiResponse<DefaultSignageLanguageChanged>((int) statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DefaultSignageLanguageChanged) Configuration.ApiClient.Deserialize(response, typeof(DefaultSignageLanguageChanged)));
            
        }

        /// <summary>
        /// SignageScreenLayoutChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SignageScreenLayoutChanged</returns>
        public SignageScreenLayoutChanged ApiV2NotificationEventsSignageSignagescreenlayoutchangedGet()
        {
             // Delegates the blocking SignageScreenLayoutChanged request to its WithHttpInfo
             // method.
             ApiResponse<SignageScreenLayoutChanged> localVarResponse = ApiV2NotificationEventsSignageSignagescreenlayoutchangedGetWithHttpInfo();
             // Keeps only the deserialized layout event and discards the status and headers.
             return localVarResponse.Data;
        }

        /// <summary>
        /// SignageScreenLayoutChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of SignageScreenLayoutChanged</returns>
        public ApiResponse< SignageScreenLayoutChanged > ApiV2NotificationEventsSignageSignagescreenlayoutchangedGetWithHttpInfo()
        {

            // The signage route for screen layout changes, with no path parameters to fill.
            var path = "/api/v2/notification/events/signage/signagescreenlayoutchanged";


            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // The default headers are copied so that this request alone gains the Accept entry.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {

            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {

            };
            // Accept selection, filtered for null on the next line.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);



            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
            // The enum status, converted to its integer value in the return.
            var statusCode = response.StatusCode;

            // No factory means no exception for any status from this method.
            if (ExceptionFactory != null)
            {
                // The identifier the factory sees for this operation, shared with the async
                // variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsSignageSignagescreenlayoutchangedGet", response);
                if (exception != null) throw exception;
            }

            // Deserializes as SignageScreenLayoutChanged, and a mismatched object type throws at
            // the cast.
            return new ApiResponse<SignageScreenLayoutChanged>((int) statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SignageScreenLayoutChanged) Configuration.ApiClient.Deserialize(response, typeof(SignageScreenLayoutChanged)));
            
        }

        /// <summary>
        /// SignageScreenLayoutChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of SignageScreenLayoutChanged</returns>
        public async System.Threading.Tasks.Task<SignageScreenLayoutChanged> ApiV2NotificationEventsSignageSignagescreenlayoutchangedGetAsync()
        {
             // Awaits the WithHttpInfo variant, and its exceptions fault this task.
             ApiResponse<SignageScreenLayoutChanged> localVarResponse = await ApiV2NotificationEventsSignageSignagescreenlayoutchangedGetAsyncWithHttpInfo();
             // Returns only the payload of the awaited response.
             return localVarResponse.Data;

        }

        /// <summary>
        /// SignageScreenLayoutChanged
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SignageScreenLayoutChanged)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SignageScreenLayoutChanged>> ApiV2NotificationEventsSignageSignagescreenlayoutchangedGetAsyncWithHttpInfo()
        {

            // Matches the blocking SignageScreenLayoutChanged route.
            var path = "/api/v2/notification/events/signage/signagescreenlayoutchanged";


            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // A new header dictionary per awaited call, so DefaultHeader stays untouched.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {

            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {

            };
            // The same selector over an empty list as in the blocking path.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);



            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
            // Read after the await has completed.
            var statusCode = response.StatusCode;

            // The optional error hook is applied before deserialization, as in every WithHttpInfo
            // method here.
            if (ExceptionFactory != null)
            {
                // The name matches the blocking variant, with no Async suffix.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsSignageSignagescreenlayoutchangedGet", response);
                if (exception != null) throw exception;
            }

            // The awaited result is wrapped with its integer status and header map.
            return new ApiResponse<SignageScreenLayoutChanged>((int) statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SignageScreenLayoutChanged) Configuration.ApiClient.Deserialize(response, typeof(SignageScreenLayoutChanged)));
            
        }

        /// <summary>
        /// SignageScreenSessionEnded
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>SignageScreenSessionEnded</returns>
        public SignageScreenSessionEnded ApiV2NotificationEventsSignageSignagescreensessionendedGet()
        {
             // Delegates to
             // ApiV2NotificationEventsSignageSignagescreensessionendedGetWithHttpInfo, which
             // performs the request and any ExceptionFactory check.
             ApiResponse<SignageScreenSessionEnded> localVarResponse = ApiV2NotificationEventsSignageSignagescreensessionendedGetWithHttpInfo();
             // Returns only Data, and the status code and headers of the session-ended response
             // are not passed on.
             return localVarResponse.Data;
        }
    }
}
