using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using ClientPluginRouter;
using ClientPluginShared;
using CoCoS.Pluginsystem;
using Microsoft.Win32;
using NLog;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Helpers;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;

    /// <summary>
    /// The delegates and groups of the server: a group's members and the delegates in no group, delegates put into
    /// and taken out of groups or deleted, and delegate lists read and written through the delegate-list plug-ins
    /// (DelegateListPluginRouter, composed over the program's folder). Closing only hides the window unless
    /// ForceClosing.
    /// </summary>
    public partial class DelegateManagementWindow
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly ClientViewModel _viewModel;
        private MifareHelper _mifare;

        public DelegateManagementWindow(ClientViewModel viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();
            DataContext = viewModel;
            try
            {
                new CompositionContainer(new SafeDirectoryCatalog(PluginManager.DirectoryOfExecutingAssembly)).ComposeParts(this);
            }
            catch (CompositionException ex)
            {
                Logger.Error(ex, "Pluginsystem: the delegate-list plug-ins cannot be composed");
            }
        }

        [Import("DelegateListPluginRouter", AllowDefault = true)]
        public DelegateListPluginManager DelegateListPluginRouter { get; set; }

        public bool ForceClosing { get; set; }

        /// <summary>The delegates' optional fields, as the server has them.</summary>
        public List<OptionalField> OptionalFields { get; private set; }

        /// <summary>Looks for the badge readers (MiFare) of this machine.</summary>
        public void CheckMiFareRunning()
        {
            _mifare = _mifare ?? new MifareHelper();
            _mifare.RefreshReadersList();
            Readers.ItemsSource = _mifare.Readers;
        }

        public void GetDelegateOptionalsField()
        {
            OptionalFields = _viewModel.Delegate.GetOptionalFields();
        }

        private Group SelectedGroup => GroupList.SelectedItem as Group;

        private void GroupList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (SelectedGroup != null)
                _viewModel.Delegate.GetUnassignedDelegates(SelectedGroup.Id);
        }

        private void AddToGroup_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedGroup != null)
                _viewModel.Delegate.AddUsersToGroup(AllDelegatesViewer.SelectedDelegates, SelectedGroup.Id);
        }

        private void RemoveFromGroup_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedGroup != null)
                _viewModel.Delegate.RemoveUsersFromGroup(new ObservableCollection<int>(DelegatesInGroup.SelectedDelegates.Select(u => u.Id)), SelectedGroup.Id);
        }

        private void DeleteDelegates_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.Delegate.RemoveSelectedDelegates(AllDelegatesViewer.SelectedDelegates.ToList());
        }

        /// <summary>The groups and delegates of a file, read by the chosen delegate-list plug-in, are added to the server's.</summary>
        private void Import_Click(object sender, RoutedEventArgs e)
        {
            var plugin = DelegateListPluginRouter?.SelectedPlugin;
            if (plugin == null) return;
            var dialog = new OpenFileDialog { Filter = plugin.Type + " | " + plugin.FileExtension };
            if (dialog.ShowDialog() != true) return;
            plugin.LoadDelegateList(dialog.FileName, out var groups, out var delegates);
            foreach (var group in groups ?? new List<Group>())
                _viewModel.Delegate.AddGroup(group);
            _viewModel.Delegate.AddDelegateList(delegates ?? new List<User>());
        }

        /// <summary>The server's groups and delegates are written to a file by the chosen delegate-list plug-in.</summary>
        private void Export_Click(object sender, RoutedEventArgs e)
        {
            var plugin = DelegateListPluginRouter?.SelectedPlugin;
            if (plugin == null) return;
            var dialog = new SaveFileDialog { Filter = plugin.Type + " | " + plugin.FileExtension };
            if (dialog.ShowDialog() != true) return;
            plugin.SaveDelegateList(_viewModel.Delegate.AllGroups.ToList(), _viewModel.Delegate.AllDelegates.ToList(), dialog.FileName);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!ForceClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
