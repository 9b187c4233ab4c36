/*
 * Writes a meeting's statistics to an XML file by serializing the whole Meeting with
 * DataContractSerializer on a background task. It also builds timestamped file names inside a
 * given folder. The MEF export registers the class under a named IStatisticPlugin contract.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Threading.Tasks;
using ClientPluginShared;
using System.ComponentModel.Composition;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Service;
using NLog;
using System.IO;
using SolnoRia.ClientFramework.Model.Statistic;

namespace XmlStatisticPlugin
{
    [Export("ImportExportStatisticPlugin", typeof(IStatisticPlugin))]
    public class XmlStatisticWorkPlugin : IStatisticPlugin
    {
        public ExportType Type => ExportType.Statistic;

        public string FileExtension => "*.xml";

        public string GenerateFileName(string path)
        {
            // The time parts are not zero-padded and no separator precedes the suffix, so 14:03:07
            // ends the name as "14-3-7Statistic.xml".
            return path + "\\" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + "_" + DateTime.Now.Hour + "-" + DateTime.Now.Minute + "-" + DateTime.Now.Second + "" + "Statistic.xml";
        }

        public async Task ExportStatistic(ClientViewModel viewModel, Meeting meeting, string fileName, StatisticExportSettings exportSettings)
        {
            // Task.Run keeps the blocking file write off the caller's thread.
            await Task.Run(() =>
            {
                // Disposing the writer flushes and closes the file.
                using (XmlWriter outputWriter = XmlWriter.Create(fileName, new XmlWriterSettings {Indent = true}))
                {
                    DataContractSerializer ser = new DataContractSerializer(typeof(Meeting));
                    ser.WriteObject(outputWriter, meeting);
                }
            });
        }

    }
}
