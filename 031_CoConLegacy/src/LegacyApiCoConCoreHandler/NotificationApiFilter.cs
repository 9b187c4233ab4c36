/*
 * Recognises requests whose Model is "Notification", compared ignoring case under the invariant
 * culture; any other Model, including null, gives false.
 */
using System;
using CoCon.Legacy.LegacyApiHandler;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class NotificationApiFilter : IRouterFilter
    {

        private const string MODEL_NAME = "Notification";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return MODEL_NAME.Equals(legacyApiRequest.Model, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
