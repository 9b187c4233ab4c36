/*
 * Shows a banner for the state of a document sync and lets the user resend after a failure.
 * Setting SyncState runs the change callback, which sets the banner's visibility, its localized
 * text and the resend button's visibility for each of the four states. The close element only
 * hides the banner and clears the text; SyncState keeps its value. Because an unchanged dependency
 * property raises no callback, setting the same state again does not reopen the banner. The resend
 * button asks the bound ViewModel's Document to sync to the central unit.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Timers;
using NLog;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.EventPublisher;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for DocumentSyncStateControl.xaml
    /// </summary>
    public partial class DocumentSyncStateControl : UserControl
    {

        private Timer timer;

        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(ClientViewModel), typeof(DocumentSyncStateControl),
            new PropertyMetadata(null));

        /// <summary>
        /// No default value is given, so SyncState starts at the enum's default value, and the
        /// callback runs only after the first actual change.
        /// </summary>
        public static readonly DependencyProperty SyncStateProperty = DependencyProperty.Register(
            "SyncState", typeof(DocumentSyncState), typeof(DocumentSyncStateControl),
            new PropertyMetadata(DocumentSyncStateChangedCallBack));

        public DocumentSyncStateControl()
        {
            InitializeComponent();
        }

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// Reads the new value through SyncState rather than e.NewValue. A value outside the four
        /// handled states leaves the banner, text and button as they were.
        /// </summary>
        private static void DocumentSyncStateChangedCallBack(DependencyObject sender,
            DependencyPropertyChangedEventArgs e)
        {
            DocumentSyncStateControl qUC = sender as DocumentSyncStateControl;
            if (qUC != null)
            {
                switch (qUC.SyncState)
                {
                    case DocumentSyncState.Proceed:
                    {
                        // Proceed shows the banner with its text but hides the resend button,
                        // so a sync cannot be resent while one is running.
                        qUC.Border.Visibility = Visibility.Visible;
                        qUC.BtnSendDoc.Visibility = Visibility.Hidden;
                        qUC.TxtDocSync.Text = LocalTextHelper.GetLocText("SyncDocumentProceed");
                        break;
                    }
                    // Succeed and None both hide the banner and the button and clear the text.
                    case DocumentSyncState.Succeed:
                    {
                        qUC.Border.Visibility = Visibility.Hidden;
                        qUC.BtnSendDoc.Visibility = Visibility.Hidden;
                        qUC.TxtDocSync.Text = "";
                        break;
                    }
                    case DocumentSyncState.Failure:
                    {
                        // Failure is the only state that shows the resend button.
                        qUC.Border.Visibility = Visibility.Visible;
                        qUC.BtnSendDoc.Visibility = Visibility.Visible;
                        qUC.TxtDocSync.Text = LocalTextHelper.GetLocText("SyncDocumentFailed");
                        break;
                    }
                    case DocumentSyncState.None:
                    {
                        qUC.Border.Visibility = Visibility.Hidden;
                        qUC.BtnSendDoc.Visibility = Visibility.Hidden;
                        qUC.TxtDocSync.Text = "";
                        break;
                    }
                }
            }
        }

        public DocumentSyncState SyncState
        {
            get { return (DocumentSyncState)GetValue(SyncStateProperty); }
            set { SetValue(SyncStateProperty, value); }
        }

        /// <summary>
        /// Hides the banner without touching SyncState or the button's visibility.
        /// </summary>
        private void CloseWindow_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Border.Visibility = Visibility.Hidden;
            TxtDocSync.Text = "";
        }

        /// <summary>
        /// The ViewModel and its Document must be set before a click reaches this handler.
        /// </summary>
        private void BtnSendDoc_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.Document.SyncDocumentsToCentralUnit();
        }
    }
}
