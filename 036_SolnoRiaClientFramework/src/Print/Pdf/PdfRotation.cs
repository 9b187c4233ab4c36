namespace SolnoRia.ClientFramework.Print.Pdf {
    /// <summary>
    /// Defines the rotation to apply to a page.
    /// </summary>
    public enum PdfRotation {
        /// <summary>
        /// Values step by quarter turns, so the number times 90 gives degrees; for example
        /// Rotate270 is 3.
        /// </summary>
        Rotate0 = 0,
        Rotate90 = 1,
        Rotate180 = 2,
        Rotate270 = 3
    }
}
