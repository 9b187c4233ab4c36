/*
 * Dialog window for editing a voting title and reporting how it was dismissed. The constructor
 * seeds VotingTitle; the OK and Cancel handlers record a MessageBoxResult and close; the closing
 * handler sets DialogResult to true. Callers read MsgBoxResult after closing to tell OK from
 * Cancel.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Fluent;

namespace SolnoRia.App.OperatorsTool.Controls
{
    /// <summary>
    /// Interaction logic for VotingTitleEdit.xaml
    /// </summary>
    public partial class VotingTitleEdit : RibbonWindow, INotifyPropertyChanged
    {
        #region IPropertyChanged Member
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            // Copying to a local keeps a concurrent unsubscribe from making the handler null
            // between check and call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }

        }
        #endregion

        #region "  Public properties "

        private string _votingTitle;
        public string VotingTitle
        {
            get { return _votingTitle; }
            set
            {
                // Notifies only on a real change, so repeated equal assignments do not refresh
                // bindings.
                if (_votingTitle != value) {
                    _votingTitle = value;
                    RaisePropertyChanged("VotingTitle");
                }
                    
            }
        }

        public MessageBoxResult MsgBoxResult
        {
            get { return _msgResult; }
            set { _msgResult = value; }
        }

        #endregion

        #region "  constructor "
        /// <summary>
        /// Defaults to Cancel, so closing without either button reads as cancelled.
        /// </summary>
        private MessageBoxResult _msgResult = MessageBoxResult.Cancel;
        public VotingTitleEdit(string votingTitle)
        {
            InitializeComponent();
            VotingTitle = votingTitle;
        }

        #endregion

        #region "  DialogBox Event Handler "

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            _msgResult = MessageBoxResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _msgResult = MessageBoxResult.Cancel;
            Close();
        }

        #endregion

        private void VotingEditWndClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ShowDialog thus returns true for every close; MsgBoxResult carries the actual
            // choice.
            this.DialogResult = true;
        }
    }
}
