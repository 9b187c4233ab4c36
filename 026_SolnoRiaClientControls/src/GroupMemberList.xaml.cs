using System.Windows;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;

    /// <summary>The statistics' member list of one meeting group: the names of its meeting users.</summary>
    public partial class GroupMemberList : Window
    {
        public GroupMemberList(MeetingGroup meetingGroup)
        {
            InitializeComponent();
            DataContext = meetingGroup;
        }
    }
}
