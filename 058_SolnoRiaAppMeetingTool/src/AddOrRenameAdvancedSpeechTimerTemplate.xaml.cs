/*
 * Adds, renames or clones an advanced speech timer template under the name the user types into
 * TemplateName. The constructor fixes the mode and source template and fills in a starting name.
 * Save_Click branches on the mode, asks ValidateTemplateName whether the service accepts the name,
 * then calls AddTemplate or RenameTemplate on the view model's speech timer service. Errors from
 * any branch are logged and shown in a message box, and the window closes after every attempt that
 * gets past the blank-name check.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework;
using Fluent;
using NLog;
using MessageBox = System.Windows.MessageBox;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// Interaction logic for AddOrRenameAdvancedSpeechTimerTemplate.xaml
    /// </summary>
    public partial class AddOrRenameAdvancedSpeechTimerTemplate : RibbonWindow, INotifyPropertyChanged
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private readonly ClientViewModel _viewModel;
        private readonly ClientFramework.Service.AdvancedSpeechTimerTemplate _template;
        private readonly TemplateMode _mode;

        /// <summary>
        /// False when there is no source template. The comparison ignores case, so renaming
        /// "Agenda" to "agenda" counts as unchanged and nothing is saved.
        /// </summary>
        private bool IsTemplateNameNotEquals => _template != null && !_template.Name.Equals(TemplateName, StringComparison.CurrentCultureIgnoreCase);

        private string _templateName;

        /// <summary>
        /// The localization key is built from the mode's enum name, so rename mode reads the key
        /// ending in "_Rename".
        /// </summary>
        public string WindowTitle => LocalTextHelper.GetLocText($"MeetingManager_AdvancedSpeechTimerTemplate_{_mode}");

        private bool IsTemplateNameEmpty => string.IsNullOrWhiteSpace(TemplateName);

        public string TemplateName
        {
            get => _templateName;
            set
            {
                _templateName = value;
                RaisePropertyChanged("TemplateName");
            }
        }

        public AddOrRenameAdvancedSpeechTimerTemplate(ClientViewModel viewModel, TemplateMode mode, ClientFramework.Service.AdvancedSpeechTimerTemplate template)
        {
            _viewModel = viewModel;
            _mode = mode;
            _template = template;
            // The starting name is set before InitializeComponent, so it is already in place when
            // the XAML bindings are created.
            TemplateName = GetDefaultTemplateName();
            InitializeComponent();
        }

        /// <summary>
        /// Rename starts from the current name and Clone appends "_clone". A null template gives
        /// null in Rename and just "_clone" in Clone, because C# concatenates null as empty. Add
        /// starts empty.
        /// </summary>
        private string GetDefaultTemplateName()
        {
            if (_mode == TemplateMode.Rename)
            {
                return _template?.Name;
            }

            if (_mode == TemplateMode.Clone)
            {
                return _template?.Name + "_clone";
            }

            return string.Empty;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private async void Save_Click(object sender, RoutedEventArgs e)
        {
            // This return is outside the try, so a blank name leaves the window open. Every later
            // return runs the finally block and closes the window, including after a rejected name
            // or a failed save.
            if (IsTemplateNameEmpty)
            {
                return;
            }

            try
            {
                if (_mode == TemplateMode.Add)
                {
                    if (!await ValidateTemplateName())
                    {
                        return;
                    }

                    // A new Guid and the logged-in room id make this a separate template, and
                    // IsInstant is set to false explicitly.
                    var newTemplate = new ClientFramework.Service.AdvancedSpeechTimerTemplate()
                    {
                        Id = Guid.NewGuid(),
                        Name = TemplateName,
                        RoomId = _viewModel.RoomData.LoggedInRoomId,
                        IsInstant = false
                    };

                    if (!await _viewModel.AdvancedSpeechTimer.AddTemplate(newTemplate))
                    {
                        CoCosMessageBox.Show("Add template failed", MessageButtonOption.Ok, MessageType.Error, WindowTitle);
                        return;
                    }
                }
                else if (_mode == TemplateMode.Rename)
                {

                    // An unchanged name skips both validation and the service call.
                    if (IsTemplateNameNotEquals)
                    {
                        if (!await ValidateTemplateName())
                        {
                            return;
                    }

                        _template.Name = TemplateName;
                        if (!await _viewModel.AdvancedSpeechTimer.RenameTemplate(_template.Id, _template.Name))
                {
                            CoCosMessageBox.Show("Rename template failed", MessageButtonOption.Ok, MessageType.Error,
                                WindowTitle);
                    return;
                }
                    }
                }
                else
                {
                    if (IsTemplateNameNotEquals)
                    {
                        if (!await ValidateTemplateName())
                        {
                            return;
                        }

                        // The copy is made from the detail fetched from the service, not from
                        // _template. Its IsDefault is cleared before it is added.
                        var clone = (ClientFramework.Service.AdvancedSpeechTimerTemplate)(await _viewModel.AdvancedSpeechTimer
                            .GetTemplateDetail(_template.Id)).Clone();
                        clone.Name = TemplateName;
                        clone.IsDefault = false;
                        if (!await _viewModel.AdvancedSpeechTimer.AddTemplate(clone))
                        {
                        CoCosMessageBox.Show("Clone template failed", MessageButtonOption.Ok, MessageType.Error, WindowTitle);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                CoCosMessageBox.Show("Error happened", MessageButtonOption.Ok, MessageType.Error, WindowTitle);
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Returns false and shows an error when CanRename rejects the name. Each mode calls it
        /// only after deciding that a save is needed.
        /// </summary>
        private async Task<bool> ValidateTemplateName()
        {
            var canRename = await _viewModel.AdvancedSpeechTimer.CanRename(TemplateName);
            if (!canRename)
            {
                CoCosMessageBox.Show("The name is already exists", MessageButtonOption.Ok, MessageType.Error, WindowTitle);
                return false;
            }

            return true;
        }
    }
}
