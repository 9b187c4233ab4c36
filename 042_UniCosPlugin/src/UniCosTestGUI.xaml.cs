/*
 * Code-behind for a test window bound to itself. It exposes a protocol object, connection state,
 * status text and port as change-notifying properties, and it writes log lines into two capped
 * list boxes on the UI thread. It drives test traffic through the protocol object. Echo testing
 * builds placeholder meeting users from a count typed into a text box, then either sends one echo
 * frame or runs a background loop that sends frames until a volatile stop flag is set. Closing the
 * window hides it instead.
 */
namespace UniCosPlugin
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;

    using SolnoRia;
    using SolnoRia.DataAccess;

    using UniCosPlugin.Ers.Data;

    #endregion

    /// <summary>
    ///     Interaction logic for UniCosTestGUI.xaml
    /// </summary>
    public partial class UniCosTestGUI : Window
    {
        #region Constants and Fields

        /// <summary>
        /// The uni cos communication protocol.
        /// </summary>
        private UniCosCommunicationProtocol _UniCosCommunicationProtocol;

        /// <summary>
        /// The m _ connected.
        /// </summary>
        private bool m_Connected;

        /// <summary>
        /// The m _ com state.
        /// </summary>
        private string m_ComState;

        /// <summary>
        /// The current task scheduler.
        /// </summary>
        private TaskScheduler m_currentScheduler;

        /// <summary>
        /// The _ tcpip port.
        /// </summary>
        private string _TCPIPPort;
        /// <summary>
        /// Sequence number passed with each echo frame; zeroed by Start and Reset, and
        /// post-incremented for each frame by the echo thread or the single-echo button.
        /// </summary>
        private int echoCounter;
        /// <summary>
        /// Set by the UI thread and polled by echoLoop on the echo thread; volatile so each loop
        /// pass reads the latest value.
        /// </summary>
        private volatile bool stopEchoThread;
        /// <summary>
        /// Thread running echoLoop; Stop drops this reference without waiting, and the loop ends on
        /// its own once it reads the stop flag.
        /// </summary>
        private Thread echoThread;
        /// <summary>
        /// Rebuilt by fillEchoData on each echo start; the group list stays empty, and the user
        /// list gets one entry per count in NrTextBox.
        /// </summary>
        private List<MeetingGroup> echoMeetingGroups;
        private List<MeetingUser> echoMeetingUsers;
        /// <summary>
        /// True when the echo type box is at index 0; selects whether echoLoop sends frames or only
        /// loops until stopped.
        /// </summary>
        private bool realEcho = true;
        #endregion

        #region Public Events

        /// <summary>
        /// The property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the current uni cos communication protocol.
        /// </summary>
        public UniCosCommunicationProtocol UniCosCommunicationProtocol
        {
            get
            {
                return this._UniCosCommunicationProtocol;
            }

            set
            {
                // An equal value skips the update; while the field is null, any value, even null,
                // is stored and announced.
                if (this._UniCosCommunicationProtocol != null && this._UniCosCommunicationProtocol.Equals(value))
                {
                    return;
                }

                this._UniCosCommunicationProtocol = value;
                this.RaisePropertyChanged("UniCosCommunicationProtocol");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is connected.
        /// </summary>
        public bool Connected
        {
            get
            {
                return this.m_Connected;
            }

            set
            {
                // Only a real change raises Connected, so bindings see no event for a repeated
                // value.
                if (this.m_Connected == value)
                {
                    return;
                }

                this.m_Connected = value;
                this.RaisePropertyChanged("Connected");
            }
        }

        /// <summary>
        /// Gets or sets the com state of the gui.
        /// </summary>
        public string ComState
        {
            get
            {
                return this.m_ComState;
            }

            set
            {
                if (this.m_ComState != null && this.m_ComState.Equals(value))
                {
                    return;
                }

                this.m_ComState = value;
                this.RaisePropertyChanged("ComState");
            }
        }

        /// <summary>
        /// Gets or sets the TCPIP port of the gui.
        /// </summary>
        public string TCPIPPort
        {
            get
            {
                return this._TCPIPPort;
            }

            set
            {
                if (this._TCPIPPort != null && this._TCPIPPort.Equals(value))
                {
                    return;
                }

                this._TCPIPPort = value;
                this.RaisePropertyChanged("TCPIPPort");
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the UniCosTestGUI class.
        /// </summary>
        public UniCosTestGUI()
        {
            this.InitializeComponent();
            // The window is its own DataContext, so XAML bindings resolve against these
            // properties.
            this.DataContext = this;
            // Captured on the constructing thread so LogCommunication's tasks later run there; the
            // window must be built on its UI thread for the list box updates to work.
            this.m_currentScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Logs the text in the list box.
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        public void Log(string text)
        {
            string _text = text;
            // BeginInvoke queues the update on the window's dispatcher, so Log may be called from
            // any thread and returns before the entry appears.
            Dispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        this.lstLog.Items.Insert(0, _text);
                        // The newest entry goes to the top; when the box reaches 1001 items, index
                        // 1000 (the oldest) is removed, keeping 1000.
                        if (this.lstLog.Items.Count > 1000)
                        {
                            this.lstLog.Items.RemoveAt(1000);
                        }
                    }));
        }


        /// <summary>
        /// Logs the text in the communication list box.
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        /// <param name="isIncomingData">
        /// The is Incoming Data.
        /// </param>
        public void LogCommunication(string text, bool isIncomingData)
        {
            // Null and carriage-return characters are stripped before the length is measured.
            string _text = text.Replace("\0", string.Empty).Replace("\r", string.Empty);

            // Display max 50 characters in the log
            if (_text.Length > 51)
            {
                // Texts of 52 characters or more are cut to 50 plus "...", so 60 characters become
                // 53; a text of exactly 51 is kept whole.
                _text = _text.Substring(0, 50) + "...";
            }

            bool _isInComingData = isIncomingData;
            // The task runs on m_currentScheduler, the UI context captured in the constructor, so
            // the list box is touched only on its own thread; the direction arrows are added
            // there.
            Task.Factory.StartNew(
                () =>
                {
                    if (_isInComingData)
                    {
                        _text = "<<< " + _text;
                    }
                    else
                    {
                        _text = ">>> " + _text;
                    }

                    this.lstCommLog.Items.Insert(0, _text);
                    // Same 1000-entry cap as Log, newest first.
                    if (this.lstCommLog.Items.Count > 1000)
                    {
                        this.lstCommLog.Items.RemoveAt(1000);
                    }
                }, 
                CancellationToken.None, 
                TaskCreationOptions.None, 
                this.m_currentScheduler);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Raise the property changed event.
        /// </summary>
        /// <param name="propertyName">
        /// The property name.
        /// </param>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// This method is called if the window is closed, and prevents the window from beeing closed.
        /// Instead it is hidden.
        /// </summary>
        /// <param name="sender">
        /// The object which raised the event.
        /// </param>
        /// <param name="e">
        /// The close eventargs.
        /// </param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Don't close the gui, but hide it
            e.Cancel = true;
            // Hiding keeps the window object and its logs, so it can be shown again with its state
            // intact.
            this.Hide();
        }

        private void cmbConferenceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int maxEnabled = 1;
            if (this.cmbMaxMic != null && this.cmbMaxMic.SelectedItem != null)
            {
                maxEnabled = int.Parse((string)this.cmbMaxMic.SelectedItem);
            }

            CpuMicrophoneMode selectedMode = this.getSelectedMode();

            // Logs the mapped mode name; selecting "FIFO", for example, logs FIFO.
            this.Log("Conference Type changed to: " + selectedMode.ToString());
        }

        /// <summary>
        /// Maps the combo box's display text to a CpuMicrophoneMode; a null selection or unmatched
        /// text keeps DIRACC.
        /// </summary>
        private CpuMicrophoneMode getSelectedMode()
        {
            CpuMicrophoneMode mode = CpuMicrophoneMode.DIRACC;
            switch ((string)this.cmbConferenceType.SelectedItem)
            {
                case "No request":
                    mode = CpuMicrophoneMode.NOREQ;
                    break;
                case "With request":
                    mode = CpuMicrophoneMode.WITHREQ;
                    break;
                case "With request no clear":
                    mode = CpuMicrophoneMode.WITHREQ_NOCLEAR;
                    break;
                case "Direct access":
                    mode = CpuMicrophoneMode.DIRACC;
                    break;
                case "FIFO":
                    mode = CpuMicrophoneMode.FIFO;
                    break;
                case "Group 1":
                    mode = CpuMicrophoneMode.GRAC1;
                    break;
                case "Group 2":
                    mode = CpuMicrophoneMode.GRAC2;
                    break;
                case "Group 3":
                    mode = CpuMicrophoneMode.GRAC3;
                    break;
                case "Group 4":
                    mode = CpuMicrophoneMode.GRAC4;
                    break;
                case "Override":
                    mode = CpuMicrophoneMode.OVERRIDE;
                    break;
            }
            return mode;
        }

        /// <summary>
        /// Logs the selected maximum; with no combo or no selection it reports 1, and a non-numeric
        /// item makes int.Parse throw.
        /// </summary>
        private void cmbMaxMic_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int maxEnabled = 1;
            if (this.cmbMaxMic != null && this.cmbMaxMic.SelectedItem != null)
            {
                maxEnabled = int.Parse((string)this.cmbMaxMic.SelectedItem);
            }

            this.Log("Max Mic chagned to: " + maxEnabled);
        }

        private void volumeChange_Click(object sender, RoutedEventArgs e)
        {
        }

        private void micOn_Click(object sender, RoutedEventArgs e)
        {
        }

        private void micOff_Click(object sender, RoutedEventArgs e)
        {
        }

        private void micNext_Click(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Builds echoMeetingUsers with one placeholder user per count in NrTextBox, ids counting
        /// up from 0, each with a picture loaded through CoCoSImageHelper into PictureData. A
        /// non-numeric count makes int.Parse throw; zero or a negative count gives no users.
        /// </summary>
        private void fillEchoData()
        {
            this.echoMeetingGroups = new List<MeetingGroup>();
            this.echoMeetingUsers = new List<MeetingUser>();
            int i;
            // The text box is parsed again each time the loop condition is checked.
            for (i = 0; i < int.Parse(this.NrTextBox.Text); i++)
            {
                var meetingUser = new MeetingUser();
                meetingUser.MeetingGroups = new EntityCollection<MeetingGroup>();
                meetingUser.Id = i;
                var user = new User();
                Uri imageUri = new Uri(System.IO.Path.GetFullPath("C:\\work\\CoCos Dev\\data\\user01.jpg"));
                // Pictures go by bands of ten ids: 0–9 up to 40–49 each get their own file, so id
                // 23 takes the third band's file; ids 50 and above keep the default file.
                if (i>=0 && i<10)
                {
                    imageUri = new Uri(System.IO.Path.GetFullPath("C:\\work\\presentations\\InfoComm Orlando 2013\\City Manager Paul Hart.jpg"));
                }
                else if (i >= 10 && i < 20)
                {
                    imageUri = new Uri(System.IO.Path.GetFullPath("C:\\work\\presentations\\InfoComm Orlando 2013\\Mayor Tom Reed.jpg"));

                }
                else if (i >= 20 && i < 30)
                {
                    imageUri = new Uri(System.IO.Path.GetFullPath("C:\\work\\presentations\\InfoComm Orlando 2013\\City Atty - Ann Cole.jpg"));

                }
                else if (i >= 30 && i < 40)
                {
                    imageUri = new Uri(System.IO.Path.GetFullPath("C:\\work\\presentations\\InfoComm Orlando 2013\\Librarian Mary Lane.jpg"));

                }
                else if (i >= 40 && i < 50)
                {
                    imageUri = new Uri(System.IO.Path.GetFullPath("C:\\work\\presentations\\InfoComm Orlando 2013\\Public Works Dan Frost.jpg"));
                }
                else
                {
                    imageUri = new Uri(System.IO.Path.GetFullPath("C:\\work\\CoCos Dev\\data\\user01.jpg"));
                }
                // PicturePath is built from the URI string; then the helper fills the byte data
                // and type through ref arguments, which are wrapped in a BinaryData.
                user.PicturePath = CoCoSImageHelper.BuildImagePath(CoCoSImageHelper.ImageDataType.meetinguser, imageUri.ToString()); 
                byte[] pictureData = null;
                string pictureType = null;
                CoCoSImageHelper.BuildImageData(ref pictureData, ref pictureType, imageUri);
                user.PictureData = new BinaryData { Data = pictureData, Type = pictureType };
                // The remaining user fields are fixed placeholder text and a fixed number.
                user.Name = "Name";
                user.FirstName = "FirstName";
                user.Street = "Street";
                user.StreetNumber = 1;
                user.City = "City";
                user.Country = "Country";
                user.Title = "Title";
                user.District = "District";
                user.Biography = "Biography";
                meetingUser.User = user;
                this.echoMeetingUsers.Add(meetingUser);
            }
        }
        /// <summary>
        /// Runs on the echo thread. In real mode, each pass sends a frame with the next counter
        /// value and the current time as text, with no delay between frames. Otherwise it only
        /// loops until the stop flag is set.
        /// </summary>
        private void echoLoop()
        {
            if (realEcho)
            {
                while (!stopEchoThread)
                {
                    // The post-increment passes the current value and then adds one, so the first
                    // frame after Start carries 0.
                    _UniCosCommunicationProtocol.NotifyEchoFrameToCd(99999, echoCounter++, DateTime.Now.ToString());
                }
            }
            else // Fast echo
            {
                while (!stopEchoThread)
                {
                }
            }
        }

        private void RebootUnitButton_Click(object sender, RoutedEventArgs e)
        {
            int unitnr = 0;
            // TryParse leaves unitnr at 0 when the text is not a number.
            int.TryParse(txtRebootUnit.Text, out unitnr);
        }

        private void SingleECHO_Click(object sender, RoutedEventArgs e)
        {
            // Index 0 of the echo type box means real echo; any other selection sends nothing
            // here.
            this.realEcho = ECHOtypeBox.SelectedIndex == 0;
            this.fillEchoData();
            if (realEcho)
            {
                // Sends one frame with the current counter and then increments it; the counter
                // isn't reset, so repeated clicks continue the sequence.
                _UniCosCommunicationProtocol.NotifyEchoFrameToCd(99999, echoCounter++, DateTime.Now.ToString());
            }
        }

        private void StartECHO_Click(object sender, RoutedEventArgs e)
        {
            this.realEcho = ECHOtypeBox.SelectedIndex == 0;
            this.fillEchoData();
            this.echoCounter = 0;
            // The flag must be cleared first: after a previous Stop it is still true, and the new
            // loop would exit at once.
            this.stopEchoThread = false;
            this.echoThread = null;
            // A background thread at highest priority, so it does not keep the process alive once
            // the foreground threads end.
            this.echoThread = new Thread(this.echoLoop) { Priority = ThreadPriority.Highest, IsBackground = true };
            this.echoThread.Start();
            // Start stays disabled until Stop, so these buttons start only one echo loop at a
            // time.
            StartEchoButton.IsEnabled = false;
            StopEchoButton.IsEnabled = true;
        }

        private void StopECHO_Click(object sender, RoutedEventArgs e)
        {
            // The loop sees the volatile flag on its next pass; the thread is not joined.
            this.stopEchoThread = true;
            this.echoThread = null;
            // Blocks the UI thread for half a second before Start is re-enabled, giving the echo
            // loop time to read the flag and finish.
            Thread.Sleep(500);
            StartEchoButton.IsEnabled = true;
            StopEchoButton.IsEnabled = false;
        }

        private void ResetECHOcounter_Click(object sender, RoutedEventArgs e)
        {
            // Takes effect on the next frame, even while the echo loop is running.
            this.echoCounter = 0;
        }

        private void StartVoting_Click(object sender, RoutedEventArgs e)
        {
        }

        private void StopVoting_Click(object sender, RoutedEventArgs e)
        {
        }

        private void MicPushDown_OnClick(object sender, RoutedEventArgs e)
        {
            // sender must be a Button; its XAML Name picks the unit id passed to TestMicEvent: 11,
            // 12 or 14. Any other name does nothing.
            var btn = (sender as Button).Name;
            switch (btn)
            {
                case "MicPushDown":
                    _UniCosCommunicationProtocol.TestMicEvent(11);
                    break;
                case "MicPushDown2":
                    _UniCosCommunicationProtocol.TestMicEvent(12);
                    break;
                case "MicPushDown3":
                    _UniCosCommunicationProtocol.TestMicEvent(14);
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
