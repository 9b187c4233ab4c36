using System;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections;
using ftp; 

namespace ftpclient {
  
  /// <summary>
  /// FTP client class
  /// </summary>
  public class FtpClient: Ftp {

    #region Constants ...................................................................

    /// <summary>
    /// Passed to the base class as m_sleepReceive by both constructors; it is not used directly in
    /// this file.
    /// </summary>
    private const int SLEEP_RECEIVE = 2;

    #endregion

    #region Helpers .....................................................................

    /// <summary>
    /// Reply lines pushed by the receive side through ProcessCommand. Access is always under lock
    /// on the list itself, because the receive side adds while command senders search and remove.
    /// </summary>
    protected ArrayList       m_replyList;
    #endregion

    #region Members .....................................................................
    protected string          m_fileLocal;
    protected string          m_fileRemote;
    /// <summary>
    /// Buffers are created lazily at 1024 bytes and reused by every later transfer on this
    /// instance.
    /// </summary>
    protected byte[]          m_byteRec;
    protected byte[]          m_byteSnd;
    protected string          m_list;

    /// <summary>
    /// The *OK events signal that a data connection was accepted. The *Finished events signal that
    /// the callback has ended, whether it succeeded or failed.
    /// </summary>
    protected ManualResetEvent  m_listOK;
    /// <summary>
    /// Set on every incoming control line. Wait4Reply resets it after each wake-up, so only lines
    /// that arrive later wake it again.
    /// </summary>
    protected ManualResetEvent  m_eventDataIn;
    protected ManualResetEvent  m_putOK;
    protected ManualResetEvent  m_getOK;
    protected ManualResetEvent  m_putFinished;
    protected ManualResetEvent  m_getFinished;
    protected ManualResetEvent  m_listFinished;

    protected FtpConnection   m_connection;
    #endregion

    #region Properties ..................................................................

    public FtpConnection FtpConnection {
      get {return m_connection;}
    }

    public Thread ThreadReceive {
      get {return m_connection.ThreadReceive;}
      set {m_connection.ThreadReceive = value;}
    }

    #endregion

    #region Constructor .................................................................
    
    public FtpClient () {
      m_connection   = null;
      m_user         = "";
      m_passwrd      = "";
      m_byteRec      = null;
      m_byteSnd      = null;

      m_connectOK     = new ManualResetEvent(false);
      m_eventDataIn   = new ManualResetEvent(false);
      m_listOK        = new ManualResetEvent(false);
      m_putOK         = new ManualResetEvent(false);
      m_getOK         = new ManualResetEvent(false);
      m_putFinished   = new ManualResetEvent(false);
      m_getFinished   = new ManualResetEvent(false);
      m_listFinished  = new ManualResetEvent(false);
      m_replyList     = null;

      m_sleepReceive  = SLEEP_RECEIVE;
    }

    public FtpClient (System.Text.Encoding encoding) {
      m_connection   = null;
      m_user         = "";
      m_passwrd      = "";
      m_byteRec      = null;
      m_byteSnd      = null;
      m_connectOK    = new ManualResetEvent(false);
      m_eventDataIn  = new ManualResetEvent(false);
      m_listOK       = new ManualResetEvent(false);
      m_putOK        = new ManualResetEvent(false);
      m_getOK        = new ManualResetEvent(false);
      m_putFinished  = new ManualResetEvent(false);
      m_getFinished  = new ManualResetEvent(false);
      m_listFinished = new ManualResetEvent(false);

      m_encoding     = encoding;
      m_replyList    = null;
      m_sleepReceive = SLEEP_RECEIVE;
    }
    #endregion

    /// <summary>
    /// Destructor
    /// </summary>
    ~FtpClient() {
      // Dispose runs Close, and Close may send QUIT on a socket that is still connected.
      Dispose();
    }

    #region Methods (public) ............................................................    

    public override void Dispose () {
      // Set before closing, so any later OpenSingleIP returns NOT_CONNECTED instead of
      // reconnecting.
      m_b_dispose = true;
      Close (false);
      base.Dispose ();
    }

    /// <summary>
    /// Callback function of BeginConnect on the control socket
    /// </summary>
    /// <param name="ar">Result of BeginConnect</param>
    private void callbackCtrlConnected (IAsyncResult ar) {
      // Runs on a thread-pool thread. m_connectOK is set on every path past the null check,
      // including failure, so Open wakes up early and reads Socket.Connected to learn the result.
      if (ar == null)
        return;

      try {
        if (ar.AsyncState == null)
          return;

        Socket socket = (Socket) ar.AsyncState;
        // After a connect timeout, OpenSingleIP sets m_b_disConnect and closes the socket, so
        // EndConnect is skipped on that closed socket.
        if (m_b_disConnect == false)
          socket.EndConnect (ar);
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);
      }

      m_connectOK.Set ();
    }

    /// <summary>
    /// Waits for a server reply for a certain length
    /// </summary>
    /// <param name="reply2Wait4OK">Reply for success</param>
    /// <param name="reply2Wait4NOK">Reply for failure</param>
    /// <param name="b_OK">Set if the success reply arrived</param>
    private bool Wait4Reply (ref string reply2Wait4OK, ref string reply2Wait4NOK, ref bool b_OK) {
      // Returns true once either expected reply is found, and b_OK tells which one it was. Returns
      // false when nothing matching arrives within m_timeoutReply. A null for both means nothing
      // to wait for, which counts as success.
      try {
        if (reply2Wait4OK == null && reply2Wait4NOK == null) {
          b_OK = true;
          return true;
        }

        bool b_event = true;
        b_OK = false;

        // 4. compare to reply list
        if (reply2Wait4OK != null && CheckReply (ref reply2Wait4OK)) {
          b_OK = true;          
          return true;
        }
        if (reply2Wait4NOK != null && CheckReply (ref reply2Wait4NOK))
          return true;

        // 5. wait until reply or timeout occurs
        while (b_event == true) {

          b_event = m_eventDataIn.WaitOne (m_timeout.m_timeoutReply, true);
          // Reset before scanning the list. A line added during the scan sets the event again and
          // is picked up on the next pass.
          m_eventDataIn.Reset ();

          // 4. compare to reply list
          if (reply2Wait4OK != null && CheckReply (ref reply2Wait4OK)) {
            b_OK = true;
            return true;            
          }   

          if (reply2Wait4NOK != null && CheckReply (ref reply2Wait4NOK))
            return true;
        }

      } catch (Exception e) {
        Error (m_connection, FTP_ERR.SOCKET, "Exception", e);
      }

      // no acceptable reply from server found (or) no reply at all !!
      return false;
    }
    
    /// <summary>
    /// Clears the m_replyList. 
    /// </summary>
    public void ClearReceiveList () {
      // wait till no more thread is using the list ...
      lock (m_replyList) {
        if (m_replyList.Count != 0)
          FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Clearing reply list !", true);
        // Removes replies left over from an earlier command, so they cannot be taken as the answer
        // to the next one.
        m_replyList.Clear ();
      }
    }

    /// <summary>
    /// Opens the connection to a ftp server
    /// </summary>
    /// <param name="ipServer">IP address of the ftp server</param>
    /// <param name="portCtrlRemote">Port number of the control socket on the remote server</param>
    /// <returns>Success?</returns>
    public FTP_ERR Open (string ipServer, int portCtrlRemote) {
      return Open (ipServer, portCtrlRemote, 0, null);
    }
    
    /// <summary>
    /// Opens the connection to a ftp server
    /// </summary>
    /// <param name="ipServer">IP address of the ftp server</param>
    /// <param name="portCtrlRemote">Port number of the control socket on the remote server</param>
    /// <param name="portCtrlLocal">Port number of the local control socket</param>
    /// <returns>Success?</returns>
    public FTP_ERR Open (string ipServer, int portCtrlRemote, int portCtrlLocal) {
      return Open (ipServer, portCtrlRemote, portCtrlLocal, null);
    }

    /// <summary>
    /// Opens the connection to a ftp server
    /// </summary>
    /// <param name="ipServer">IP addresses of the ftp server, separated by ';'</param>
    /// <param name="portCtrlRemote">Port number of the control socket on the remote server</param>
    /// <param name="portCtrlLocal">Port number of the local control socket</param>
    /// <param name="confirmation">Message to confirm</param>
    /// <returns>Success?</returns>
    public FTP_ERR Open (string ipServer, int portCtrlRemote, int portCtrlLocal, string confirmation) {       
      char[] delimitorChars = {';'};
      m_err = FTP_ERR.INVALID_CONNECTION;

      try {
        string[] ipServers = ipServer.Split (delimitorChars);

        // try all alternative adresses ...
        for (int i = 0; i < ipServers.Length; i++) {
          FTP_ERR err;
          if ((err = OpenSingleIP (ipServers[i], portCtrlRemote, portCtrlLocal, confirmation)) == FTP_ERR.OK && m_connection != null) 
            return FTP_ERR.OK;
        }

      } catch (Exception e) {
        m_err = Error (m_connection, FTP_ERR.INVALID_CONNECTION, "Exception", e); 
        Close();                           
      }

      return m_err;
    }
    
    /// <summary>
    /// Opens the connection to a ftp server
    /// </summary>
    /// <param name="ipServer">IP address of the ftp server</param>
    /// <param name="portCtrlRemote">Port number of the control socket on the remote server</param>
    /// <param name="portCtrlLocal">Port number of the local control socket</param>
    /// <param name="confirmation">Message to confirm</param>
    /// <returns>Success?</returns>
    private FTP_ERR OpenSingleIP (string ipServer, int portCtrlRemote, int portCtrlLocal, string confirmation) {
      // Each attempt starts by closing whatever connection the previous attempt left behind.
      if (m_b_dispose)
        return FTP_ERR.NOT_CONNECTED;

      // clean
      Close();      
      
      // inits
      m_portCtrlLocal  = portCtrlLocal;
      m_portCtrlRemote = portCtrlRemote;
      // A fresh reply list per attempt. ProcessCommand does not queue lines while this is null.
      m_replyList      = new ArrayList ();
      m_err            = FTP_ERR.OK;      
      
      try {
        // create the control socket
        FtpEvent (null, FTP_EVENT_TYPE.DEBUG_INFO, "Creating socket", false);
        // IPAddress.Parse accepts only literal addresses, so host names throw here and end in
        // INVALID_CONNECTION.
        m_ipAddrRemote = IPAddress.Parse (ipServer);
        m_ipEndRemote  = new IPEndPoint (m_ipAddrRemote, m_portCtrlRemote);
        m_connection   = new FtpConnection (this, new Socket (m_ipEndRemote.AddressFamily, SocketType.Stream, ProtocolType.Tcp), m_bufferSize);
        m_connection.IPLocal = m_ipLocal;
        m_connection.IPRemote = ipServer;
        m_connection.Encoding = m_encoding;

        if (m_connection.Socket == null) {
          m_err = Error (m_connection, FTP_ERR.SOCKET, "Error creating socket", null);
          goto abort;          
        }

        // bind to an adress and port number for the socket (if specified)
        if (m_portCtrlLocal != 0) {
          m_ipAddrLocal = IPAddress.Parse (m_ipLocal);
          m_ipEndLocal  = new IPEndPoint (m_ipAddrLocal, m_portCtrlLocal);
          m_connection.Socket.Bind (m_ipEndLocal);
        }     
        // Linger on with 1 second: Close blocks for up to one second while unsent data drains, and
        // the rest is then dropped.
        System.Net.Sockets.LingerOption lingerOption = new System.Net.Sockets.LingerOption (true, 1);
        m_connection.Socket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.Linger, lingerOption);
        
        // connect
        FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Connecting to server '" + ipServer + ":" + portCtrlRemote.ToString() + "'", true);
        // Reset before BeginConnect, so a signal left from an earlier attempt cannot end this wait
        // at once.
        m_connectOK.Reset ();
        m_b_connect    = true;
        m_b_disConnect = false;
        m_connection.Socket.BeginConnect (m_ipEndRemote, new AsyncCallback (callbackCtrlConnected), m_connection.Socket);
        if (m_connectOK.WaitOne (m_timeout.m_timeoutConnect, true) == false) {
          // Set before closing, so the pending callback skips EndConnect on the closed socket.
          m_b_disConnect = true;
          m_connection.Socket.Close();
          FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "... connecting to server - TIMEOUT", true);
          m_err = FTP_ERR.CONNECT_TIMEOUT;
          goto abort;          
        }
        // The callback also signals on failure, so the socket state is the real outcome of the
        // connect.
        if (m_connection.Socket.Connected == false) {
          m_err = Error (m_connection, FTP_ERR.SOCKET, "FAILED - Not connected", null);
          goto abort;          
        }
        
        // start listening to incoming text messages on the control socket
        m_connection.StartReceiving ();
        FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Started listening " + (ASyncReceive == true ? " asynchroniously" : "thread [threadID=" + m_connection.ThreadReceive.ManagedThreadId.ToString() + "]"), true);

        // The greeting is matched by its first three characters, or by the whole line in TCP-only
        // mode. The failure reply is null, so Wait4Reply returns true only when the greeting
        // itself arrived.
        if (m_b_useAsTcpIPOnly == false && confirmation != null && "" != confirmation) {
          // wait for message confirmation
          bool b_retVal            = false;
          string confirmation1     = confirmation;
          string confirmation2     = null;

          // wait for confirmation message to come via the control socket 
          FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Waiting for server confirmation ...", true);
          if (Wait4Reply (ref confirmation1, ref confirmation2, ref b_retVal)) 
            FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "... confirmed", true);
          else {
            m_err = Error (m_connection, FTP_ERR.NO_CONFIRMATION, "TIMEOUT - No server confirmation", null);
            goto abort;
          }

          // changes the state
          FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Connected to FTP server", true);
          StateCtrlChange (m_connection, FTP_STATE_CTRL.CONNECTED);              
        }
        // Reached both after the greeting and in TCP-only mode, so CONNECTED may be reported
        // twice.
        FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Connected to TCP/IP server", true);
        StateCtrlChange (m_connection, FTP_STATE_CTRL.CONNECTED);              

      } catch (SocketException e) {
          m_err = Error (m_connection, FTP_ERR.SOCKET, "SocketException", e); 
          goto abort;          
      } catch (Exception e) {
          m_err = Error (m_connection, FTP_ERR.INVALID_CONNECTION, "Exception", e); 
          goto abort;          
      }                     
      
      return m_err;

    // Every failure path ends here, and Close also resets the events and the data-transfer
    // sockets. Close resets m_err, so the failure is kept across it.
    abort:
      FTP_ERR errAbort = m_err;
      Close();          
      return m_err = errAbort;
    }
    
    /// <summary>
    /// A simple method to allow the use of C# data buffering
    /// </summary>
    public void CreateDataReceiveBuffer () {
      try {
        if (m_byteRec == null)
          m_byteRec = new byte[1024];
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INTERNAL, "Error while creating data receive buffer.", e);
      }
    }

    /// <summary>
    /// A simple method to allow the use of C# data buffering
    /// </summary>
    public void CreateDataSendBuffer () {
      try {
        if (m_byteSnd == null)
          m_byteSnd = new byte[1024];
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INTERNAL, "Error while creating data send buffer.", e);
      }
    }

    /// <summary>
    /// Returns true if connected else false
    /// </summary>
    /// <returns>Connection state</returns>
    public bool IsConnected () {
      try {
        // Alive and Socket.Connected are both required. Connected reflects only the last socket
        // operation, so it alone can stay true after the peer has gone.
        if (m_connection != null && m_connection.Socket != null && m_connection.Alive == true && m_connection.Socket.Connected == true)
          return true;
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INTERNAL, "Error while checking the socket's connection state.", e);
      }
      return false;
    }

    /// <summary>
    /// Closes all connections if any open
    /// </summary>
    /// <param name="b_wait4ReceiveThread">Waiting for the receive queue thread to terminate?</param>
    /// <returns>Error code</returns>
    public FTP_ERR Close (bool b_wait4ReceiveThread) {
      int iRetry = 0;
      m_err = FTP_ERR.OK;
      
      try {          
        // closing control socket
        m_b_disConnect = true;
        if (m_connection != null) {
          // wait for thread
          if (b_wait4ReceiveThread) {
            iRetry = 0;            
            while (m_connection.ThreadReceive != null && iRetry < 10) {
              Thread.Sleep (200);
              iRetry++;
            }
            if (m_connection.ThreadReceive != null) {
              m_connection.ThreadReceive.Abort ();
              m_connection.ThreadReceive = null;
            }
          }

          FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Closing connection", false);
          if (m_connection.Socket != null) {
            // QUIT and Shutdown are sent only on a live socket. QUIT passes no expected reply, so
            // Wait4Reply returns at once and no answer is awaited.
            if (m_connection.Socket.Connected == true) {
              if (m_b_useAsTcpIPOnly == false) {
                string returnReply = null;
                unsafe_Command ("QUIT", ref returnReply, null);
              }
              m_connection.Socket.Shutdown (SocketShutdown.Both);
            }          
            m_connection.Socket.Close();
            m_connection.Socket = null;
          }

          m_connection.Dispose ();
          m_connection = null;          
        }
        // reset events
        if (m_putFinished        != null)
          m_putFinished.Reset ();
        if (m_getFinished        != null)
          m_getFinished.Reset ();
        if (m_listFinished       != null)
          m_listFinished.Reset ();
        if (m_eventDataIn        != null)
          m_eventDataIn.Reset ();

      } catch (SocketException e) {
        // On failure the socket reference is dropped, so a later Close does not touch it again.
        if (m_connection != null)
          m_connection.Socket = null;
        Error (m_connection, FTP_ERR.SOCKET, "SocketException", e);        
      } catch (Exception e) {
        if (m_connection != null)
          m_connection.Socket = null;
        Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);                
      }      

      // DISCONNECTED is reported on every call, even when nothing was open. Data sockets are
      // cleaned up here too, outside the try.
      StateCtrlChange (m_connection, FTP_STATE_CTRL.DISCONNECTED);    
      unsafe_CleanUpDataTransfer ();
      m_connection = null;
      return m_err;
    }

    /// <summary>
    /// Closes all connections if any open
    /// </summary>
    /// <returns>Error code</returns>
    public FTP_ERR Close () {      
      return Close (false);
    }

    /// <summary>
    /// Close connection to a ftp server
    /// </summary>
    public override FTP_ERR Close (FtpConnection connection) {
      try {
        Close();
        return FTP_ERR.OK;
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INVALID_CONNECTION, "Exception error", e);          
      }
      return FTP_ERR.INVALID_CONNECTION;
    }
    
    /// <summary>
    /// Connection of ftp server lost or server disconnected
    /// </summary>
    public override void LostConnection (FtpConnection connection, bool b_safe2Remove) {
      try {
        // Only the current connection is closed. A notice about an older, already replaced
        // connection is ignored.
        if (m_connection == connection)
          Close (connection);
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INVALID_CONNECTION, "Exception error", e);          
      }
    }
    
    /// <summary>
    /// Login into the ftp server    
    /// </summary>
    /// <param name="user">Username to login with</param>
    /// <param name="passwrd">Users password</param>
    /// <returns>Success?</returns>
    public FTP_ERR Login (string user, string passwrd) {
      // Shares the lock on this with Command, Put, Get and List, so a login never interleaves with
      // another command on the control socket.
      lock (this) {
        if (m_b_useAsTcpIPOnly)
          return FTP_ERR.OK;

        if (m_connection == null)
          return FTP_ERR.SOCKET;

        m_connection.LoggedIn    = false;
        m_connection.LoginUser   = user;
        m_connection.LoginPassword = passwrd;

        // login with user
        string reply2Wait4OK      = "230";
        string reply2Wait4NOK     = "331";
        m_err = unsafe_Command ("USER " + user, ref reply2Wait4OK, ref reply2Wait4NOK, "USER " + user);
        if (FTP_ERR.REPLY_NOK == m_err) {
          reply2Wait4OK = "230";
          // The event text "PASS ***" is logged instead of the command, so the password never
          // reaches the SND_COMMAND event.
          m_err         = unsafe_Command ("PASS " + passwrd, ref reply2Wait4OK, "PASS ***");
        }
        if (m_err == FTP_ERR.OK) {
          m_connection.LoggedIn = true;
          // Credentials are copied to the client only after a successful login.
          m_user            = m_connection.LoginUser;
          m_passwrd         = m_connection.LoginPassword;
          FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Logged in to server [" + m_connection.IPRemote + "," + m_portCtrlRemote.ToString () + "].", false);
          StateCtrlChange (m_connection, FTP_STATE_CTRL.LOGGED_IN);                                    
        }
      }
      return m_err;
    }

    #endregion    

    #region Methods (protected) .........................................................
    /// <summary>
    /// Looks for a reply in the reply list and removes it if found
    /// </summary>
    private bool CheckReply (ref string reply) {
      // A null reply counts as found. This matches Wait4Reply's "nothing to wait for" case.
      try {
        if (reply == null)
          return true;

        bool b_retVal = false;

        lock (m_replyList) {
          foreach (string replyCode in m_replyList) {
            // In FTP mode only the three-digit code is compared, so "230" matches "230 User logged
            // in". In TCP-only mode the whole line must match.
            if (m_b_useAsTcpIPOnly == false)
              b_retVal = reply.CompareTo (replyCode.Substring (0, 3)) == 0;
            else
              b_retVal = reply.CompareTo (replyCode) == 0;

            if (b_retVal == true) {
              // On a match the caller's reply string becomes the full server line, so callers can
              // read the reply text.
              reply = (string) replyCode.Clone ();
              m_replyList.Remove (replyCode);
              // The jump leaves the foreach right after Remove, because continuing to enumerate a
              // modified ArrayList would throw.
              goto found;
            }
          }
        }
 
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INTERNAL, "Checking reply", e);
      }

      return false;

      found:
      return true;
    }

    /// <summary>
    /// Sends data on the control socket (no synchronization)
    /// </summary>
    /// <param name="cmd">Command set on the control socket</param>
    /// <param name="encrypt">Encrypted command</param>
    /// <returns>Success?</returns>
    private FTP_ERR unsafe_CommandRetry (string cmd, ref string reply2Wait4OK, ref string reply2Wait4NOK, ref bool b_OK, string encrypt) {      
      // Returns OK even when the negative reply arrived. b_OK carries that distinction back to
      // unsafe_Command.
      m_err = FTP_ERR.OK;                
      try {
        if (m_connection.Alive == false) { // no need to send further commands ...
          return FTP_ERR.NOT_CONNECTED;
        }

        // encode command
        byte[] out_buf = Encode (m_encoding, cmd);        
        if (m_connection.Send (out_buf) == false) {
          return Error (m_connection, FTP_ERR.SOCKET, "Unknown error while sending command " + cmd, null);
        }

        // server replied ? --> quit
        if (Wait4Reply (ref reply2Wait4OK, ref reply2Wait4NOK, ref b_OK) == false) {
          // Reached when no matching reply arrived in time. Unrelated replies left in the list are
          // not counted.
          return Error (m_connection, FTP_ERR.SOCKET, "TIMEOUT - No reply - Sending command " + cmd, null);
        }      
      } catch (Exception e) {
        return Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);
      }
      return m_err;
    }

    /// <summary>
    /// Sends data on the control socket (keine synchronization)
    /// </summary>
    /// <param name="cmd">Command set on the control socket</param>
    /// <param name="encrypt">Encrypted command</param>
    /// <returns>Success?</returns>
    private FTP_ERR unsafe_Command (string cmd, string encrypt) {
      try {
        string reply2Wait4OK = null;
        return unsafe_Command (cmd,  ref reply2Wait4OK, encrypt);
      } catch (Exception e) {
        return Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);
      }
    }

    /// <summary>
    /// Sends data on the control socket (keine Synchronisation)
    /// </summary>
    /// <param name="cmd">Command set on the control socket</param>
    /// <param name="encrypt">Encrypted command</param>
    /// <returns>Success?</returns>
    private FTP_ERR unsafe_Command (string cmd, ref string reply2Wait4OK, string encrypt) { // encrypted commands are in the illegal string list ...
      try {
        string reply2Wait4NOK = null;
        return unsafe_Command (cmd, ref reply2Wait4OK, ref reply2Wait4NOK, encrypt);
      } catch (Exception e) {
        return Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);
      }
    }

    /// <summary>
    /// The encrypt text replaces cmd in the SND_COMMAND event only. The bytes sent are always cmd.
    /// </summary>
    private FTP_ERR unsafe_Command (string cmd, ref string reply2Wait4OK, ref string reply2Wait4NOK, string encrypt) { // encrypted commands are in the illegal string list ...
      try {
        // clear reply list
        ClearReceiveList ();

        // send command
        if (encrypt == null)
          FtpEvent (m_connection, FTP_EVENT_TYPE.SND_COMMAND, cmd, false);
        else
          FtpEvent (m_connection, FTP_EVENT_TYPE.SND_COMMAND, encrypt, false);

        // extend the command with delimitor if needed
        if (m_b_useAsTcpIPOnly == false) {
          // A CR or LF inside the command would let one call put several commands on the wire, so
          // such commands are refused.
          if (cmd != null && cmd.IndexOfAny (new char[] {'\r', '\n'}) >= 0)
            return Error (m_connection, FTP_ERR.INTERNAL, "Illegal line break in command", null);
          // FTP commands end in CRLF. In TCP-only mode the text is sent unchanged.
          cmd += "\r\n";
          if (encrypt != null)
            encrypt += "\r\n";
        }

        int retryCounter = 0;
        m_err = FTP_ERR.INTERNAL;
        bool b_OK = false;
        // At most four sends, with retryCounter running 0 to 3. A retry happens only when no
        // expected reply came. A negative reply returns REPLY_NOK at once without resending.
        while (m_connection.Socket.Connected && retryCounter <= 3 && m_err != FTP_ERR.OK) {
          if (retryCounter != 0)
            FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "RETRY [Sending command]: " + retryCounter.ToString(), false);

          m_err = unsafe_CommandRetry (cmd, ref reply2Wait4OK, ref reply2Wait4NOK, ref b_OK, encrypt);
          if (m_err == FTP_ERR.OK && b_OK == false)
            return FTP_ERR.REPLY_NOK;

          retryCounter++;
        }        

        // check if control connection still open ...
        if (m_connection.Socket.Connected == false) {
          m_err = Error (m_connection, FTP_ERR.NOT_CONNECTED, "Disconnected from server [" + m_connection.IPRemote + "].", null);
          StateCtrlChange (m_connection, FTP_STATE_CTRL.DISCONNECTED);        
        }

      } catch (Exception e) {
        return Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);
      }
      return m_err;
    }    

    /// <summary>
    /// Sends data on the control socket, with no encrypted form for the log
    /// </summary>
    public FTP_ERR Command (string cmd) {
      return Command (cmd, null);
    }

    /// <summary>
    /// Sends data on the control socket (no synchronization)
    /// </summary>
    /// <param name="cmd">Command to be sent</param>
    /// <param name="encrypt">Encrypted command</param>
    /// <returns>Success?</returns>
    public FTP_ERR Command (string cmd, string encrypt) {
      try {
        lock (this) {
           m_err = unsafe_Command (cmd, encrypt);
        }      
      } catch (Exception e) {
        return Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);
      }
      return m_err;
    }
    
    /// <summary>
    /// Sends data on the control socket and waits for a specified reply
    /// </summary>
    /// <param name="cmd">Command to be sent</param>
    /// <param name="reply2Wait4OK">Reply for success</param>
    /// <param name="encrypt">Encrypted command</param>
    /// <returns>Success?</returns>
    public FTP_ERR Command (string cmd, ref string reply2Wait4OK, string encrypt) { // encrypted commands are in the illegal string list ...
      try {
        lock (this) {
          m_err = unsafe_Command (cmd, ref reply2Wait4OK, encrypt);
        }      
      } catch (Exception e) {
        return Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);
      }
      return m_err;
    }
    
    /// <summary>
    /// Sends data on the control socket and waits for an answer
    /// </summary>
    /// <param name="cmd">Command to be sent</param>
    /// <param name="reply2Wait4OK">Reply for success</param>
    /// <param name="reply2Wait4NOK">Reply for failure</param>
    /// <param name="encrypt">Encrypted command</param>
    /// <returns>Success?</returns>
    public FTP_ERR Command (string cmd, ref string reply2Wait4OK, ref string reply2Wait4NOK, string encrypt) { // encrypted commands are in the illegal string list ...
      try {
        lock (this) {
          m_err = unsafe_Command (cmd, ref reply2Wait4OK, ref reply2Wait4NOK, encrypt);
          // Only this overload reports a negative reply through Error. The others return REPLY_NOK
          // silently.
          if (FTP_ERR.REPLY_NOK == m_err)
            Error (m_connection, FTP_ERR.REPLY_NOK, "Got negative reply on command '" + cmd + "'", null);
        }      
      } catch (Exception e) {
        return Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);
      }
      return m_err;
    }

    /// <summary>
    /// Called from the receive queue when a message reply arrives
    /// </summary>
    /// <param name="connection">Control connection</param>
    /// <param name="command">Command or reply</param>
    public override bool ProcessCommand (FtpConnection connection, string command) {
      try {
        if (m_replyList != null) {
          lock (m_replyList) {
            m_replyList.Add (command);
          }          
        }
        m_eventDataIn.Set ();
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INTERNAL, "Unexpected error in Ftp command processing", e);
      }
      return false;
    }

    private void unsafe_DataTransferAbort() {
      try {
        // Best effort. ABOR waits for no reply, and any failure is ignored, because the caller is
        // already on an error path.
        unsafe_Command ("ABOR", null);     
      } catch (Exception) {
      }     
    }

    /// <summary>
    /// Transfers data from client to server and vice versa
    /// </summary>
    /// <param name="command">Command to set</param>
    /// <param name="callbackAccepted">Callback function on accepted connection</param>
    /// <returns>Success?</returns>
    private FTP_ERR unsafe_DataTransfer (string command, ref string commandReply2Wait4OK, ref string commandReply2Wait4NOK, AsyncCallback callbackAccepted, ManualResetEvent transferAccepted, ManualResetEvent transferFinished, ref string transferReply2Wait4OK, ref string transferReply2Wait4NOK) {
      // Active-mode transfer. This client listens, tells the server where with PORT, and the
      // server connects in. Steps in order: PORT, the transfer command and its preliminary reply,
      // accept, wait for the callback, close the data sockets, then the final reply.
      m_err = FTP_ERR.OK;            
      try {      
        // read socket local ip and port
        string socketAddress = ((IPEndPoint) m_connection.Socket.LocalEndPoint).Address.ToString ();
        // Port 0 lets the operating system pick a free port. The listener uses the same local
        // address as the control connection, so the server connects back to an address it can
        // already reach.
        IPEndPoint endPoint  = new IPEndPoint (((IPEndPoint) m_connection.Socket.LocalEndPoint).Address, 0);
        if (endPoint == null) {
          Error (m_connection, FTP_ERR.INTERNAL, "Can't create an endpoint", null);
          goto abort;            
        }
        m_socketListen = new Socket (endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

        // linger
        System.Net.Sockets.LingerOption lingerOption = new System.Net.Sockets.LingerOption (true, 1);
        m_socketListen.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.Linger, lingerOption);
        
        // set NoDelay
        m_socketListen.NoDelay = true;

        // bind to the specified adress
        m_socketListen.Bind (endPoint);          

        // listen ...
        m_socketListen.Listen (3);

        // message
        string[] ipAddress = socketAddress.Split (".".ToCharArray(), 4);
        int localPort      = ((IPEndPoint) m_socketListen.LocalEndPoint).Port;
        string portCommand = "PORT " + ipAddress[0] + "," + ipAddress[1] + "," + ipAddress[2] + "," + ipAddress[3] + "," + (localPort >> 8) + "," + (localPort & 255);

        // send message PORT
        string reply2Wait4OK  = "200";
        string reply2Wait4NOK = "501";
        ClearReceiveList ();
        m_err = unsafe_Command (portCommand, ref reply2Wait4OK, ref reply2Wait4NOK, null);
        if (FTP_ERR.REPLY_NOK == m_err)
          Error (m_connection, FTP_ERR.REPLY_NOK, "Got negative reply on command '" + portCommand + "'", null);
        if (m_err != FTP_ERR.OK)
          goto abort;          

        // send the actual command
        m_err = unsafe_Command (command, ref commandReply2Wait4OK, ref commandReply2Wait4NOK, null);
        if (FTP_ERR.REPLY_NOK == m_err)
          Error (m_connection, FTP_ERR.REPLY_NOK, "Got negative reply on command '" + command + "'", null);
        if (m_err != FTP_ERR.OK)
          goto abort;  
        
        // change state
        StateDataChange (m_connection, FTP_STATE_DATA.WAITING_TRANSFER);
        
        // accept a connection
        FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Begin data transfer acceptance", true);
        // The listener starts accepting only after the server has answered the transfer command
        // with its preliminary reply.
        m_err          = FTP_ERR.OK;
        m_socketAccept = null;  // not yet accepted!
        IAsyncResult ar;
        // Reset right before BeginAccept, so a signal from a previous transfer cannot pass this
        // wait.
        transferAccepted.Reset (); // reset event        
        ar             = m_socketListen.BeginAccept (callbackAccepted, this);
        if (ar == null) {
          m_err = Error (m_connection, FTP_ERR.INTERNAL, "Error beginning acceptance", null);
          goto abort;          
        }

        // wait for connection accept in the accept callback
        if (transferAccepted.WaitOne (m_timeout.m_timeoutAccept, true) == false) {
          m_err = Error (m_connection, FTP_ERR.ACCEPT_TIMEOUT, "TIMEOUT - No reply on BeginAccept", null);
          goto abort;           
        }         

        // check if control connection still open ...
        if (m_connection.Socket.Connected == false) { 
          m_err = Error (m_connection, FTP_ERR.NOT_CONNECTED, "Disconnected from server [" + m_connection.IPRemote + "].", null);
          StateCtrlChange (m_connection, FTP_STATE_CTRL.DISCONNECTED);        
          goto abort;          
        }

        // wait for transmission completing in the accept callback
        transferFinished.WaitOne ();

        // check if control connection still open ...
        if (m_connection.Socket.Connected == false) { 
          m_err = Error (m_connection, FTP_ERR.NOT_CONNECTED, "Disconnected from server [" + m_connection.IPRemote + "].", null);
          StateCtrlChange (m_connection, FTP_STATE_CTRL.DISCONNECTED);        
          goto abort;          
        }
        
        // clean up data transfer
        unsafe_CleanUpDataTransfer ();
        
        // check if control connection still open ...
        if (m_connection.Socket.Connected == false) { 
          m_err = Error (m_connection, FTP_ERR.NOT_CONNECTED, "Disconnected from server [" + m_connection.IPRemote + "].", null);
          StateCtrlChange (m_connection, FTP_STATE_CTRL.DISCONNECTED);        
          goto abort;          
        }

        // wait for reply from server                
        bool b_OK = false;
        // A negative final reply is treated like no reply at all, and both end as a SOCKET error.
        if (! Wait4Reply (ref transferReply2Wait4OK, ref transferReply2Wait4NOK, ref b_OK) || b_OK == false) {
          m_err = Error (m_connection, FTP_ERR.SOCKET, "TIMEOUT - No transfer confirmation", null);
          goto abort;
        }
             
      } catch (SocketException e) {
        m_err = Error (m_connection, FTP_ERR.SOCKET, "SocketException", e);                      
        goto abort;
      } catch (ApplicationException e) {
        m_err = Error (m_connection, FTP_ERR.INTERNAL, "ApplicationException", e);                      
        goto abort;
      } catch (Exception e) {
        m_err = Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);                      
        goto abort;
      } 

      return m_err;

      // abort
      abort:
      unsafe_CleanUpDataTransfer ();     
      return m_err;
    }

    /// <summary>
    /// Callback function of BeginAccept
    /// </summary>
    /// <param name="ar">Result of BeginAccept</param>
    private FTP_ERR unsafe_Accept (ManualResetEvent actionOK, IAsyncResult ar) {
      try {
        FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Data transfer request accepted by server", false);
        if (m_socketListen == null) 
          return Error (m_connection, FTP_ERR.SOCKET, "Error accepting - invalid 'listen' socket", null);
        m_socketAccept = m_socketListen.EndAccept (ar);
        if (m_socketAccept == null) 
          return Error (m_connection, FTP_ERR.SOCKET, "Error accepting - invalid 'accept' socket", null);

        // linger
        System.Net.Sockets.LingerOption lingerOption = new System.Net.Sockets.LingerOption (true, 1);
        // Linger of 1 second, so closing the data socket waits briefly for the last bytes to go
        // out.
        m_socketAccept.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, lingerOption);
        
        // signalize that the socket was accepted
        actionOK.Set ();
      } catch (Exception e) {
        return Error (m_connection, FTP_ERR.INTERNAL, "Error accepting - exception.", e);
      }
      return FTP_ERR.OK;
    }

    /// <summary>
    /// Cleans up a data transfer (putting/getting/listing)
    /// </summary>
    private void unsafe_CleanUpDataTransfer () {
      try {        
        // data accept socket
        if (m_socketAccept != null) {          
          // Shutdown before Close, so the peer sees the end of the stream. It runs only for an
          // accepted socket, because the listener was never connected.
          m_socketAccept.Shutdown (SocketShutdown.Both);
          m_socketAccept.Close ();
          m_socketAccept = null;
        }
        
        // data listen socket
        if (m_socketListen != null) {            
          m_socketListen.Close ();
          m_socketListen = null;
        }

        // update state
        StateDataChange (m_connection, FTP_STATE_DATA.UNKNOWN);
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INTERNAL, "Error cleaning up data transfer", e);        
      }
    }

    /// <summary>
    /// Callback function of Put() connection accept
    /// </summary>
    /// <param name="ar">Results of BeginAccept</param>
    private void callbackPutAccepted (IAsyncResult ar) {
      // Runs on a thread-pool thread while Put waits inside unsafe_DataTransfer.
      FileStream fileStream = null;
      try {
        // accept data connection
        m_err = unsafe_Accept (m_putOK, ar);
        if (m_err != FTP_ERR.OK)
          goto abort;          

        // check if control connection still open ...
        if (m_connection.Socket.Connected == false) { // no need to send further commands ...
          m_err = Error (m_connection, FTP_ERR.NOT_CONNECTED, "Disconnected from server [" + m_connection.IPRemote + "].", null);
          StateCtrlChange (m_connection, FTP_STATE_CTRL.DISCONNECTED);        
          goto abort;          
        }

        // open local binary file stream for reading
        FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Opening file: " + m_fileLocal, true);
        // FileShare.None keeps other writers out of the file while it is being sent.
        fileStream = new FileStream (m_fileLocal, FileMode.Open, FileAccess.Read, FileShare.None);
        if (fileStream == null) {
          m_err = Error (m_connection, FTP_ERR.FILE, "Can't open local file '" + m_fileLocal + "' for reading.", null);
          goto abort;
        }
        
        // read data from client side binary file stream and send to server ...
        FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Reading/sending file ...", true);
        StateDataChange (m_connection, FTP_STATE_DATA.SENDING);
        CreateDataSendBuffer();
        // Chunks of up to 1024 bytes. Read returning 0 marks the end of the file, so an empty file
        // opens and closes the data connection with nothing sent.
        int bytesRead = fileStream.Read (m_byteSnd, 0, m_byteSnd.Length);
        // The loop also stops when the control connection drops, which leaves the rest of the file
        // unsent.
        while (m_connection.Socket.Connected && bytesRead != 0) {
          m_socketAccept.Send (m_byteSnd, bytesRead, SocketFlags.None);
          bytesRead = fileStream.Read (m_byteSnd, 0, m_byteSnd.Length);
        }

        // check if control connection still open ...
        if (m_connection.Socket.Connected == false) { // no need to send further commands ...
          m_err = Error (m_connection, FTP_ERR.NOT_CONNECTED, "Disconnected from server [" + m_connection.IPRemote + "].", null);
          StateCtrlChange (m_connection, FTP_STATE_CTRL.DISCONNECTED);        
          goto abort;          
        }
        FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "... done", true);

        // fall through ...
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);
      }

      // abort (if something went wrong closing the socket/file stream)
      abort:
      if (fileStream != null)
        fileStream.Close ();

      // Always set, even on failure, because unsafe_DataTransfer waits on it with no timeout.
      m_putFinished.Set ();    
      StateDataChange (m_connection, FTP_STATE_DATA.SENT);    
    }

    /// <summary>
    /// Uploads a file to server
    /// </summary>
    /// <param name="fileRemote">Name of the remote file</param>
    /// <param name="fileLocal">Name of the local file</param>
    /// <returns>Success?</returns>
    public FTP_ERR Put (string fileRemote, string fileLocal) {
      if (m_b_useAsTcpIPOnly)
        return FTP_ERR.OK;

      m_err         = FTP_ERR.OK;      

      try {
        // m_fileLocal and m_fileRemote are set only while the lock is held, so a concurrent call
        // cannot overwrite them during this transfer.
        lock (this) {  // forbid multiple threads to use this method at a time
          m_fileLocal   = fileLocal;
          m_fileRemote  = fileRemote;
          // check if file local exist ...
          if (File.Exists (fileLocal) == false)
            return Error (m_connection, FTP_ERR.FILE, "Can't open local file '" + fileLocal + "'.", null);

          // clear list
          ClearReceiveList ();          
          FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Preparing for file upload.", false);

          // prepare server file transfer
          string reply2Wait4OK  = "200";
          string reply2Wait4AnotherOK;
          string reply2Wait4NOK = "500";
          ClearReceiveList ();
          // Binary mode, so the server transfers the bytes unchanged.
          m_err = unsafe_Command ("TYPE I", ref reply2Wait4OK, ref reply2Wait4NOK, null);
          if (FTP_ERR.REPLY_NOK == m_err)
            Error (m_connection, FTP_ERR.REPLY_NOK, "Got negative reply on command 'TYPE I'", null);
          if (m_err != FTP_ERR.OK)
            goto abort;

          m_putOK.Reset ();
          m_putFinished.Reset ();
          // 150 opens the transfer and 226 confirms completion. 500 and 426 are the matching
          // failures for the two stages.
          reply2Wait4OK  = "150";
          reply2Wait4AnotherOK = "226";
          reply2Wait4NOK = "500";
          string reply2Wait4MoreNOK = "426";
          m_err = unsafe_DataTransfer ("STOR " + m_fileRemote, ref reply2Wait4OK, ref reply2Wait4NOK, new AsyncCallback (callbackPutAccepted), 
            m_putOK, m_putFinished, ref reply2Wait4AnotherOK, ref reply2Wait4MoreNOK);
          if (m_err != FTP_ERR.OK)
            goto abort;
        }
      } catch (SocketException e) {
        Error (m_connection, FTP_ERR.INTERNAL, "SocketException", e);                      
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);                      
      } 

      // An error caught as an exception skips the goto, so only that path sends ABOR.
      if (m_err != FTP_ERR.OK)
        unsafe_DataTransferAbort();
      
      // abort
      abort:
      unsafe_CleanUpDataTransfer ();     
      return m_err;
    }

    /// <summary>
    /// Callback function of Get() connection accept
    /// </summary>
    /// <param name="ar">Results of BeginAccept</param>
    private void callbackGetAccepted (IAsyncResult ar) {
      int bufferSize      = 1024;
      FileStream fileStream = null;
      m_err               = FTP_ERR.INTERNAL;

      try {
        // accept the data connection
        m_err = unsafe_Accept (m_getOK, ar);
        if (m_err != FTP_ERR.OK)
          goto exitPoint;          
  
        // read the data from the server and write it into the binary file stream
        StateDataChange (m_connection, FTP_STATE_DATA.WAITING_RECEIVE);
        FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Opening file: " + m_fileLocal, true);
        // FileMode.Create replaces an existing local file, so a failed download can leave a
        // truncated file behind.
        fileStream = new FileStream (m_fileLocal, FileMode.Create, FileAccess.Write, FileShare.None);
        if (fileStream == null) {
          m_err = Error (m_connection, FTP_ERR.FILE, "Can't open local file '" + m_fileLocal + "' for writing.", null);
          goto exitPoint;          
        }
        FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Receiving/writing file ...", true);
        CreateDataReceiveBuffer();
        // Receive returns 0 when the server closes the data connection, and that marks the end of
        // the file.
        while (m_connection.Socket.Connected && (bufferSize = m_socketAccept.Receive (m_byteRec, 0, m_byteRec.Length, SocketFlags.None)) != 0)
          fileStream.Write(m_byteRec, 0, bufferSize);

        // check if control connection still open ...
        if (m_connection.Socket.Connected == false) { // no need to send further commands ...
          m_err = Error (m_connection, FTP_ERR.NOT_CONNECTED, "Disconnected from server [" + m_connection.IPRemote + "].", null);
          StateCtrlChange (m_connection, FTP_STATE_CTRL.DISCONNECTED);        
          goto exitPoint;          
        } else
          FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Done", true);

        StateDataChange (m_connection, FTP_STATE_DATA.RECEIVED);
      } catch (SocketException e) {
        Error (m_connection, FTP_ERR.SOCKET, "SocketException", e);
      } catch (ApplicationException e) {
        Error (m_connection, FTP_ERR.SOCKET, "ApplicationException", e);
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.SOCKET, "Exception", e);
      }

      // abort (if something went wrong closing the socket/file stream)
      exitPoint:      
      if (m_err != FTP_ERR.OK)
        unsafe_DataTransferAbort();
      if (fileStream != null)
        fileStream.Close ();
      // Always set, so Get's wait inside unsafe_DataTransfer can finish even after an error.
      m_getFinished.Set ();
      StateDataChange (m_connection, FTP_STATE_DATA.UNKNOWN);    
    }

    /// <summary>
    /// Download a file from the ftp server
    /// </summary>
    /// <param name="FileLocal">Name of the local file</param>
    /// <param name="FileRemote">Name of the remote file</param>
    /// <returns>Success?</returns>
    public FTP_ERR Get (string FileLocal, string FileRemote) {
      if (m_b_useAsTcpIPOnly)
        return FTP_ERR.OK;

      m_err         = FTP_ERR.OK;      
      
      try {
        lock (this) { // forbid multiple threads to use this method at a time
          m_fileLocal   = FileLocal;
          m_fileRemote  = FileRemote;
          // clear list
          ClearReceiveList ();

          // prepare server file transfer
          string reply2Wait4OK  = "200";
          string reply2Wait4AnotherOK;
          string reply2Wait4NOK = "500";
          ClearReceiveList ();
          m_err = unsafe_Command ("TYPE I", ref reply2Wait4OK, ref reply2Wait4NOK, null);
          if (FTP_ERR.REPLY_NOK == m_err)
            Error (m_connection, FTP_ERR.REPLY_NOK, "Got negative reply on command 'TYPE I'", null);
          if (m_err != FTP_ERR.OK)
            goto abort;          

          FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Preparing for file download.", false);
          m_getOK.Reset ();
          m_getFinished.Reset ();
          reply2Wait4OK  = "150";
          reply2Wait4AnotherOK = "226";
          reply2Wait4NOK = "501";
          string reply2Wait4MoreNOK = "426";
          m_err = unsafe_DataTransfer ("RETR " + m_fileRemote, ref reply2Wait4OK, ref reply2Wait4NOK, new AsyncCallback (callbackGetAccepted), 
            m_getOK, m_getFinished, ref reply2Wait4AnotherOK, ref reply2Wait4MoreNOK);
          if (m_err != FTP_ERR.OK)
            goto abort;
        }
      } catch (SocketException e) {
        Error (m_connection, FTP_ERR.INTERNAL, "SocketException", e);    
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);                      
      } 

      if (m_err != FTP_ERR.OK)
        unsafe_DataTransferAbort();
      
      // abort
      abort:
      unsafe_CleanUpDataTransfer ();     
      return m_err;
    }

    /// <summary>
    /// Callback function of List() connection accept
    /// </summary>
    /// <param name="ar">Results of BeginAccept</param>
    private void callbackListAccepted (IAsyncResult ar) {
      // Runs while List waits inside unsafe_DataTransfer, and fills m_list for List(bool, ref
      // string).
      int bufferSize;
      try {
        // accept the data connection
        m_err = unsafe_Accept (m_listOK, ar);
        if (m_err != FTP_ERR.OK)
          goto exitPoint;

        // read the data from the server
        StateDataChange (m_connection, FTP_STATE_DATA.RECEIVING);
        FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Receiving files listing ...", true);
        // Reset for each listing. An empty directory leaves it as "" and raises no LISTED event.
        m_list = "";
        CreateDataReceiveBuffer();
        if ((bufferSize = m_socketAccept.Receive (m_byteRec, 0, m_byteRec.Length, SocketFlags.None)) != 0) {
          m_list += Decode (m_encoding, m_byteRec, 0, bufferSize);
          while (m_connection.Socket.Connected && (bufferSize = m_socketAccept.Receive (m_byteRec, 0, m_byteRec.Length, SocketFlags.None)) != 0)
            m_list += Decode (m_encoding, m_byteRec, 0, bufferSize);   

          // debug
          FtpEvent (m_connection, FTP_EVENT_TYPE.LISTED, m_list, false);
        }

        // check if control connection still open ...
        if (m_connection.Socket.Connected == false) { // no need to send further commands ...
          m_err = Error (m_connection, FTP_ERR.NOT_CONNECTED, "Disconnected from server [" + m_connection.IPRemote + "].", null);
          StateCtrlChange (m_connection, FTP_STATE_CTRL.DISCONNECTED);        
          goto exitPoint;          
        } else
          FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "... done", true);
        StateDataChange (m_connection, FTP_STATE_DATA.LISTED);
      } catch (SocketException e) {
        Error (m_connection, FTP_ERR.SOCKET, "SocketException", e);
        goto exitPoint;
      } catch (ApplicationException e) {
        Error (m_connection, FTP_ERR.SOCKET, "ApplicationException", e);      
        goto exitPoint;
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.SOCKET, "Exception", e);      
        goto exitPoint;
      }

      // abort (if something went wrong closing the socket/file stream)
      exitPoint:      
      if (m_err != FTP_ERR.OK)
        unsafe_DataTransferAbort();

      // Always set, even after an error, because unsafe_DataTransfer waits on it with no timeout.
      m_listFinished.Set ();
      StateDataChange (m_connection, FTP_STATE_DATA.UNKNOWN);    
    }

    /// <summary>
    /// Retrieves a directory listing of all files in the server's home directory
    /// </summary>
    /// <returns>Success?</returns>
    public FTP_ERR List (bool b_extended) {
      if (m_b_useAsTcpIPOnly)
        return FTP_ERR.OK;
      
      m_err = FTP_ERR.OK;            
      try {
        lock (this) {  // forbid multiple threads to use this method at a time
          // clear list
          ClearReceiveList ();

          // prepare server file transfer
          FtpEvent (m_connection, FTP_EVENT_TYPE.DEBUG_INFO, "Preparing for directory listing.", false);
          m_listOK.Reset ();
          m_listFinished.Reset ();
          string reply2Wait4OK  = "150";
          string reply2Wait4AnotherOK = "226";
          string reply2Wait4NOK = "426";
          string reply2Wait4MoreNOK = "451";
          // LIST returns full entries and NLST returns names only. 426 and 451 are failure codes
          // for the two stages.
          m_err = unsafe_DataTransfer (b_extended ? "LIST" : "NLST", ref reply2Wait4OK, ref reply2Wait4NOK, 
            new AsyncCallback (callbackListAccepted), m_listOK, m_listFinished, ref reply2Wait4AnotherOK, ref reply2Wait4MoreNOK);
          if (m_err != FTP_ERR.OK)
            goto abort;          
        }
      } catch (SocketException e) {
        Error (m_connection, FTP_ERR.INTERNAL, "SocketException", e);                      
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);                      
      } 

      // The ABOR is sent under the lock, so it cannot interleave with another thread's command.
      if (m_err != FTP_ERR.OK) {
        lock (this) {
          unsafe_DataTransferAbort();
        }
      }
      

      abort:
      unsafe_CleanUpDataTransfer ();     
      return m_err;
    }

    /// <summary>
    /// Returns a directory listing of the current directory depending on b_extended
    /// </summary>
    public FTP_ERR List (bool b_extended, ref string list) {
      m_err = FTP_ERR.OK;      
      try {        
        m_err = List (b_extended);
        // Returns the text of the most recent listing. On a failed listing this can be the
        // previous result or an empty string.
        list  = m_list.ToString();
      } catch (Exception e) {
        Error (m_connection, FTP_ERR.INTERNAL, "Exception", e);      
      }

      return m_err;
    }
    #endregion
  }
}
