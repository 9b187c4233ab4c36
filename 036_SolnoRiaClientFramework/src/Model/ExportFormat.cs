using System;

namespace SolnoRia.ClientFramework.Model
{
    /// <summary>The folder a statistic export of one format is written to; My Documents until a setting names another.</summary>
    public class ExportFormat
    {
        public string ExportPath { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
    }

    public class WordExportFormat : ExportFormat
    {
    }

    public class PDFExportFormat : ExportFormat
    {
    }
}
