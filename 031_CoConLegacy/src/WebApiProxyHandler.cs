/*
 * Message handler that answers each request reaching it through three routers in a fixed order:
 * RouterToCoConCore, then RouterToPlixusCore, then RouterToCoConLegacy. The first response marked
 * handled is returned. The legacy router's response is returned whether handled or not, so it can
 * be that router's 404. The request URI and each response body are traced through the log.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Legacy.LegacyApiRouter;
using Common.Logging;

namespace CoCon.Legacy
{
  public class WebApiProxyHandler : DelegatingHandler
  {
    private readonly RouterToCoConCore _routerToCoConCore;
    private readonly RouterToPlixusCore _routerToPlixusCore;
    private readonly RouterToCoConLegacy _routerToCoConLegacy;
    private readonly ILog _log;

    public WebApiProxyHandler(RouterToCoConCore routerToCoConCore, RouterToPlixusCore routerToPlixusCore, RouterToCoConLegacy routerToCoConLegacy, ILog log)
    {
      _routerToCoConCore = routerToCoConCore;
      _routerToPlixusCore = routerToPlixusCore;
      _routerToCoConLegacy = routerToCoConLegacy;
      _log = log;
    }

    /// <summary>
    /// base.SendAsync is never called, so any inner handler in the pipeline is bypassed.
    /// </summary>
    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
      // The URI is URL-decoded only for the log line; routing uses the request unchanged.
      LogMessage("<-- " + HttpUtility.UrlDecode(request.RequestUri.AbsoluteUri));

      var response = await _routerToCoConCore.HandleHttpRequest(request, cancellationToken);

      if (response.IsHandled)
      {
        LogMessage("--> " + await response.ResponseMessage.Content.ReadAsStringAsync());
        return response.ResponseMessage;
      }

      response = await _routerToPlixusCore.HandleHttpRequest(request, cancellationToken);

      if (response.IsHandled)
      {
        LogMessage("--> " + await response.ResponseMessage.Content.ReadAsStringAsync());
        return response.ResponseMessage;
      }

      response = await _routerToCoConLegacy.HandleHttpRequest(request, cancellationToken);

      LogMessage("--> " + await response.ResponseMessage.Content.ReadAsStringAsync());
      return response.ResponseMessage;
    }

    private void LogMessage(string message)
    {
      _log.Trace(message);
    }
  }
}
