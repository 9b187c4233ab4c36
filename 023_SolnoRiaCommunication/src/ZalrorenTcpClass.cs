/*
 * Keeps one TCP connection to a configured address and port and moves received text and outgoing
 * bytes over it. A worker thread started by Init runs a state machine over ComStateEnum. Callers
 * ask for a connect or close by setting the state. The thread then starts an asynchronous connect
 * and waits up to five seconds for the connect callback to signal the reset event. Once connected,
 * it issues one asynchronous read at a time; the read callback decodes the bytes, appends them to
 * the client state and raises OnDataArrival. Sends are blocking writes on the same stream from the
 * caller's thread. After a close, the thread either reconnects or goes idle, depending on
 * SwConnectionRetry.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NLog;

namespace SolnoRia.Communication
{
    /// <summary>
    /// Implements IZalrorenCommunication, so callers can send through SendSyncCommand without
    /// knowing the transport.
    /// </summary>
    public sealed class ZalrorenTcpClass : IZalrorenCommunication
    {
        #region Variables
        /// <summary>
        /// Per instance, so each instance has its own connect signal, result flag and last exception.
        /// </summary>
        private readonly ManualResetEvent _timeoutObject = new ManualResetEvent(false);
        /// <summary>
        /// Written by the connect callback on an I/O thread and read by the worker in
        /// WAIT4CONNECTED only after the event is signalled; false means the attempt failed.
        /// </summary>
        private bool _isConnectionSuccessful;
        /// <summary>
        /// Last error from a connect or read attempt; it is cleared before each connect and each
        /// read, and on a failed connect its message goes to OnError.
        /// </summary>
        private Exception _socketexception;
        /// <summary>
        /// ISO-8859-1 maps each byte to exactly one character, so the decoded text has one char per
        /// received or sent byte.
        /// </summary>
        private readonly Encoding m_encoding = Encoding.GetEncoding("iso-8859-1");
        /// <summary>
        /// Log file opened by Init; it stays null if the file could not be created.
        /// </summary>
        private StreamWriter ftpLog;
        private ZalrorenCommLog _zalrorenLog = new ZalrorenCommLog();
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// When false the worker stays connected but issues no reads.
        /// </summary>
        private bool _needRead = true;

        /// <summary>
        /// True while a BeginRead is outstanding; the worker starts a new read only when it is
        /// false, and the read callback clears it.
        /// </summary>
        private static bool _swAsyncRead;
        /// <summary>
        /// Set by the read callback when the peer returns zero bytes; the worker then closes on its
        /// next CONNECTED pass.
        /// </summary>
        private static bool _swCloseConection;
        /// <summary>
        /// Holds the network stream and receive buffer of the current connection; it is replaced on
        /// each successful connect.
        /// </summary>
        private ClientState _cs;
        /// <summary>
        /// Read by the worker on each loop pass and changed only through SetCurrentState or
        /// SetStateFrom.
        /// </summary>
        private ComStateEnum _currentState;
        private IPAddress _ipAddress;
        private int _ipPort;
        private TcpClient _mClient;
        private Thread _myTread;
        private NetworkStream _ns;
        private ComStateEnum _prevState;
        /// <summary>
        /// Volatile so the worker loop sees a stop request set by Init, ShutDown or the finalizer
        /// on another thread.
        /// </summary>
        private volatile bool _stopThread;
        private readonly object _stateLock = new object();
        private ThreadStart _ts;
        #endregion

        #region Events
        /// <summary>
        /// Receives this instance as its argument.
        /// </summary>
        public event Action<object> OnConnecting;
        public event Action OnConnected;
        public event Action OnClosed;
        public event Action OnRetry;
        public event Action OnIdle;

        /// <summary>
        /// The handler gets the read's IAsyncResult, whose AsyncState is the ClientState holding
        /// the buffer and the accumulated response.
        /// </summary>
        public event Action<IAsyncResult> OnDataArrival;

        public event Action<string> OnError;


        /// <summary>
        /// Log writes output only for MESSAGE, RECEIVE, SEND and ERROR; the other values produce
        /// nothing.
        /// </summary>
        public enum FTP_EVENT_TYPE
        {
            LISTEN_ABORT = 0,
            SEND = 1,
            RECEIVE = 2,
            MESSAGE = 3,
            LIST = 4,
            ERROR = 5,
            UNKNOWN_COMMAND = 6
        } ;
        #endregion

        #region Constructors
        public ZalrorenTcpClass()
        {
            Title = "ZalrorenTcpClass";
        }

        public ZalrorenTcpClass(string title)
        {
            Title = title;
        }

        /// <summary>
        /// IPAddress.Parse accepts only literal addresses, so a host name or malformed text throws
        /// here.
        /// </summary>
        public ZalrorenTcpClass(string ipAddress, int ipPort)
        {
            Title = "ZalrorenTcpClass";
            SetIpAddress(ipAddress);
            SetIpPort(ipPort);
        }

        public ZalrorenTcpClass(string title, string ipAddress, int ipPort)
        {
            Title = title;
            SetIpAddress(ipAddress);
            SetIpPort(ipPort);
        }

        /// <summary>
        /// Asks the worker loop to stop after its current pass.
        /// </summary>
        ~ZalrorenTcpClass()
        {
            try
            {
                _stopThread = true;
            }
            catch (Exception e)
            {
                logger.Info(e, e.Message);
            }
        }

        #endregion

        #region Attributes
        public string Title { get; set; }

        public bool SwConnectionRetry { get; set; }

        public string LogFileName { get; set; }

        /// <summary>
        /// Setting the same value is a no-op; a change takes effect on the worker's next CONNECTED
        /// pass, and a read already outstanding is not cancelled.
        /// </summary>
        public bool NeedRead
        {
            get { return _needRead; }
            set
            {
                if (_needRead.Equals(value)) return;
                _needRead = value;
            }
        }

        #endregion

        #region Log
        /// <summary>
        /// Opens a fresh log file, then replaces the worker thread: any earlier thread is told to
        /// stop and the event is set so a pending connect wait ends early, and the new thread
        /// starts in IDLE until MakeConnection is called.
        /// </summary>
        public void Init()
        {
            if (ftpLog != null)
            {
                ftpLog.Close();
                ftpLog = null;
            }

            // With LogFileName "A" the path is
            // CONFIGFILEFOLDER\Log\TCP_Communication_A_log_<timestamp>.txt; a null LogFileName
            // just leaves that segment empty.
            string strLogFileName = SettingsHelper.CONFIGFILEFOLDER + "\\Log\\TCP_Communication_" + LogFileName + "_log_" +
                                    SettingsHelper.GetDateTimeForFileName() + ".txt";
            string d = Path.GetDirectoryName(strLogFileName);
            if (!String.IsNullOrEmpty(d))
                if (!Directory.Exists(d))
                    Directory.CreateDirectory(d);
            // If the file cannot be opened, the error is logged, ftpLog stays null and the worker
            // thread is still started.
            try
            {
                ftpLog = new StreamWriter(strLogFileName);
            }
            catch (Exception e)
            {
                logger.Info(e, e.Message);
            }

            // AutoFlush writes each log line to disk as soon as it is logged.
            if (ftpLog != null) ftpLog.AutoFlush = true;
            if (_myTread != null)
            {
                _stopThread = true;
                _timeoutObject.Set();
                _myTread = null;
                // The old thread is not joined; the 100 ms pause gives it time to see _stopThread
                // before the flag is cleared again for the new thread.
                Thread.Sleep(100);
            }
            _ts = MyThread;
            _myTread = new Thread(_ts) {Priority = ThreadPriority.Highest};
            // The state is set before Start, so the new thread's first pass is in IDLE.
            _currentState = ComStateEnum.COMSTATE_IDLE;
            _stopThread = false;
            _myTread.Start();
        }

        /// <summary>
        /// True once Init has run; ShutDown does not clear _ts.
        /// </summary>
        public bool isInited()
        {
            return _ts != null;
        }

        #endregion

        #region MyThread

        /// <summary>
        /// Each loop pass handles the current state, then sleeps 1 ms. An exception in a pass is
        /// logged and the loop carries on, so a single failure does not end the thread.
        /// </summary>
        private void MyThread()
        {
            while (!_stopThread)
            {
                try
                {
                    switch (_currentState)
                    {
                        case ComStateEnum.COMSTATE_IDLE:
                            // If in IDLE-state Thread shall only live very short since it continue to run until
                            // forced close or state-change for reconnect.
                            Thread.Sleep(10);
                            // Stay in idle state
                            break;
                        // The event is reset before BeginConnect, so a signal left over from an
                        // earlier attempt or from Init cannot end this attempt's wait.
                        case ComStateEnum.COMSTATE_MAKE_CONNECTION:
                            if (OnConnecting != null) OnConnecting(this);
                            _timeoutObject.Reset();

                            // Make new connection
                            _socketexception = null;
                            _swCloseConection = false;
                            _swAsyncRead = false;
                            // Each attempt uses a new TcpClient; the connect callback compares it
                            // with _mClient to ignore callbacks from older attempts. NoDelay sends
                            // small writes at once instead of batching them.
                            _mClient = new TcpClient {NoDelay = true};
                            try
                            {
                                logger.Debug("Making connection to " + _ipAddress + ":" + _ipPort);
                                _mClient.BeginConnect(_ipAddress, _ipPort, CallBackBeginConnectMethod, _mClient);
                                // This only moves to WAIT4CONNECTED if the state is still
                                // MAKE_CONNECTION, so a close requested meanwhile is kept. If
                                // BeginConnect throws, the state stays MAKE_CONNECTION and the
                                // next pass tries again with a new client.
                                SetStateFrom(ComStateEnum.COMSTATE_MAKE_CONNECTION, ComStateEnum.COMSTATE_WAIT4CONNECTED);
                            }
                            catch
                            {
                                _mClient.Close();
                            }
                            break;
                        case ComStateEnum.COMSTATE_WAIT4CONNECTED:
                            // The wait is at most 5000 ms. The callback signals on both success
                            // and failure, so reaching the timeout means the callback has not run.
                            if (_timeoutObject.WaitOne(5000, false))
                            {
                                if (_isConnectionSuccessful)
                                {
                                    logger.Debug("Connection succeeded to " + _ipAddress + ":" + _ipPort);
                                    // The guarded transition keeps a close requested during the
                                    // wait from being overwritten by CONNECTED.
                                    SetStateFrom(ComStateEnum.COMSTATE_WAIT4CONNECTED, ComStateEnum.COMSTATE_CONNECTED);
                                    _ns = _mClient.GetStream();
                                    // All received data goes into this 1536 byte buffer. Each read
                                    // fills it from its start.
                                    _cs = new ClientState(_ns, new byte[1536]);
                                    if(OnConnected != null) OnConnected();
                                }
                                else
                                {
                                    // OnError is raised only when an exception was recorded; a
                                    // failure without one goes straight to closing.
                                    if(OnError != null && _socketexception != null) OnError(_socketexception.Message);

                                    SetCurrentState(ComStateEnum.COMSTATE_CLOSE_CONNECTION);
                                }
                            }
                            else
                            {
                                if(OnError != null) OnError("TimeOut Exception");
                                SetCurrentState(ComStateEnum.COMSTATE_CLOSE_CONNECTION);
                            }
                            break;
                        case ComStateEnum.COMSTATE_CONNECTED:
                            // TcpClient.Connected reflects the last socket operation, so a dropped
                            // peer may only show up here after a read or write has failed.
                            if (!_mClient.Connected) // Is client disconnected
                            {
                                SetCurrentState(ComStateEnum.COMSTATE_CLOSE_CONNECTION);
                            }
                            else // Make a call for reading.
                            {
                                // At most one read is pending: a new BeginRead starts only after
                                // the callback has cleared _swAsyncRead, and a zero-byte read
                                // leads to a close instead.
                                if (NeedRead)
                                    if (!_swAsyncRead)
                                    {
                                        if (_swCloseConection)
                                        {
                                            SetCurrentState(ComStateEnum.COMSTATE_CLOSE_CONNECTION);
                                        }
                                        else
                                        {
                                            try
                                            {
                                                _swAsyncRead = true;
                                                _swCloseConection = false;
                                                _socketexception = null;
                                                _ns.BeginRead(_cs.ByteBuffer, 0,
                                                    _cs.ByteBuffer.Length, CallBackBeginReadMethod, _cs);
                                            }
                                            catch (Exception ex)
                                            {
                                                _swAsyncRead = false;
                                                _socketexception = ex;
                                            }
                                        }
                                    }
                            }
                            break;
                        // Closes the client and the stream; the next pass, in CLOSED, raises
                        // OnClosed.
                        case ComStateEnum.COMSTATE_CLOSE_CONNECTION:
                            logger.Debug("Closing connection to " + _ipAddress + ":" + _ipPort);
                            _mClient.Close();
                            if (_ns != null) _ns.Close();
                            SetCurrentState(ComStateEnum.COMSTATE_CLOSED);
                            break;
                        // With SwConnectionRetry set, the next pass starts a new connect, so
                        // retries are spaced only by the connect wait or failure. Otherwise the
                        // thread idles until MakeConnection is called.
                        case ComStateEnum.COMSTATE_CLOSED:
                            if (OnClosed != null)
                                OnClosed();
                            if (SwConnectionRetry)
                            {
                                SetCurrentState(ComStateEnum.COMSTATE_MAKE_CONNECTION);
                                if (OnRetry != null) OnRetry();
                            }
                            else
                            {
                                SetCurrentState(ComStateEnum.COMSTATE_IDLE);
                                if (OnIdle != null) OnIdle();
                            }
                            break;
                    }
                    Thread.Sleep(1);
                }
                catch (Exception e)
                {
                    // ThreadAbortException is logged at Debug as part of shutdown; any other
                    // exception is logged at Info.
                    if (e is ThreadAbortException)
                        logger.Debug("NORMAL EXCEPTION IF CLOSING DOWN!!!");
                    else
                        logger.Info(e, "ZalrorenTcpClass.StateMachine");
                }
            }
            _stopThread = false;
        }

        /// <summary>
        /// Runs on an I/O thread. Each read stores its data from offset 0, and the text is read
        /// from offset 0 for the bytes read.
        /// </summary>
        private void CallBackBeginReadMethod(IAsyncResult asyncResult)
        {
            try
            {
                var cs = (ClientState) asyncResult.AsyncState;
                // EndRead returns 0 once the peer has closed its side of the connection.
                int bytesRead = cs.NetStream.EndRead(asyncResult);
                if (bytesRead > 0)
                {
                    cs.AddToTotalBytes(bytesRead);
                    // Only the bytesRead bytes are decoded, because bytes past that point are left
                    // over from earlier reads; 10 bytes in the 1536-byte buffer give a
                    // 10-character string.
                    string received = m_encoding.GetString(cs.ByteBuffer, 0, bytesRead);
                    cs.AppendResponse(received);
                    Log(_ipAddress.ToString(), FTP_EVENT_TYPE.RECEIVE, received);
                    if (OnDataArrival != null)
                        OnDataArrival(asyncResult);
                }
                else if (bytesRead == 0)
                {
                    // The worker sees this on its next CONNECTED pass and closes the connection.
                    _swCloseConection = true;
                }
                // Cleared only after OnDataArrival returns, so the next read, which reuses the
                // buffer, starts only after the handler has finished.
                _swAsyncRead = false;
            }
            catch (Exception ex)
            {
                _socketexception = ex;
            }
        }

        /// <summary>
        /// Signals the waiting thread for the current attempt, even on failure, so the wait ends
        /// before its timeout; _isConnectionSuccessful says which way it went.
        /// </summary>
        private void CallBackBeginConnectMethod(IAsyncResult asyncresult)
        {
            TcpClient client = asyncresult.AsyncState as TcpClient;
            // A callback from an earlier attempt belongs to a client that is no longer current.
            if (client != _mClient) return;
            try
            {
                _isConnectionSuccessful = false;
                // If the client has no socket, the attempt counts as failed and EndConnect is not
                // called.
                if (client.Client != null)
                {
                    client.EndConnect(asyncresult);
                    _isConnectionSuccessful = true;
                }
            }
            catch (Exception ex)
            {
                _isConnectionSuccessful = false;
                _socketexception = ex;
            }
            finally
            {
                _timeoutObject.Set();
            }
        }

        public void SetIpAddress(string ipAddress)
        {
            _ipAddress = IPAddress.Parse(ipAddress);
        }

        public string GetIpAddress()
        {
            return _ipAddress.ToString();
        }

        public void SetIpPort(int ipPort)
        {
            _ipPort = ipPort;
        }

        public int GetIpPort()
        {
            return _ipPort;
        }

        /// <summary>
        /// Called from both the caller's thread and the worker thread; the last write wins.
        /// </summary>
        private void SetCurrentState(ComStateEnum state)
        {
            lock (_stateLock)
            {
                _prevState = _currentState;
                _currentState = state;
            }
        }

        /// <summary>
        /// Compare-and-set: the state changes only if it still equals expected, so a request from
        /// another thread, such as CloseConnection during a connect wait, is not lost.
        /// </summary>
        private void SetStateFrom(ComStateEnum expected, ComStateEnum state)
        {
            lock (_stateLock)
            {
                if (_currentState != expected) return;
                _prevState = _currentState;
                _currentState = state;
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// Only sets the requested state; the worker acts on it on its next pass, so nothing
        /// happens until Init has started the thread.
        /// </summary>
        public void MakeConnection()
        {
            SetCurrentState(ComStateEnum.COMSTATE_MAKE_CONNECTION);
        }

        public void MakeConnection(string ipAddress, int ipPort)
        {
            SetIpAddress(ipAddress);
            SetIpPort(ipPort);
            SetCurrentState(ComStateEnum.COMSTATE_MAKE_CONNECTION);
        }

        /// <summary>
        /// The retry flag is stored before the state change so the CLOSED pass sees it;
        /// CloseConnection(true) runs close, OnClosed, then MAKE_CONNECTION and OnRetry.
        /// </summary>
        public void CloseConnection(bool reconnect)
        {
            SwConnectionRetry = reconnect;
            SetCurrentState(ComStateEnum.COMSTATE_CLOSE_CONNECTION);
        }

        /// <summary>
        /// Reads the state without the lock and reports CONNECTED until the worker has noticed a
        /// disconnect.
        /// </summary>
        public bool IsConnected()
        {
            return _currentState == ComStateEnum.COMSTATE_CONNECTED;
        }

        /// <summary>
        /// Writes on the caller's thread and blocks until the stream accepts the bytes. The payload
        /// is logged before the write, so failed sends still appear in the log; errors are logged
        /// and not reported to the caller.
        /// </summary>
        public void SendSync(byte[] buf)
        {
            try
            {
                Log(_ipAddress.ToString(), FTP_EVENT_TYPE.SEND, m_encoding.GetString(buf, 0, buf.Length));
                _ns.Write(buf, 0, buf.Length);
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while sending data");
            }
        }

        /// <summary>
        /// Sends the first length bytes of buf.
        /// </summary>
        public void SendSync(byte[] buf, int length)
        {
            try
            {
                Log(_ipAddress.ToString(), FTP_EVENT_TYPE.SEND, m_encoding.GetString(buf, 0, length));
                _ns.Write(buf, 0, length);
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while sending data");
            }
        }

        /// <summary>
        /// Stops the worker the same way Init does, but starts no new thread.
        /// </summary>
        public void ShutDown()
        {
            try
            {
                if (_myTread != null)
                {
                    _stopThread = true;
                    _timeoutObject.Set();
                    _myTread = null;
                    Thread.Sleep(100);
                }
            }
            catch (Exception e)
            {
                logger.Info(e, e.Message);
            }
        }

        #endregion

        #region Log
        public void Log(string ip, FTP_EVENT_TYPE type, string log)
        {
            Log(ip, ftpLog, type, log);
        }

        public void Log(string ip, StreamWriter swFtpLog, FTP_EVENT_TYPE type, string log)
        {
            switch (type)
            {
                case FTP_EVENT_TYPE.MESSAGE:
                    _zalrorenLog.Log(swFtpLog, "M [" + ip + "/" + _ipPort + "]", log);
                    break;
                case FTP_EVENT_TYPE.RECEIVE:
                    _zalrorenLog.Log(swFtpLog, "< [" + ip + "/" + _ipPort + "]", log);
                    break;
                case FTP_EVENT_TYPE.SEND:
                    _zalrorenLog.Log(swFtpLog, "> [" + ip + "/" + _ipPort + "]", log);
                    break;
                case FTP_EVENT_TYPE.ERROR:
                    _zalrorenLog.Log(swFtpLog, "# [" + ip + "/" + _ipPort + "]", log);
                    break;
            }
        }
        #endregion

        #region IZalrorenCommunication Members

        /// <summary>
        /// Interface entry point; it forwards to SendSync with the given length.
        /// </summary>
        public void SendSyncCommand(byte[] buf, int length)
        {
            SendSync(buf, length);
        }
        #endregion
    }

    /// <summary>
    /// The normal path is MAKE_CONNECTION, WAIT4CONNECTED, CONNECTED, CLOSE_CONNECTION, CLOSED,
    /// then either IDLE or back to MAKE_CONNECTION.
    /// </summary>
    enum ComStateEnum
    {
        COMSTATE_IDLE = 0,
        COMSTATE_MAKE_CONNECTION = 1,
        COMSTATE_WAIT4CONNECTED = 2,
        COMSTATE_CONNECTED = 3,
        COMSTATE_CLOSE_CONNECTION = 4,
        COMSTATE_CLOSED = 5
    } ;

    public interface IZalrorenCommunication
    {
        void SendSyncCommand(byte[] buf, int length);
    }
}
