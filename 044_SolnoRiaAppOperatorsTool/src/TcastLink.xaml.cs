/*
 * Small window that opens a web player page for the opened meeting's TCastCode in the default
 * browser, and closes when its button is clicked.
 */
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.ViewModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SolnoRia.App.OperatorsTool
{
    /// <summary>
    /// TcastLink.xaml 的交互逻辑
    /// </summary>
    public partial class TcastLink : Window
    {
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register(
                "ViewModel", typeof(ClientViewModel), typeof(TcastLink),
                new PropertyMetadata(null));

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public TcastLink(ClientViewModel viewModel)
        {
            this.ViewModel = viewModel;
            InitializeComponent();
        }

        private void hyperlink0_Click(object sender, RoutedEventArgs e)
        {
            // Any exception, for instance from Process.Start or from a meeting that is not loaded,
            // is swallowed, so the window stays open and no message is shown.
            try
            {
                if (e.OriginalSource is Hyperlink)
                {
                    var originalSource = e.OriginalSource as Hyperlink;
                    // The page address is the fixed player prefix, then this code, then a fixed
                    // suffix. A null code simply adds nothing to the address.
                    string link = ViewModel.MeetingData.OpenedMeeting.TCastCode;
                    Process.Start("http://player.companywebcast.com/" + link + "/en/Start");
                    // Marking the event handled stops it from bubbling further once the page has
                    // been started.
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
