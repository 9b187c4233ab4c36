/*
 * Builds in code a small dialog listing the statistics view model's ConfigList entries, each with
 * a read-only Header column and an editable IsVisible check box. Pressing OK saves the whole
 * configuration, applies it and closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    /// <summary>The columns of the statistics overview, shown or not, kept in the statistics layout file.</summary>
    public class ConfigStatisticsLayout : Window
    {
        public ConfigStatisticsLayout(ClientViewModel viewModel)
        {
            Title = LocalTextHelper.GetLocText("StatisticsLayout");
            SizeToContent = SizeToContent.WidthAndHeight;
            var columns = new DataGrid { AutoGenerateColumns = false, CanUserAddRows = false, ItemsSource = viewModel.StatisticsVm.ConfigList, MinHeight = 200 };
            columns.Columns.Add(new DataGridTextColumn { Header = "Column", Binding = new Binding("Header"), IsReadOnly = true });
            // The check box binding writes straight into each entry, so edits reach ConfigList
            // before OK is pressed.
            columns.Columns.Add(new DataGridCheckBoxColumn { Header = "Visible", Binding = new Binding("IsVisible") });
            var ok = new Button { Content = "OK", IsDefault = true };
            ok.Click += (s, e) =>
            {
                // Saving comes before applying. Closing the window any other way leaves the edited
                // entries in ConfigList but neither saves nor applies them.
                viewModel.StatisticsVm.SaveEntireConfig();
                viewModel.StatisticsVm.ApplyEntireConfig();
                Close();
            };
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(columns);
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
