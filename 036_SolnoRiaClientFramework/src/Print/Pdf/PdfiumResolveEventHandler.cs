/*
 * Handler signature taking a sender and PdfiumResolveEventArgs, returning nothing.
 */
namespace SolnoRia.ClientFramework.Print.Pdf {
    public delegate void PdfiumResolveEventHandler(object sender, PdfiumResolveEventArgs e);
}
