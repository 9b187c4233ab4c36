/*
 * Documents variant of the screen control options, holding a document string, a page number and
 * three boolean flags.
 */
namespace prideren.src.Data.UniCosData.Screen
{
    public class UnicosDocumentsControl: UnicosScreenControlOptions
    {
        public string doc { get; set; }
        public bool lck { get; set; }
        public int page { get; set; }
        public bool docfs { get; set; }
        public bool bar { get; set; }
    }
}
