/*
 * Registers a new API client only after both back ends, the legacy CoCon router and the Plixus
 * core router, accept the same connect request. The request first passes a cap on the number of
 * registered clients, then goes to the legacy handler and then to the Plixus handler. Each back
 * end's response must be HTTP 200 with a body whose Connect flag is true. Otherwise that back
 * end's response is returned unchanged and later steps are skipped. On success, a fresh GUID is
 * stored in the shared ApiClientAggregate together with both back-end ids, and that GUID is
 * returned to the caller.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CoCon.Framework.Legacy;
using CoCon.Legacy.ApiModels;
using CoCon.Legacy.HttpRequestExtensions;
using CoCon.Legacy.LegacyApiHandler;
using Newtonsoft.Json;
using Common.Logging;
using CoCon.Framework;
using Configuration;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class ConnectApiHandler : ILegacyApiHandler
    {
        private readonly ApiClientAggregate _apiClientAggregate;
        private readonly PlixusCoreRouterHandler _plixusCoreHandler;
        private readonly LegacyCoConRouterHandler _legacyCoConHandler;
        private readonly ISettingsProvider _settingsProvider;
        private readonly IConfigurationProvider _configurationProvider; 
        private readonly ILog _log;

        public ConnectApiHandler(PlixusCoreRouterHandler plixusHandler, LegacyCoConRouterHandler legacyHandler, ApiClientAggregate apiClientAggregate,
            ISettingsProvider settingsProvider, IConfigurationProvider configurationProvider, ILog log)
        {
            _apiClientAggregate = apiClientAggregate;
            _plixusCoreHandler = plixusHandler;
            _legacyCoConHandler = legacyHandler;
            _settingsProvider = settingsProvider;
            _configurationProvider = configurationProvider;
            _log = log;
        }

        /// <summary>
        /// Reads the body through ReadAsAsync&lt;string&gt; and then parses that text again with
        /// Json.NET, so the body must carry the ConnectResponse JSON inside a string.
        /// </summary>
        private async Task<ConnectResponse> ParseResponseContent(HttpResponseMessage responseMessage)
        {
            var connectResponseContent = await responseMessage.Content.ReadAsAsync<string>();
            return JsonConvert.DeserializeObject<ConnectResponse>(connectResponseContent);
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The count is checked before any back end is contacted. With APIClientsLimitation set
            // to 5 and five clients registered, a sixth connect gets 403 with body "-1".
            var apiClientsLimitation = _configurationProvider.GetAppSetting("APIClientsLimitation").AsInt32();
            if (_apiClientAggregate.GetApiClients().Count >= apiClientsLimitation)
            {
                _log.Warn("The connected API clients is reached the maximum limit");
                var response = await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.Forbidden, "-1");
                return response;
            }
           
            var responseOfLegacy = await _legacyCoConHandler.HandleHttpRequest(request, cancellationToken);
            if (responseOfLegacy.ResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                return responseOfLegacy;
            }
            // A Connect value other than true counts as a refusal, just like a non-200 status.
            var connectOfLegacy = await ParseResponseContent(responseOfLegacy.ResponseMessage);
            if (connectOfLegacy.Connect != true)
            {
                return responseOfLegacy;
            }
            // The Plixus call gets a cloned request message, not the one already handed to the
            // legacy handler.
            var requestToPlixus = request.Clone();
            var responseOfPlixus = await _plixusCoreHandler.HandleHttpRequest(requestToPlixus, cancellationToken);
            if (responseOfPlixus.ResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                return responseOfPlixus;
            }
            var connectOfPlixus = await ParseResponseContent(responseOfPlixus.ResponseMessage);
            if (connectOfPlixus.Connect != true)
            {
                return responseOfPlixus;
            }

            // This GUID is the only id the caller sees. The ApiClient maps it to the legacy id and
            // the Plixus id that later subscribe and notification requests are rewritten to.
            var idOfClient = Guid.NewGuid();
            _apiClientAggregate.AddApiClient(new ApiClient(idOfClient, connectOfLegacy.id, connectOfPlixus.id, _settingsProvider, _log));
            _log.Info($"API client {idOfClient} connected...");

            var connectResponse = new ConnectResponse
            {
                Connect = true,
                id = idOfClient
            };
            return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, JsonConvert.SerializeObject(connectResponse));
        }
    }
}
