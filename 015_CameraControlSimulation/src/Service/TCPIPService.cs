/*
 * Runs a TCP listener on IPPort across all local interfaces. startTCPService clears the stop flag
 * and starts a thread that binds the socket, listens and begins an asynchronous accept. The accept
 * callback re-arms the accept and then loops on a blocking Receive. Each chunk is decoded as
 * ISO-8859-1 and raised through OnDataArrival with a timestamp prefix. ShutDown clears
 * serviceEnabled and closes the client and listening sockets, which ends the loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CameraControlSimulation.Service
{
    #region Camera IP Service
    public class TCPIPService
    {
        public Socket newsock;
        public int IPPort { get; set; }
        public string strIPAddress { get; set; }
        public bool serviceEnabled = true;
        /// <summary>
        /// Lets OnConnection fire only for the first accepted client of this instance.
        /// </summary>
        public bool firstSet = true;
        public TcpListener myListener;
        public Socket server1, Client;
        public IPEndPoint localEP;
        public Thread myThread;

        public event Action<String> OnDataArrival;
        public event Action<EndPoint> OnConnection;
        public void startTCPService()
        {
            serviceEnabled = true;
            ThreadStart myThreadDelegate = new ThreadStart(Listen);
            myThread = new Thread(myThreadDelegate);
            myThread.Start();
        }

        /// <summary>
        /// server1 is only assigned once the first client has been accepted. Before that point, the
        /// same listening socket is closed through newsock instead.
        /// </summary>
        public void ShutDown()
        {
            serviceEnabled = false;
            Thread.Sleep(100);
            if (Client != null)
            {
                Client.Close();
            }
            if (server1 != null)
            {
                server1.Close();
            }
            else if (newsock != null)
            {
                newsock.Close();
            }
        }

        public void Listen()
        {
            newsock = new Socket(AddressFamily.InterNetwork,
                                 SocketType.Stream, ProtocolType.Tcp);
            // ReuseAddress lets a fresh instance bind the same port again right after the previous
            // one was shut down.
            newsock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            // Port 0 makes the operating system pick a free port.
            localEP = new IPEndPoint(IPAddress.Any, IPPort);
            // If Bind or Listen fails, for example because the port is already taken, the
            // exception is swallowed and the service simply never accepts anything.
            try
            {
                newsock.Bind(localEP);
                newsock.Listen(10);
                newsock.BeginAccept(OnConnectRequest, newsock);

            }
            catch (Exception )
            {
            }
        }

        public void OnConnectRequest(IAsyncResult ar)
        {
            // Closing the listener in ShutDown completes the pending accept, so the callback
            // returns here before calling EndAccept.
            if (!serviceEnabled)
            {
                return;
            }
            server1 = (Socket)ar.AsyncState;
            Client = server1.EndAccept(ar);
            Byte[] buf = new byte[1024];
            // The accept is re-armed before the blocking loop so that later clients can connect.
            // Each one overwrites Client, so ShutDown closes only the latest client.
            server1.BeginAccept(OnConnectRequest, server1);
            if (OnConnection != null && firstSet)
            {
                firstSet = false;
                OnConnection(Client.RemoteEndPoint);
            }
            while (serviceEnabled)
            {
                try
                {
                    // Receive blocks on the accept callback's thread; closing Client in ShutDown
                    // makes it throw and the loop ends.
                    int length = Client.Receive(buf);
                    // Zero bytes means the peer closed the connection gracefully.
                    if (length == 0)
                    {
                        break;
                    }
                    // ISO-8859-1 maps each byte 0–255 to one char. A message longer than the
                    // 1024-byte buffer, or one split by TCP, arrives as several log entries.
                    string stringReceived = Encoding.GetEncoding("iso-8859-1").GetString(buf, 0, length);
                    String clientInfo = Client.RemoteEndPoint.ToString();
                    if (OnDataArrival != null)
                    {
                        OnDataArrival((DateTime.Now.ToString("HH:mm:ss:fff") + "--->" + stringReceived));
                    }
                }
                catch (Exception  )
                {
                    break;
                }
            }
        }
    }
    #endregion IP Camera Service
}
