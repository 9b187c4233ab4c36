/*
 * Sends a legacy request to video configuration activation when its Model is Video and its Method
 * is ActivateVideoConfigurationById.
 */
namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
    using System;
    using CoCon.Legacy.LegacyApiHandler;

    public class VideoApiActivateVideoConfigurationByIdFilter : IRouterFilter
    {
        private static readonly string Model = "Video";
        private static readonly string Method = "ActivateVideoConfigurationById";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            // Both names are compared without regard to case, so "video" with
            // "activatevideoconfigurationbyid" also matches.
            return Model.Equals(legacyApiRequest.Model, StringComparison.InvariantCultureIgnoreCase)
                   && Method.Equals(legacyApiRequest.Method, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
