using System;
using System.Collections.Generic;
using RestSharp;

namespace CoConServiceApiClient.Client
{
    /// <summary>
    /// Turns the response of the named operation into the exception to throw, or null to accept
    /// it.
    /// </summary>
    public delegate Exception ExceptionFactory(string methodName, IRestResponse response);

    /// <summary>
    /// The client of the room service and the headers sent with every request. API classes made
    /// without one use Default.
    /// </summary>
    public class Configuration
    {
        public static Configuration Default = new Configuration();

        /// <summary>
        /// A status of 400 or above, or no response at all, throws an ApiException.
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            int status = (int)response.StatusCode;
            if (status >= 400)
                return new ApiException(status, $"Error calling {methodName}: {response.Content}", response.Content);
            if (status == 0)
                return new ApiException(status, $"Error calling {methodName}: {response.ErrorMessage}", response.ErrorMessage);
            return null;
        };

        public Configuration(ApiClient apiClient = null)
        {
            ApiClient = apiClient ?? new ApiClient();
        }

        public ApiClient ApiClient { get; set; }

        public Dictionary<string, string> DefaultHeader { get; set; } = new Dictionary<string, string>();
    }
}
