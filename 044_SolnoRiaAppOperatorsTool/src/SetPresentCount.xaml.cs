/*
 * Dialog in which the operator types a present count for the running vote. A non-negative integer
 * is passed to Voting.SetPresentCount and the dialog closes; any other input shows a localized
 * error and leaves the dialog open. The dialog also closes itself as soon as the voting status
 * leaves VotingStarted.
 */
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Service;
using Fluent;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SolnoRia.App.OperatorsTool
{
    using VotingStatus = SolnoRia.ClientFramework.Service.VotingStatus;
    /// <summary>
    /// SetPresentCount.xaml 的交互逻辑
    /// </summary>
    public partial class SetPresentCount : RibbonWindow
    {
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register(
                 "ViewModel", typeof(ClientViewModel), typeof(SetPresentCount),
                 new PropertyMetadata(null)
            );

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public SetPresentCount(ClientViewModel viewModel)
        {
            ViewModel = viewModel;
            InitializeComponent();
        }
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // This runs for the assignment in the constructor, so the status handler is attached
            // before the window is shown.
            if (e.Property == ViewModelProperty && ViewModel != null)
            {
                ViewModel.Voting.VotingStatusChanged += Voting_VotingStatusChanged;
            }
        }

        private void Voting_VotingStatusChanged()
        {
            if (ViewModel.Voting.VotingStatus != VotingStatus.VotingStarted)
            {
                this.Close();
            }
        }
        private void OK_Click(Object sender, RoutedEventArgs e)
        {
            int presentCount = 0;
            // TryParse rejects empty text, non-numeric text and values outside the int range, and
            // the >= 0 check rejects negatives. For example, "12" is accepted, while "-3" and
            // "abc" show the error.
            if (int.TryParse(this.textBox1.Text, out presentCount) && presentCount >= 0)
            {
                // BeginInvoke only queues the call, even at Send priority, so SetPresentCount runs
                // after this handler, including its Close call, has returned.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    ViewModel.Voting.SetPresentCount(presentCount);
                }), System.Windows.Threading.DispatcherPriority.Send);
                this.Close();
            }
            else
            {
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("SettingErrorInformation"), LocalTextHelper.GetLocText("SettingErrorNotice"), MessageButtonOption.OK, MessageType.Error, this.Title);
            }
        }

        private void Cancel_Click(Object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
