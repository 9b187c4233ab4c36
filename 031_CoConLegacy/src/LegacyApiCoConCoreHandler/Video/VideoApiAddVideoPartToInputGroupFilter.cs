/*
 * Routing predicate that claims legacy requests whose model is "Video" and whose method is
 * "AddVideoPartToInputGroup". Both are compared case-insensitively with the invariant culture, so
 * "video" and "addvideoparttoinputgroup" also match.
 */
using CoCon.Legacy.LegacyApiHandler;
using System;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
    public class VideoApiAddVideoPartToInputGroupFilter : IRouterFilter
    {
        private static readonly string Model = "Video";
        private static readonly string Method = "AddVideoPartToInputGroup";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return Model.Equals(legacyApiRequest.Model, StringComparison.InvariantCultureIgnoreCase)
                        && Method.Equals(legacyApiRequest.Method, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
