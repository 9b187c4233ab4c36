/*
 * Splits a legacy request URL into a Model name, a Method name and a dictionary of query values,
 * which the filters and handlers then test. It can also extract a GUID that follows an encoded
 * "id=" in a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace CoCon.Legacy.LegacyApiHandler
{
    public class LegacyApiRequest
    {
        const string PATTERN_OF_LEGACY_API = "CoCon/(?<Model>\\w+)(/(?<Method>\\w+))?/?";
        const string PATTERN_GUID = @"id%3D(?<Guid>[0-9a-f]{8}(-[0-9a-f]{4}){3}-[0-9a-f]{12})";

        /// <summary>
        /// 對應的 Request Message
        /// </summary>
        /// <value>The request message.</value>
        public HttpRequestMessage RequestMessage { get; private set; }

        /// <summary>
        /// Model 名
        /// </summary>
        /// <value>The name of the model.</value>
        public string Model { get; private set; }

        /// <summary>
        /// Method
        /// </summary>
        /// <value>The method.</value>
        public string Method { get; private set; }

        /// <summary>
        /// Query Value Values
        /// </summary>
        /// <value>The query name values.</value>
        public Dictionary<string, string> QueryNameValues { get; private set; }

        public bool QueryContains(string key)
        {
            return QueryNameValues.ContainsKey(key);
        }

        public static LegacyApiRequest ParseLegacyApi(HttpRequestMessage httpRequest)
        {
            var legacyApiRequest = new LegacyApiRequest()
            {
                RequestMessage = httpRequest,
            };

            var regex = new Regex(PATTERN_OF_LEGACY_API);
            var match = regex.Match(httpRequest.RequestUri.AbsoluteUri);

            // The pattern is case-sensitive on "CoCon/"; with no match, Model, Method and
            // QueryNameValues all stay null.
            if (match.Success)
            {
                legacyApiRequest.Model = match.Groups["Model"].Value;
                legacyApiRequest.Method = match.Groups["Method"].Value;

                // A query key that appears twice makes ToDictionary throw, and keys are later
                // compared case-sensitively.
                legacyApiRequest.QueryNameValues = httpRequest.GetQueryNameValuePairs().ToDictionary((queryParam) => queryParam.Key, (queryParam) => queryParam.Value);
            }

            return legacyApiRequest;
        }

        /// <summary>
        /// Finds "id%3D" followed by a GUID, ignoring case, and returns that GUID, or Guid.Empty
        /// when none is present.
        /// </summary>
        public static Guid ParseGuid(string restApi)
        {
            var regex = new Regex(PATTERN_GUID, RegexOptions.IgnoreCase);
            var match = regex.Match(restApi);

            if (match.Success)
            {
                return Guid.Parse(match.Groups["Guid"].Value);
            }

            return Guid.Empty;
        }
    }
}
