/*
 * Builds one list box for each contact collection of the message view model. Each row is a
 * checkbox that shows FullName and is bound two ways to IsSelectAsContact, so a tick marks the
 * contact object itself. OK only closes the window, because the choice is already stored in those
 * objects.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using SolnoRia.ClientFramework;

namespace SolnoRia.App.OperatorsTool
{
    /// <summary>The receivers a message can go to (operators, delegates, groups of the opened meeting), ticked to choose them.</summary>
    public class SelectReceiver : Window
    {
        public SelectReceiver(ClientViewModel viewModel)
        {
            Title = LocalTextHelper.GetLocText("SelectReceiver");
            SizeToContent = SizeToContent.WidthAndHeight;
            var panel = new StackPanel { Margin = new Thickness(8), Orientation = Orientation.Horizontal };
            // The three collections are held as object and cast to IEnumerable below, so each one
            // must be enumerable, or the cast throws.
            foreach (var contacts in new object[] { viewModel.Message.AvailableOperators, viewModel.Message.AvailableDelegates, viewModel.Message.AvailableGroups })
            {
                var template = new DataTemplate();
                var check = new FrameworkElementFactory(typeof(CheckBox));
                check.SetBinding(ContentControl.ContentProperty, new Binding("FullName"));
                // The TwoWay mode is what writes each tick back to the contact's
                // IsSelectAsContact.
                check.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelectAsContact") { Mode = BindingMode.TwoWay });
                template.VisualTree = check;
                panel.Children.Add(new ListBox { ItemsSource = (System.Collections.IEnumerable)contacts, ItemTemplate = template, MinHeight = 200, MinWidth = 150 });
            }
            var ok = new Button { Content = "OK", IsDefault = true };
            ok.Click += (s, e) => Close();
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
