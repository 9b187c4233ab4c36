/*
 * Builds a window in code that gathers the export choices: a plug-in from the given list, one
 * checkbox per group statistic type, and five combo boxes of delegate statistic types. On Export
 * it asks for a file with the plug-in's extension, then builds the settings. Every meeting, agenda
 * and individual voting result type is always exported. It then awaits the plug-in's export.
 * Success closes the window; an exception is logged and the window stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using ClientPluginShared;
using Microsoft.Win32;
using NLog;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Model.Statistic;

namespace SolnoRia.App.OperatorsTool
{
    /// <summary>
    /// Exports the statistics of the opened meeting through the chosen statistic plug-in: the meeting's and the
    /// agenda items' figures, the group figures ticked and the delegate columns picked (up to five), to the file chosen.
    /// </summary>
    public class ExportStatisticWizard : Window
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public ExportStatisticWizard(ClientViewModel viewModel, IEnumerable<IStatisticPlugin> plugins)
        {
            Title = LocalTextHelper.GetLocText("ExportStatistic");
            SizeToContent = SizeToContent.WidthAndHeight;
            // SelectedIndex 0 picks the first plug-in. A null or empty plug-in list leaves nothing
            // selected, and Export then returns before any dialog is shown, because the null check
            // comes first.
            var pluginList = new ComboBox { ItemsSource = plugins?.ToList(), DisplayMemberPath = "Type", SelectedIndex = 0, MinWidth = 200 };
            var groups = Enum.GetValues(typeof(GroupStatisticExp)).Cast<GroupStatisticExp>().Select(t => new GroupStatisticExportInformation(t)).ToList();
            var groupPanel = new StackPanel();
            foreach (var group in groups)
            {
                var box = new CheckBox { Content = group.DisplayName };
                // Each checkbox is bound to its information object's IsExport, so at export time
                // the ticks are read straight from groups.
                box.SetBinding(ToggleButton.IsCheckedProperty, new Binding(nameof(group.IsExport)) { Source = group });
                groupPanel.Children.Add(box);
            }
            // The delegate columns fill the five slots of DynamicDelegateInfo; "please select" leaves a slot out.
            var delegateChoices = Enum.GetValues(typeof(DelegateStatisticExp)).Cast<DelegateStatisticExp>().Distinct()
                .Where(t => t != DelegateStatisticExp.OptionalFieldExport).Select(t => new DelegateStatisticExportInformation(t)).ToList();
            // There are five column objects, numbered 1 to 5. Each starts on the first entry of
            // delegateChoices: the enum's values in order, with duplicates collapsed by Distinct
            // and OptionalFieldExport left out. A column left on PleaseSelect is dropped at
            // export.
            var delegateColumns = Enumerable.Range(1, 5).Select(i => new ExportedDelegateStatistic(i) { SelectedDelegateStatisticInformation = delegateChoices[0] }).ToList();
            var delegatePanel = new StackPanel();
            foreach (var column in delegateColumns)
            {
                var columnList = new ComboBox { ItemsSource = delegateChoices };
                // The selection is bound to the column object, so what the operator picks is
                // exactly what the export reads.
                columnList.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(column.SelectedDelegateStatisticInformation)) { Source = column });
                delegatePanel.Children.Add(columnList);
            }
            var export = new Button { Content = LocalTextHelper.GetLocText("Export") };
            export.Click += async (s, e) =>
            {
                var plugin = pluginList.SelectedItem as IStatisticPlugin;
                // The filter takes the form "description | pattern". For a plug-in with Type CSV
                // and FileExtension .csv it reads "CSV | *.csv".
                var dialog = new SaveFileDialog { Filter = plugin?.Type + " | *" + plugin?.FileExtension };
                if (plugin == null || dialog.ShowDialog() != true) return;
                var settings = new StatisticExportSettings
                {
                    MeetingExports = Enum.GetValues(typeof(MeetingStatisticExp)).Cast<MeetingStatisticExp>().Select(t => new MeetingStatisticExportInformation(t, true)).ToList(),
                    AgendaExports = Enum.GetValues(typeof(AgendaStatisticExp)).Cast<AgendaStatisticExp>().Select(t => new AgendaStatisticExportInformation(t, true)).ToList(),
                    IndividualVotingResultExports = Enum.GetValues(typeof(IndividualResultExp)).Cast<IndividualResultExp>().Select(t => new ExportIndividualResultInformation(t, true)).ToList(),
                    GroupExports = groups.Where(g => g.IsExport).ToList(),
                    DelegateExports = delegateColumns.Where(c => c.SelectedDelegateStatisticInformation.Type != DelegateStatisticExp.PleaseSelect).ToList()
                };
                try
                {
                    // The export uses the meeting that is open at click time, and the window
                    // closes only after the plug-in's task has finished.
                    await plugin.ExportStatistic(viewModel, viewModel.MeetingData.OpenedMeeting, dialog.FileName, settings);
                    Close();
                }
                catch (Exception ex)
                {
                    // A failed export is only logged, so the operator can change the choices and
                    // try again.
                    Logger.Error(ex, ex.Message);
                }
            };
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(pluginList);
            panel.Children.Add(new GroupBox { Header = LocalTextHelper.GetLocText("GroupInformation"), Content = groupPanel });
            panel.Children.Add(new GroupBox { Header = LocalTextHelper.GetLocText("DelegateInformation"), Content = delegatePanel });
            panel.Children.Add(export);
            Content = panel;
        }
    }
}
