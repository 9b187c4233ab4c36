/*
 * Sends a legacy request to saving the active video configuration when its Model is Video and its
 * Method is SaveActiveVideoConfiguration.
 */
namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
    using System;
    using CoCon.Legacy.LegacyApiHandler;

    public class VideoApiSaveActiveVideoConfigurationFilter : IRouterFilter
    {
        private static readonly string Model = "Video";
        private static readonly string Method = "SaveActiveVideoConfiguration";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            // Both names are compared without regard to case, and both must match.
            return Model.Equals(legacyApiRequest.Model, StringComparison.InvariantCultureIgnoreCase)
                   && Method.Equals(legacyApiRequest.Method, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
