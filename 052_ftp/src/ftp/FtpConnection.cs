/*
 * Represents one accepted control connection. It keeps per-connection state (control and data
 * state, login, remote address, encoding) and turns socket bytes into command lines for the owning
 * Ftp instance. Bytes arrive either through chained BeginReceive callbacks (OnReceive) or through
 * a polling thread (ThreadReceiveProcess); StartReceiving picks one from Ftp.ASyncReceive. Both
 * paths feed HandleReceivedData, which offers the raw bytes to the data hook and otherwise decodes
 * them for HandleReceivedString. That method rebuilds lines across reads, passes each to
 * ProcessCommand and FtpEvent, and closes on QUIT. Replies leave through Send, either directly or
 * through the TX queue and thread, depending on Ftp.ASyncSend; socket failures clear Alive and
 * call Ftp.LostConnection.
 */
using System;
using System.Threading;
using System.Net.Sockets;
using System.Text;
using System.Collections;

namespace ftp
{
    /// <summary>
    /// Relates to a single Ftp client connection.
    /// </summary>
    public class FtpConnection
    {
        #region Variables
        protected FTP_STATE_CTRL m_stateCtrl;
        protected FTP_STATE_DATA m_stateData;
        protected string m_ipLocal;
        protected string m_ipRemote;
        protected int m_portRemote;
        protected string m_loginPasswrd;
        protected string m_loginUser;
        protected Socket m_socket;
        protected bool m_b_loggedIn;
        protected string m_connectionID;
        protected object m_tag;
        protected Encoding m_encoding;

        /// <summary>
        /// Owning server. Every command, event, error and loss notification goes to it, and most
        /// paths here dereference it.
        /// </summary>
        Ftp m_ftp;

        /// <summary>
        /// Polling receive thread, created by StartReceiving only when ASyncReceive is off;
        /// ThreadReceiveProcess sets it back to null as it exits.
        /// </summary>
        protected Thread m_threadReceive;
        /// <summary>
        /// Signalled by ThreadReceiveProcess once its polling loop has ended, whether normally or
        /// through an exception.
        /// </summary>
        protected ManualResetEvent m_receiveFinished;

        /// <summary>
        /// Receive buffer of the constructor's bufferSize. Both receive paths write into it and the
        /// data hook gets it directly, so its content is only valid until the next receive.
        /// </summary>
        byte[] m_buffer;

        /// <summary>
        /// Text received after the last LF, kept until the rest of its line arrives.
        /// </summary>
        string m_pending = "";

        /// <summary>
        /// Cleared by Dispose and by any send or receive failure. ThreadRX, ThreadTX and
        /// IsConnected all stop or report false once it is false.
        /// </summary>
        bool m_b_alive;
        /// <summary>
        /// Drained by ThreadRX, which passes each dequeued string to HandleReceivedString.
        /// </summary>
        Queue m_queueRX;
        /// <summary>
        /// Wrapped by Queue.Synchronized because Send enqueues on caller threads while ThreadTX
        /// dequeues on its own thread.
        /// </summary>
        Queue m_queueTX;
        Thread m_threadRX;
        Thread m_threadTX;
        /// <summary>
        /// Manual-reset wake-up signals for the two workers. A worker resets its event before
        /// draining its queue, so a Set during the drain makes the next WaitOne return at once and
        /// nothing queued is left waiting.
        /// </summary>
        ManualResetEvent m_eventRX;
        ManualResetEvent m_eventTX;
        #endregion

        #region Property Alive (bool - Read / Write)
        public bool Alive
        {
            get
            {
                return m_b_alive;
            }
            set
            {
                m_b_alive = value;
            }
        }
        #endregion

        #region Property StateCtrl (FTP_STATE_CTRL - Read / Write)
        public FTP_STATE_CTRL StateCtrl
        {
            set
            {
                m_stateCtrl = value;
            }
            get
            {
                return m_stateCtrl;
            }
        }
        #endregion
        #region Property StateData (FTP_STATE_DATA - Read / Write)
        public FTP_STATE_DATA StateData
        {
            set
            {
                m_stateData = value;
            }
            get
            {
                return m_stateData;
            }
        }
        #endregion
        #region Property IPLocal (string - Read / Write)
        public string IPLocal
        {
            set
            {
                m_ipLocal = value;
            }
            get
            {
                return m_ipLocal;
            }
        }
        #endregion
        #region Property IPRemote (string - Read / Write)
        public string IPRemote
        {
            set
            {
                m_ipRemote = value;
            }
            get
            {
                return m_ipRemote;
            }
        }
        #endregion
        #region Property PortRemote (int - Read / Write)
        public int PortRemote
        {
            set
            {
                m_portRemote = value;
            }
            get
            {
                return m_portRemote;
            }
        }
        #endregion
        #region Property LoginUser (string - Read / Write)
        /// <summary>
        /// Username presented for last login
        /// </summary>
        public string LoginUser
        {
            set
            {
                m_loginUser = value;
            }
            get
            {
                return m_loginUser;
            }
        }
        #endregion
        #region Property LoginPassword (string - Read / Write)
        /// <summary>
        /// Password presented for last login
        /// </summary>
        public string LoginPassword
        {
            set
            {
                m_loginPasswrd = value;
            }
            get
            {
                return m_loginPasswrd;
            }
        }
        #endregion
        #region Property LoggedIn (bool - Read / Write)
        /// <summary>
        /// true = last login was successful
        /// </summary>
        public bool LoggedIn
        {
            set
            {
                m_b_loggedIn = value;
            }
            get
            {
                return m_b_loggedIn;
            }
        }
        #endregion
        #region Property ConnectionID (string - Read/write)
        /// <summary>
        /// Retrieves an unique identifier used for identifying this particular
        /// class instance connection. This can be used to distinguish the origin
        /// of a callback or for implementing clusters when synchonization is crucial.
        /// Notice that this ID can (and most likely WILL) change when reconnecting,
        /// therefor it serves only for temporary identification, e.g. to distinguish
        /// client connections on the same server instance.
        /// </summary>
        public string ConnectionID
        {
            get
            {
                // Built anew on every read, so the ID follows later changes to IPRemote,
                // PortRemote and Socket.
                return getConnectionID();
            }
        }
        #endregion
        #region Property Tag (object - Read/write)
        /// <summary>
        /// Generic non-influencing id tag, for attaching application specific
        /// identifications e.g. numbers or pointers.
        /// </summary>
        public object Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }
        #endregion
        #region Encoding
        public Encoding Encoding
        {
            get
            {
                return m_encoding;
            }
            set
            {
                m_encoding = value;
            }
        }
        #endregion
        #region Property ThreadReceive
        /// <summary>
        /// Gets or sets the receiver thread.
        /// The receiver thread is a useful gadget in scenarios 
        /// where hooking can be replaced by a corresponding receive
        /// thread.
        /// </summary>
        public Thread ThreadReceive
        {
            get
            {
                return m_threadReceive;
            }
            set
            {
                m_threadReceive = value;
            }
        }
        #endregion
        #region Property Socket
        public Socket Socket
        {
            get
            {
                return m_socket;
            }
            set
            {
                m_socket = value;

                // in this case we need the blocking feature with separate send/receive threads enabled

                // enable Nagle-Algorithm by default
                if (null != m_socket)
                {
                    // Any non-null socket assigned here gets NoDelay false. The constructor sets
                    // it back to true right afterwards, so only sockets assigned later through
                    // this property keep false.
                    m_socket.NoDelay = false;
                }
            }
        }
        #endregion

        #region Constructor
        public FtpConnection(Ftp ftp,
                             Socket socket, int bufferSize)
        {
            // Assigned through the property so the NoDelay step runs. The socket must be non-null,
            // because the next line dereferences it.
            Socket = socket;

            // Example: bufferSize 2048 gives a 4096-byte socket receive buffer, while m_buffer
            // stays at 2048 bytes.
            Socket.ReceiveBufferSize = bufferSize * 2; // more processing space

            // disable Nagle-Algorithm as we are dealing with small instructions
            Socket.NoDelay = true;

            m_ftp = ftp;

            m_buffer = new byte[bufferSize];

            this.StateCtrl = FTP_STATE_CTRL.DISCONNECTED;
            this.StateData = FTP_STATE_DATA.DISCONNECTED;
            this.IPLocal = "";
            this.IPRemote = "";
            this.PortRemote = 0;
            this.LoginUser = null;
            this.LoginPassword = null;
            m_b_loggedIn = false;

            m_encoding = Encoding.ASCII;

            m_b_alive = true;

            // Both worker threads start here, before StartReceiving is called. They use default
            // thread settings, so they are foreground threads, and they run until Alive is false
            // or the socket is null.
            m_queueRX = new Queue(100);
            m_eventRX = new ManualResetEvent(false);
            m_threadRX = new Thread(ThreadRX);
            m_threadRX.Start();

            m_queueTX = Queue.Synchronized(new Queue(100));
            m_eventTX = new ManualResetEvent(false);
            m_threadTX = new Thread(ThreadTX);
            m_threadTX.Start();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// The finalizer only calls Dispose, which touches the flag and the events and nothing
        /// else.
        /// </summary>
        ~FtpConnection()
        {
            Dispose();
        }
        /// <summary>
        /// Clearing Alive and then setting both events wakes each worker from WaitOne at once. The
        /// worker sees Alive false and leaves its loop instead of waiting out the one-second
        /// timeout.
        /// </summary>
        public void Dispose()
        {
            m_b_alive = false;

            m_eventRX.Set();
            m_eventTX.Set();
        }
        #endregion
        #region Thread-RX
        /// <summary>
        /// Wakes on a signal or after at most 1000 ms, so a cleared Alive or a null socket is
        /// noticed within about a second even without a signal. Any exception while handling a
        /// string ends the connection through LostConnection with b_safe2Remove false.
        /// </summary>
        public void ThreadRX()
        {
            // receiving infinite
            while (m_b_alive && (null != m_socket))
            {
                // wait for signal
                if (m_eventRX.WaitOne(1000, true))
                {
                    // second check is required because after
                    // thread finalization this instance
                    // will be disposed.
                    if (m_b_alive && null != m_socket)
                    {
                        // signal reset
                        m_eventRX.Reset();

                        try
                        {
                            // Drains everything queued in one wake-up, in arrival order.
                            while (m_queueRX.Count > 0)
                            {
                                string bufferRX = ((string)m_queueRX.Dequeue());

                                HandleReceivedString(bufferRX);
                            }
                        }
                        catch (Exception)
                        {
                            m_b_alive = false;

                            if (null != m_ftp)
                            {
                                m_ftp.LostConnection(this, false);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Thread-TX
        /// <summary>
        /// Same shape as ThreadRX. It sends the queued byte arrays in the order Send enqueued them,
        /// so replies keep their order when ASyncSend is on; the first failed send ends the
        /// connection.
        /// </summary>
        public void ThreadTX()
        {
            // sending infinite
            while (m_b_alive && (null != m_socket))
            {
                // wait for signal
                if (m_eventTX.WaitOne(1000, true))
                {
                    // second check is required because after
                    // thread finalization this instance
                    // will be disposed.
                    if (m_b_alive && null != m_socket)
                    {
                        // signal reset
                        m_eventTX.Reset();

                        try
                        {
                            while (m_queueTX.Count > 0)
                            {
                                byte[] bufferTX = ((byte[])m_queueTX.Dequeue());

                                m_socket.Send(bufferTX, bufferTX.Length, SocketFlags.None);
                            }
                        }
                        catch (Exception)
                        {
                            m_b_alive = false;

                            if (null != m_ftp)
                            {
                                m_ftp.LostConnection(this, false);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region getConnectionID
        public string getConnectionID()
        {
            if (null != Socket)
            {
                return m_ipRemote + ":" + m_portRemote.ToString() + ":" + Socket.Handle.ToString();
            }
            else
            {
                return m_ipRemote + ":" + m_portRemote.ToString();
            }
        }
        #endregion
        #region StartReceiving
        /// <summary>
        /// In async mode one BeginReceive starts a chain that OnReceive renews after each read.
        /// Otherwise a polling thread starts, named with the ConnectionID current at this moment.
        /// Failures are reported as SOCKET errors and the connection is left as it is.
        /// </summary>
        public void StartReceiving()
        {
            try
            {
                if (m_ftp.ASyncReceive)
                {
                    Socket.BeginReceive(m_buffer, 0, m_buffer.Length, SocketFlags.None, new AsyncCallback(this.OnReceive), null);
                }
                else
                {
                    // new thread with ..
                    m_receiveFinished = new ManualResetEvent(false);
                    m_receiveFinished.Reset();

                    m_threadReceive = new Thread(ThreadReceiveProcess);
                    m_threadReceive.Name = ConnectionID;

                    m_threadReceive.Start();
                }
            }
            // catch any unhandled exceptions
            catch (Exception e)
            {
                if (null != m_ftp)
                {
                    m_ftp.Error(this, FTP_ERR.SOCKET, "Error instantiating 'FtpReceive'", e);
                }
            }
        }
        /// <summary>
        /// EndReceive returning 0 means the peer closed. That case, and socket or disposed-object
        /// exceptions, clear Alive, call LostConnection and return without re-arming. After data
        /// has been handled, the next BeginReceive is issued only while IsConnected holds and Ftp
        /// is not disconnecting, so the chain ends as soon as either check fails.
        /// </summary>
        public void OnReceive(IAsyncResult ar)
        {
            int bytes;

            try
            {
                // If the socket is null or no longer connected, nothing is done. The chain then
                // ends without LostConnection being called.
                if ((null != Socket) && (Socket.Connected))
                {
                    try
                    {
                        bytes = Socket.EndReceive(ar);

                        if (bytes > 0)
                        {
                            HandleReceivedData(bytes);
                        }
                        else
                        {
                            m_b_alive = false;

                            if (null != m_ftp)
                            {
                                m_ftp.LostConnection(this, false);
                                // This return sits inside the null check. Without an owner,
                                // control falls through to the re-arm test, which also needs
                                // m_ftp, so the chain ends either way.
                                return;
                            }
                        }
                    }
                    catch (SocketException)
                    {
                        m_b_alive = false;

                        if (null != m_ftp)
                        {
                            m_ftp.LostConnection(this, false);
                            return;
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                        // return client
                        m_b_alive = false;

                        if (null != m_ftp)
                        {
                            m_ftp.LostConnection(this, false);
                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        m_b_alive = false;

                        if (null != m_ftp)
                        {
                            m_ftp.LostConnection(this, false);
                            return;
                        }

                        if (null != m_ftp)
                        {
                            m_ftp.Error(this, FTP_ERR.SOCKET, "Error end-receiving data in 'Receive'", e);
                        }
                    }

                    // next receive
                    // remark this reference to a shared resource, e.g. m_ftp, might lead to a problem
                    // if a new Ftp instance is already in progress ..
                    if ((null != m_ftp) && (IsConnected()) && !m_ftp.m_b_disConnect)
                    {

                        // Re-arms with the same buffer and callback, which keeps exactly one
                        // receive outstanding at a time.
                        try
                        {
                            Socket.BeginReceive(m_buffer, 0, m_buffer.Length, SocketFlags.None, new AsyncCallback(this.OnReceive), null);
                        }
                        // catch any unhandled exceptions
                        catch (Exception e)
                        {
                            if (null != m_ftp)
                            {
                                m_ftp.Error(this, FTP_ERR.SOCKET, "Error begin-receiving data in 'Receive'", e);
                            }
                        }
                    }
                }
            }
            // catch any unhandled exceptions
            catch (Exception e)
            {
                // Errors outside the inner handlers are reported and the connection is closed
                // through Ftp.Close.
                if (null != m_ftp)
                {
                    m_ftp.Error(this, FTP_ERR.SOCKET, "Error receiving data in 'Receive'", e);

                    m_ftp.Close(this);
                }
            }
        }
        #endregion
        #region IsConnected
        /// <summary>
        /// True only when the socket is non-null, Socket.Connected is true and Alive is true.
        /// Socket.Connected reflects the last socket operation, so a silent drop shows up only
        /// after a send or receive fails.
        /// </summary>
        public bool IsConnected()
        {
            try
            {
                if ((null != Socket) && (true == Socket.Connected) && (true == Alive))
                {
                    return (true);
                }
            }
            // catch any unhandled exceptions
            catch (Exception e)
            {
                if (null != m_ftp)
                {
                    m_ftp.Error(this, FTP_ERR.SOCKET, "Error calling 'IsConnected'", e);
                }
            }

            return (false);
        }
        #endregion
        #region ThreadReceive
        /// <summary>
        /// Reads only when Socket.Available reports waiting bytes, so Receive never blocks here. It
        /// sleeps m_sleepReceive ms between polls; with 10 ms, data waits up to about 10 ms. After
        /// the loop, three separate try blocks set m_receiveFinished, raise "Exiting receive" and
        /// clear ThreadReceive, so a failure in one step does not skip the later ones.
        /// </summary>
        public void ThreadReceiveProcess()
        {
            int bytes;

            try
            {
                m_ftp.FtpEvent(this, FTP_EVENT_TYPE.MESSAGE, "Receive thread is up and running, waiting for data", true);

                while ((null != m_ftp) && (IsConnected()) && !m_ftp.m_b_disConnect)
                {
                    if (Socket.Available > 0)
                    {
                        // Reads at most m_buffer.Length bytes. Anything beyond that is read on the
                        // next pass of the loop.
                        bytes = Socket.Receive(m_buffer, 0, m_buffer.Length, SocketFlags.None);

                        HandleReceivedData(bytes);
                    }
                    Thread.Sleep(m_ftp.m_sleepReceive);
                }
            }
            // catch any unhandled exceptions
            catch (Exception e)
            {
                if (null != m_ftp)
                {
                    m_ftp.Error(this, FTP_ERR.SOCKET, "Error receiving data in 'ThreadProc'", e);
                }
            }

            // set event here please!
            try
            {
                m_receiveFinished.Set();
            }
            catch
            {
                // even more catching AFTER event was set
            }

            // outsourced from  finally-block as we are currently checking AFTER each try
            try
            {
                m_ftp.FtpEvent(this, FTP_EVENT_TYPE.MESSAGE, "Exiting receive", true);
            }
            catch
            {
                // even more catching AFTER event was set
            }

            try
            {
                // Cleared so the owner can see that no polling thread is running any more.
                ThreadReceive = null;
            }
            catch
            {
                // even more catching AFTER event was set
            }
        }
        #endregion
        #region HandleReceivedString
        /// <summary>
        /// Splits on LF and removes every CR, so "USER a\r\nPASS b\r\n" yields "USER a" and "PASS
        /// b". Text after the last LF waits in m_pending for the rest of its line.
        /// </summary>
        public void HandleReceivedString(string data)
        {
            // convert into string and split by seperator char.
            char[] sep = { (char)10 };

            try
            {
                // In TcpIp-only mode each decoded chunk is raised as a single RECEIVE event
                // exactly as received: no line splitting, no ProcessCommand, and m_pending is left
                // untouched.
                if (!m_ftp.UseAsTcpIpOnly)
                {
                    data = m_pending + data;
                    // Example: the chunk "USER a\r\nPA" has its last LF at index 7, so m_pending
                    // becomes "PA" and data becomes "USER a\r\n". A chunk with no LF gives -1,
                    // which moves the whole text into m_pending and leaves data empty.
                    int last = data.LastIndexOf((char)10);
                    m_pending = data.Substring(last + 1);
                    data = data.Substring(0, last + 1);

                    // Data is empty or ends with LF, so Split always yields a trailing empty
                    // element, which the check below skips.
                    foreach (string command in data.Split(sep))
                    {
                        if (null != command && "" != command)
                        {
                            // string statements will have a trailing 13 for EOL
                            // the last seperated would therefor only have a 13 and the
                            // next would be empty therefore, as we wish no statements to
                            // handle 13 only nor empty, these will be discarded
                            string tmp = command.Replace("\r", "");

                            if (null != tmp && "" != tmp)
                            {
                                // The command is processed first, and the RECEIVE event for it is
                                // raised afterwards. Ftp.Log masks the argument of PASS lines in
                                // that event.
                                m_ftp.ProcessCommand(this, tmp);

                                m_ftp.FtpEvent(this, FTP_EVENT_TYPE.RECEIVE, tmp, false);

                                if (!m_ftp.ASyncReceive)
                                {
                                    // The pause is applied only when receiving through the polling
                                    // thread.
                                    Thread.Sleep(m_ftp.m_sleepReceive);
                                }

                                // CompareTo gives 0 only for a line exactly equal to "QUIT", so
                                // "quit" or "QUIT x" does not take this branch even though
                                // ProcessCommand already saw it. When it does match, the return
                                // below drops any later lines in the same chunk.
                                if (tmp.CompareTo(Ftp.CMD_QUIT) == 0)
                                {
                                    if (null != m_ftp)
                                    {
                                        // Sends the MSG_QUIT text with b_overruleASync true, so it
                                        // is written synchronously before Close runs rather than
                                        // sitting in the TX queue.
                                        this.Send(m_ftp.Encode(m_ftp.Encoding, Ftp.MSG_QUIT), true);
                                    }

                                    // shutdown
                                    m_ftp.Close(this);

                                    // exit loop
                                    return;
                                }
                            }
                            else
                            {
                                // Reached by a line made only of CR characters, which is empty
                                // once they are removed.
                                m_ftp.Error(this, FTP_ERR.UNKNOWN, "Empty command in reply list!", null);
                            }
                        }
                    }
                }
                else
                {
                    // tcp-ip only mode
                    m_ftp.FtpEvent(this, FTP_EVENT_TYPE.RECEIVE, data, false);
                }
            }
            catch (Exception e)
            {
                // Failures in ProcessCommand, FtpEvent or Close end up here as UNKNOWN errors and
                // do not mark the connection dead.
                m_ftp.Error(this, FTP_ERR.UNKNOWN, "Unexpected error in Ftp HandleReceivedString", e);
            }
        }
        #endregion
        #region HandleReceivedData
        public void HandleReceivedData(int bytes)
        {
            try
            {
                // The hook sees the raw bytes first. It can only return true when HookData is set
                // and a handler is registered, and in that case the bytes are consumed without
                // being decoded.
                if ((bytes > 0) &&
                    (!m_ftp.FtpReceivedDataHook(this, m_buffer, bytes)))
                {
                    // convert into string and split by seperator char.
                    string data = m_ftp.Decode(m_encoding, m_buffer, 0, bytes);

                    // Decoded with this connection's encoding, ASCII by default. A null encoding
                    // makes Decode map each byte straight to a char.
                    HandleReceivedString(data);

                }
            }
            catch (Exception e)
            {
                m_ftp.Error(this, FTP_ERR.UNKNOWN, "Unexpected error in Ftp HandleReceivedData", e);
            }
        }
        #endregion
        #region Send (IAsyncResult ar)
        /// <summary>
        /// Sends synchronously when ASyncSend is off or b_overruleASync is true. Otherwise it
        /// queues the data for ThreadTX and returns true right after the enqueue, so true means
        /// accepted, not yet written. It returns false when Alive is false, the socket is null, or
        /// a direct send throws SocketException; other exceptions, such as null data, propagate to
        /// the caller.
        /// </summary>
        public bool Send(byte[] data, bool b_overruleASync)
        {
            try
            {
                if (Alive && (null != m_socket))
                {
                    if (!m_ftp.ASyncSend || b_overruleASync)
                    {
                        m_socket.Send(data, data.Length, SocketFlags.None);
                    }
                    else
                    {
                        m_queueTX.Enqueue(data);
                        m_eventTX.Set();
                    }
                    return true;
                }
            }
            catch (SocketException)
            {
            }
            return false;
        }

        public bool Send(byte[] data)
        {
            // Does not overrule async mode, so the queue is used whenever Ftp.ASyncSend is on.
            return Send(data, false);
        }

        #endregion
    }
}
