/*
 * Routing check that accepts a legacy request whose Model is Subscribe or Unsubscribe in any
 * letter case; the Method is not examined.
 */
using CoCon.Legacy.LegacyApiHandler;
using System.Linq;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class SubscribeApiFilter : IRouterFilter
    {
        private readonly string[] _models = { "Subscribe", "Unsubscribe" };
        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return _models.Any(x => x.ToLower().Equals(legacyApiRequest.Model.ToLower()));
        }
    }
}
