/*
 * Lets the operator pick the single result of a unanimous vote on the active voting agenda item
 * and send it to the service, or stop the vote instead. The constructor fills VotingOptions from
 * that item and clears every OperatorChoice. The radio button handlers then keep OperatorChoice in
 * step with what is checked, and Ok reads the choice back. PropertyChanged is raised whenever
 * VotingOptions or IsVotingChoiceNumber is assigned, so bindings refresh.
 */
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Service;
using Fluent;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace SolnoRia.App.OperatorsTool
{
    using RadioButton = System.Windows.Controls.RadioButton;
    /// <summary>
    /// SelectUnanimousVotingResultView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectUnanimousVotingResultView : RibbonWindow, INotifyPropertyChanged
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private ICollection<VotingOption> _votingOptions;
        protected void RaisePropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public ICollection<VotingOption> VotingOptions
        {
            get { return _votingOptions; }
            set
            {
                _votingOptions = value;
                RaisePropertyChanged("VotingOptions");
            }
        }

        private bool _IsVotingChoiceNumber;
        public bool IsVotingChoiceNumber
        {
            get { return this._IsVotingChoiceNumber; }
            set
            {
                this._IsVotingChoiceNumber = value;
                this.RaisePropertyChanged("IsVotingChoiceNumber");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private ClientViewModel _ViewModel;

        public SelectUnanimousVotingResultView(ClientViewModel viewModel)
        {
            InitializeComponent();
            _ViewModel = viewModel;
            // The new ObservableCollection holds the agenda item's own VotingOption objects, so
            // clearing OperatorChoice in the loop below also clears it on the agenda item.
            VotingOptions = new System.Collections.ObjectModel.ObservableCollection<VotingOption>(_ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.VotingOptions);
            foreach (var vo in VotingOptions)
            {
                vo.OperatorChoice = false;
            }
            this.IsVotingChoiceNumber = _ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.IsVotingChoiceNumber.Value;
        }

        private async void Ok_Click(object sender, RoutedEventArgs e)
        {
            // SingleOrDefault yields null when no option is marked and throws when more than one
            // is, so Ok depends on the radio handlers leaving at most one OperatorChoice true.
            var selected = this.VotingOptions.SingleOrDefault(o => o.OperatorChoice);
            if (selected == null)
            {
                CoCosMessageBox.Show("Please select a voting option", "");
                return;
            }
            // The window is disabled while the service call runs, so neither button is taken twice.
            IsEnabled = false;
            try
            {
                // Task.Run moves the blocking service call to a worker thread, which keeps the UI
                // responsive. After the await, the rest runs back on the UI thread, where the
                // message box and Close are allowed. The agenda item's Id and the chosen option's
                // OptionChoice value are passed to DoUnanimousVoting.
                var rtn = await Task.Run(() => Service<ICoCoSService>.Use(service => service.DoUnanimousVoting(_ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.Id, selected.OptionChoice.Value)));
                if (rtn.State != ProcessorState.Ok)
                {
                    CoCosMessageBox.Show("Do unanimous voting failed!", "");
                }
            }
            catch (Exception ex)
            {
                // A failed call is told as a non-OK state is.
                logger.Error(ex, ex.Message);
                CoCosMessageBox.Show("Do unanimous voting failed!", "");
            }
            // The window closes in every outcome: after success, after a non-OK state and after an
            // exception.
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel calls StopVoting(true) synchronously on the UI thread, then closes.
            Service<ICoCoSService>.Use(service => service.StopVoting(true));
            this.Close();
        }

        /// <summary>
        /// Clears OperatorChoice on the option bound to the radio button that was unchecked. A
        /// sender that is not a radio button, or that is bound to something else, is ignored.
        /// </summary>
        private void OnUnchecked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null)
            {
                var dataContext = rb.DataContext as VotingOption;
                if (dataContext != null)
                {
                    dataContext.OperatorChoice = false;
                }
            }
        }

        private void OnChecked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null)
            {
                var dataContext = rb.DataContext as VotingOption;
                if (dataContext != null)
                {
                    dataContext.OperatorChoice = true;
                }
            }
        }
    }
}
