/*
 * Accepts TCP clients on a port and writes the same bytes to every connected client; nothing is
 * ever read from them. startTCPService makes a fresh client list and starts a thread running
 * Listen, which binds a socket on all IPv4 interfaces and starts an asynchronous accept. Each
 * accept callback stores the new client and re-arms the accept, so clients keep being collected on
 * callback threads. SendSyncCommand sends to a snapshot of the stored clients and drops any whose
 * send throws. ShutDown clears the flags, raises OnClosed and closes every client and the
 * listening socket; the Clients list is shared across these threads and guarded by clientsLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NLog;

namespace SolnoRia.Communication
{
    public class TCPIPListeningClass : IZalrorenCommunication
    {

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public int IPPort { get; set; }

        /// <summary>
        /// Listening socket created by Listen and closed by ShutDown.
        /// </summary>
        public Socket newsock;

        public TcpListener myListener;

        public IPEndPoint localEP;

        /// <summary>
        /// Set from the accept callback's AsyncState, so it is the same socket as newsock.
        /// </summary>
        public Socket Server;

        public List<Socket> Clients;

        // Guards Clients: clients are added on the accept callback's thread while senders and
        // ShutDown read and remove them on theirs.
        private readonly object clientsLock = new object();

        /// <summary>
        /// Read by the accept callback: once false, a completed accept is neither ended nor
        /// re-armed, which ends the accept chain.
        /// </summary>
        public bool ServiceEnabled = true;

        /// <summary>
        /// Becomes true after the first accepted client and is recomputed after each send from
        /// whether any clients remain.
        /// </summary>
        public bool ServiceConnected;

        public Thread myThread;

        /// <summary>
        /// Makes OnConnected fire only for the first client accepted over the object's life;
        /// startTCPService does not reset it.
        /// </summary>
        public bool firstSet = true;
        
        public event Action OnConnected;

        public event Action OnClosed;

        /// <summary>
        /// Must run before SendSyncCommand, because it creates the Clients list that the sender
        /// locks and copies; calling it again replaces the list with an empty one.
        /// </summary>
        public void startTCPService()
        {
            ServiceEnabled = true;
            Clients = new List<Socket>();
            // The thread only runs Listen, which returns right after BeginAccept; accepting then
            // continues on callback threads.
            var myThreadDelegate = new ThreadStart(Listen);
            myThread = new Thread(myThreadDelegate);
            myThread.Start();
        }

        public void ShutDown()
        {
            ServiceConnected = false;
            ServiceEnabled = false;
            if (OnClosed != null)
            {
                OnClosed();
            }
            Thread.Sleep(100);
            if (Clients != null)
                lock (clientsLock)
                foreach (var client in Clients)
                {
                    if (client != null)
                    {
                        client.Close();
                    }
                }
            // The listening socket itself: Server is the same socket, but is set only once a
            // client was accepted.
            if (newsock != null)
            {
                newsock.Close();
            }
        }

        public void Listen()
        {
            logger.Trace("TCIPListeningClass: attempt to start listening on port: " + IPPort.ToString());
            newsock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // ReuseAddress lets Bind succeed on a port still held by a recently closed socket.
            newsock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

            // IPPort must be set before startTCPService, since it is read here on the new thread.
            localEP = new IPEndPoint(IPAddress.Any, IPPort);
            try
            {

                newsock.Bind(localEP);
                newsock.Listen(10);

                newsock.BeginAccept(OnConnectRequest, newsock);
                logger.Info("TCIPListeningClass: listening started on port: " + IPPort.ToString());
            }
            catch (Exception ex)
            {
                // A failed Bind or Listen is only logged; nothing retries, and ServiceConnected
                // stays false.
                logger.Info(ex, ex.Message);
            }
        }

        public void OnConnectRequest(IAsyncResult ar)
        {
            logger.Trace("TCIPListeningClass: connection requested on port: " + IPPort.ToString());
            if (!ServiceEnabled)
            {
                return;
            }

            Server = (Socket)ar.AsyncState;

            Socket client = Server.EndAccept(ar);
            lock (clientsLock)
                Clients.Add(client);

            // Re-arming here keeps exactly one accept pending, so each later client triggers
            // another call of this method.
            Server.BeginAccept(OnConnectRequest, Server);

            // OnConnected is raised before ServiceConnected is set to true.
            if (OnConnected != null && firstSet)
            {
                firstSet = false;
                OnConnected();
            }
            ServiceConnected = true;
            logger.Trace("TCIPListeningClass: connection succeeded on port: " + IPPort.ToString());
        }

        public void SendSyncCommand(byte[] buf, int length)
        {
            List<Socket> clients;
            // The list is copied under the lock so the blocking sends below run without holding it
            // and removals can happen during the loop.
            lock (clientsLock)
                clients = Clients.ToList();
            if (ServiceEnabled && ServiceConnected)
            foreach (var s in clients)
            {
                if (s != null)
                {
                    try
                    {
                        s.Send(buf, 0, length, SocketFlags.None);
                    }
                    catch (Exception ex)
                    {
                        // A client whose send throws is removed from the shared list. For example,
                        // with 3 clients and one failing, 2 remain and ServiceConnected stays
                        // true; if all fail it becomes false.
                        lock (clientsLock)
                            Clients.Remove(s);
                        logger.Info(ex, ex.Message);
                    }
                }
            }

            lock (clientsLock)
                ServiceConnected = Clients.Count > 0;
        }
    }

}
