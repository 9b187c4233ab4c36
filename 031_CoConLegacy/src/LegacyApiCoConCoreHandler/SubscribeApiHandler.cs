/*
 * Fans a client's subscribe request out to the legacy CoCon router, the Plixus core router, or
 * both, chosen by the request's Model query value. The client GUID in the Id query value must be
 * registered in ApiClientAggregate. For each back end, that GUID is replaced in the URI by the id
 * that back end issued at connect time. Models found in neither module list get 404. When both
 * back ends are called, one merged response is returned.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using CoCon.Legacy.ApiModels;
using CoCon.Legacy.LegacyApiHandler;
using Newtonsoft.Json;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class SubscribeApiHandler : ILegacyApiHandler
    {
        private readonly ApiClientAggregate _apiClientAggregate;
        private readonly PlixusCoreRouterHandler _plixusCoreHandler;
        private readonly LegacyCoConRouterHandler _legacyCoConHandler;

        /// <summary>
        /// Room, Microphone and Logging appear in both lists, so subscribing to them calls both
        /// back ends.
        /// </summary>
        private readonly string[] _legacyModules = { "Room", "Microphone", "MeetingAgenda", "Voting", "Timer", "Delegate",
            "Logging", "Interactive", "External", "VU", "CoconInternal"};

        private readonly string[] _ersModules = { "Room", "Microphone", "Audio", "Interpretation", "Logging", "Wireless", "ButtonLED_Event", "Intercom" };

        private bool IsLegacyModule(string module)
        {
            // Comparison lowercases both sides, so "room" and "ROOM" both match.
            return _legacyModules.Any(x => x.ToLower().Equals(module.ToLower()));
        }

        private bool IsErsModule(string module)
        {
            return _ersModules.Any(x => x.ToLower().Equals(module.ToLower()));
        }

        public SubscribeApiHandler(PlixusCoreRouterHandler plixusHandler, LegacyCoConRouterHandler legacyHandler, ApiClientAggregate apiClientAggregate)
        {
            _apiClientAggregate = apiClientAggregate;
            _plixusCoreHandler = plixusHandler;
            _legacyCoConHandler = legacyHandler;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // An Id that is missing or not a GUID, or a GUID not registered, gets 404.
            var parameterId = request.RequestUri.ParseQueryString()["Id"];
            
            if (!System.Guid.TryParse(parameterId, out var guid))
            {
                return new LegacyApiResponse(request.CreateResponse(HttpStatusCode.NotFound));
            }

            if (!_apiClientAggregate.IsClientContained(guid))
            {
                return new LegacyApiResponse(request.CreateResponse(HttpStatusCode.NotFound));
            }

            var apiClient = _apiClientAggregate.GetApiClient(guid);

            var legacyApiRequest = LegacyApiRequest.ParseLegacyApi(request);
            if (legacyApiRequest == null)
            {
                return new LegacyApiResponse(request.CreateResponse(HttpStatusCode.InternalServerError));
            }
            // Model is read straight from the dictionary here, so the QueryContains checks below
            // always see it present.
            if (IsLegacyModule(legacyApiRequest.QueryNameValues["Model"]) == false
                && IsErsModule(legacyApiRequest.QueryNameValues["Model"]) == false)
            {
                return new LegacyApiResponse(request.CreateResponse(HttpStatusCode.NotFound));
            }

            // Legacy 與 ERS 的 Subscribe 方式不同，路由給不同 Module 處理
            LegacyApiResponse result = null;
            if (legacyApiRequest.QueryContains("Model") && IsLegacyModule(legacyApiRequest.QueryNameValues["Model"]))
            {
                // To Legacy
                var requestToLegacy = new HttpRequestMessage(HttpMethod.Get,
                    Regex.Replace(request.RequestUri.AbsoluteUri, Regex.Escape(guid.ToString()), apiClient.GuidToCoConLegacy.ToString(), RegexOptions.IgnoreCase));
                // The forwarded request is a new GET built only from the rewritten URI. The
                // caller's GUID is replaced case-insensitively wherever it appears in the URI, and
                // the original method, headers and content are not copied.
                var responseOfLegacy = await _legacyCoConHandler.HandleHttpRequest(requestToLegacy, cancellationToken);
                result = responseOfLegacy;
            }
            // When both lists match, this block runs last; a legacy failure is kept unless the
            // Plixus response is also a failure.
            if (legacyApiRequest.QueryContains("Model") && IsErsModule(legacyApiRequest.QueryNameValues["Model"]))
            {
                // To Plixus
                var requestToPlixus = new HttpRequestMessage(HttpMethod.Get,
                    Regex.Replace(request.RequestUri.AbsoluteUri, Regex.Escape(guid.ToString()), apiClient.GuidToPlixusCore.ToString(), RegexOptions.IgnoreCase));
                var responseOfPlixus = await _plixusCoreHandler.HandleHttpRequest(requestToPlixus, cancellationToken);
                // A Plixus failure always wins. For example, Model=Logging with legacy 200 and
                // Plixus 404 returns the 404.
                if (responseOfPlixus.ResponseMessage.StatusCode != HttpStatusCode.OK)
                {
                    result = responseOfPlixus;
                }
                else if (result == null || result.ResponseMessage.StatusCode == HttpStatusCode.OK)
                {
                    result = responseOfPlixus;
                }
            }

            return result;
        }
    }
}
