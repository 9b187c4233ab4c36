using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace CoCon.Legacy
{
    /// <summary>
    /// Client of one model of the legacy server's HTTP API on this machine
    /// (http://localhost:8891/CoCon/{Model}/...), whose answers are JSON objects, sent as JSON text.
    /// </summary>
    public abstract class LegacyRestModule
    {
        private const string Url = "http://localhost:8891/CoCon";
        private readonly string _model;
        private readonly HttpClient _client = new HttpClient();

        protected LegacyRestModule(string model)
        {
            _model = model;
        }

        /// <summary>
        /// Opens an API session and returns its id; a refused connect throws.
        /// </summary>
        protected string Connect()
        {
            var data = Get($"{Url}/Connect");
            if (data["Connect"]?.Value<bool>() != true)
                throw new InvalidOperationException("The legacy server refused the API connection");
            return data["id"].ToString();
        }

        /// <summary>
        /// GET {Model}[/{method}]/{parameters}: a 408 (a long poll that saw nothing) throws a
        /// TimeoutException, any other failure an HttpRequestException.
        /// </summary>
        protected JObject Request(string parameters, string method)
        {
            return Get(string.Join("/", new[] { Url, _model, method, parameters }.Where(s => !string.IsNullOrEmpty(s))));
        }

        private JObject Get(string url)
        {
            using (var response = _client.GetAsync(url).GetAwaiter().GetResult())
            {
                if (response.StatusCode == HttpStatusCode.RequestTimeout)
                    throw new TimeoutException(url);
                response.EnsureSuccessStatusCode();
                var body = JToken.Parse(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
                return body.Type == JTokenType.String ? JObject.Parse((string)body) : (JObject)body;
            }
        }
    }
}
