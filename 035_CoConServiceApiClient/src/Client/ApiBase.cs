/*
 * Turns a short description of an operation (name, HTTP method, path template, body, path values)
 * into an ApiClient request and an ApiResponse. Call and CallAsync differ only in how they invoke
 * the client; both build the same headers and placeholder map, then share Response, which lets the
 * ExceptionFactory throw before the body is deserialized into T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RestSharp;

namespace CoConServiceApiClient.Client
{
    /// <summary>
    /// The steps every operation of the API classes takes, as NotificationApi spells them out:
    /// the request with its path values and JSON body, the ExceptionFactory check under the
    /// operation's name, then the status, headers and body of the response.
    /// </summary>
    public abstract class ApiBase : IApiAccessor
    {
        /// <summary>
        /// Captures the name inside braces, e.g. "id" from /layouts/{id}/back.
        /// </summary>
        private static readonly Regex PathParameter = new Regex(@"\{(\w+)\}");

        protected ApiBase(Configuration configuration)
        {
            Configuration = configuration ?? Configuration.Default;
            // Copied once here, so a later change to the Configuration's default factory does not
            // reach this instance.
            ExceptionFactory = Configuration.DefaultExceptionFactory;
        }

        public Configuration Configuration { get; set; }

        public ExceptionFactory ExceptionFactory { get; set; }

        /// <summary>
        /// pathValues fill the path's {placeholders} in order.
        /// </summary>
        protected ApiResponse<T> Call<T>(string operation, Method method, string path, object body, params object[] pathValues)
        {
            // No query, form or file parameters are ever passed; query values travel as
            // placeholders in the path, and the content type resolves to application/json.
            var response = (IRestResponse)Configuration.ApiClient.CallApi(path, method, new List<KeyValuePair<string, string>>(), body,
                Headers(), new Dictionary<string, string>(), new Dictionary<string, FileParameter>(), PathParams(path, pathValues),
                Configuration.ApiClient.SelectHeaderContentType(new[] { "application/json" }));
            return Response<T>(operation, response);
        }

        protected async Task<ApiResponse<T>> CallAsync<T>(string operation, Method method, string path, object body, params object[] pathValues)
        {
            var response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path, method, new List<KeyValuePair<string, string>>(), body,
                Headers(), new Dictionary<string, string>(), new Dictionary<string, FileParameter>(), PathParams(path, pathValues),
                Configuration.ApiClient.SelectHeaderContentType(new[] { "application/json" }));
            return Response<T>(operation, response);
        }

        private Dictionary<string, string> Headers()
        {
            // Copies DefaultHeader so adding Accept leaves the shared configuration untouched.
            return new Dictionary<string, string>(Configuration.DefaultHeader) { { "Accept", "application/json" } };
        }

        private static Dictionary<string, string> PathParams(string path, object[] pathValues)
        {
            // Pairs the i-th placeholder with pathValues[i], so there must be at least as many
            // values as placeholders; e.g. "/layouts/{id}" with "42" gives {id: "42"}.
            return PathParameter.Matches(path).Cast<Match>().Select((m, i) => new { m.Groups[1].Value, i })
                .ToDictionary(p => p.Value, p => Convert.ToString(pathValues[p.i]));
        }

        private ApiResponse<T> Response<T>(string operation, IRestResponse response)
        {
            // A null factory disables the check.
            var exception = ExceptionFactory?.Invoke(operation, response);
            if (exception != null) throw exception;

            return new ApiResponse<T>((int)response.StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (T)Configuration.ApiClient.Deserialize(response, typeof(T)));
        }
    }
}
