// Part of the stand-in for the central unit's ERS interface: a minimal RFC 6455 WebSocket server
// connection over a TcpClient (opening handshake, text frames, masking, ping and close), since
// Mono's HttpListener does not implement AcceptWebSocketAsync.
using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace ErsCentralUnit
{
    public class WebSocketConnection : IDisposable
    {
        private const string Guid = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";
        private readonly TcpClient _tcp;
        private readonly NetworkStream _stream;
        private readonly object _sendLock = new object();

        public WebSocketConnection(TcpClient tcp)
        {
            _tcp = tcp;
            _tcp.NoDelay = true;
            _stream = tcp.GetStream();
        }

        /// <summary>
        /// Reads the HTTP upgrade request and answers 101 with the Sec-WebSocket-Accept key.
        /// </summary>
        public bool Handshake()
        {
            var request = new StringBuilder();
            while (!request.ToString().EndsWith("\r\n\r\n"))
            {
                var b = _stream.ReadByte();
                if (b < 0) return false;
                request.Append((char)b);
            }

            string key = null;
            // Only the Sec-WebSocket-Key header is looked at. RFC 6455 has a server also check the
            // Upgrade, Connection and Sec-WebSocket-Version headers and answer a bad request with
            // 400. Here, a request without the key just returns false and gets no reply.
            foreach (var line in request.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                if (line.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase))
                    key = line.Substring(line.IndexOf(':') + 1).Trim();
            if (key == null) return false;

            string accept;
            using (var sha1 = SHA1.Create())
                accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key + Guid)));
            var response = "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n" +
                           "Sec-WebSocket-Accept: " + accept + "\r\n\r\n";
            var bytes = Encoding.ASCII.GetBytes(response);
            _stream.Write(bytes, 0, bytes.Length);
            return true;
        }

        /// <summary>
        /// Returns the next text message, or null when the peer closes the connection.
        /// </summary>
        public string ReceiveText()
        {
            var message = new MemoryStream();
            while (true)
            {
                var head = ReadExactly(2);
                bool fin = (head[0] & 0x80) != 0;
                int opcode = head[0] & 0x0F;
                bool masked = (head[1] & 0x80) != 0;
                long length = head[1] & 0x7F;
                if (length == 126)
                {
                    var l = ReadExactly(2);
                    length = (l[0] << 8) | l[1];
                }
                else if (length == 127)
                {
                    var l = ReadExactly(8);
                    length = 0;
                    for (int i = 0; i < 8; i++) length = (length << 8) | l[i];
                }

                var mask = masked ? ReadExactly(4) : null;
                var payload = ReadExactly((int)length);
                // An unmasked frame is read the same way as a masked one here, whereas RFC 6455
                // has a server close the connection on any client frame that is not masked.
                if (masked)
                    for (int i = 0; i < payload.Length; i++) payload[i] ^= mask[i % 4];

                switch (opcode)
                {
                    case 0x8:
                        SendFrame(0x8, payload);
                        return null;
                    case 0x9:
                        SendFrame(0xA, payload);
                        continue;
                    case 0xA:
                        continue;
                }

                message.Write(payload, 0, payload.Length);
                if (fin)
                    return Encoding.UTF8.GetString(message.ToArray());
            }
        }

        public void SendText(string text)
        {
            SendFrame(0x1, Encoding.UTF8.GetBytes(text));
        }

        private void SendFrame(int opcode, byte[] payload)
        {
            var frame = new MemoryStream();
            frame.WriteByte((byte)(0x80 | opcode));
            if (payload.Length < 126)
                frame.WriteByte((byte)payload.Length);
            else if (payload.Length <= ushort.MaxValue)
            {
                frame.WriteByte(126);
                frame.WriteByte((byte)(payload.Length >> 8));
                frame.WriteByte((byte)payload.Length);
            }
            else
            {
                frame.WriteByte(127);
                for (int i = 7; i >= 0; i--) frame.WriteByte((byte)((long)payload.Length >> (8 * i)));
            }
            frame.Write(payload, 0, payload.Length);

            lock (_sendLock)
                _stream.Write(frame.ToArray(), 0, (int)frame.Length);
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                var n = _stream.Read(buffer, read, count - read);
                if (n <= 0) throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }

        public void Dispose()
        {
            _tcp.Close();
        }
    }
}
