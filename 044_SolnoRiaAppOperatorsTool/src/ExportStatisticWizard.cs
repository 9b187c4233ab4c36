using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ClientPluginShared;
using Microsoft.Win32;
using NLog;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Model.Statistic;

namespace SolnoRia.App.OperatorsTool
{
    /// <summary>
    /// Exports the statistics of the opened meeting through the chosen statistic plug-in: the meeting's and the
    /// agenda items' figures, to the file chosen.
    /// </summary>
    public class ExportStatisticWizard : Window
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public ExportStatisticWizard(ClientViewModel viewModel, IEnumerable<IStatisticPlugin> plugins)
        {
            Title = LocalTextHelper.GetLocText("ExportStatistic");
            SizeToContent = SizeToContent.WidthAndHeight;
            var pluginList = new ComboBox { ItemsSource = plugins?.ToList(), DisplayMemberPath = "Type", SelectedIndex = 0, MinWidth = 200 };
            var export = new Button { Content = LocalTextHelper.GetLocText("Export") };
            export.Click += async (s, e) =>
            {
                var plugin = pluginList.SelectedItem as IStatisticPlugin;
                var dialog = new SaveFileDialog { Filter = plugin?.Type + " | *" + plugin?.FileExtension };
                if (plugin == null || dialog.ShowDialog() != true) return;
                var settings = new StatisticExportSettings
                {
                    MeetingExports = Enum.GetValues(typeof(MeetingStatisticExp)).Cast<MeetingStatisticExp>().Select(t => new MeetingStatisticExportInformation(t, true)).ToList(),
                    AgendaExports = Enum.GetValues(typeof(AgendaStatisticExp)).Cast<AgendaStatisticExp>().Select(t => new AgendaStatisticExportInformation(t, true)).ToList()
                };
                try
                {
                    await plugin.ExportStatistic(viewModel, viewModel.MeetingData.OpenedMeeting, dialog.FileName, settings);
                    Close();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, ex.Message);
                }
            };
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(pluginList);
            panel.Children.Add(export);
            Content = panel;
        }
    }
}
