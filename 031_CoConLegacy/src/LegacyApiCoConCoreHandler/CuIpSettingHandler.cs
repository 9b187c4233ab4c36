/*
 * Records the address from a request's "IpAddress" query value under the "UniCos_IP" setting,
 * which PlixusCoreRouterHandler reads as its target host. It then passes the same request on to
 * the LegacyCoConRouterHandler and returns that handler's response.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
// for CoCon legacy.
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Framework.Legacy;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class CuIpSettingHandler : ILegacyApiHandler
    {
        private LegacyCoConRouterHandler _legacyCoConHandler;
        private ISettingsProvider _settingsProvider;

        public CuIpSettingHandler(PlixusCoreRouterHandler plixusHandler, LegacyCoConRouterHandler legacyHandler, ApiClientAggregate apiClientAggregate, ISettingsProvider settingsProvider)
        {
            _legacyCoConHandler = legacyHandler;
            _settingsProvider = settingsProvider;
        }

        public Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var legacyApiRequest = LegacyApiRequest.ParseLegacyApi(request);
            // The key test is case-sensitive, because ParseLegacyApi builds the dictionary with
            // the default comparer. Without the key, no setting changes, but the request is still
            // forwarded.
            if (legacyApiRequest.QueryNameValues.ContainsKey("IpAddress"))
            {
                string ip = legacyApiRequest.QueryNameValues["IpAddress"];
                _settingsProvider.SetSetting("UniCos_IP", ip);
            }
            return _legacyCoConHandler.HandleHttpRequest(request, cancellationToken);
        }
    }
}
