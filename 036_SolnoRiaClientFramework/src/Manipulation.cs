namespace SolnoRia.ClientFramework
{
    /// <summary>What an editor of a list (conference services, languages) is doing with the selected entry.</summary>
    public enum Manipulation
    {
        None,
        Add,
        Edit
    }
}

namespace SolnoRia.ClientFramework
{
    /// <summary>The PDF file of a document could not be read.</summary>
    public class PdfConversionException : System.Exception
    {
        public PdfConversionException(string fileName) : base("The PDF file " + fileName + " cannot be read.")
        {
            FileName = fileName;
        }

        public string FileName { get; }
    }
}
