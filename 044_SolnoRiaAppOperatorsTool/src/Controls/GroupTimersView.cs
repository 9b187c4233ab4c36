/*
 * Shows a read-only grid with two columns fixed in code, bound through its own ViewModel property
 * to the opened meeting's groups. Each row shows a group's name and its speech time left.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using SolnoRia.ClientFramework;

namespace SolnoRia.App.OperatorsTool.Controls
{
    /// <summary>The speech timers of the opened meeting's groups.</summary>
    public class GroupTimersView : DataGrid
    {
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(GroupTimersView));

        public GroupTimersView()
        {
            AutoGenerateColumns = false;
            IsReadOnly = true;
            Columns.Add(new DataGridTextColumn { Header = "Group", Binding = new Binding("Group.Name") });
            Columns.Add(new DataGridTextColumn { Header = "Speech time", Binding = new Binding("SpeechTimer.SpeechTimeLeft") });
            // Source = this starts the path at this control, so setting ViewModel is enough. While
            // no meeting is opened the path ends in null and the grid stays empty.
            SetBinding(ItemsSourceProperty, new Binding("ViewModel.MeetingData.OpenedMeeting.MeetingGroups") { Source = this });
        }

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
    }
}
