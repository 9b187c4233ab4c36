using System.Drawing;

namespace CoCon.Framework.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// The colour as "#RRGGBB", a form ColorTranslator.FromHtml reads back.
        /// </summary>
        public static string ToHexValue(this Color color)
        {
            return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }
    }
}
