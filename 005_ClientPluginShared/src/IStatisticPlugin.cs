using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Model.Statistic;
using SolnoRia.ClientFramework.Service;
using System.Threading.Tasks;

namespace ClientPluginShared
{
    /// <summary>The format a statistic plug-in exports; the other names are the ones the plug-ins give their format.</summary>
    public enum ExportType { Word, Xml, PDF, ReadableXml, WORD = Word, Statistic = Xml, ImportExportXml = ReadableXml }

    /// <summary>
    /// ExportStatistic is asynchronous; GenerateFileName builds a target name from the given path.
    /// </summary>
    public interface IStatisticPlugin
    {
        ExportType Type { get; }
        string FileExtension { get; }
        Task ExportStatistic(ClientViewModel viewModel, Meeting meeting, string fileName, StatisticExportSettings exportSettings);
        string GenerateFileName(string path);
    }
}
