namespace SolnoRia.ClientFramework.Print.Pdf {
    /// <summary>
    /// Defines which print mode to use while printing the document.
    /// </summary>
    public enum PdfPrintMode {
        /// <summary>
        /// ShrinkToMargin is zero and so is the default mode.
        /// </summary>
        ShrinkToMargin = 0,
        CutMargin = 1
    }
}
