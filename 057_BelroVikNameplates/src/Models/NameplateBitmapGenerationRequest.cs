/*
 * Carries a bitmap width, height and an ordered list of key/value string pairs for generation.
 */
using System.Collections.Generic;

namespace BelroVik.Nameplates.Models
{
    public class NameplateBitmapGenerationRequest
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public List<KeyValuePair<string, string>> Data { get; set; }
    }
}
