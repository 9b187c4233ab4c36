using System.Windows;
using System.Windows.Controls;

namespace SolnoRia
{
    /// <summary>
    /// A warning the user confirms with OK, e.g. before the server stops.
    /// </summary>
    public class WarningWindow : Window
    {
        public WarningWindow()
        {
            Title = "CoCon Warning";
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Topmost = true;
        }

        /// <summary>
        /// Shows the message and returns once the user has closed the window.
        /// </summary>
        public void Show(string message)
        {
            var ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(0, 10, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) => Close();
            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, MaxWidth = 400 });
            panel.Children.Add(ok);
            Content = panel;
            ShowDialog();
        }
    }
}
