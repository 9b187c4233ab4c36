namespace SolnoRia
{
    /// <summary>
    /// One field of a badge card's data block: the delegate property it fills and its 1-based, inclusive byte range.
    /// </summary>
    public class CardBlockFormat
    {
        public string PropertyName { get; set; }
        public string PropertyType { get; set; }
        public string StartAddr { get; set; }
        public string EndAddr { get; set; }
    }
}
