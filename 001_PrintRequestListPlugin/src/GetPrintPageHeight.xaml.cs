/*
 * Hosts one element in the window's Root panel so showing the window lays it out for measuring.
 */
using System.Windows;

namespace PrintRequestListPlugin
{
    /// <summary>
    /// Interaction logic for GetPrintPageHeight.xaml
    /// </summary>
    public partial class GetPrintPageHeight
    {
        public GetPrintPageHeight(FrameworkElement element)
        {
            InitializeComponent();
            Root.Children.Add(element);
        }
    }
}
