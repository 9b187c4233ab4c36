using System.Windows;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;

    /// <summary>
    /// The statistics' individual result of one voting: each vote cast, with the seat, the
    /// delegate, the chosen option, its weight and time. Without a voting the list is empty.
    /// </summary>
    public partial class IndividualVotingResult : Window
    {
        public IndividualVotingResult(ClientViewModel viewModel, VotingAgendaItem votingAgendaItem)
        {
            InitializeComponent();
            DataContext = votingAgendaItem;
        }
    }
}
