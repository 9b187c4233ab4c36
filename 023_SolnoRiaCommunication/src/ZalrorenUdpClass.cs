/*
 * Sends datagrams to a configured address and port through a UdpClient created by Init, and logs
 * each payload as text in a per-run log file. Before each send the client is connected to the
 * current target, so changing the address or port redirects the next datagram. Nothing is
 * received. Errors are logged, and the send methods report them only by returning zero bytes sent.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using NLog;

namespace SolnoRia.Communication
{
    public class ZalrorenUdpClass : IZalrorenCommunication
    {
        #region Variables
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// ASCII is used only to render the log text, so bytes above 127 appear as '?' there; the
        /// bytes sent are not changed.
        /// </summary>
        private readonly Encoding m_encoding = Encoding.ASCII;
        private ZalrorenCommLog _zalrorenLog = new ZalrorenCommLog();
        private IPAddress _ipAddress;
        private int _ipPort;
        /// <summary>
        /// Null until Init creates it.
        /// </summary>
        private UdpClient udpClient;
        private StreamWriter udpLog;

        public string LogFileName { get; set; }

        #endregion

        #region Events
        public enum UDP_EVENT_TYPE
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
        public ZalrorenUdpClass()
        {
        }

        public ZalrorenUdpClass(string ipAddress, int portNumber)
        {
            SetIpAddress(ipAddress);
            SetIpPort(portNumber);
        }

        /// <summary>
        /// Closes the client if it is still set.
        /// </summary>
        ~ZalrorenUdpClass()
        {
            try
            {
                if (udpClient != null)
                {
                    udpClient.Close();
                    udpClient = null;
                }
            }
            catch (Exception e)
            {
                logger.Info(e, e.Message);
            }
        }

        #endregion

        #region Actions
        /// <summary>
        /// True after Init; ShutDown closes the client but leaves the field set.
        /// </summary>
        public bool isInited()
        {
            return udpClient != null;
        }

        /// <summary>
        /// Uses the same log path scheme as the TCP class, with a UDP_Communication_ prefix, and
        /// creates a new UdpClient on each call.
        /// </summary>
        public void Init()
        {
            if (udpLog != null)
            {
                udpLog.Close();
                udpLog = null;
            }

            string strLogFileName = SettingsHelper.CONFIGFILEFOLDER + "\\Log\\UDP_Communication_" + LogFileName + "_log_" +
                                    SettingsHelper.GetDateTimeForFileName() + ".txt";
            string d = Path.GetDirectoryName(strLogFileName);
            if (!String.IsNullOrEmpty(d))
                if (!Directory.Exists(d))
                    Directory.CreateDirectory(d);
            try
            {
                udpLog = new StreamWriter(strLogFileName);
            }
            catch (Exception e)
            {
                logger.Info(e, e.Message);
            }

            if(udpLog != null)
            udpLog.AutoFlush = true;
            udpClient = new UdpClient();
        }

        public void ShutDown()
        {
            if (udpClient != null)
            {
                udpClient.Close();
            }
        }

        /// <summary>
        /// Connect sets the default remote endpoint, so Send needs no endpoint; any failure, such
        /// as Init not having run, returns 0.
        /// </summary>
        public int SendSync(byte[] buf)
        {
            int sentBytes = 0;
            try
            {
                Log(_ipAddress.ToString(), UDP_EVENT_TYPE.SEND, m_encoding.GetString(buf, 0, buf.Length));
                udpClient.Connect(_ipAddress, _ipPort);
                sentBytes = udpClient.Send(buf, buf.Length);
            }
            catch (Exception e)
            {
                logger.Info(e, e.Message);
            }
            return sentBytes;
        }

        public int SendSync(byte[] buf, int length)
        {
            int sentBytes = 0;
            try
            {
                Log(_ipAddress.ToString(), UDP_EVENT_TYPE.SEND, m_encoding.GetString(buf, 0, length));
                udpClient.Connect(_ipAddress, _ipPort);
                sentBytes = udpClient.Send(buf, length);
            }
            catch (Exception e)
            {
                logger.Info(e, e.Message);
            }
            return sentBytes;
        }

        public void SetIpPort(int ipPort)
        {
            _ipPort = ipPort;
        }

        public void SetIpAddress(string ipAddress)
        {
            _ipAddress = IPAddress.Parse(ipAddress.Trim());
        }

        /// <summary>
        /// Forwards to SendSync and discards the byte count.
        /// </summary>
        public void SendSyncCommand(byte[] buf, int length)
        {
            SendSync(buf, length);
        }
        #endregion

        #region Log
        public void Log(string ip, UDP_EVENT_TYPE type, string log)
        {
            Log(ip, udpLog, type, log);
        }

        /// <summary>
        /// Uses the same direction prefixes as the TCP log; LIST, LISTEN_ABORT and UNKNOWN_COMMAND
        /// write nothing.
        /// </summary>
        public void Log(string ip, StreamWriter swFtpLog, UDP_EVENT_TYPE type, string log)
        {
            switch (type)
            {
                case UDP_EVENT_TYPE.MESSAGE:
                    _zalrorenLog.Log(swFtpLog, "M [" + ip + "/" + _ipPort + "]", log);
                    break;
                case UDP_EVENT_TYPE.RECEIVE:
                    _zalrorenLog.Log(swFtpLog, "< [" + ip + "/" + _ipPort + "]", log);
                    break;
                case UDP_EVENT_TYPE.SEND:
                    _zalrorenLog.Log(swFtpLog, "> [" + ip + "/" + _ipPort + "]", log);
                    break;
                case UDP_EVENT_TYPE.ERROR:
                    _zalrorenLog.Log(swFtpLog, "# [" + ip + "/" + _ipPort + "]", log);
                    break;
            }
        }
        #endregion
    }
}
