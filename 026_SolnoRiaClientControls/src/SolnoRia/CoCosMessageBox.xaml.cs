using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


namespace SolnoRia
{
    /// <summary>
    /// Simulates the message box functionality of windows and shows a message box.
    /// </summary>
    public partial class CoCosMessageBox : Fluent.RibbonWindow, INotifyPropertyChanged
    {

        /// <summary>
        /// Property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed event for a property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The null check keeps raising the event from failing when no binding has subscribed
            // yet.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        /// <summary>
        /// Caption of the message box
        /// </summary>
        private string _CaptionMsg;
        /// <summary>
        /// Gets or sets the caption of the message box
        /// </summary>
        public string CaptionMsg
        {
            get
            {
                return _CaptionMsg;
            }
            set
            {
                // A null old value always falls through and raises the event, even when the new
                // value is also null.
                if ((_CaptionMsg != null) && (_CaptionMsg.Equals(value)))
                    return;

                _CaptionMsg = value;
                RaisePropertyChanged("CaptionMsg");
            }
        }

        
        /// <summary>
        /// Message to be shown in the message box
        /// </summary>
        private string _Message;
        /// <summary>
        /// Gets or sets the message shown in the message box.
        /// </summary>
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                if ((_Message != null) && (_Message.Equals(value)))
                    return;

                _Message = value;
                RaisePropertyChanged("Message");
            }
        }

       
        /// <summary>
        /// MessageButtonOption of the message box.
        /// </summary>
        private MessageButtonOption _MessageButtonOption;
        /// <summary>
        /// Gets or sets the MessageButtonOption.
        /// </summary>
        public MessageButtonOption MessageButtonOption
        {
            get
            {
                return _MessageButtonOption;
            }
            set
            {
                // There is no equality check here, so every assignment re-applies the button
                // visibility.
                _MessageButtonOption = value;
                // Reaches into the named buttons, so this setter must only run after
                // InitializeComponent.
                SetButtonsVisibility();                
            }
        }
        
        
        /// <summary>
        /// MessageType of the message box.
        /// </summary>
        private MessageType _MessageType;
        /// <summary>
        /// Gets or sets the MessageType.
        /// </summary>
        public MessageType MessageType
        {
            get
            {
                return _MessageType;
            }
            set
            {
                // Unlike the string properties, an equal value set twice raises no change
                // notification.
                if (_MessageType == value)
                    return;
                _MessageType = value;
                RaisePropertyChanged("MessageType");
            }
        }

        
        /// <summary>
        /// Result of the Message box.
        /// </summary>
        private MessageBoxResult _Result;
        /// <summary>
        /// Gets the Result.
        /// </summary>
        public MessageBoxResult Result
        {
            get
            {
                return _Result;
            }
            internal set
            {
                // Left at its default None until a button handler sets it, so closing by other
                // means returns None.
                _Result = value;
            }
        }

        /// <summary>
        /// Sets the visibility of the buttons.
        /// </summary>
        internal void SetButtonsVisibility()
        {
            // A value outside the four cases leaves all buttons at their XAML default of visible.
            switch (_MessageButtonOption)
            {
                case MessageButtonOption.OK:
                    btnOk.Visibility = Visibility.Visible;
                    btnCancel.Visibility = Visibility.Collapsed;
                    btnYes.Visibility = Visibility.Collapsed;
                    btnNo.Visibility = Visibility.Collapsed;
                    break;
                case MessageButtonOption.OKCancel:
                    btnOk.Visibility = Visibility.Visible;
                    btnCancel.Visibility = Visibility.Visible;
                    btnYes.Visibility = Visibility.Collapsed;
                    btnNo.Visibility = Visibility.Collapsed;
                    break;
                case MessageButtonOption.YesNo:
                    btnOk.Visibility = Visibility.Collapsed;
                    btnCancel.Visibility = Visibility.Collapsed;
                    btnYes.Visibility = Visibility.Visible;
                    btnNo.Visibility = Visibility.Visible;
                    break;
                case MessageButtonOption.YesNoCancel:
                    // The Cancel button stands in for the third choice, and OK stays hidden.
                    btnOk.Visibility = Visibility.Collapsed;
                    btnCancel.Visibility = Visibility.Visible;
                    btnYes.Visibility = Visibility.Visible;
                    btnNo.Visibility = Visibility.Visible;
                    break;                
            }
        }

       
        /// <summary>
        /// Initializes a new instance of the CoCosMessageBox class with the specified data.
        /// </summary>
        /// <param name="caption">caption of the CoCosMessageBox.</param>
        /// <param name="message">Message of the CoCosMessageBox.</param>
        /// <param name="msgButtonOption">MessageButtonOption of the CoCosMessageBox.</param>
        /// <param name="type">MessageType of the CoCosMessageBox.</param>
        private CoCosMessageBox(string caption, string message, MessageButtonOption msgButtonOption, MessageType type)
        {
            // Must come first, since the button option setter reaches into the named buttons.
            InitializeComponent();
            this.CaptionMsg = caption;
            this.Message = message;
            // Needs InitializeComponent to have run, since it sets visibility on btnOk and the
            // other buttons.
            this.MessageButtonOption = msgButtonOption;
            this.MessageType = type;
        }

        /// <summary>
        /// Creates an instance of CoCosMessageBox class 
        /// </summary>        
        /// <param name="msg">The message to be shown in the message box.</param>
        /// <param name="caption">The caption of the message box</param>
        /// <param name="msgButtonOption">Indicates the buttons to be displayed.</param>
        /// <param name="type">Type of the message - Question, Error</param>
        /// <param name="title">The title of the message box</param>
        /// <returns></returns>
        public static CoCosMessageBox Create(string msg, string caption, MessageButtonOption msgButtonOption, MessageType type, string title = "")
        {
            CoCosMessageBox newInstance = new CoCosMessageBox(caption, msg, msgButtonOption, type);
            // The XAML binds its first text block to Title, so the empty default leaves that line
            // blank.
            newInstance.Title = title;
            // The window is returned without being shown, so the caller decides between Show and
            // ShowDialog.
            newInstance.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            return newInstance;
        }

        /// <summary>
        /// Shows a mesaage box with the specified message, caption, button and type.
        /// </summary>        
        /// <param name="msg">The message to be shown in the message box.</param>
        /// <param name="caption">The caption of the message box</param>
        /// <param name="msgButtonOption">Indicates the buttons to be displayed.</param>
        /// <param name="type">Type of the message - Question, Error</param>
        /// <param name="title">The title of the message box</param>
        /// <returns></returns>
        public static MessageBoxResult Show(string msg, string caption, MessageButtonOption msgButtonOption, MessageType type, string title = "")
        {
            CoCosMessageBox newInstance = new CoCosMessageBox(caption, msg, msgButtonOption, type);
            newInstance.Title = title;
            newInstance.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // Blocks until a button closes the window, then returns the Result that the handler
            // stored.
            newInstance.ShowDialog();            
            return newInstance.Result;
        }

        /// <summary>
        /// Shows a mesaage box with the specified message, caption, button and type.
        /// </summary>
        /// <param name="msg">The message to be shown in the message box.</param>
        /// <param name="msgButtonOption">Indicates the buttons to be displayed.</param>
        /// <param name="type">Type of the message - Question, Error</param>
        /// <param name="title">The title of the message box</param>
        /// <returns></returns>
        public static MessageBoxResult Show(string msg, MessageButtonOption msgButtonOption, MessageType type, string title = "")
        {
            // An empty caption is passed, so the bold caption line shows no text.
            CoCosMessageBox newInstance = new CoCosMessageBox("", msg, msgButtonOption, type);
            newInstance.Title = title;
            newInstance.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            newInstance.ShowDialog();
            return newInstance.Result;            
        }

        /// <summary>
        /// Shows a message box with the specified message, caption and title.
        /// </summary>
        /// <param name="msg">The message to be shown in the message box</param>
        /// <param name="caption">The caption of the message box</param>
        /// <param name="title">The title of the message box</param>
        /// <returns></returns>
        public static MessageBoxResult Show(string msg, string caption, string title = "")
        {
            // Always shows only the OK button, so the result is OK or None.
            CoCosMessageBox newInstance = new CoCosMessageBox(caption, msg, MessageButtonOption.OK, MessageType.Info);
            newInstance.Title = title;
            newInstance.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            newInstance.ShowDialog();  
            return newInstance.Result;
        }

        /// <summary>
        /// Shows a message box with the specified caption and title.        
        /// </summary>
        /// <param name="msg">The message to be shown in the message box</param>
        /// <param name="title">The title of the message box</param>        
        /// <returns></returns>
        public static MessageBoxResult Show(string msg, string title = "")
        {
            CoCosMessageBox newInstance = new CoCosMessageBox("", msg, MessageButtonOption.OK, MessageType.Info);
            newInstance.Title = title;
            newInstance.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            newInstance.ShowDialog();
            return newInstance.Result;
        }
        
        /// <summary>
        /// On closing the Message box
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {           
            // The closing is not cancelled, so the window still closes after being hidden.
            this.Hide();            
        }        
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // Result must be set before Close so the caller of ShowDialog reads it.
            this.Result = MessageBoxResult.Yes;
            this.Close();

        }
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.Result = MessageBoxResult.No;           
            this.Close();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Result = MessageBoxResult.Cancel;
            this.Close();
        }        
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Result = MessageBoxResult.OK;
            this.Close();
        }

        /// <summary>
        /// MessageBoxButton to MessageButtonOption converter
        /// </summary>
        /// <param name="buttons">MessageBoxButton value</param>
        /// <returns>MessageButton option</returns>
        public static MessageButtonOption MessageBoxButtonToMessageButtonOption(MessageBoxButton buttons)
        {
            // Any unknown MessageBoxButton value falls back to OK.
            MessageButtonOption msgBtnOption = MessageButtonOption.OK;
            switch (buttons)
            {
                case MessageBoxButton.OK:
                    msgBtnOption = MessageButtonOption.OK;
                    break;
                case MessageBoxButton.OKCancel:
                    msgBtnOption = MessageButtonOption.OKCancel;
                    break;
                case MessageBoxButton.YesNo:
                    msgBtnOption = MessageButtonOption.YesNo;
                    break;
                case MessageBoxButton.YesNoCancel:
                    msgBtnOption = MessageButtonOption.YesNoCancel;
                    break;
                default:
                    msgBtnOption = MessageButtonOption.OK;
                    break;
            }
            return msgBtnOption;
        }

        /// <summary>
        /// MessageBoxImage to MessageType converter
        /// </summary>
        /// <param name="icon">MessageBoxImage value</param>
        /// <returns>MessageType</returns>
        public static MessageType MessageBoxImageToMessageType(MessageBoxImage icon)
        {
            // Images with no case here, such as None, map to Info.
            MessageType msgType = MessageType.Info;
            switch (icon)
            {
                // Hand, Asterisk and Exclamation share values with Error, Information and Warning,
                // so those map the same way.
                case MessageBoxImage.Hand:
                    msgType = MessageType.Error;
                    break;
                case MessageBoxImage.Asterisk:
                    msgType = MessageType.Info;
                    break;
                case MessageBoxImage.Question:
                    msgType = MessageType.Question;
                    break;
                case MessageBoxImage.Exclamation:
                    msgType = MessageType.Warning;
                    break;
                default:
                    msgType = MessageType.Info;
                    break;
            }
            return msgType;
        }            
    }
}
