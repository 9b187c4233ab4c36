/*
 * Routing check that accepts a legacy request only when its Model is ButtonLED_Event and its
 * Method is SetMicLED, both compared ignoring case.
 */
using CoCon.Legacy.LegacyApiHandler;
using System;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class SetMicLedApiFilter : IRouterFilter
    {
        private static readonly string Model = "ButtonLED_Event";
        private static readonly string Method = "SetMicLED";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return Model.Equals(legacyApiRequest.Model, StringComparison.InvariantCultureIgnoreCase)
                   && Method.Equals(legacyApiRequest.Method, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
