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
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>DelegateNameplateGenerated</returns>
        public ApiResponse< DelegateNameplateGenerated > ApiV2NotificationEventsMeetingDelegatenameplategeneratedGetWithHttpInfo()
        {
            // request path
            var _path = "/api/v2/notification/events/meeting/delegatenameplategenerated";

            // path parameters
            // query parameters
            var _queryParams = new Dictionary<string, string>();
            // No query parameters are added, so the request carries only the path. The meeting id,
            // event index or time span from the summary is never sent by this method.
            var _queryParamCollections = new List<KeyValuePair<string, string> >();
            // header parameters
            var _headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            // form parameters
            var _formParams = new Dictionary<string, string>();
            // The form and file collections stay empty, and the body stays null, because this is a
            // plain GET.
            var _fileParams = new Dictionary<string, FileParameter>();

            // http body (model) parameter
            Object _body = null;

            // no HTTP header content type
            string[] _httpHeaderContentTypes = new string[] {};
            // The selector is given an empty list, so any content type comes only from its own
            // defaults.
            string _httpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(_httpHeaderContentTypes);

            // HTTP header 'Accept' (if needed)
            // no HTTP header accept
            string[] _httpHeaderAccepts = new string[] {};
            // The accepted media types list is empty, so whether Accept is set at all depends on
            // the selector's handling of an empty list.
            string _httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(_httpHeaderAccepts);
            // Accept is sent only when the selector returns a non-null value. Add throws an
            // ArgumentException if the default headers already contain an "Accept" key.
            if (_httpHeaderAccept != null)
                _headerParams.Add("Accept", _httpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(_path,
                Method.GET, _queryParamCollections, _body, _headerParams, _formParams, _fileParams, _queryParams, _httpHeaderContentType);

            // The status is kept as a plain integer, so codes that HttpStatusCode has no named
            // member for are still passed on unchanged.
            int _statusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                // The factory gets the operation name without the sync or async suffix. Both
                // variants of a call therefore report under the same name, and any check inside
                // the factory that matches on this name must use this exact string.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsMeetingDelegatenameplategeneratedGet", response);
                // An error is raised only when a factory is set and it returns an exception.
                // Otherwise every status code, including error codes, reaches the deserialization
                // below.
                if (exception != null) throw exception;
            }

            // Header names become dictionary keys. If the response holds two headers with the same
            // name, ToDictionary throws an ArgumentException instead of returning.
            return new ApiResponse<DelegateNameplateGenerated>(_statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DelegateNameplateGenerated) Configuration.ApiClient.Deserialize(response, typeof(DelegateNameplateGenerated)));
            
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>DelegateNameplateGenerated</returns>
        public async System.Threading.Tasks.Task<DelegateNameplateGenerated> ApiV2NotificationEventsMeetingDelegatenameplategeneratedGetAsync()
        {
            // Awaits the full response and keeps only the deserialized data, so status and headers
            // are discarded. Failures surface as exceptions from the awaited call.
            ApiResponse<DelegateNameplateGenerated> localVarResponse = await ApiV2NotificationEventsMeetingDelegatenameplategeneratedGetAsyncWithHttpInfo();
            // This can be null when the body did not deserialize to the expected type and no
            // factory raised an error.
            return localVarResponse.Data;

        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (DelegateNameplateGenerated)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DelegateNameplateGenerated>> ApiV2NotificationEventsMeetingDelegatenameplategeneratedGetAsyncWithHttpInfo()
        {
            // request path
            var _path = "/api/v2/notification/events/meeting/delegatenameplategenerated";

            // path parameters
            // query parameters
            var _queryParams = new Dictionary<string, string>();
            // No query parameters are sent, so the service receives no client state or time span
            // from this call.
            var _queryParamCollections = new List<KeyValuePair<string, string> >();
            // header parameters
            var _headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            // form parameters
            var _formParams = new Dictionary<string, string>();
            // The form and file collections are empty and the body is null, so the request carries
            // no payload.
            var _fileParams = new Dictionary<string, FileParameter>();

            // http body (model) parameter
            Object _body = null;

            // no HTTP header content type
            string[] _httpHeaderContentTypes = new string[] {};
            // An empty content type list leaves the choice to the selector's own defaults.
            string _httpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(_httpHeaderContentTypes);

            // HTTP header 'Accept' (if needed)
            // no HTTP header accept
            string[] _httpHeaderAccepts = new string[] {};
            // The accepted types list is empty, so whether an Accept header is added depends only
            // on what the selector returns.
            string _httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(_httpHeaderAccepts);
            // Dictionary.Add throws if the default headers already carry "Accept", and this
            // happens before any request is made.
            if (_httpHeaderAccept != null)
                _headerParams.Add("Accept", _httpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(_path,
                Method.GET, _queryParamCollections, _body, _headerParams, _formParams, _fileParams, _queryParams, _httpHeaderContentType);

            // The status code is captured before the error check so it is available both to the
            // factory path and to the returned response.
            int _statusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                // This uses the same operation name as the synchronous variant, so one factory
                // handles both alike. A null result lets any status through.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsMeetingDelegatenameplategeneratedGet", response);
                // Without a factory, or when it returns null, error responses are not raised and
                // are deserialized as if they had succeeded.
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw here as well, after the
            // request has already completed.
            return new ApiResponse<DelegateNameplateGenerated>(_statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DelegateNameplateGenerated) Configuration.ApiClient.Deserialize(response, typeof(DelegateNameplateGenerated)));
            
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>DocumentAdded</returns>
        public DocumentAdded ApiV2NotificationEventsMeetingDocumentaddedGet()
        {
             // Status and headers are dropped, and only the deserialized model is returned.
             // Exceptions from the request or the factory propagate unchanged.
             ApiResponse<DocumentAdded> localVarResponse = ApiV2NotificationEventsMeetingDocumentaddedGetWithHttpInfo();
             // This can be null when deserialization yields nothing and no exception was raised.
             return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>DocumentAdded</returns>
        public ApiResponse< DocumentAdded > ApiV2NotificationEventsMeetingDocumentaddedGetWithHttpInfo()
        {
            // request path
            var _path = "/api/v2/notification/events/meeting/documentadded";

            // path parameters
            // query parameters
            var _queryParams = new Dictionary<string, string>();
            // No query parameters are added, so the endpoint is called without client state or a
            // time span.
            var _queryParamCollections = new List<KeyValuePair<string, string> >();
            // header parameters
            var _headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            // form parameters
            var _formParams = new Dictionary<string, string>();
            // The request is a GET without a body, so the form and file collections stay empty.
            var _fileParams = new Dictionary<string, FileParameter>();

            // http body (model) parameter
            Object _body = null;

            // no HTTP header content type
            string[] _httpHeaderContentTypes = new string[] {};
            // The selector receives an empty list, so any content type comes from its defaults.
            string _httpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(_httpHeaderContentTypes);

            // HTTP header 'Accept' (if needed)
            // no HTTP header accept
            string[] _httpHeaderAccepts = new string[] {};
            // The empty accept list means the Accept header depends only on the selector's result.
            string _httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(_httpHeaderAccepts);
            // Add throws if "Accept" is already among the copied default headers.
            if (_httpHeaderAccept != null)
                _headerParams.Add("Accept", _httpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(_path,
                Method.GET, _queryParamCollections, _body, _headerParams, _formParams, _fileParams, _queryParams, _httpHeaderContentType);

            // The status is kept as a raw integer and is not checked here. Checking it is left to
            // the exception factory.
            int _statusCode = (int) response.StatusCode;

            // Without a factory, non-success responses fall through to deserialization.
            if (ExceptionFactory != null)
            {
                // The operation name is shared with the async variant so one factory rule covers
                // both.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsMeetingDocumentaddedGet", response);
                // A null return means the response is accepted whatever its status.
                if (exception != null) throw exception;
            }

            // Repeated response header names make ToDictionary throw an ArgumentException.
            return new ApiResponse<DocumentAdded>(_statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DocumentAdded) Configuration.ApiClient.Deserialize(response, typeof(DocumentAdded)));
            
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>DocumentAdded</returns>
        public async System.Threading.Tasks.Task<DocumentAdded> ApiV2NotificationEventsMeetingDocumentaddedGetAsync()
        {
            // Only the data is returned, and the status and headers are discarded after the await.
            ApiResponse<DocumentAdded> localVarResponse = await ApiV2NotificationEventsMeetingDocumentaddedGetAsyncWithHttpInfo();
            // The result is null whenever deserialization produced nothing.
            return localVarResponse.Data;

        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (DocumentAdded)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DocumentAdded>> ApiV2NotificationEventsMeetingDocumentaddedGetAsyncWithHttpInfo()
        {
            // request path
            var _path = "/api/v2/notification/events/meeting/documentadded";

            // path parameters
            // query parameters
            var _queryParams = new Dictionary<string, string>();
            // No query parameters are sent with this request.
            var _queryParamCollections = new List<KeyValuePair<string, string> >();
            // header parameters
            var _headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            // form parameters
            var _formParams = new Dictionary<string, string>();
            // The collections are empty and the body is null for this GET.
            var _fileParams = new Dictionary<string, FileParameter>();

            // http body (model) parameter
            Object _body = null;

            // no HTTP header content type
            string[] _httpHeaderContentTypes = new string[] {};
            // An empty content type list defers to the selector's defaults.
            string _httpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(_httpHeaderContentTypes);

            // HTTP header 'Accept' (if needed)
            // no HTTP header accept
            string[] _httpHeaderAccepts = new string[] {};
            // An Accept header is added only if the selector returns non-null for an empty list.
            string _httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(_httpHeaderAccepts);
            // This throws if the default headers already define "Accept".
            if (_httpHeaderAccept != null)
                _headerParams.Add("Accept", _httpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(_path,
                Method.GET, _queryParamCollections, _body, _headerParams, _formParams, _fileParams, _queryParams, _httpHeaderContentType);

            // The raw integer status is passed through unchecked unless a factory rejects it.
            int _statusCode = (int) response.StatusCode;

            // With no factory set, error responses reach deserialization.
            if (ExceptionFactory != null)
            {
                // The operation name matches the synchronous variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsMeetingDocumentaddedGet", response);
                // A null result from the factory lets the response continue.
                if (exception != null) throw exception;
            }

            // Duplicate header names in the response cause ToDictionary to throw.
            return new ApiResponse<DocumentAdded>(_statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DocumentAdded) Configuration.ApiClient.Deserialize(response, typeof(DocumentAdded)));
            
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>DocumentsUpdated</returns>
        public DocumentsUpdated ApiV2NotificationEventsMeetingDocumentsupdatedGet()
        {
             // Status and headers are dropped, and only the model is returned.
             ApiResponse<DocumentsUpdated> localVarResponse = ApiV2NotificationEventsMeetingDocumentsupdatedGetWithHttpInfo();
             // The result is null if nothing was deserialized and no error was raised.
             return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>DocumentsUpdated</returns>
        public ApiResponse< DocumentsUpdated > ApiV2NotificationEventsMeetingDocumentsupdatedGetWithHttpInfo()
        {
            // request path
            var _path = "/api/v2/notification/events/meeting/documentsupdated";

            // path parameters
            // query parameters
            var _queryParams = new Dictionary<string, string>();
            // The request carries no query parameters.
            var _queryParamCollections = new List<KeyValuePair<string, string> >();
            // header parameters
            var _headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            // form parameters
            var _formParams = new Dictionary<string, string>();
            // The collections are empty and the body is null because no payload is sent.
            var _fileParams = new Dictionary<string, FileParameter>();

            // http body (model) parameter
            Object _body = null;

            // no HTTP header content type
            string[] _httpHeaderContentTypes = new string[] {};
            // The selector's defaults decide any content type.
            string _httpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(_httpHeaderContentTypes);

            // HTTP header 'Accept' (if needed)
            // no HTTP header accept
            string[] _httpHeaderAccepts = new string[] {};
            // The Accept header depends on the selector's result for an empty list.
            string _httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(_httpHeaderAccepts);
            // This throws if "Accept" was already copied from the default headers.
            if (_httpHeaderAccept != null)
                _headerParams.Add("Accept", _httpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(_path,
                Method.GET, _queryParamCollections, _body, _headerParams, _formParams, _fileParams, _queryParams, _httpHeaderContentType);

            // The status is not validated here.
            int _statusCode = (int) response.StatusCode;

            // Without a factory, error statuses are not turned into exceptions.
            if (ExceptionFactory != null)
            {
                // The name is shared with the async variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsMeetingDocumentsupdatedGet", response);
                // A null return accepts the response.
                if (exception != null) throw exception;
            }

            // Duplicate header names make ToDictionary throw.
            return new ApiResponse<DocumentsUpdated>(_statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DocumentsUpdated) Configuration.ApiClient.Deserialize(response, typeof(DocumentsUpdated)));
            
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>DocumentsUpdated</returns>
        public async System.Threading.Tasks.Task<DocumentsUpdated> ApiV2NotificationEventsMeetingDocumentsupdatedGetAsync()
        {
            // Only the data is kept after awaiting the full response.
            ApiResponse<DocumentsUpdated> localVarResponse = await ApiV2NotificationEventsMeetingDocumentsupdatedGetAsyncWithHttpInfo();
            // The result is null when deserialization produced nothing.
            return localVarResponse.Data;

        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (DocumentsUpdated)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DocumentsUpdated>> ApiV2NotificationEventsMeetingDocumentsupdatedGetAsyncWithHttpInfo()
        {
            // request path
            var _path = "/api/v2/notification/events/meeting/documentsupdated";

            // path parameters
            // query parameters
            var _queryParams = new Dictionary<string, string>();
            // No query parameters are sent.
            var _queryParamCollections = new List<KeyValuePair<string, string> >();
            // header parameters
            var _headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            // form parameters
            var _formParams = new Dictionary<string, string>();
            // Nothing is sent in the body or the form for this GET.
            var _fileParams = new Dictionary<string, FileParameter>();

            // http body (model) parameter
            Object _body = null;

            // no HTTP header content type
            string[] _httpHeaderContentTypes = new string[] {};
            // The content type comes from the selector's defaults only.
            string _httpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(_httpHeaderContentTypes);

            // HTTP header 'Accept' (if needed)
            // no HTTP header accept
            string[] _httpHeaderAccepts = new string[] {};
            // An Accept header is added only when the selector returns a value.
            string _httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(_httpHeaderAccepts);
            // This throws if the default headers already contain "Accept".
            if (_httpHeaderAccept != null)
                _headerParams.Add("Accept", _httpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(_path,
                Method.GET, _queryParamCollections, _body, _headerParams, _formParams, _fileParams, _queryParams, _httpHeaderContentType);

            // The status is passed on unchecked unless the factory rejects it.
            int _statusCode = (int) response.StatusCode;

            // If no factory is set, error responses are deserialized like successes.
            if (ExceptionFactory != null)
            {
                // The operation name is the same as in the synchronous call.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsMeetingDocumentsupdatedGet", response);
                // A null return lets any status through.
                if (exception != null) throw exception;
            }

            // Repeated header names cause an ArgumentException from ToDictionary.
            return new ApiResponse<DocumentsUpdated>(_statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DocumentsUpdated) Configuration.ApiClient.Deserialize(response, typeof(DocumentsUpdated)));
            
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>InstantTimerEvent</returns>
        public InstantTimerEvent ApiV2NotificationEventsMeetingInstanttimereventGet()
        {
             // Only the model is returned, and status and headers are discarded.
             ApiResponse<InstantTimerEvent> localVarResponse = ApiV2NotificationEventsMeetingInstanttimereventGetWithHttpInfo();
             // The result can be null if deserialization yielded nothing.
             return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>InstantTimerEvent</returns>
        public ApiResponse< InstantTimerEvent > ApiV2NotificationEventsMeetingInstanttimereventGetWithHttpInfo()
        {
            // request path
            var _path = "/api/v2/notification/events/meeting/instanttimerevent";

            // path parameters
            // query parameters
            var _queryParams = new Dictionary<string, string>();
            // No client state or time span is sent as a query parameter.
            var _queryParamCollections = new List<KeyValuePair<string, string> >();
            // header parameters
            var _headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            // form parameters
            var _formParams = new Dictionary<string, string>();
            // The form, file and body parts stay empty for this GET.
            var _fileParams = new Dictionary<string, FileParameter>();

            // http body (model) parameter
            Object _body = null;

            // no HTTP header content type
            string[] _httpHeaderContentTypes = new string[] {};
            // An empty list leaves the content type to the selector.
            string _httpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(_httpHeaderContentTypes);

            // HTTP header 'Accept' (if needed)
            // no HTTP header accept
            string[] _httpHeaderAccepts = new string[] {};
            // Any Accept header comes solely from the selector's result.
            string _httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(_httpHeaderAccepts);
            // This throws on a duplicate "Accept" key from the default headers.
            if (_httpHeaderAccept != null)
                _headerParams.Add("Accept", _httpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(_path,
                Method.GET, _queryParamCollections, _body, _headerParams, _formParams, _fileParams, _queryParams, _httpHeaderContentType);

            // The raw status code is kept and not checked here.
            int _statusCode = (int) response.StatusCode;

            // Without a factory, no status is treated as an error.
            if (ExceptionFactory != null)
            {
                // The operation name is shared with the async variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsMeetingInstanttimereventGet", response);
                // A null factory result accepts the response.
                if (exception != null) throw exception;
            }

            // Duplicate response header names make this throw.
            return new ApiResponse<InstantTimerEvent>(_statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (InstantTimerEvent) Configuration.ApiClient.Deserialize(response, typeof(InstantTimerEvent)));
            
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>InstantTimerEvent</returns>
        public async System.Threading.Tasks.Task<InstantTimerEvent> ApiV2NotificationEventsMeetingInstanttimereventGetAsync()
        {
            // The data is returned after the await, and status and headers are dropped.
            ApiResponse<InstantTimerEvent> localVarResponse = await ApiV2NotificationEventsMeetingInstanttimereventGetAsyncWithHttpInfo();
            // The result is null when nothing was deserialized.
            return localVarResponse.Data;

        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (InstantTimerEvent)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<InstantTimerEvent>> ApiV2NotificationEventsMeetingInstanttimereventGetAsyncWithHttpInfo()
        {
            // request path
            var _path = "/api/v2/notification/events/meeting/instanttimerevent";

            // path parameters
            // query parameters
            var _queryParams = new Dictionary<string, string>();
            // No query parameters are added.
            var _queryParamCollections = new List<KeyValuePair<string, string> >();
            // header parameters
            var _headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            // form parameters
            var _formParams = new Dictionary<string, string>();
            // No payload is sent.
            var _fileParams = new Dictionary<string, FileParameter>();

            // http body (model) parameter
            Object _body = null;

            // no HTTP header content type
            string[] _httpHeaderContentTypes = new string[] {};
            // The content type comes from the selector's defaults.
            string _httpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(_httpHeaderContentTypes);

            // HTTP header 'Accept' (if needed)
            // no HTTP header accept
            string[] _httpHeaderAccepts = new string[] {};
            // Accept is set only if the selector returns non-null.
            string _httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(_httpHeaderAccepts);
            // This throws if "Accept" already exists among the default headers.
            if (_httpHeaderAccept != null)
                _headerParams.Add("Accept", _httpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(_path,
                Method.GET, _queryParamCollections, _body, _headerParams, _formParams, _fileParams, _queryParams, _httpHeaderContentType);

            // The status is not validated in this method.
            int _statusCode = (int) response.StatusCode;

            // Without a factory, error responses go on to deserialization.
            if (ExceptionFactory != null)
            {
                // The operation name matches the synchronous variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsMeetingInstanttimereventGet", response);
                // A null return lets the response through.
                if (exception != null) throw exception;
            }

            // Duplicate header names throw in ToDictionary.
            return new ApiResponse<InstantTimerEvent>(_statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (InstantTimerEvent) Configuration.ApiClient.Deserialize(response, typeof(InstantTimerEvent)));
            
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MeetingAgendaChanged</returns>
        public MeetingAgendaChanged ApiV2NotificationEventsMeetingMeetingagendachangedGet()
        {
             // Status and headers are dropped, and only the model is returned.
             ApiResponse<MeetingAgendaChanged> localVarResponse = ApiV2NotificationEventsMeetingMeetingagendachangedGetWithHttpInfo();
             // The result can be null without any exception being raised.
             return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MeetingAgendaChanged</returns>
        public ApiResponse< MeetingAgendaChanged > ApiV2NotificationEventsMeetingMeetingagendachangedGetWithHttpInfo()
        {
            // request path
            var _path = "/api/v2/notification/events/meeting/meetingagendachanged";

            // path parameters
            // query parameters
            var _queryParams = new Dictionary<string, string>();
            // The request carries no query parameters.
            var _queryParamCollections = new List<KeyValuePair<string, string> >();
            // header parameters
            var _headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            // form parameters
            var _formParams = new Dictionary<string, string>();
            // No body, form or file data is sent.
            var _fileParams = new Dictionary<string, FileParameter>();

            // http body (model) parameter
            Object _body = null;

            // no HTTP header content type
            string[] _httpHeaderContentTypes = new string[] {};
            // The selector's defaults decide the content type.
            string _httpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(_httpHeaderContentTypes);

            // HTTP header 'Accept' (if needed)
            // no HTTP header accept
            string[] _httpHeaderAccepts = new string[] {};
            // The Accept header depends on the selector's result.
            string _httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(_httpHeaderAccepts);
            // This throws if the default headers already define "Accept".
            if (_httpHeaderAccept != null)
                _headerParams.Add("Accept", _httpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(_path,
                Method.GET, _queryParamCollections, _body, _headerParams, _formParams, _fileParams, _queryParams, _httpHeaderContentType);

            // The status is kept unchecked.
            int _statusCode = (int) response.StatusCode;

            // With no factory set, no error is raised for any status.
            if (ExceptionFactory != null)
            {
                // The name is shared with the async variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsMeetingMeetingagendachangedGet", response);
                // A null result accepts the response.
                if (exception != null) throw exception;
            }

            // Duplicate header names make ToDictionary throw.
            return new ApiResponse<MeetingAgendaChanged>(_statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (MeetingAgendaChanged) Configuration.ApiClient.Deserialize(response, typeof(MeetingAgendaChanged)));
            
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MeetingAgendaChanged</returns>
        public async System.Threading.Tasks.Task<MeetingAgendaChanged> ApiV2NotificationEventsMeetingMeetingagendachangedGetAsync()
        {
            // Only the data survives the await, and status and headers are discarded.
            ApiResponse<MeetingAgendaChanged> localVarResponse = await ApiV2NotificationEventsMeetingMeetingagendachangedGetAsyncWithHttpInfo();
            // The result is null when deserialization produced nothing.
            return localVarResponse.Data;

        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (MeetingAgendaChanged)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<MeetingAgendaChanged>> ApiV2NotificationEventsMeetingMeetingagendachangedGetAsyncWithHttpInfo()
        {
            // request path
            var _path = "/api/v2/notification/events/meeting/meetingagendachanged";

            // path parameters
            // query parameters
            var _queryParams = new Dictionary<string, string>();
            // No query parameters are sent.
            var _queryParamCollections = new List<KeyValuePair<string, string> >();
            // header parameters
            var _headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            // form parameters
            var _formParams = new Dictionary<string, string>();
            // No payload is sent.
            var _fileParams = new Dictionary<string, FileParameter>();

            // http body (model) parameter
            Object _body = null;

            // no HTTP header content type
            string[] _httpHeaderContentTypes = new string[] {};
            // The content type is left to the selector's defaults.
            string _httpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(_httpHeaderContentTypes);

            // HTTP header 'Accept' (if needed)
            // no HTTP header accept
            string[] _httpHeaderAccepts = new string[] {};
            // Accept is added only for a non-null selector result.
            string _httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(_httpHeaderAccepts);
            // This throws if "Accept" came in with the default headers.
            if (_httpHeaderAccept != null)
                _headerParams.Add("Accept", _httpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(_path,
                Method.GET, _queryParamCollections, _body, _headerParams, _formParams, _fileParams, _queryParams, _httpHeaderContentType);

            // The status is passed through unchecked unless the factory objects.
            int _statusCode = (int) response.StatusCode;

            // Without a factory, error responses are deserialized as well.
            if (ExceptionFactory != null)
            {
                // The operation name matches the synchronous variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsMeetingMeetingagendachangedGet", response);
                // A null return accepts the response.
                if (exception != null) throw exception;
            }

            // Repeated header names cause ToDictionary to throw.
            return new ApiResponse<MeetingAgendaChanged>(_statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (MeetingAgendaChanged) Configuration.ApiClient.Deserialize(response, typeof(MeetingAgendaChanged)));
            
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MeetingStateChanged</returns>
        public MeetingStateChanged ApiV2NotificationEventsMeetingMeetingstatechangedGet()
        {
             // Only the model is returned, and status and headers are dropped.
             ApiResponse<MeetingStateChanged> localVarResponse = ApiV2NotificationEventsMeetingMeetingstatechangedGetWithHttpInfo();
             // The result can be null if nothing was deserialized.
             return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MeetingStateChanged</returns>
        public ApiResponse< MeetingStateChanged > ApiV2NotificationEventsMeetingMeetingstatechangedGetWithHttpInfo()
        {
            // request path
            var _path = "/api/v2/notification/events/meeting/meetingstatechanged";

            // path parameters
            // query parameters
            var _queryParams = new Dictionary<string, string>();
            // No query parameters are sent.
            var _queryParamCollections = new List<KeyValuePair<string, string> >();
            // header parameters
            var _headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            // form parameters
            var _formParams = new Dictionary<string, string>();
            // No payload is sent with this GET.
            var _fileParams = new Dictionary<string, FileParameter>();

            // http body (model) parameter
            Object _body = null;

            // no HTTP header content type
            string[] _httpHeaderContentTypes = new string[] {};
            // The content type comes from the selector's defaults.
            string _httpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(_httpHeaderContentTypes);

            // HTTP header 'Accept' (if needed)
            // no HTTP header accept
            string[] _httpHeaderAccepts = new string[] {};
            // The Accept header depends on the selector's result.
            string _httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(_httpHeaderAccepts);
            // This throws if "Accept" is already among the default headers.
            if (_httpHeaderAccept != null)
                _headerParams.Add("Accept", _httpHeaderAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(_path,
                Method.GET, _queryParamCollections, _body, _headerParams, _formParams, _fileParams, _queryParams, _httpHeaderContentType);

            // The status is not checked here.
            int _statusCode = (int) response.StatusCode;

            // Without a factory, error statuses are not raised.
            if (ExceptionFactory != null)
            {
                // The name is shared with the async variant.
                Exception exception = ExceptionFactory("ApiV2NotificationEventsMeetingMeetingstatechangedGet", response);
                // A null return lets the response through.
                if (exception != null) throw exception;
            }

            // Duplicate header names make ToDictionary throw.
            return new ApiResponse<MeetingStateChanged>(_statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (MeetingStateChanged) Configuration.ApiClient.Deserialize(response, typeof(MeetingStateChanged)));
            
        }

        /// <summary>
        /// Retrieves a list of meeting notification events, which have occurred since a specified
        /// point in time. A point in time must be specified either by providing the state of the
        /// client (meeting id, event index and specific time), or if not by specifying a specific
        /// time difference at any earlier point in time relative to now (e.g. 3 minutes ago).
        /// </summary>
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MeetingStateChanged</returns>
        public async System.Threading.Tasks.Task<MeetingStateChanged> ApiV2NotificationEventsMeetingMeetingstatechangedGetAsync()
        {
            // The data is returned after the await, and status and headers are discarded.
            ApiResponse<MeetingStateChanged> localVarResponse = await ApiV2NotificationEventsMeetingMeetingstatechangedGetAsyncWithHttpInfo();
            // The result is null when deserialization yields nothing.
            return localVarResponse.Data;

        }
    }
}
