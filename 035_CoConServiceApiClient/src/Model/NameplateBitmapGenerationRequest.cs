/*
 * Asks for a nameplate bitmap of the given width and height; Data is a list of untyped objects.
 */
using System.Collections.Generic;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's NameplateBitmapGenerationRequest (057_BelroVikNameplates).
    /// </summary>
    public class NameplateBitmapGenerationRequest
    {
        public int? Width { get; set; }

        public int? Height { get; set; }

        public List<object> Data { get; set; }
    }
}
