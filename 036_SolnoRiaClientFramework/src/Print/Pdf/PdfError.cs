namespace SolnoRia.ClientFramework.Print.Pdf {
    /// <summary>
    /// Defines errors that can occur while opening, loading, reading, writing or saving PDF data.
    /// </summary>
    public enum PdfError {
        /// <summary>
        /// Success is zero, so the default value reads as no error.
        /// </summary>
        Success = 0,
        Unknown = 1,
        CannotOpenFile = 2,
        InvalidFormat = 3,
        PasswordProtected = 4,
        UnsupportedSecurityScheme = 5,
        PageNotFound = 6,
    }
}
