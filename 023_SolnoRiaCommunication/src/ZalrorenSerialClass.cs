/*
 * Drives one serial port with a background worker thread running a state machine, and parses the
 * received bytes into text lines. Init opens a log file and starts the worker in the idle state;
 * MakeConnection and CloseConnection only set flags that the worker reads, moving it from idle to
 * opening, connected, closing and closed, then on to a retry or back to idle. Received bytes
 * arrive on the SerialPort's own event thread in _serialPort_DataReceived, which either splits
 * framed messages by the suffix byte after removing ack bytes, or stores each raw chunk. Sends are
 * serialized by sendLock, and the static wait event is shared by all instances.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using NLog;


namespace SolnoRia.Communication
{
    public sealed class ZalrorenSerialClass : IZalrorenCommunication
    {
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static, so shared by every instance: the worker uses it as an interruptible sleep, and a
        /// Set from Init or ShutDown on any instance also wakes waits in other instances' workers.
        /// </summary>
        private static readonly System.Threading.ManualResetEvent _timeoutObject = new System.Threading.ManualResetEvent(false);

        /// <summary>
        /// Log writes only the MESSAGE, SEND, RECEIVE and ERROR types; the others fall into its
        /// default branch and are dropped.
        /// </summary>
        public enum SERIAL_EVENT_TYPE
        {
            LISTEN_ABORT = 0,
            SEND = 1,
            RECEIVE = 2,
            MESSAGE = 3,
            LIST = 4,
            ERROR = 5,
            UNKNOWN_COMMAND = 6
        };
        StreamWriter serialLog;

        ZalrorenCommLog _zalrorenLog = new ZalrorenCommLog();

        // serial port settings:
        string _portName = null;
        int _baudRate = 19200;

        Parity _parity = Parity.None;
        int _dataBits = 8;
        StopBits _stopBits = StopBits.One;
        Handshake _handshake = Handshake.None;

        Encoding m_encoding = Encoding.ASCII;
        byte _commandSuffix;
        byte _commandPrefix;
        byte _ackByte;
        /// <summary>
        /// Set by any of the CommandPrefix, CommandSuffix or AckByte setters or by the
        /// five-argument constructor; it selects framed parsing on receive.
        /// </summary>
        bool _useCommandBytes = false;
        /// <summary>
        /// Holds received bytes not yet ended by a suffix byte, carried across DataReceived calls.
        /// </summary>
        byte[] _serialPort_buffer = new byte[0];
        List<string> _linesReceived = new List<string>();
        object sendLock = new object();
        bool _needRead = true;

        public string PortName { get { return _portName; } set { _portName = value; } }
        public int BaudRate { get { return _baudRate; } set { _baudRate = value; } }
        public Parity Parity { get { return _parity; } set { _parity = value; } }
        public int DataBits { get { return _dataBits; } set { _dataBits = value; } }
        public StopBits StopBits { get { return _stopBits; } set { _stopBits = value; } }
        public Handshake Handshake { get { return _handshake; } set { _handshake = value; } }

        public byte CommandSuffix { get { return _commandSuffix; } set { _commandSuffix = value; _useCommandBytes = true; } }
        public byte CommandPrefix { get { return _commandPrefix; } set { _commandPrefix = value; _useCommandBytes = true; } }
        public byte AckByte { get { return _ackByte; } set { _ackByte = value; _useCommandBytes = true; } }

        /// <summary>
        /// Returns the live list the receive handler appends to; this class only ever adds to it.
        /// </summary>
        public List<string> LinesReceived { get { return _linesReceived; } }
        public string Title { get; set; }

        public bool SwConnectionRetry { get; set; }

        public string LogFileName { get; set; }

        /// <summary>
        /// Read only when the port is opened, to decide whether to hook DataReceived, so a change
        /// takes effect on the next open.
        /// </summary>
        public bool NeedRead
        {
            get { return _needRead; }
            set
            {
                if (_needRead == value)
                    return;
                _needRead = value;                
            }
        }

        public ZalrorenSerialClass()
        {
            Title = "ZalrorenSerialClass";
        }

        public ZalrorenSerialClass(string title)
        {
            Title = title;
        }

        public ZalrorenSerialClass(string portName, int baudRate)
        {
            Title = "ZalrorenSerialClass";
            _portName = portName;
            _baudRate = baudRate;
        }

        public ZalrorenSerialClass(string title, string portName, int baudRate)
        {
            Title = title;
            _portName = portName;
            _baudRate = baudRate;
        }

        /// <summary>
        /// AckByte stays 0 here unless set, so in framed mode every zero byte received is removed
        /// as an ack.
        /// </summary>
        public ZalrorenSerialClass(string title, string portName, int baudRate, byte commandPrefix, byte commandSuffix)
            : this(title, portName, baudRate)
        {
            _commandSuffix = commandSuffix;
            _commandPrefix = commandPrefix;
            _useCommandBytes = true;
        }

        // initializes serial port.
        // if SwConnectionRetry is True, connection will be constantly checked for and if disconnected it will try to reconnect.
        // if SwConnectionRetry is False:
        //      connection will not be constantly checked for nor will it try to reconnect.
        //      user must handle logic.
        public void Init()
        {
            if (serialLog == null)
            {
                // The log file is created once per instance; if opening it fails serialLog stays
                // null, and ZalrorenCommLog then skips every write.
                var logFilePath = SettingsHelper.CONFIGFILEFOLDER + "\\Log\\Serial_Communication_" + LogFileName + "_log_" + SettingsHelper.GetDateTimeForFileName() + ".txt";
                var dir = Path.GetDirectoryName(logFilePath);
                if (!String.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                try
                {
                    serialLog = new StreamWriter(logFilePath);
                }
                catch
                {
                    // ignored
                }

                if (serialLog != null)
                    serialLog.AutoFlush = true;
            }

            // Signals the previous worker to stop and waits for that thread to end.
            if (_myTread != null)
            {
                _stopThread = true;
                _timeoutObject.Set();
                _myTread.Join();
                _myTread = null;
            }

            // The new worker starts idle and does not open the port until MakeConnection is
            // called; _stopThread is cleared before Start so the loop runs.
            _ts = new System.Threading.ThreadStart(MyThread);
            _myTread = new System.Threading.Thread(_ts);
            _stopThread = false;
            _currentState = ComStateEnum.COMSTATE_IDLE;
            _myTread.Start();
        }

        public event Action<Object> OnConnecting;
        public event System.Action OnConnected;
        public event System.Action OnClosed;
        public event System.Action OnRetry;
        public event System.Action OnIdle;
        public event System.Action OnDataArrival;
        public event System.Action OnAckArrival;

        ComStateEnum _currentState = ComStateEnum.COMSTATE_IDLE;
        SerialPort _serialPort;
        System.Threading.ThreadStart _ts;
        System.Threading.Thread _myTread;
        volatile bool _stopThread = false;
        bool makeConnection = false;
        bool closeConnection = false;
        int nrCOMportFailedMsgs = 0;

        /// <summary>
        /// Each pass handles one state and then sleeps 10 ms. An exception leaves the state
        /// unchanged, so the step is retried: if Open throws UnauthorizedAccessException, the
        /// worker waits about 510 ms and builds a new SerialPort again.
        /// </summary>
        private void MyThread()
        {
            while (_stopThread == false)
            {
                try
                {
                    switch (_currentState)
                    {
                        case ComStateEnum.COMSTATE_IDLE:
                            // Idle polls the makeConnection flag about every 100 ms and waits 1500
                            // ms more before opening.
                            _timeoutObject.Reset();
                            _timeoutObject.WaitOne(100);
                            if (makeConnection)
                            {
                                _currentState = ComStateEnum.COMSTATE_MAKE_CONNECTION;
                                makeConnection = false;
                                _timeoutObject.Reset();
                                _timeoutObject.WaitOne(1500); 
                            }
                            break;
                        case ComStateEnum.COMSTATE_MAKE_CONNECTION:
                            // Attempt messages are logged only while the shared failure counter is
                            // below 50.
                            if (nrCOMportFailedMsgs < 50)
                                logger.Info("ZalrorenSerialClass attempting to open serial port " + _portName);
                            if (OnConnecting != null)
                                OnConnecting(this);
                            _serialPort = new SerialPort(_portName, _baudRate, _parity, _dataBits, _stopBits);
                            _serialPort.Handshake = _handshake;
                            // Without this hook nothing is read, and LinesReceived and
                            // OnDataArrival stay silent.
                            if (_needRead)
                                _serialPort.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
                            _serialPort.Open();
                            _timeoutObject.Reset();
                            _timeoutObject.WaitOne(1500);
                            if (_serialPort.IsOpen)
                            {
                                _currentState = ComStateEnum.COMSTATE_CONNECTED;
                                logger.Info("ZalrorenSerialClass opened serial port " + _portName);
                                if (OnConnected != null)
                                    OnConnected();
                            }
                            else
                            {
                                // Post-increment logs only the first 10 failures of each cycle,
                                // e.g. a counter of 9 logs and becomes 10, while 10 does not log;
                                // at 1000 the counter restarts, so logging resumes.
                                if (nrCOMportFailedMsgs++ < 10)
                                    logger.Info("ZalrorenSerialClass failed to open serial port " + _portName);
                                if (nrCOMportFailedMsgs % 1000 == 0)
                                    nrCOMportFailedMsgs = 0;
                                _currentState = ComStateEnum.COMSTATE_CLOSE_CONNECTION;
                            }
                            break;
                        case ComStateEnum.COMSTATE_CONNECTED:
                            // Connected polls every 10 ms for a port that has closed on its own or
                            // for a CloseConnection request.
                            if (!_serialPort.IsOpen || closeConnection)
                            {
                                if (!_serialPort.IsOpen)
                                    logger.Info("ZalrorenSerialClass: serial port " + _portName + " no longer open. Closing...");
                                else
                                    logger.Info("ZalrorenSerialClass: closing of serial port " + _portName + " initiated by upper layer. Closing...");
                                _currentState = ComStateEnum.COMSTATE_CLOSE_CONNECTION;
                                closeConnection = false;
                            }
                            break;
                        case ComStateEnum.COMSTATE_CLOSE_CONNECTION:
                            logger.Info("ZalrorenSerialClass closing serial port " + _portName);
                            // The port is closed, then after a 2000 ms wait it is disposed; the
                            // next open always builds a new SerialPort.
                            _serialPort.Close();
                            _timeoutObject.Reset();
                            _timeoutObject.WaitOne(2000);
                            _serialPort.Dispose();
                            _currentState = ComStateEnum.COMSTATE_CLOSED;
                            break;
                        case ComStateEnum.COMSTATE_CLOSED:
                            // Raised on every pass through this state, including after an open
                            // that did not leave the port open.
                            if (OnClosed != null)
                                OnClosed();
                            // Retry goes straight back to opening without the idle delays; after
                            // CloseConnection the retry flag is false, so the worker goes idle.
                            if (SwConnectionRetry == true)  // try to auto reconnect if connection failed
                            {
                                _currentState = ComStateEnum.COMSTATE_MAKE_CONNECTION;
                                if (OnRetry != null)
                                    OnRetry();
                            }
                            else
                            {
                                _currentState = ComStateEnum.COMSTATE_IDLE;
                                if (OnIdle != null)
                                    OnIdle();
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    if (ex is System.Threading.ThreadAbortException)
                        logger.Info("NORMAL EXCEPTION IF CLOSING DOWN!!!");
                    else if (ex is UnauthorizedAccessException)
                    {
                        // The counter is shared with the open-failure logging, so both throttles
                        // count together.
                        if (nrCOMportFailedMsgs++ < 50)
                            logger.Warn("ZalrorenSerialClass cannot access COM port", ex.Message);
                        if (nrCOMportFailedMsgs % 500 == 0)
                            nrCOMportFailedMsgs = 0;
                        _timeoutObject.Reset();
                        _timeoutObject.WaitOne(500); 
                    }
                    else
                    {
                        if (nrCOMportFailedMsgs++ < 10)
                            logger.Warn("ZalrorenSerialClass unexpected error: " + ex.Message);

                        if (nrCOMportFailedMsgs % 500 == 0)
                            nrCOMportFailedMsgs = 0;
                    }

                }
                System.Threading.Thread.Sleep(10);
            }
            // Clears the stop flag on exit so a later worker on this instance can run.
            _stopThread = false;
        }

        /// <summary>
        /// In framed mode, bytes are appended to the carry buffer and every ack byte anywhere in it
        /// is removed, raising OnAckArrival once per call. Then each message up to the first suffix
        /// is cut out, with a leading prefix byte dropped. For example, [prefix,'A','B',suffix,'C']
        /// yields "AB" and keeps ['C'] for the next call.
        /// </summary>
        private void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (!_serialPort.IsOpen)
                    return;

                if (_useCommandBytes)
                {
                    byte[] incomingBuffer = new byte[_serialPort.BytesToRead];
                    _serialPort.Read(incomingBuffer, 0, incomingBuffer.Length);
                    byte[] newBuf = new byte[_serialPort_buffer.Length + incomingBuffer.Length];
                    _serialPort_buffer.CopyTo(newBuf, 0);
                    incomingBuffer.CopyTo(newBuf, _serialPort_buffer.Length);
                    _serialPort_buffer = newBuf;

                    // remove ACK(s). triggers OnAckArrival event.
                    List<byte> tempBuffer = new List<byte>(_serialPort_buffer);

                    if (tempBuffer.RemoveAll(equalsAckByte) > 0)
                    {
                        logger.Trace("ACK");
                        if (OnAckArrival != null)
                            OnAckArrival.Invoke();
                    }

                    _serialPort_buffer = tempBuffer.ToArray();


                    // parse message(s)
                    while (_serialPort_buffer.Contains(_commandSuffix))
                    {
                        int terminatorPos = -1;
                        for (int i = 0; i < _serialPort_buffer.Length; i++)
                            if (_serialPort_buffer[i] == _commandSuffix)
                            {
                                terminatorPos = i;
                                break;
                            }
                        // The prefix is checked only at position 0, so a message without it keeps
                        // all bytes before the suffix.
                        int startPos = _serialPort_buffer[0] == CommandPrefix ? 1 : 0;
                        // The whole buffer is decoded before Substring; ASCII gives one char per
                        // byte, so byte positions match char positions.
                        var receivedLine = m_encoding.GetString(_serialPort_buffer).Substring(startPos, terminatorPos - startPos);
                        byte[] remainingBuf = new byte[_serialPort_buffer.Length - terminatorPos - 1];
                        for (int i = terminatorPos + 1; i < _serialPort_buffer.Length; i++)
                            remainingBuf[i - terminatorPos - 1] = _serialPort_buffer[i];
                        _serialPort_buffer = remainingBuf;
                        Log(PortName, SERIAL_EVENT_TYPE.RECEIVE, receivedLine);
                        _linesReceived.Add(receivedLine);
                    }
                }
                else
                {
                    // Without framing, each chunk read becomes one entry, whole or partial, and is
                    // not split at line ends.
                    byte[] buf = new byte[_serialPort.BytesToRead];
                    int read = _serialPort.Read(buf, 0, buf.Length);
                    string receivedText = m_encoding.GetString(buf, 0, read);
                    Log(PortName, SERIAL_EVENT_TYPE.RECEIVE, receivedText);
                    LinesReceived.Add(receivedText);

                }

                // Raised after every call, even when framed parsing found no complete message.
                if (OnDataArrival != null)
                    OnDataArrival();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "SerialPort_DataReceived exception!");
            }
        }

        private bool equalsAckByte(Byte obj)
        {
            return obj == _ackByte;
        }

        /// <summary>
        /// Only sets a flag, which stays set until the worker is in the idle state and consumes it;
        /// Init must have started the worker.
        /// </summary>
        public void MakeConnection()
        {
            makeConnection = true;
        }

        /// <summary>
        /// The new name and rate are used by the next open.
        /// </summary>
        public void MakeConnection(string portName, int baudRate)
        {
            _portName = portName;
            _baudRate = baudRate;
            makeConnection = true;
        }

        /// <summary>
        /// Clearing retry makes the worker go idle after closing instead of reopening.
        /// </summary>
        public void CloseConnection()
        {
            SwConnectionRetry = false;
            closeConnection = true;
        }

        public bool IsConnected()
        {
            return _currentState == ComStateEnum.COMSTATE_CONNECTED;
        }

        /// <summary>
        /// sendLock serializes writes from different threads. Buffers of 2 bytes or fewer are not
        /// logged, and any exception, including one from a port that was never opened, returns
        /// false.
        /// </summary>
        public bool SendSync(byte[] buf)
        {
            try
            {
                lock (sendLock)
                {
                    if (buf.Length > 2)  // don't log ACKs
                    {
                        var sentText = m_encoding.GetString(buf);
                        logger.Debug("Sending: " + sentText);
                        Log(PortName, SERIAL_EVENT_TYPE.SEND, m_encoding.GetString(buf, 0, buf.Length));
                    }
                    _serialPort.Write(buf, 0, buf.Length);
                    return true;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while sending data");
                return false;
            }
        }

        public bool SendSync(byte[] buf, int length)
        {
            try
            {
                lock (sendLock)
                {
                    // Unlike the one-argument overload, this logs every send whatever its length.
                    Log(PortName, SERIAL_EVENT_TYPE.SEND, m_encoding.GetString(buf, 0, length));
                    _serialPort.Write(buf, 0, length);
                    return true;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while sending data");
                return false;
            }
        }

        public void SendSyncCommand(byte[] buf, int length)
        {
            // The success result of SendSync is dropped.
            SendSync(buf, length);
        }

        public bool isInited()
        {
            // _ts is assigned in Init and never cleared, so this stays true after the first Init.
            return _ts != null;
        }

        /// <summary>
        /// Signals the worker to stop and waits a fixed 500 ms instead of joining it, then closes
        /// the port and disposes it after 2000 ms. Any exception is logged.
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
                    System.Threading.Thread.Sleep(500);
                }
                if (_serialPort != null)
                {
                    _serialPort.Close();
                    System.Threading.Thread.Sleep(2000);
                    _serialPort.Dispose();
                }
            }
            catch (Exception ex)
            {
                logger.Info(ex, ex.Message);                
            }
        }

        public void Log(string serialPort, SERIAL_EVENT_TYPE type, string log)
        {
            Log(serialPort, serialLog, type, log);
        }

        /// <summary>
        /// Each type gets its own marker before the port name, so sent, received, error and message
        /// lines can be told apart in the file.
        /// </summary>
        public void Log(string serialPort, StreamWriter swLog, SERIAL_EVENT_TYPE type, string log)
        {
            switch (type)
            {
                case SERIAL_EVENT_TYPE.MESSAGE:
                    _zalrorenLog.Log(swLog, "M [" + serialPort + "]", log);
                    break;
                case SERIAL_EVENT_TYPE.SEND:
                    _zalrorenLog.Log(swLog, "> [" + serialPort + "/]", log);
                    break;
                case SERIAL_EVENT_TYPE.RECEIVE:
                    _zalrorenLog.Log(swLog, "< [" + serialPort + "/]", log);
                    break;
                case SERIAL_EVENT_TYPE.ERROR:
                    _zalrorenLog.Log(swLog, "# [" + serialPort + "/]", log);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The finalizer only asks the worker loop to stop; it does not close the port.
        /// </summary>
        ~ZalrorenSerialClass()
        {
            try
            {
                _stopThread = true;
            }
            catch (Exception ex)
            {
                logger.Info(ex, ex.Message);                
            }
        }
    }
}
