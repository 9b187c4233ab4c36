using SkiaSharp;

namespace BelroVik.Nameplates.Models
{
    /// <summary>
    /// Contains details about a nameplate layout content's font style 
    /// </summary>
    public class NameplateFontStyle
    {
        /// <summary>
        /// Font family with SkiaSharp weight and width, used to pick a typeface.
        /// </summary>
        public string FontFamily { get; set; }

        public SKFontStyleWeight FontWeight { get; set; }

        public SKFontStyleWidth FontWidth { get; set; }
    }
}
