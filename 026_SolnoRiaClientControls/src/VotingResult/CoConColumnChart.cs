/*
 * Rebuilds the chart on each Refresh. The old graphs are cleared first, so the chart stays empty
 * when there is no active voting item or no options. Otherwise there is one column per option,
 * valued by its count of vote details.
 */
using System.Linq;
using System.Windows;
using AmCharts.Windows;
using AmCharts.Windows.Column;
using AmCharts.Windows.Core;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls.VotingResult
{
    /// <summary>The votes of the active voting item of the opened meeting, a column for each option (Refresh).</summary>
    public class CoConColumnChart : ColumnChart
    {
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(CoConColumnChart));

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public void Refresh()
        {
            Graphs.Clear();
            var voting = ViewModel?.MeetingData.OpenedMeeting?.Agenda?.ActiveVotingAgendaItem;
            if (voting?.VotingOptions == null) return;
            var graph = new ColumnChartGraph();
            foreach (var option in voting.VotingOptions)
            {
                // Counts the matching vote details, not their weight; a missing result or detail
                // list counts as 0.
                var votes = voting.VotingAgendaItemResult?.VotingOptionVoteDetails?.Count(d => d.VotingOption?.Id == option.Id) ?? 0;
                graph.DataItems.Add(new ColumnDataPoint { SeriesID = option.Description, Value = votes });
            }
            // The axis tops the highest column by a fifth and is at least 1: a highest count of 5
            // gives 6, and all zeros give 1.
            LeftValueAxis = new ValueAxis { Minimum = 0, Maximum = System.Math.Max(1, graph.DataItems.Max(d => d.Value) * 1.2) };
            Graphs.Add(graph);
        }
    }
}
