using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using ftp;

namespace ftpserver
{
    /// <summary>
    /// Server counterpart of ftpclient.FtpClient on the ftp engine: listens on a port and keeps one FtpConnection
    /// per accepted socket. PRIDEREN_TCP uses it as a TCP/IP-only server (UseAsTcpIpOnly): what a connection
    /// receives comes as RECEIVE events, and Command sends to every connection.
    /// </summary>
    public class FtpServer : Ftp
    {
        private readonly List<FtpConnection> m_connections = new List<FtpConnection>();

        /// <summary>
        /// Each connection keeps one receive pending, which also sees the peer close it.
        /// </summary>
        public FtpServer()
        {
            ASyncReceive = true;
        }

        /// <summary>
        /// Listens on all local addresses at the given port; a backlog of 0 takes the system's maximum.
        /// </summary>
        public FTP_ERR Listen(int backlog, int port)
        {
            if (m_socketListen != null)
                return Error(null, FTP_ERR.ALREADY_LISTENING, "Already listening", null);

            try
            {
                m_portCtrlLocal = port;
                m_b_disConnect = false;
                m_socketListen = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                m_socketListen.Bind(new IPEndPoint(IPAddress.Any, port));
                m_socketListen.Listen(backlog > 0 ? backlog : (int)SocketOptionName.MaxConnections);
                m_socketListen.BeginAccept(OnAccept, m_socketListen);
                FtpEvent(null, FTP_EVENT_TYPE.MESSAGE, "Listening on port " + port, false);
                return m_err = FTP_ERR.OK;
            }
            catch (Exception e)
            {
                m_socketListen = null;
                return Error(null, FTP_ERR.SOCKET, "Error listening on port " + port, e);
            }
        }

        private void OnAccept(IAsyncResult ar)
        {
            Socket listen = (Socket)ar.AsyncState;
            Socket socket;
            try
            {
                socket = listen.EndAccept(ar);
            }
            catch (Exception)
            {
                return; // listening socket closed
            }

            try
            {
                IPEndPoint remote = (IPEndPoint)socket.RemoteEndPoint;
                FtpConnection connection = new FtpConnection(this, socket, m_bufferSize);
                connection.IPLocal = m_ipLocal;
                connection.IPRemote = remote.Address.ToString();
                connection.PortRemote = remote.Port;
                connection.Encoding = m_encoding;
                lock (m_connections)
                {
                    m_connections.Add(connection);
                }
                StateCtrlChange(connection, FTP_STATE_CTRL.CONNECTED);
                connection.StartReceiving();
            }
            catch (Exception e)
            {
                Error(null, FTP_ERR.SOCKET, "Error accepting a connection", e);
            }

            try
            {
                listen.BeginAccept(OnAccept, listen);
            }
            catch (Exception)
            {
                // listening socket closed
            }
        }

        /// <summary>
        /// Sends the text to all connections: OK when at least one took it.
        /// </summary>
        public FTP_ERR Command(string cmd)
        {
            FtpConnection[] connections;
            lock (m_connections)
            {
                connections = m_connections.ToArray();
            }

            bool b_sent = false;
            foreach (FtpConnection connection in connections)
            {
                FtpEvent(connection, FTP_EVENT_TYPE.SEND, cmd, false);
                b_sent |= connection.Send(Encode(connection.Encoding, cmd));
            }
            return m_err = b_sent ? FTP_ERR.OK : FTP_ERR.NOT_CONNECTED;
        }

        /// <summary>
        /// Stops listening and closes every connection.
        /// </summary>
        public FTP_ERR Close()
        {
            m_b_disConnect = true;
            if (m_socketListen != null)
            {
                m_socketListen.Close();
                m_socketListen = null;
            }

            FtpConnection[] connections;
            lock (m_connections)
            {
                connections = m_connections.ToArray();
            }
            foreach (FtpConnection connection in connections)
                Close(connection);
            return FTP_ERR.OK;
        }

        public override FTP_ERR Close(FtpConnection connection)
        {
            lock (m_connections)
            {
                if (!m_connections.Remove(connection))
                    return FTP_ERR.INVALID_CONNECTION;
            }

            try
            {
                if (connection.Socket != null)
                {
                    if (connection.Socket.Connected)
                        connection.Socket.Shutdown(SocketShutdown.Both);
                    connection.Socket.Close();
                }
            }
            catch (Exception e)
            {
                Error(connection, FTP_ERR.SOCKET, "Error closing a connection", e);
            }
            connection.Dispose();
            StateCtrlChange(connection, FTP_STATE_CTRL.DISCONNECTED);
            return FTP_ERR.OK;
        }

        public override void LostConnection(FtpConnection connection, bool b_safe2Remove)
        {
            Close(connection);
        }
    }
}
