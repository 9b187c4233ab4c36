using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ClientPluginShared;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// Asks which known delegates stand for the delegates of an imported file that are not known; the chosen ones
    /// are SelectedDelegates (none when the window is closed otherwise).
    /// </summary>
    public partial class DelegateConfirmationWindow
    {
        public DelegateConfirmationWindow(IEnumerable<DelegateInfo> unknownDelegates, IEnumerable<User> allDelegates)
        {
            InitializeComponent();
            UnknownList.ItemsSource = unknownDelegates.Select(d => new { Name = d.Name + ", " + d.FirstName }).ToList();
            DelegateList.ItemsSource = allDelegates.ToList();
        }

        public List<User> SelectedDelegates { get; private set; } = new List<User>();

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            SelectedDelegates = DelegateList.SelectedItems.OfType<User>().ToList();
            Close();
        }
    }
}
