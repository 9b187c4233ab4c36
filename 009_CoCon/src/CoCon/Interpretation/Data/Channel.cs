namespace CoCon.Interpretation.Data
{
    /// <summary>
    /// Raw channel record used with the hardware; Routing carries the text form of the routing
    /// mode.
    /// </summary>
    public class Channel
    {
        /// <summary>
        /// Language description
        /// </summary>
        public string Language { get; set; }
        /// <summary>
        /// Display text
        /// </summary>
        public string Disp_txt { get; set; }
        /// <summary>
        /// Language Order
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// Booths
        /// </summary>
        public int[] Booths { get; set; }
        /// <summary>
        /// Auto Floor
        /// </summary>
        public bool Autofloor { get; set; }
        /// <summary>
        /// Audio routing mode: "Disabled"/"Booths"/"External"
        /// </summary>
        public string Routing { get; set; }
        /// <summary>
        /// Set true if channel is to be recorded
        /// </summary>
        public bool Recording { get; set; }        
    }
}
