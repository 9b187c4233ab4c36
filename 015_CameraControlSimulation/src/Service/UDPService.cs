/*
 * Receives UDP datagrams on a background thread. StartService picks the host's first IPv4 address
 * and starts ReceiveData, which binds a UdpClient to that address and Port. ReceiveData loops on
 * Receive, decoding each datagram as ISO-8859-1 and raising OnDataArrival with a timestamp.
 * OnConnection reports only the first sender of this instance. ShutDown closes the client, which
 * makes the blocking Receive throw and ends the loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CameraControlSimulation.Service
{
    public class UDPService
    {
        private UdpClient receiveUdpClient;
        private IPAddress ip;

        public int Port { get; set; }
        public Thread myThread;
        public bool serviceEnabled;
        public bool firstSet = true;

        public event Action<String> OnDataArrival;
        public event Action<IPEndPoint> OnConnection;

        public void StartService()
        {
            serviceEnabled = true;
            // If no IPv4 address is found, ip stays null. The IPEndPoint constructor in
            // ReceiveData then throws, the outer catch absorbs it, and the thread ends without
            // receiving anything.
            foreach (IPAddress _ipAddress in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (_ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    ip = _ipAddress;
                    break;
                }
            }
            myThread = new Thread(ReceiveData);
            // As a background thread it does not keep the process alive.
            myThread.IsBackground = true;
            myThread.Start();
        }

        public void ShutDown()
        {
            serviceEnabled = false;
            Thread.Sleep(100);
            if (receiveUdpClient != null)
            {
                receiveUdpClient.Close();
            }
        }

        private void ReceiveData()
        {
            try
            {
                IPEndPoint ipEndPoint = new IPEndPoint(ip, Port);
                receiveUdpClient = new UdpClient(ipEndPoint);

                // Receive overwrites this endpoint with each datagram's sender, and that sender is
                // what OnConnection reports.
                IPEndPoint remoteIPEndPoint = new IPEndPoint(IPAddress.Any, 0);

                while (serviceEnabled)
                {
                    try
                    {
                        Byte[] receiveBytes = receiveUdpClient.Receive(ref remoteIPEndPoint);
                        if (OnConnection != null && firstSet)
                        {
                            firstSet = false;
                            OnConnection(remoteIPEndPoint);
                        }
                        string stringReceived = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(receiveBytes,0,receiveBytes.Length);
                        if (OnDataArrival != null )
                        {
                            OnDataArrival( DateTime.Now.ToString("HH:mm:ss:fff") + "--->" + stringReceived );
                        }
                    }
                    catch
                    {
                        // Any receive error, including the one caused by Close in ShutDown, ends
                        // the loop.
                        break;
                    }
                }
            }
            catch (Exception )
            {
            }
        }
    }
}
