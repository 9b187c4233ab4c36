/*
 * Lists the advanced speech timer templates from ViewModel.AdvancedSpeechTimer, shows the group
 * and delegate settings of the selected one, and lets the user add, rename, clone, delete, edit,
 * save, or mark a template as default or instant. Every setter raises PropertyChanged so bindings
 * can refresh. The constructor loads the list, and a selection change fetches that template's
 * detail into GroupSettings and DelegateSettings. Edit turns CanEdit on after a server check, and
 * Save or Cancel turns it off. Handlers log failures instead of rethrowing, and most wrap their
 * server calls in IsBusy.
 */
using SolnoRia.App.MeetingTool;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Service;
using Fluent;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// 進階計時器設定視窗
    /// </summary>
    public partial class AdvancedTimerManagementWindow : RibbonWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so one logger is shared by every window instance.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private bool _isBusy;
        private ObservableCollection<AdvancedSpeechTimerTemplate> _templates;
        private AdvancedSpeechTimerTemplate _selectedTemplate;
        private ClientViewModel _viewModel;
        private bool _canEdit;
        /// <summary>
        /// Starts as an empty collection, so the Clear calls on a cleared selection work even
        /// before any template detail has been loaded.
        /// </summary>
        private ObservableCollection<AdvancedGroupSpeechTimerSettings> _groupSettings = new ObservableCollection<AdvancedGroupSpeechTimerSettings>();
        private ObservableCollection<AdvancedDelegateSpeechTimerSettings> _delegateSettings = new ObservableCollection<AdvancedDelegateSpeechTimerSettings>();
        
        /// <summary>CTOR</summary>
        public AdvancedTimerManagementWindow(ClientViewModel viewModel)
        {
            // ViewModel must be assigned before GetTemplates runs, because GetTemplates
            // dereferences ViewModel.AdvancedSpeechTimer at once.
            InitializeComponent();
            ViewModel = viewModel;
            // GetTemplates is async void, so the constructor returns before the list arrives, and
            // a load failure is only logged.
            GetTemplates();
        }
        /// <summary>屬性變更</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>屬性變更</summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>忙碌中</summary>
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                RaisePropertyChanged(nameof(IsBusy));
            }
        }

        /// <summary>模板</summary>
        public ObservableCollection<AdvancedSpeechTimerTemplate> Templates
        {
            get => _templates;
            set
            {
                _templates = value;
                RaisePropertyChanged(nameof(Templates));
            }
        }

        /// <summary>所選模板</summary>
        public AdvancedSpeechTimerTemplate SelectedTemplate
        {
            get => _selectedTemplate;
            set
            {
                _selectedTemplate = value;
                RaisePropertyChanged(nameof(SelectedTemplate));
            }
        }

        /// <summary>團體設定</summary>
        public ObservableCollection<AdvancedGroupSpeechTimerSettings> GroupSettings
        {
            get => _groupSettings;
            set
            {
                _groupSettings = value;
                RaisePropertyChanged(nameof(GroupSettings));
            }
        }

        /// <summary>代表設定</summary>
        public ObservableCollection<AdvancedDelegateSpeechTimerSettings> DelegateSettings
        {
            get => _delegateSettings;
            set
            {
                _delegateSettings = value;
                RaisePropertyChanged(nameof(DelegateSettings));
            }
        }

        /// <summary>是否已選擇模板</summary>
        public bool CanTemplateSelected
        {
            // This property and CanMakeDefault are computed and have no setter, so the handlers
            // raise their change notifications by hand whenever the selection or the default flag
            // changes.
            get => SelectedTemplate != null;
        }

        /// <summary>是否允許設為預設</summary>
        public bool CanMakeDefault
        {
            // Short-circuits so IsDefault is never read on a null selection: no selection gives
            // false, and a selected default template also gives false.
            get => CanTemplateSelected && !SelectedTemplate.IsDefault;
        }

        /// <summary>ViewModel</summary>
        public ClientViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                RaisePropertyChanged(nameof(ViewModel));
            }
        }

        /// <summary>是否允許編輯</summary>
        public bool CanEdit
        {
            get => _canEdit;
            set
            {
                _canEdit = value;
                RaisePropertyChanged(nameof(CanEdit));
            }
        }

        private void ShowBusy(bool show)
        {
            IsBusy = show;
        }

        /// <summary>取得模板</summary>
        public async void GetTemplates()
        {
            try
            {
                ShowBusy(true);
                // Awaits the full list and replaces Templates with a new collection;
                // SelectedTemplate is not touched here.
                var templates = await ViewModel.AdvancedSpeechTimer.GetTemplates();
                Templates = new ObservableCollection<AdvancedSpeechTimerTemplate>(templates);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            finally
            {
                ShowBusy(false);
            }
        }

        private void ReturnButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private async void Add_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The selection is remembered by Id before the dialog opens, because Templates is
                // replaced with a freshly fetched list afterwards; with no selection this is
                // Guid.Empty.
                var selectedId = _selectedTemplate?.Id ?? Guid.Empty;

                var addWindow = new AddOrRenameAdvancedSpeechTimerTemplate(ViewModel, TemplateMode.Add, null);
                // ShowDialog blocks until the dialog closes, and the list is reloaded whether or
                // not a template was actually added.
                addWindow.ShowDialog();

                var templates = await ViewModel.AdvancedSpeechTimer.GetTemplates();
                Templates = new ObservableCollection<AdvancedSpeechTimerTemplate>(templates);
                // Restores the earlier selection by Id; it is null when no fetched template has
                // that Id, and SingleOrDefault throws (caught and logged) if two share it. Setting
                // it here fetches no detail.
                SelectedTemplate = Templates.SingleOrDefault(t => t.Id == selectedId);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private async void Rename_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The server decides whether this template may change; with no selection the Id
                // access throws and the exception is only logged.
                var editable = await ViewModel.AdvancedSpeechTimer.CanEdit(_selectedTemplate.Id);
                if (!editable)
                {
                    CoCosMessageBox.Show(LocalTextHelper.GetLocText("MeetingManager_AdvancedSpeechTimer_EditNotAllow"),
                       MessageButtonOption.OK, MessageType.Error, LocalTextHelper.GetLocText("Warning"));
                    return;
                }

                var addWindow = new AddOrRenameAdvancedSpeechTimerTemplate(ViewModel, TemplateMode.Rename, _selectedTemplate);
                addWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private async void Delete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // CanDelete takes no template Id, and it is checked before the busy indicator is
                // shown.
                var deletable = await ViewModel.AdvancedSpeechTimer.CanDelete();
                if (!deletable)
                {
                    CoCosMessageBox.Show(LocalTextHelper.GetLocText("MeetingManager_AdvancedSpeechTimer_DeleteNotAllow"),
                       MessageButtonOption.OK, MessageType.Error, LocalTextHelper.GetLocText("Warning"));
                    return;
                }

                // From here the finally block clears the busy state on every path, including a
                // failed delete.
                ShowBusy(true);

                await ViewModel.AdvancedSpeechTimer.DeleteTemplate(_selectedTemplate.Id);

                var templates = await ViewModel.AdvancedSpeechTimer.GetTemplates();
                // The reloaded list no longer holds the deleted template, but SelectedTemplate is
                // not reassigned here.
                Templates = new ObservableCollection<AdvancedSpeechTimerTemplate>(templates);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            finally
            {
                ShowBusy(false);
            }
        }

        private async void Edit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses the same server check as Rename before edit mode is allowed.
                var editable = await ViewModel.AdvancedSpeechTimer.CanEdit(_selectedTemplate.Id);
                if (!editable)
                {
                    CoCosMessageBox.Show(LocalTextHelper.GetLocText("MeetingManager_AdvancedSpeechTimer_EditNotAllow"),
                       MessageButtonOption.OK, MessageType.Error, LocalTextHelper.GetLocText("Warning"));
                    return;
                }
                // Edit mode lasts until a successful Save, or Cancel, which clears it in finally
                // even when the reload fails.
                CanEdit = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private async void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // AddedItems holds only the newly selected items, so FirstOrDefault is null when
                // the selection was cleared, which leads to the else branch.
                SelectedTemplate = e.AddedItems.OfType<AdvancedSpeechTimerTemplate>().FirstOrDefault();

                if (SelectedTemplate != null)
                {
                    // The detail fetch runs after SelectedTemplate is set; a result that arrives
                    // after a newer selection is discarded.
                    var selected = SelectedTemplate;
                    var template = await ViewModel.AdvancedSpeechTimer.GetTemplateDetail(selected.Id);
                    if (selected != SelectedTemplate)
                        return;
                    // GroupSettings and DelegateSettings now point at the fetched detail's own
                    // collections, which Save later sends back as they stand.
                    GroupSettings = template.GroupSpeechTimerSettings;
                    DelegateSettings = template.DelegateSpeechTimerSettings;
                }
                else
                {
                    // Clear empties the current collections in place rather than replacing them,
                    // so any detail collections they came from are emptied too.
                    GroupSettings.Clear();
                    DelegateSettings.Clear();
                }

                // When a stale result is discarded above, these notifications are skipped; the
                // newer selection's handler raises them instead.
                RaisePropertyChanged(nameof(CanTemplateSelected));
                RaisePropertyChanged(nameof(CanMakeDefault));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private async void Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowBusy(true);

                // Cancel drops local edits by fetching the stored detail again; if nothing is
                // selected this throws, and the finally block still leaves edit mode.
                var template = await ViewModel.AdvancedSpeechTimer.GetTemplateDetail(SelectedTemplate.Id);
                GroupSettings = template.GroupSpeechTimerSettings;
                DelegateSettings = template.DelegateSpeechTimerSettings;

                // Clears the row selection in the two named settings controls so that no stale row
                // stays highlighted after the reload.
                GroupControl.ClearSelection();
                DelegateControl.ClearSelection();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            finally
            {
                CanEdit = false;
                ShowBusy(false);
            }
        }

        private async void SetDefault_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowBusy(true);

                // The null guard sits inside the try, so the busy flag is still set and cleared
                // even when nothing is selected.
                if (SelectedTemplate != null)
                {
                    await ViewModel.AdvancedSpeechTimer.SetDefaultTemplate(SelectedTemplate.Id);
                    // Mirrors the single-default rule locally instead of reloading. For example,
                    // with A as default and B selected, A becomes false and B becomes true.
                    foreach (var t in Templates)
                    {
                        t.IsDefault = t.Id == SelectedTemplate.Id;
                    }

                    // After this change, CanMakeDefault becomes false because the selected
                    // template is now the default.
                    RaisePropertyChanged(nameof(CanTemplateSelected));
                    RaisePropertyChanged(nameof(CanMakeDefault));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            finally
            {
                ShowBusy(false);
            }
        }

        private async void Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowBusy(true);

                // Builds a new template that copies the metadata from SelectedTemplate but carries
                // the current GroupSettings and DelegateSettings collections.
                await _viewModel.AdvancedSpeechTimer.UpdateTemplate(new AdvancedSpeechTimerTemplate
                {
                    Id = SelectedTemplate.Id,
                    Name = SelectedTemplate.Name,
                    IsDefault = SelectedTemplate.IsDefault,
                    RoomId = SelectedTemplate.RoomId,
                    GroupSpeechTimerSettings = GroupSettings,
                    DelegateSpeechTimerSettings = DelegateSettings,
                    IsInstant = SelectedTemplate.IsInstant
                });

                GroupControl.ClearSelection();
                DelegateControl.ClearSelection();

                // Edit mode ends only once the update is saved; a failed one keeps the edits open.
                CanEdit = false;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Unlike the other handlers, a save failure is also shown to the user, using the
                // window's own title.
                CoCosMessageBox.Show("Save template failed", MessageButtonOption.OK, MessageType.Error, Title);
            }
            finally
            {
                ShowBusy(false);
            }
        }

        private async void Clone_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Remembered by Id for the same reason as in Add, since the list is refetched
                // after the dialog closes.
                var selectedId = _selectedTemplate?.Id ?? Guid.Empty;

                // The selected template is passed as the clone source and is null when nothing is
                // selected.
                var cloneWindow = new AddOrRenameAdvancedSpeechTimerTemplate(ViewModel, TemplateMode.Clone, _selectedTemplate);
                cloneWindow.ShowDialog();

                // The busy indicator starts only after the modal dialog has closed.
                ShowBusy(true);

                var templates = await ViewModel.AdvancedSpeechTimer.GetTemplates();
                Templates = new ObservableCollection<AdvancedSpeechTimerTemplate>(templates);
                SelectedTemplate = Templates.SingleOrDefault(t => t.Id == selectedId);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            finally
            {
                ShowBusy(false);
            }
        }

        private async void SetInstant_OnChecked(object sender, RoutedEventArgs e)
        {
            // Both check box handlers ignore the toggle when no template is selected.
            if (SelectedTemplate == null)
                return;

            // Turns instant on only if the template is not already instant, with a null IsInstant
            // counted as false. For example, null gives true, so the server is called.
            var setInstant = !(SelectedTemplate.IsInstant ?? false);

            try
            {
                if (setInstant)
                    setInstant = await _viewModel.AdvancedSpeechTimer.SetInstantTemplate(SelectedTemplate.Id, true);

                if (setInstant)
                    foreach (var template in Templates)
                        template.IsInstant = template.Id == SelectedTemplate.Id;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Raising SelectedTemplate after a failure prompts bindings to re-read its
                // unchanged IsInstant, so the check box reverts.
                RaisePropertyChanged(nameof(SelectedTemplate));
            }
        }

        private async void SetInstant_OnUnchecked(object sender, RoutedEventArgs e)
        {
            if (SelectedTemplate == null)
                return;

            // Calls the server only if the template is currently instant; a null or false
            // IsInstant skips the call.
            var unsetInstant = SelectedTemplate.IsInstant ?? false;

            try
            {
                if (unsetInstant)
                    unsetInstant = await _viewModel.AdvancedSpeechTimer.SetInstantTemplate(SelectedTemplate.Id, false);

                if (unsetInstant)
                    SelectedTemplate.IsInstant = false;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                RaisePropertyChanged(nameof(SelectedTemplate));
            }
        }
    }
}
