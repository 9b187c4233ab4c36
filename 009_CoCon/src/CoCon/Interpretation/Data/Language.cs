using System;

namespace CoCon.Interpretation.Data
{
    /// <summary>
    /// Object describing the language
    /// </summary>
    public class Language
    {
        /// <summary>
        /// Raw language record.
        /// </summary>
        public string Name { get; set; }
        public string Iso { get; set; }
    }
}
