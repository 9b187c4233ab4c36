using System;
using System.Net.Sockets;
using System.Text;

namespace SolnoRia.Communication
{
    /// <summary>
    /// State of one connection's asynchronous reads, passed as the AsyncState of BeginRead: the
    /// stream, the receive buffer, how much of it is filled and the text received so far.
    /// </summary>
    public class ClientState
    {
        private readonly StringBuilder _echoResponse = new StringBuilder();
        private int _totalBytesRcvd;

        public ClientState(NetworkStream netStream, byte[] byteBuffer)
        {
            NetStream = netStream;
            ByteBuffer = byteBuffer;
        }

        public NetworkStream NetStream { get; private set; }

        public byte[] ByteBuffer { get; set; }

        public int TotalBytes
        {
            get { return _totalBytesRcvd; }
        }

        public string EchoResponse
        {
            get { return _echoResponse.ToString(); }
        }

        public void AddToTotalBytes(int count)
        {
            _totalBytesRcvd += count;
        }

        public void AppendResponse(String response)
        {
            _echoResponse.Append(response);
        }

        /// <summary>
        /// Forgets the text and frees the buffer, so the next read is stored and decoded from
        /// offset 0 again.
        /// </summary>
        public void ClearResponse()
        {
            _echoResponse.Clear();
            _totalBytesRcvd = 0;
        }
    }
}
