using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SolnoRia.DataAccess;

namespace SolnoRia.ClientFramework.Model
{
    /// <summary>The meeting tab: the pauses of the opened meeting, from its start to its end.</summary>
    public class MeetingStatistics : StatisticsBase
    {
        public MeetingStatistics(ClientViewModel viewModel) : base(viewModel)
        {
            viewModel.MeetingData.PropertyChanged += MeetingChanged;
            // Any pause-time update rebuilds the whole list, whichever meeting id it names.
            viewModel.MeetingData.MeetingPauedTimeUpdateEvent += (meetingId, pausedTime) => Refresh();
        }

        private void MeetingChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "OpenedMeeting")
                Refresh();
        }

        private void Refresh()
        {
            var pauses = ViewModel.MeetingData.OpenedMeeting?.PausedTimeStamps;
            // Oldest pause first; no opened meeting or no pause list clears the tab with null. A
            // still open pause is measured up to now and does not tick here.
            ItemSource = pauses == null ? null : new ObservableCollection<CoConDuration>(
                pauses.OrderBy(p => p.StartTime).Select(p => new CoConDuration(p.StartTime, p.EndTime)));
        }
    }

    /// <summary>The group tab: the groups of the opened meeting.</summary>
    public class GroupStatistics : StatisticsBase
    {
        public GroupStatistics(ClientViewModel viewModel) : base(viewModel)
        {
            viewModel.MeetingData.PropertyChanged += (s, e) =>
            {
                // The meeting's group collection is assigned directly, unsorted.
                if (e.PropertyName == "OpenedMeeting")
                    ItemSource = ViewModel.MeetingData.OpenedMeeting?.MeetingGroups;
            };
        }
    }
}
