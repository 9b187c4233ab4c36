/*
 * Lets the user type a message, or pick a stored one, and send it to the selected interpreter
 * booths through the interpretation service. On activation the predefined messages are read from
 * an XML file. The room's booths are then rebuilt, and each is labelled with the language of its
 * channel in the active configuration. On deactivation the messages are written back to the same
 * file. A SendMessageToBoothEvent received while the screen is inactive preselects that booth on
 * the next activation. The Can* properties act as Caliburn guards, and the setters re-raise them
 * whenever the values they depend on change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Resources.Localization;
using CoCon.Client.Framework.Services.Interpretation;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.ComponentModel;
using System.Windows;
using CoCon.InterpreterApplication.Monitoring.Monitoring;

namespace CoCon.InterpreterApplication.Messaging
{
    public class MessagingViewModel : Screen, IMainScreen, IHandle<SendMessageToBoothEvent>, IHandle<LanguageChanged>
    {
        private readonly IInterpretationService _interpretationService;
        private readonly IRoomConfigurationService _roomConfigurationService;

        /// <summary>
        /// Holds the latest booth request until the next OnActivate applies it and then clears it.
        /// </summary>
        private SendMessageToBoothEvent _lastSendMessageToBoothEvent;

        /// <summary>
        /// Shared by LoadPredefinedMessages and SavePredefinedMessages. No directory is created
        /// here.
        /// </summary>
        private string _messagesPath;

        public bool HasRibbon => true;

        public bool NeedsCentralUnitConnection => true;

        public IObservableCollection<TargetBoothViewModel> Booths { get; private set; }

        public IObservableCollection<string> Messages { get; private set; }

        private string _selectedMessage;
        /// <summary>
        /// A null or empty selection leaves Text untouched, so clearing the selection keeps what
        /// the user typed.
        /// </summary>
        public string SelectedMesssage
        {
            get { return _selectedMessage; }
            set
            {
                _selectedMessage = value;
                if (!string.IsNullOrEmpty(_selectedMessage))
                {
                    Text = _selectedMessage;
                }
                NotifyOfPropertyChange(() => SelectedMesssage);
                NotifyOfPropertyChange(() => CanRemovePredefinedMessage);
            }
        }
        
        private string _text;
        /// <summary>
        /// CanSendMessage and CanAddPredefinedMessage both read Text, so both are re-raised on
        /// every change.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set 
            { 
                _text = value;
                NotifyOfPropertyChange(() => Text);
                NotifyOfPropertyChange(() => CanSendMessage);
                NotifyOfPropertyChange(() => CanAddPredefinedMessage);
            }
        }
        
        public bool AudibleBeep { get; set; }

        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set 
            { 
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        public MessagingViewModel(IRoomConfigurationService roomConfigurationService, IInterpretationService interpretationService, IEventAggregator eventAggregator)
        {
            // This fixed name is replaced by the localized tab name only once a LanguageChanged
            // event arrives.
            DisplayName = "Messaging";
            _messagesPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                         @"Dalvator Conference\CoCon\messages.xml");

            _roomConfigurationService = roomConfigurationService;
            _interpretationService = interpretationService;
            eventAggregator.Subscribe(this);

            AudibleBeep = true;
            Booths = new BindableCollection<TargetBoothViewModel>();
            Messages = new BindableCollection<string>();
            eventAggregator.Subscribe(this);
        }

        public void Handle(LanguageChanged message)
        {
            SetDisplayName();
        }
        private void SetDisplayName()
        {
            DisplayName = Client.Framework.Resources.Localization.Strings.Interpreter_Messaging_TabName;
        }

        #region Booth Selection

        /// <summary>
        /// A null selection deselects every booth. CanSendMessage is raised here because changing
        /// IsSelected on a booth does not raise it.
        /// </summary>
        public void ChangeBoothSelection(ICollection<object> selected)
        {
            foreach (var booth in Booths)
            {
                booth.IsSelected = selected?.OfType<TargetBoothViewModel>().Contains(booth) ?? false;
            }
            NotifyOfPropertyChange(() => CanSendMessage);
        }

        #endregion Booth Selection

        #region Send Message

        /// <summary>
        /// Needs at least one selected booth and non-empty text.
        /// </summary>
        public bool CanSendMessage => Booths.Any(b => b.IsSelected) && !string.IsNullOrEmpty(Text);

        /// <summary>
        /// async void: a failure in SendMessageAsync is caught here and shown as an alert; IsBusy is always reset.
        /// </summary>
        public async void SendMessage()
        {
            IsBusy = true;

            try
            {
                // The selected booths' numbers are passed in the same order as Booths.
                await _interpretationService.SendMessageAsync(Text, AudibleBeep, Booths.Where(b => b.IsSelected).Select(b => b.Booth.Number).ToArray());
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Failed to send message");
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion Send Message

        #region Predefined Messages

        /// <summary>
        /// ParentOfType returns null when the double-click lands outside a row, such as on a
        /// header. In that case Text is not changed.
        /// </summary>
        public void OnPreviewMouseDoubleClick(MouseButtonEventArgs e)
        {
            var row = ((FrameworkElement)e.OriginalSource).ParentOfType<GridViewRow>();
            if (row != null)
            {
                Text = SelectedMesssage;
            }
        }

        /// <summary>
        /// Blocks duplicates using default string equality, which is case-sensitive, so "Hello" and
        /// "hello" can both be stored.
        /// </summary>
        public bool CanAddPredefinedMessage => !string.IsNullOrEmpty(Text) && !Messages.Contains(Text);
        public void AddPredefinedMessage()
        {
            if (CanAddPredefinedMessage)
            {
                Messages.Add(Text);
                // Text is now in Messages, so the guard becomes false and is re-raised.
                NotifyOfPropertyChange(() => CanAddPredefinedMessage);
            }
        }

        /// <summary>
        /// Only checks that something is selected. An empty string still counts as selected.
        /// </summary>
        public bool CanRemovePredefinedMessage => SelectedMesssage != null;
        public void RemovePredefinedMessage()
        {
            if (CanRemovePredefinedMessage)
            {
                Messages.Remove(SelectedMesssage);
                // Removing the entry may make the current Text addable again.
                NotifyOfPropertyChange(() => CanAddPredefinedMessage);
            }
        }
        #endregion Predefined Messages

        #region Overrides

        /// <summary>
        /// Messages load synchronously first, then the booths, then the active configuration. Any
        /// exception along the way, including a bad XML file, ends in the single "Failed to load
        /// booths" alert.
        /// </summary>
        protected override async void OnActivate()
        {
            IsBusy = true;

            try
            {
                LoadPredefinedMessages();
                await LoadBooths();

                var activeConfiguration = await _interpretationService.GetActiveConfigurationAsync();
                foreach (var target in Booths)
                {
                    // A booth with no channel gets a null channel, which clears its language. If
                    // two channels list the same booth, SingleOrDefault throws and the alert is
                    // shown.
                    target.UpdateChannel(activeConfiguration.Channels.SingleOrDefault(ch => ch.Booths.Contains(target.Booth.Number)));
                    if (_lastSendMessageToBoothEvent != null)
                    {
                        // With a pending request, exactly the requested booth is selected and all
                        // others are cleared. Without one, the freshly built booths stay
                        // unselected.
                        target.IsSelected = _lastSendMessageToBoothEvent.Booth == target.Booth.Number;
                    }
                }

                // Cleared so a later activation does not select that booth again.
                _lastSendMessageToBoothEvent = null;
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Failed to load booths");
            }

            // The catch block takes every exception, so this line is reached on both paths.
            IsBusy = false;
        }

        protected override void OnDeactivate(bool close)
        {
            try
            {
                // Save failures are ignored so that deactivation always continues to the base
                // class.
                SavePredefinedMessages();
            }
            catch (Exception)
            {
            }

            base.OnDeactivate(close);
        }

        private async Task LoadBooths()
        {
            var room = await _roomConfigurationService.GetRoomAsync();

            Booths.Clear();
            Booths.AddRange(room.Booths.Select(b => new TargetBoothViewModel(b)));
        }

        private void LoadPredefinedMessages()
        {
            Messages.Clear();
            if (File.Exists(_messagesPath))
            {
                var document = XDocument.Load(_messagesPath);
                // Every "message" element anywhere in the document is read, in document order.
                Messages.AddRange(document.Descendants("message").Select(m => m.Value));
            }
        }

        private void SavePredefinedMessages()
        {
            // Writes the structure <messages><message>text</message>…</messages>, which
            // LoadPredefinedMessages reads back.
            var document = new XDocument(new XElement("messages", Messages.Select(m => new XElement("message", m))));
            document.Save(_messagesPath);
        }

        #endregion Overrides


        public void Handle(SendMessageToBoothEvent message)
        {
            _lastSendMessageToBoothEvent = message;
        }

        /// <summary>
        /// Fires only when Control is the sole modifier. It calls SendMessage directly without
        /// checking CanSendMessage.
        /// </summary>
        public void ShortCutKey(KeyEventArgs e)
        {
            if (e.KeyboardDevice.Modifiers == ModifierKeys.Control && e.Key == Key.Return)
            {
                SendMessage();
                e.Handled = true;
            }
        }
    }
}
