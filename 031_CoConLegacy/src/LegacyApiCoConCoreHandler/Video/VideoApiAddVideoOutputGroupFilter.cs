/*
 * Route filter that claims legacy requests whose Model is "Video" and Method is
 * "AddVideoOutputGroup", both compared case-insensitively.
 */
using System;
using CoCon.Legacy.LegacyApiHandler;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
    public class VideoApiAddVideoOutputGroupFilter : IRouterFilter
    {
        private static readonly string Model = "Video";
        private static readonly string Method = "AddVideoOutputGroup";

        /// <summary>
        /// Returns false for any other model or method, so the request is left to other routes.
        /// </summary>
        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return Model.Equals(legacyApiRequest.Model, StringComparison.InvariantCultureIgnoreCase) &&
                   Method.Equals(legacyApiRequest.Method, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
