/*
 * Routing predicate that claims legacy requests whose model is "Video" and whose method is
 * "DeleteVideoInputGroup". Both are compared case-insensitively with the invariant culture, so any
 * mix of letter case matches.
 */
using System;
using CoCon.Legacy.LegacyApiHandler;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
    public class VideoApiDeleteVideoInputGroupFilter : IRouterFilter
    {
        private static readonly string Model = "Video";
        private static readonly string Method = "DeleteVideoInputGroup";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return Model.Equals(legacyApiRequest.Model, StringComparison.InvariantCultureIgnoreCase)
                        && Method.Equals(legacyApiRequest.Method, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
