using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Service;
using Fluent;
using NLog;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SolnoRia.App.OperatorsTool
{
    /// <summary>
    /// SelectVotingResultView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectVotingResultView : RibbonWindow
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static flag shared by every instance, true from ShowDialog until the window closes, so
        /// callers can tell a dialog is already up.
        /// </summary>
        public static bool IsOpened = false;

        public bool IsVotingResultChanged { get; set; }

        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register(
                 "ViewModel", typeof(ClientViewModel), typeof(SelectVotingResultView),
                 new PropertyMetadata(null)
            );

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// Stays -1 unless set from outside or by Ok; while it is -1, closing always reports "no choice".
        /// </summary>
        public int resultOptionId = -1;

        public SelectVotingResultView(ClientViewModel viewModel)
        {
            this.ViewModel = viewModel;
            InitializeComponent();
        }

        /// <summary>
        /// Hides Window.ShowDialog and discards its result; the flag is only set when called
        /// through this type.
        /// </summary>
        public void ShowDialog()
        {
            IsOpened = true;
            base.ShowDialog();

        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no top options there is nothing to choose, and the window stays open.
                if(ViewModel.Voting.TopVotingOptions == null)
                {
                    return;
                }

                var selected = ViewModel.Voting.TopVotingOptions.FirstOrDefault(y => y.OperatorChoice == true);
                if (selected == null)
                {
                    // -1 tells the voting model the operator made no choice.
                    ViewModel.Voting.ReponseOperatorChoice(-1);
                }
                else
                {
                    ViewModel.Voting.ReponseOperatorChoice(selected.Id);
                    resultOptionId = selected.Id;

                    // Do this to prevent Option being selected again locally when other window reflash this list.
                    selected.OperatorChoice = false;
                    IsVotingResultChanged = true;
                }

                this.Close();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Reports "no choice" but leaves the window open.
            ViewModel.Voting.ReponseOperatorChoice(-1);
        }


        /// <summary>
        /// Runs on every close, including after Ok; a -1 response is sent only while
        /// resultOptionId is still -1, so a selection sent by Ok is not followed by one.
        /// </summary>
        private void ThisControl_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (resultOptionId == -1)
                {
                    ViewModel.Voting.ReponseOperatorChoice(-1);
                }

                IsOpened = false;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
    }
}
