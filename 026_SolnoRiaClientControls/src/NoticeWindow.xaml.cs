using System.Windows;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// The notice on hung votes shown when the chairmen's restart is chosen; ticking "do not show
    /// again" turns the voting's ShowHungVotingNotice setting off.
    /// </summary>
    public partial class NoticeWindow : Window
    {
        private readonly ClientViewModel _viewModel;

        public NoticeWindow(ClientViewModel viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();
            Title = LocalTextHelper.GetLocText("HungVote");
            NoticeText.Text = LocalTextHelper.GetLocText("HungVotesolution");
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            if (DontShowAgain.IsChecked == true)
                _viewModel.Voting.IsShowHungVotingNotice = false;
            DialogResult = true;
        }
    }
}
