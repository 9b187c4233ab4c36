/*
 * Offers Word output as a MEF-exported statistic plugin: it names files by the current local time,
 * runs the exporter on a thread-pool task, then optionally opens the result.
 */
using ClientPluginShared;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Model.Statistic;
using SolnoRia.ClientFramework.Service;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Threading.Tasks;

namespace WordMeetingPlugin.Statistic
{
    [Export("ImportExportStatisticPlugin", typeof(IStatisticPlugin))]
    public class WordStatisticWorkPlugin : IStatisticPlugin
    {
        public ExportType Type => ExportType.WORD;

        public string FileExtension => "*.docx";

        public string GenerateFileName(string path)
        {
            // Parts are unpadded, so 9:05:03 on 7 March gives a name ending
            // -3-7_9-5-3Statistic.docx inside the given folder.
            return path + "\\" + string.Format("{0}-{1}-{2}_{3}-{4}-{5}",
                 DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour,
                 DateTime.Now.Minute, DateTime.Now.Second) + "Statistic.docx";
        }

        public async Task ExportStatistic(ClientViewModel viewModel, Meeting meeting, string fileName, StatisticExportSettings exportSettings)
        {
            await Task.Run(() =>
             {
                 WordStatisticExporter.Export(fileName, viewModel, meeting, exportSettings);
             });


            // The file is opened only after the export task completes, and the started process
            // handle is released at once.
            if (exportSettings.CanWordOpenAfterExported)
            {
                Process.Start(fileName)?.Dispose();
            }
        }
    }
}
