/*
 * Accepts a request when the first path segment after "CoCon/" names one of the listed modules. A
 * request is refused anyway if its URL contains the name of any API returned by
 * GetForwardToCoconAPIs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using static CoCon.Legacy.ApiForwardToCoconHelper;

namespace CoCon.Legacy.LegacyApiHandler
{
    public class PlixusCoreRouterFilter : IRouterFilter
    {
        private static readonly string[] ErsModules = { "Room", "Microphone", "Audio", "Interpretation", "Logging", "Wireless", "ButtonLED_Event" , "Intercom" };

        private List<ApiForwardToCocon> _forWardCoconApiNames;

        public PlixusCoreRouterFilter() {
            _forWardCoconApiNames = GetForwardToCoconAPIs();
        }

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return IsApiForwardToERSService(legacyApiRequest.RequestMessage);
        }

        private bool IsApiForwardToERSService(HttpRequestMessage request)
        {
            // For example, ".../CoCon/Microphone/SetState?x=1" splits into "Microphone" and
            // "SetState?x=1", so the module is "microphone", which is then compared
            // case-insensitively against the list.
            var forwardToIpMgr = Regex.Split(Regex.Split(request.RequestUri.AbsoluteUri, "CoCon/")[1], "/");
            var module = forwardToIpMgr.Length > 0 ? forwardToIpMgr[0].ToLower() : request.RequestUri.AbsoluteUri;

            // The exclusion is a case-sensitive substring test on the whole URL, and it wins over
            // a module match.
            if (_forWardCoconApiNames.Any(t => request.RequestUri.AbsoluteUri.Contains(t.Name)))
            {
                return false;
            }
            return ErsModules.Any(m => module.Equals(m.ToLower()));
        }
    }
}
