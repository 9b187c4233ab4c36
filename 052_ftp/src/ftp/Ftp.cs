using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using System.Security.Cryptography;

namespace ftp
{
    /// <summary>
    /// This class implements all generic daemon-independent Ftp functionality.
    /// All derived classes will be used as server only - no Ftp-client support.
    /// </summary>
    public class Ftp
    {
        #region Constants
        /// <summary>
        /// Used as the connection ID in log lines and events when no connection is given.
        /// </summary>
        public const string IP_ALL = "0.0.0.0"; // When binding to all network devices

        #region FTP-Command-Constants
        public const string CMD_USER = "USER";
        public const string CMD_PASS = "PASS";
        public const string CMD_QUIT = "QUIT";
        public const string CMD_SYST = "SYST";
        public const string CMD_PORT = "PORT";
        public const string CMD_CWD = "CWD";
        public const string CMD_TYPE = "TYPE";
        /// <summary>
        /// Full command text including its argument, unlike the bare verbs around it.
        /// </summary>
        public const string CMD_TYPE_TEXT = "TYPE A";
        public const string CMD_TYPE_BINARY = "TYPE I";
        public const string CMD_NLST = "NLST";				// NLST [<SP> <pathname>] <CRLF>
        public const string CMD_LIST = "LIST";				// LIST [<SP> path-name] <CRLF>  
        public const string CMD_PWD = "PWD";
        public const string CMD_XPWD = "XPWD";// die alten ftp protokolle koennen noch nicht mit pwd...
        public const string CMD_RETR = "RETR";
        public const string CMD_STOR = "STOR";
        public const string CMD_ABOR = "ABOR";
        public const string CMD_DELE = "DELE";
        public const string CMD_RMD = "RMD";
        public const string CMD_XRMD = "XRMD";
        public const string CMD_MKD = "MKD";
        public const string CMD_XMKD = "XMKD";
        public const string CMD_RNFR = "RNFR";
        public const string CMD_RNTO = "RNTO";
        public const string CMD_ALLO = "ALLO";	// ALLO <SP> <decimal-integer> [<SP> "R" <SP> <decimal-integer>] <CRLF>
        #endregion
        #region FTP-Messages
        /// <summary>
        /// Reply constants hold only the three-digit code. Several cases share one code (530, 500,
        /// 501, 550, 426, 226, 250, 257), so a code alone does not tell which case occurred.
        /// </summary>
        public const string MSG_PASSREQUIRED = "331"; // "331 Username ok, need password";
        public const string MSG_BANNER = "220"; // "220 Service ready for new user.";
        public const string MSG_LOGINFAILED = "530"; // "530 Not logged in";
        public const string MSG_LOGGED = "230"; // "230 User logged in, proceed.";
        public const string MSG_NOTLOGGED = "530"; //"530 Not logged in.";
        public const string MSG_CMDUNKNOWN = "500"; // "500 Command not recognized.";
        public const string MSG_CWDSUCCESS = "250"; // "250 Requested file action okay, completed.";

        public const string MSG_TYPEFAILED = "500"; // "500 Command not recognized.";
        public const string MSG_TYPEOK = "200"; // "200 OK";

        public const string MSG_PORTSUCCESS = "200"; // "200 OK";
        public const string MSG_PORTFAILED = "501"; // "501 Syntax error in parameters or arguments.";
        public const string MSG_DIROPEN = "150"; // "150 Dir open";
        public const string MSG_DIRERROR = "426"; // "426 Connection closed; transfer aborted.";
        public const string MSG_DIRFAILED = "451"; // "451 Requested action aborted; local error in processing.";
        public const string MSG_DIROK = "226"; // "226 Closing data connection.";
        public const string MSG_PWDSUCCESS = "257"; // "257 location";
        public const string MSG_RETRDISABLED = "500"; // "500 disabled";
        public const string MSG_RETRSUCCESS = "150"; // "150 Opening data connection for source-file ...";
        public const string MSG_RETRFAILED = "501"; // "501 path does not exist / Syntax error";
        public const string MSG_RETRABORTED = "426"; // "426 Connection closed; transfer aborted.";
        public const string MSG_RETROK = "226"; // "226 Closing data connection.";

        public const string MSG_STORDISABLED = "500"; // "500 disabled";
        public const string MSG_STORSUCCESS = "150"; // "150 Opening data connection for destination-file ...";
        public const string MSG_STORFAILED = "501"; // "501 path does not exist / Syntax error";
        public const string MSG_STORABORTED = "426"; // "426 Connection closed; transfer aborted.";
        public const string MSG_STOROK = "226"; // "226 Closing data connection.";
        public const string MSG_STORERROR = "426"; // "426 Connection closed; transfer aborted."

        public const string MSG_QUIT = "221"; // "221 closing connection";

        public const string MSG_DELEOK = "250"; // "250 DELE command successful.";
        public const string MSG_DELEFAILED = "450"; // "450 Requested file action not taken. File unavailable (e.g., file busy).";
        public const string MSG_DELESYNTAX = "501"; // "501 Syntax error in parameters or arguments.";
        public const string MSG_DELENOTEXISTS = "550"; // "550 File not found.";

        public const string MSG_RMDOK = "250"; // "250 RMD ok.";
        public const string MSG_RMDNOTEXISTS = "550"; // "550 Directory not found.";
        public const string MSG_RMDFAILED = "550"; // "550 Permission Denied.";
        public const string MSG_RMDSYNTAX = "501"; // "501 Syntax error in parameters.";

        public const string MSG_MKDOK = "257"; //"257 MKD done!";
        public const string MSG_MKDALREADY = "550"; // "550 Directory already exists.";
        public const string MSG_MKDFAILED = "550"; // "550 Permission Denied.";
        public const string MSG_MKDSYNTAX = "501"; // "501 Syntax error in parameters.";

        public const string MSG_RNFRNOTEXISTS = "550"; //"550 File does not exist." 
        public const string MSG_RNFRSYNTAX = "501"; //"501 Syntax error in parameters.";
        public const string MSG_RNFROK = "350"; //"350 RNFR Command successful.";

        public const string MSG_RNTOALREADY = "553"; //"553 File already exists."
        public const string MSG_RNTOOK = "250"; //"250 RNTO Command successful.";
        public const string MSG_RNTOFAILED = "450"; // "450 Requested file action not taken. File unavailable (e.g., file busy).";
        public const string MSG_RNTOSYNTAX = "501"; //"501 Syntax error in parameters or arguments. RNFR Command failed.";
        #endregion
        #endregion

        #region Variables
        // TCP Socket to which this instance will be bound
        protected bool m_b_useAsTcpIPOnly;
        protected bool m_b_asyncReceive;
        protected bool m_b_asyncSend;
        protected Socket m_socketListen;
        protected Socket m_socketAccept;

        /// <summary>
        /// Default 2048. A connection built with this size uses it for its read buffer and sets the
        /// socket receive buffer to twice that, 4096.
        /// </summary>
        protected int m_bufferSize;

        protected FTP_ERR m_err;

        public string m_ipLocal;
        private string m_hostName;
        protected int m_portCtrlLocal;
        protected IPAddress m_ipAddrLocal;
        protected IPEndPoint m_ipEndLocal;

        protected int m_portCtrlRemote;
        protected IPAddress m_ipAddrRemote;
        protected IPEndPoint m_ipEndRemote;

        protected IFtpEvent m_iEvent;
        protected bool m_b_connect;
        /// <summary>
        /// While true, Error still records the code but raises no event, and both receive paths
        /// stop reading.
        /// </summary>
        public bool m_b_disConnect;
        public bool m_b_dispose;

        public ManualResetEvent m_connectOK;
        /// <summary>
        /// Default encoding for data transmission - not used in byte stream mode.
        /// <br /><br />
        /// You may also encode data by yourself bypassing this parameter ... f.e.:<br />
        /// m_ftp.HookData = true; // need to be set (!)<br />
        /// byte[] xx = System.Text.Encoding.Unicode.GetBytes. ...<br />
        /// </summary>
        protected Encoding m_encoding = Encoding.ASCII;
        private bool m_b_hookData;

        public string m_user;
        public string m_passwrd;

        public FtpTimeout m_timeout;
        /// <summary>
        /// Milliseconds slept between polls in the receive thread and after each command in
        /// non-async mode. It defaults to 0, which only yields.
        /// </summary>
        public int m_sleepReceive;

        private object m_userData;

        /// <summary>
        /// When true, only RECEIVE text is logged, passed through unchanged with no prefix.
        /// </summary>
        private bool m_b_onlyDataLogging;

        #region Events

        /// <summary>
        /// Raised with a null sender and the formatted text. Handler exceptions are swallowed by
        /// Log.
        /// </summary>
        public event EventHandler<string> MessageLogged;

        #endregion

        #endregion

        #region Property UseAsTcpIpOnly (bool - read/write)
        /// <summary>
        /// Gets or sets the flag whether this Ftp implemenation shall
        /// be used as TcpIP driver only. If set then received data will
        /// not be analyzed for Ftp commands and data will not be sent through
        /// incapsulation ensuring a clear Tcp/Ip data stream only.
        /// </summary>
        public bool UseAsTcpIpOnly
        {
            get
            {
                return m_b_useAsTcpIPOnly;
            }
            set
            {
                m_b_useAsTcpIPOnly = value;
            }
        }
        #endregion
        #region Property ASyncReceive (bool - read/write)
        /// <summary>
        /// Gets or sets the flag whether Async Receive shall be used. If this is set to true
        /// then receive operations will timely be initiated by the .NET framework. Otherwise
        /// an background thread will be used to initiate the receive events.
        /// </summary>
        public bool ASyncReceive
        {
            get
            {
                return m_b_asyncReceive;
            }
            set
            {
                m_b_asyncReceive = value;
            }
        }
        #endregion
        #region Property ASyncSend (bool - read/write)
        /// <summary>
        /// Gets or sets the flag whether AsyncSend shall be used. If this is set to true
        /// then this instance will take care of eventually blocking IO-operations and wrap
        /// it by internal background threads.
        /// </summary>
        public bool ASyncSend
        {
            get
            {
                return m_b_asyncSend;
            }
            set
            {
                m_b_asyncSend = value;
            }
        }
        #endregion
        #region Property BufferSize
        /// <summary>
        /// Sets or retrieve the buffer size of the input/output buffer.
        /// </summary>
        public int BufferSize
        {
            get
            {
                return m_bufferSize;
            }
            set
            {
                m_bufferSize = value;
            }
        }
        #endregion
        #region Property UserData (object - Read / Write)
        /// <summary>
        /// Gets or sets application specific data
        /// </summary>
        public object UserData
        {
            get
            {
                return m_userData;
            }
            set
            {
                m_userData = value;
            }
        }
        #endregion
        #region Property IPLocal (string - Read only)
        /// <summary>
        /// Returns the local IP - a guess based on the first element.
        /// Not guaranteed, because local IP may vary or may be currupt on multi-NIC-machines.
        /// </summary>
        public string IPLocal
        {
            get
            {
                return m_ipLocal;
            }
            // The setter discards the value, as do the setters of the other read-only properties
            // below.
            set
            {
            }
        }
        #endregion
        #region Property HostName (string - Read only)
        /// <summary>
        /// Returns the local host name.
        /// </summary>
        public string HostName
        {
            get
            {
                return m_hostName;
            }
            set
            {
            }
        }
        #endregion
        #region Property PortCtrlLocal (int - Read only)
        /// <summary>
        /// Gets local port used for control commands.
        /// </summary>
        public int PortCtrlLocal
        {
            get
            {
                return m_portCtrlLocal;
            }
            set
            {
            }
        }
        #endregion
        #region Property PortCtrlRemote (int - Read only)
        /// <summary>
        /// Gets remote port used for control commands.
        /// </summary>
        public int PortCtrlRemote
        {
            get
            {
                return m_portCtrlRemote;
            }
            set
            {
            }
        }
        #endregion
        #region Property SleepReceive
        /// <summary>
        /// Sets or gets sleeping time in milliseconds during thread outbound processing.
        /// The outbound thread is responsible for ALL queued io operations.
        /// </summary>
        public int SleepReceive
        {
            get
            {
                return m_sleepReceive;
            }
            set
            {
                m_sleepReceive = value;
            }
        }
        #endregion
        #region Encoding
        /// <summary>
        /// Gets the default encoding.
        /// </summary>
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
        #region HookData
        /// <summary>
        /// true / false - Hook up data input from server, e.g. stream directly images to
        /// an memory stream and display them directly, or that kind of stuff.
        /// </summary>
        public bool HookData
        {
            get
            {
                return m_b_hookData;
            }
            set
            {
                m_b_hookData = value;
            }
        }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Creator
        /// </summary>
        public Ftp()
        {
            m_b_useAsTcpIPOnly = false;
            m_b_asyncReceive = false;
            m_b_asyncSend = false;
            m_socketListen = null;
            m_socketAccept = null;

            m_ipAddrLocal = null;
            m_ipEndLocal = null;

            m_ipAddrRemote = null;
            m_ipEndRemote = null;

            m_iEvent = null;
            m_bufferSize = 2048;

            // retrieve local host name
            IPHostEntry he = Dns.GetHostByName(Dns.GetHostName());

            // Throws if the resolver returns no address, which aborts construction.
            m_ipLocal = he.AddressList[0].ToString();

            m_hostName = he.HostName;

            m_connectOK = new ManualResetEvent(false);
            m_timeout = new FtpTimeout();
            m_b_onlyDataLogging = false;
            m_b_dispose = false;
        }
        #endregion

        /// <summary>
        /// Empty here. It neither stops connections nor closes the listen socket.
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Replaces the single subscriber and returns the previous one so a caller can restore or
        /// chain it. Passing null unsubscribes.
        /// </summary>
        public IFtpEvent CatchEvent(IFtpEvent iEvent)
        {
            IFtpEvent iPrevEvent;

            iPrevEvent = m_iEvent;
            m_iEvent = iEvent;

            return iPrevEvent;
        }

        #region SetTimeout
        /// <summary>
        /// Copies three values into the existing instance instead of keeping the argument. A null
        /// argument throws.
        /// </summary>
        public void SetTimeout(FtpTimeout timeout)
        {
            m_timeout.m_timeoutConnect = timeout.m_timeoutConnect;
            m_timeout.m_timeoutReply = timeout.m_timeoutReply;
            m_timeout.m_timeoutAccept = timeout.m_timeoutAccept;
        }
        #endregion

        #region PasswordEncrypt
        /// <summary>
        /// Each char c becomes 255 - c as two hex digits. These are prepended, so the output is
        /// reversed: "ab" gives 'a' 97 -&gt; 9E and 'b' 98 -&gt; 9D, result "9D9E". Only chars up
        /// to 255 round-trip, because a higher one gives a negative value longer than two hex
        /// digits. Null input returns null.
        /// </summary>
        public string PasswordEncrypt(string passwd)
        {
            string encrypt;
            int encryptChar;

            try
            {
                encrypt = "";
                foreach (char ch in passwd)
                {
                    encryptChar = 255 - ch;
                    encrypt = encryptChar.ToString("X2") + encrypt;
                }
                return encrypt;
            }
            catch
            {
            }
            return null;
        }
        #endregion
        #region FtpEvent
        /// <summary>
        /// Logs before notifying, so the line is written even with no subscriber. Subscriber
        /// exceptions are logged as ERROR and never reach the caller.
        /// </summary>
        public void FtpEvent(FtpConnection connection, FTP_EVENT_TYPE type, string info, bool b_concat)
        {
            try
            {
                // if subscribed
                Log((connection != null) ? connection.ConnectionID : IP_ALL, type, info);

                if (m_iEvent != null)
                {
                    m_iEvent.FtpEvent(this, connection, type, info, b_concat);
                }
            }
            catch (Exception e)
            {
                Log((connection != null) ? connection.ConnectionID : IP_ALL, FTP_EVENT_TYPE.ERROR, "Exception error during event notification. [" + e.Message + "]");
            }
        }
        #endregion
        #region Entry to put on a hook for FTP data - raw data
        /// <summary>
        /// True only when HookData is on, a subscriber exists and it claims the bytes. If the
        /// subscriber throws, the result is false and the data is parsed as commands.
        /// </summary>
        public bool FtpReceivedDataHook(FtpConnection connection, byte[] data, int size)
        {
            bool b_intercepted = false;

            try
            {
                // if subscribed
                if (m_iEvent != null && HookData)
                {
                    b_intercepted = m_iEvent.FtpReceivedDataHook(this, connection, data, size);
                }
            }
            catch (Exception e)
            {
                Log((connection != null) ? connection.ConnectionID : IP_ALL, FTP_EVENT_TYPE.ERROR, "Exception error during FtpReceivedDataHook. [" + e.Message + "]");
            }

            return b_intercepted;
        }
        #endregion
        #region PasswordDecrypt
        /// <summary>
        /// Inverse of PasswordEncrypt. It reads two-digit hex pairs, maps each back with 255 - v
        /// and prepends it, undoing the reversal: "9D9E" gives "ab". An odd trailing digit is
        /// ignored. Non-hex text or null returns null.
        /// </summary>
        public string PasswordDecrypt(string encrypt)
        {
            try
            {
                char ch;
                int encryptChar;
                string passwd = "";

                for (int chi = 0; chi < encrypt.Length / 2; chi++)
                {
                    encryptChar = int.Parse(encrypt.Substring(chi * 2, 2), System.Globalization.NumberStyles.HexNumber);
                    ch = (char)(255 - encryptChar);
                    passwd = ch.ToString() + passwd;
                }
                return passwd;
            }
            catch
            {
            }
            return null;
        }
        #endregion

        #region Error
        /// <summary>
        /// Always stores errNew in m_err, but raises the ERROR event only outside an orderly
        /// disconnect. Exception details are appended to the message. Returns errNew so callers can
        /// write return Error(...).
        /// </summary>
        public FTP_ERR Error(FtpConnection connection, FTP_ERR errNew, string error, Exception e)
        {
            m_err = errNew;

            // error free disconnect? - error message will be suppressed
            if (!m_b_disConnect)
            {
                if (e != null)
                {
                    error += (" [Method=" + e.TargetSite + "/Msg=" + e.Message + "]");
                }

                this.FtpEvent(connection, FTP_EVENT_TYPE.ERROR, error, false);
            }

            return m_err;
        }
        #endregion
        #region StateCtrlChange
        /// <summary>
        /// The state is stored before notifying so the subscriber reads the new value from the
        /// connection. With a null connection only the log line and notification happen.
        /// </summary>
        public void StateCtrlChange(FtpConnection connection, FTP_STATE_CTRL stateCtrlNew)
        {
            try
            {
                if (connection != null)
                {
                    connection.StateCtrl = stateCtrlNew;
                }

                // dumping complete communication
                Log(FTP_EVENT_TYPE.MESSAGE, "S [" + ((connection != null) ? connection.ConnectionID : IP_ALL) + "/" + m_portCtrlRemote.ToString() + "]", stateCtrlNew.ToString());

                if (m_iEvent != null)
                {
                    m_iEvent.FtpCtrlStateChange(this, connection);
                }
            }
            catch (Exception e)
            {
                Log((connection != null) ? connection.ConnectionID : IP_ALL, FTP_EVENT_TYPE.ERROR, "Exception error during ctrl state notification. [" + e.Message + "]");
            }
        }
        #endregion
        #region StateDataChange
        /// <summary>
        /// Unlike StateCtrlChange, this writes no log line.
        /// </summary>
        public void StateDataChange(FtpConnection connection, FTP_STATE_DATA stateDataNew)
        {
            try
            {
                if (connection != null)
                {
                    connection.StateData = stateDataNew;
                }

                if (m_iEvent != null)
                {
                    m_iEvent.FtpDataStateChange(this, connection);
                }
            }
            catch (Exception e)
            {
                Log((connection != null) ? connection.ConnectionID : IP_ALL, FTP_EVENT_TYPE.ERROR, "Exception error during data state notification. [" + e.Message + "]");
            }
        }
        #endregion
        #region Log
        /// <summary>
        /// Prefixes a direction marker and "id/remote port": M message, &gt; sent, &lt; received, #
        /// error. LIST and any other type are dropped.
        /// </summary>
        public void Log(string ip, FTP_EVENT_TYPE type, string log)
        {
            switch (type)
            {
                case FTP_EVENT_TYPE.MESSAGE:
                    Log(type, "M [" + ip + "/" + m_portCtrlRemote.ToString() + "]", log);
                    break;
                case FTP_EVENT_TYPE.SEND:
                    Log(type, "> [" + ip + "/" + m_portCtrlRemote.ToString() + "]", log);
                    break;
                case FTP_EVENT_TYPE.RECEIVE:
                    // never log passwords in clear text
                    if (null != log && log.StartsWith(CMD_PASS + " ", StringComparison.OrdinalIgnoreCase))
                    {
                        // Only "PASS " followed by an argument, in any case, is masked. The masked
                        // text also hides the password length.
                        log = CMD_PASS + " ****";
                    }
                    Log(type, "< [" + ip + "/" + m_portCtrlRemote.ToString() + "]", log);
                    break;
                case FTP_EVENT_TYPE.LIST:
                    break;
                case FTP_EVENT_TYPE.ERROR:
                    Log(type, "# [" + ip + "/" + m_portCtrlRemote.ToString() + "]", log);
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region Log
        /// <summary>
        /// Formats and publishes one entry. Any exception, such as a null log outside data-only
        /// mode or a failing handler, is swallowed, so logging never throws.
        /// </summary>
        public void Log(FTP_EVENT_TYPE type, string prefix, string log)
        {
            // maximum tracing enabled >AND< this communication type?
            bool b_print;
            string log2;

            char[] sep = { (char)10 };

            try
            {
                // Data-only mode passes RECEIVE text through unchanged and drops every other type.
                if (m_b_onlyDataLogging)
                {
                    if (FTP_EVENT_TYPE.RECEIVE == type)
                    {
                        log2 = log;
                        b_print = true;
                    }
                    else
                    {
                        b_print = false;
                        return;
                    }
                }
                else
                {
                    DateTime now = DateTime.Now;

                    b_print = true;

                    // smart seperation of optionally multiline log in separated line with single prefix
                    string[] logLines = log.Split(sep);

                    log2 = "";
                    int logN;
                    // Continuation lines are indented by the prefix length instead of repeating
                    // the prefix. Empty segments are skipped.
                    int prefixLen = prefix.Length;
                    
                    logN = 0;
                    foreach (string logStr in logLines)
                    {
                        if ("" != logStr)
                        {
                            if (0 == logN)
                            {
                                log2 += (prefix + logStr);
                            }
                            else
                            {
                                for (int i = 0; i < prefixLen; i++)
                                {
                                    log2 = log2 + ' ';
                                }
                                log2 += logStr;
                            }
                        }
                        logN++;
                    }
                }

                MessageLogged?.Invoke(null, log2);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region ProcessCommand
        /// <summary>
        /// Derived servers override this to handle one CR-stripped command line. The base only
        /// reports an error and returns false.
        /// </summary>
        public virtual bool ProcessCommand(FtpConnection connection, string command)
        {
            try
            {
                Error(null, FTP_ERR.UNKNOWN, "'ProcessCommand' is not implemented by the derived class", null);
            }
            catch (Exception e)
            {
                Error(null, FTP_ERR.UNKNOWN, "Unexpected error in Ftp command processing", e);
            }
            return false;
        }
        #endregion
        #region Close
        /// <summary>
        /// Derived servers override this to shut a connection down. HandleReceivedString calls it
        /// right after replying to QUIT.
        /// </summary>
        public virtual FTP_ERR Close(FtpConnection connection)
        {
            try
            {
                Error(null, FTP_ERR.UNKNOWN, "'Close' is not implemented by the derived class", null);
            }
            catch (Exception e)
            {
                Error(null, FTP_ERR.UNKNOWN, "Unexpected error in Ftp Close", e);
            }
            return FTP_ERR.UNKNOWN;
        }
        #endregion
        #region LostConnection
        /// <summary>
        /// Called with b_safe2Remove false from the connection's worker threads and receive
        /// callback after they mark it dead, so it runs on those threads.
        /// </summary>
        public virtual void LostConnection(FtpConnection ftpConnection, bool b_safe2Remove)
        {
        }
        #endregion

        #region Encode
        /// <summary>
        /// With an encoding its GetBytes is used, and ASCII turns non-ASCII chars into '?'. Without
        /// one, each char keeps only its low byte, so U+0101 becomes 0x01. A null cmd reports an
        /// error and returns null.
        /// </summary>
        public byte[] Encode(Encoding encoding, string cmd)
        {
            try
            {
                if (encoding != null)
                {
                    return encoding.GetBytes(cmd);
                }
                else
                {
                    byte[] cmd2 = new byte[cmd.Length];

                    for (int i = 0; i < cmd.Length; i++)
                    {
                        cmd2[i] = (byte)cmd[i];
                    }

                    return cmd2;
                }
            }
            catch (Exception e)
            {
                Error(null, FTP_ERR.UNKNOWN, "Exception", e);
            }
            return null;
        }
        #endregion
        #region Decode
        /// <summary>
        /// Without an encoding, each byte maps to the char of the same value, the inverse of
        /// Encode's fallback. On that path a zero length returns null, not an empty string. Bad
        /// ranges report an error and return null.
        /// </summary>
        public string Decode(Encoding encoding, byte[] byteMsg, int offset, int length)
        {
            try
            {
                if (encoding != null)
                {
                    return encoding.GetString(byteMsg, offset, length);
                }
                else
                {
                    string text = null;

                    for (int i = offset; i < offset + length; i++)
                    {
                        text += ((char)byteMsg[i]).ToString();
                    }

                    return text;
                }
            }
            catch (Exception e)
            {
                Error(null, FTP_ERR.UNKNOWN, "Exception", e);
            }
            return null;
        }
        #endregion
    }

    #region Class FtpEvent
    /// <summary>
    /// Holds the arguments of one FtpEvent call as given.
    /// </summary>
    public class FtpEvent
    {
        public FtpConnection m_connection;
        public FTP_EVENT_TYPE m_type;
        public string m_info;
        public bool m_b_concat;

        public FtpEvent(FtpConnection connection, FTP_EVENT_TYPE type, string info, bool b_concat)
        {
            m_connection = connection;
            m_type = type;
            m_info = info;
            m_b_concat = b_concat;
        }
    }
    #endregion
    #region Class FtpHook
    /// <summary>
    /// Copies the first size bytes because the connection reuses its receive buffer for the next
    /// read. A size larger than data throws.
    /// </summary>
    public class FtpHook
    {
        public FtpConnection m_connection;
        public byte[] m_data;
        public int m_size;

        public FtpHook(FtpConnection connection, byte[] data, int size)
        {
            m_connection = connection;

            m_size = size;
            m_data = new byte[m_size];

            for (int i = 0; i < m_size; i++)
            {
                m_data[i] = data[i];
            }
        }
    }
    #endregion
}
