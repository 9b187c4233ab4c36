/*
 * Plain data holder with three settable strings for a document's name, source and file name.
 */
using SolnoRia.ClientFramework.ViewModel;
namespace SolnoRia.ClientFramework.Model
{
    public class DocumentFileInfo
    {
        public string Name { get; set; }
        public string FileSrc { get; set; }
        public string FileName { get; set; }
    }
}
