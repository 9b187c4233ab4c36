/*
 * Sends a legacy request to the detailed current video configuration when its Model is Video and
 * its Method is GetCurrentVideoConfigurationInDetails.
 */
namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
    using System;
    using CoCon.Legacy.LegacyApiHandler;

    public class VideoApiGetCurrentVideoConfigurationInDetailsFilter : IRouterFilter
    {
        private static readonly string Model = "Video";
        private static readonly string Method = "GetCurrentVideoConfigurationInDetails";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            // Both names must match, and case is ignored in each comparison.
            return Model.Equals(legacyApiRequest.Model, StringComparison.InvariantCultureIgnoreCase)
                   && Method.Equals(legacyApiRequest.Method, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
