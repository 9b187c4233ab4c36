/*
 * Success dialog shown after a badge read or write. It chooses a localized title and message from
 * the action and from whether the delegate is new. Its checkbox lets the user switch off future
 * success messages of that kind on ViewModel.Badge.
 */
using SolnoRia.ClientFramework;
using System.ComponentModel;
using System.Windows;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// Interaction logic for ShowSuccessReadBadgeMsg.xaml
    /// </summary>
    public partial class ShowSuccessReadBadgeMsg : Window, INotifyPropertyChanged
    {
        #region Parameters

        private string _Message;
        private bool _NotShowMsg;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public string Message
        {
            get { return _Message; }
            set
            {
                if (_Message != null && _Message.Equals(value)) return;
                _Message = value;
                RaisePropertyChanged("Message");
            }
        }

        public bool NotShowMsg
        {
            get { return _NotShowMsg; }
            set
            {
                if (_NotShowMsg == value) return;
                _NotShowMsg = value;
                RaisePropertyChanged("NotShowMsg");
            }
        }

        #endregion

        private ClientViewModel ViewModel;
        private BadgeAction Action;
        /// <summary>
        /// The title and message are resolved before InitializeComponent, and DataContext is set to
        /// the window afterwards, so bindings pick up Message once the XAML exists.
        /// </summary>
        public ShowSuccessReadBadgeMsg(ClientViewModel viewModel, BadgeAction action, bool newUser)
        {
            ViewModel = viewModel;
            Action = action;

            string text;
            new LocTextExtension("Localization:Clients:Success").ResolveLocalizedValue(out text);
            Title = text;

            // Read with a new user uses NewDelegateSuccessfullyRead, and Read with a known user
            // uses DelegateSuccessfullyRead. Any other action uses the write text.
            if (action == BadgeAction.Read)
            {
                if (newUser)
                {
                    new LocTextExtension("Localization:Clients:NewDelegateSuccessfullyRead").ResolveLocalizedValue(out text);
                    Message = text;
                }
                else
                {
                    new LocTextExtension("Localization:Clients:DelegateSuccessfullyRead").ResolveLocalizedValue(out text);
                    Message = text;
                }
            }
            else
            {
                new LocTextExtension("Localization:Clients:DelegateSuccessfullyWrite").ResolveLocalizedValue(out text);
                Message = text;
            }
            
            InitializeComponent();
            DataContext = this;
        }

        /// <summary>
        /// When the checkbox bound to NotShowMsg is ticked, only the flag matching this dialog's
        /// action is cleared. A Read dialog never turns off write messages, and a Write dialog
        /// never turns off read messages. The window closes either way.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (NotShowMsg)
            {
                if (Action == BadgeAction.Read)
                {
                    ViewModel.Badge.IsShowReadBadgeSuccessMsg = false;
                }
                if (Action == BadgeAction.Write)
                {
                    ViewModel.Badge.IsShowWriteBadgeSuccessMsg = false;
                }
            }
            Close();
        }
    }
}
