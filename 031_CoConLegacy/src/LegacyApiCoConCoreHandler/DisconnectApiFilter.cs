/*
 * Recognises requests whose Model is "Disconnect", compared ignoring case under the invariant
 * culture; any other Model, including null, gives false.
 */
using System;
using CoCon.Legacy.LegacyApiHandler;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    /// <summary>
    /// 貼給中控用的 Filter
    /// </summary>
    public class DisconnectApiFilter : IRouterFilter
    {
        private const string MODEL_NAME = "Disconnect";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return MODEL_NAME.Equals(legacyApiRequest.Model, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
