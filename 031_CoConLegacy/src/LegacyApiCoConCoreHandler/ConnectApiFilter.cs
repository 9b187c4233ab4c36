/*
 * Recognises requests whose Model is "Connect", compared ignoring case under the invariant
 * culture; any other Model, including null, gives false.
 */
using System;
using CoCon.Legacy.LegacyApiHandler;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class ConnectApiFilter : IRouterFilter
    {
        private const string MODEL_NAME = "Connect";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return MODEL_NAME.Equals(legacyApiRequest.Model, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
