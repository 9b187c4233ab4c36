namespace BelroVik.Nameplates.Models
{
    /// <summary>
    /// Contains details about a individual nameplate layout content text 
    /// </summary>
    public class NameplateLayoutContentText
    {
        /// <summary>
        /// Format and FreeText give the text; AutoSize and font settings control its rendering.
        /// </summary>
        public string Format { get; set; }

        public string FreeText { get; set; }

        public bool AutoSize { get; set; }

        public string FontFamily { get; set; }

        public string FontStyle { get; set; }

        public int FontSize { get; set; }
    }
}
