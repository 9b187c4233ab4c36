/*
 * Accepts every request unconditionally, so any check against it always passes.
 */
using System.Net.Http;

namespace CoCon.Legacy.LegacyApiHandler
{
    public class LegacyCoConRouterFilter : IRouterFilter
    {
        public LegacyCoConRouterFilter()
        {
        }

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return true;
        }
    }
}
