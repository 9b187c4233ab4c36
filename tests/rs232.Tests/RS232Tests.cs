/*
 * Tests the RS232 class's framing, acknowledgement, echo and terminator protocols. The port is
 * opened on the slave end of a pseudo-terminal, and the test plays the device on the master end
 * with raw libc read and write. Each test gets a fresh pty and port from the constructor. Start
 * sets both protocols, opens the port and only then starts the pump thread that raises
 * DataReceived. The class is also RS232's callback object: DataIn and Error queue what it reports,
 * tests take from those queues with timeouts, and Dispose stops the pump before closing the port
 * and descriptors.
 */
using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using rs232;
using Xunit;

namespace rs232.Tests
{
    /// <summary>
    /// RS232 on the slave side of a pseudo-terminal; the test is the device on the master side.
    /// </summary>
    public class RS232Tests : IRS232, IDisposable
    {
        [DllImport("__Internal")] static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);
        [DllImport("libc")] static extern int openpty(out int master, out int slave, byte[] name, IntPtr termp, IntPtr winp);
        [DllImport("libc")] static extern int poll(int[] fds, uint nfds, int timeout);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int close(int fd);

        // Mono's SerialPort sets DTR/RTS with an ioctl a pty refuses: map that call to a harmless one
        // (isatty) so the pty opens. Mono never raises DataReceived either: the pump thread raises it
        // when bytes wait, as .NET Framework's event thread does.
        static RS232Tests()
        {
            // The first entry catches only set_signal; the second maps the rest of MonoPosixHelper
            // to its usual library file so its other calls still resolve.
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", "libc.so.6", "isatty");
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", null, "libMonoPosixHelper.so", null);
        }

        readonly int master, slave;
        readonly string path;
        readonly RS232 port;
        readonly Thread pump;
        volatile bool done;
        /// <summary>
        /// Each DataIn is stored as "data|hex", for example "XY|5859", so one string checks both
        /// forms.
        /// </summary>
        readonly BlockingCollection<string> dataIn = new BlockingCollection<string>();
        /// <summary>
        /// Error can be called from RS232's threads; the concurrent queue lets tests scan it
        /// afterwards.
        /// </summary>
        readonly ConcurrentQueue<string> errors = new ConcurrentQueue<string>();

        public bool Error(RS232 rs232, string error, string info) { errors.Enqueue(error + " " + info); return true; }
        public bool DataIn(RS232 rs232, DataBuffer buffer, string data, string dataHex) { dataIn.Add(data + "|" + dataHex); return true; }

        public RS232Tests()
        {
            var name = new byte[256];
            // openpty writes the slave's device path, NUL-terminated, into name; the path is cut
            // at the first zero byte and is what Start opens.
            Assert.Equal(0, openpty(out master, out slave, name, IntPtr.Zero, IntPtr.Zero));
            path = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
            port = new RS232(this);
            // OnDataReceived is SerialPort's non-public raiser and is invoked on the RS232
            // instance. One Chars event-args object, built through its non-public constructor, is
            // reused for every call.
            var raise = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
            var args = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { SerialData.Chars }, null);
            // Every 5 ms the pump raises the event, but only while the port is open and bytes are
            // waiting.
            pump = new Thread(() => { while (!done) { if (port.IsOpen && port.BytesToRead > 0) raise.Invoke(port, new[] { args }); Thread.Sleep(5); } });
        }

        public void Dispose()
        {
            // The pump is stopped and joined first so it never touches the port after Stop;
            // IsAlive covers tests that failed before Start ran it.
            done = true;
            if (pump.IsAlive) pump.Join();
            port.Stop();
            close(slave);
            close(master);
        }

        void Start(RS232_PROTOCOL_TYPE type, string format)
        {
            // true sets the sending protocol and false the receiving one; both get the same
            // framing unless a test changes one afterwards.
            port.SetProtocol(type, format, true);
            port.SetProtocol(type, format, false);
            // If opening fails, the assert message carries the errors RS232 reported.
            Assert.True(port.Start(path, 9600, "none", 8, "1", "none", 1000, 1000, 10, 256), string.Join("; ", errors));
            pump.Start();
        }

        void Write(string s) { var b = Encoding.ASCII.GetBytes(s); write(master, b, (IntPtr)b.Length); }

        /// <summary>
        /// Returns as soon as count characters have arrived, or whatever came within 2 s, so ""
        /// means nothing was sent. Each read is capped at count minus what is already held, so
        /// later bytes stay in the pty.
        /// </summary>
        string Read(int count)
        {
            var got = new StringBuilder();
            var buf = new byte[256];
            var until = DateTime.UtcNow.AddSeconds(2);
            int n;
            // one struct pollfd { master, POLLIN }; a poll cut short by Mono's GC signals is retried
            while (got.Length < count && DateTime.UtcNow < until)
                if (poll(new[] { master, 1 }, 1, 100) > 0 && (n = (int)read(master, buf, (IntPtr)Math.Min(buf.Length, count - got.Length))) > 0)
                    got.Append(Encoding.ASCII.GetString(buf, 0, n));
            return got.ToString();
        }

        string NextDataIn() { Assert.True(dataIn.TryTake(out var s, 2000), "no DataIn"); return s; }

        [Fact]
        public void SendWritesTheFramedPacket()
        {
            // Format "1,4" puts byte 1 before the payload and byte 4 after it.
            Start(RS232_PROTOCOL_TYPE.TELEVIC, "1,4");
            Assert.True(port.Send("AB", false));
            // After the payload come four hex digits equal to the byte sum: 'A' 0x41 + 'B' 0x42 =
            // 0x0083.
            Assert.Equal("\u0001AB0083\u0004", Read(8));
        }

        [Fact]
        public void FramedPacketsArriveAtDataInAndBadChecksumsAreReported()
        {
            Start(RS232_PROTOCOL_TYPE.TELEVIC, "1,4");
            // The leading junk is dropped, and XY carries a good sum (0x58 + 0x59 = 0xB1). The
            // frame begun with Z is only completed by the next write.
            Write("junk\u0001XY00B1\u0004\u0001Z");
            Assert.Equal("XY|5859", NextDataIn());
            // XY0000 has a bad sum: it still yields a DataIn, consumed below, and adds a decoding
            // error.
            Write("005A\u0004\u0001XY0000\u0004");
            Assert.Equal("Z|5A", NextDataIn());
            NextDataIn();
            Assert.Contains(errors, e => e.StartsWith("Error while decoding formatted data"));
        }

        [Fact]
        public async Task FramesAreAcknowledgedAndSendWaitsForTheAck()
        {
            // Here '%' (37) opens each frame, carriage return (13) closes it, and byte 6 is the
            // acknowledgement.
            Start(RS232_PROTOCOL_TYPE.TELEVIC, "37,13,6,21,100");
            Write("%XY00B1\r");
            // A good frame is answered with byte 6 before its payload is reported.
            Assert.Equal("\u0006", Read(1));
            Assert.Equal("XY|5859", NextDataIn());

            // The device task reads the whole 8-byte frame before acknowledging, so Send returning
            // true shows that it waited for the ack.
            var device = Task.Run(() => { var frame = Read(8); Write("\u0006"); return frame; });
            Assert.True(port.Send("AB", false));
            Assert.Equal("%AB0083\r", await device);

            // With no ack, the frame goes out four times in all, Send returns false and an
            // [ABORTING] error is logged.
            Assert.False(port.Send("AB", false));
            Assert.Equal(string.Concat(Enumerable.Repeat("%AB0083\r", 4)), Read(32));
            Assert.Contains(errors, e => e.Contains("[ABORTING]"));
        }

        [Theory]
        [InlineData(RS232_PROTOCOL_TYPE.TELEVIC, "37,13,6,21,100", "%AB0083\r")]
        [InlineData(RS232_PROTOCOL_TYPE.TERMINATOR, "10", "AB\n")]
        public async Task SendFramesByTheSendingProtocolAlsoWhenNothingFramesWhatArrives(RS232_PROTOCOL_TYPE type, string format, string framed)
        {
            Start(type, format);
            // Only the receiving protocol is cleared; Send must still frame by the sending one.
            port.SetProtocol(RS232_PROTOCOL_TYPE.NONE, null, false);
            var device = Task.Run(() => { var frame = Read(framed.Length); Write("\u0006"); return frame; });
            Assert.True(port.Send("AB", false));
            Assert.Equal(framed, await device);
        }

        [Fact]
        public void AFrameWithABadChecksumIsNotAcknowledged()
        {
            Start(RS232_PROTOCOL_TYPE.TELEVIC, "37,13,6,21,100");
            Write("%XY0000\r");
            NextDataIn();
            // A frame with a bad sum is still reported but gets no acknowledgement, so Read times
            // out with "".
            Assert.Equal("", Read(1));
        }

        [Fact]
        public void HexSendWithTheTerminatorProtocolKeepsTheTerminator()
        {
            Start(RS232_PROTOCOL_TYPE.TERMINATOR, "10");
            // The hex text "4142" is sent as the bytes AB, and the terminator byte 10 still
            // follows.
            Assert.True(port.Send("4142", true));
            Assert.Equal("AB\n", Read(3));
        }

        [Fact]
        public async Task EchoProtocolSendsByteByByteAndEchoesWhatArrives()
        {
            Start(RS232_PROTOCOL_TYPE.ECHO, "500");
            // The device echoes each byte as it reads it; Send returns true once both bytes have
            // gone out and come back.
            var device = Task.Run(() => { var sent = ""; for (int i = 0; i < 2; i++) { var c = Read(1); sent += c; Write(c); } return sent; });
            Assert.True(port.Send("ok", false));
            Assert.Equal("ok", await device);

            // Incoming bytes are reported and also written back to the device.
            Write("hi");
            Assert.Equal("hi|6869", NextDataIn());
            Assert.Equal("hi", Read(2));
        }

        [Fact]
        public void TerminatorProtocolAppendsAndDropsTheTerminator()
        {
            Start(RS232_PROTOCOL_TYPE.TERMINATOR, "10");
            Assert.True(port.Send("AB", false));
            Assert.Equal("AB\n", Read(3));
            // The trailing newline ends the frame and is not part of the reported data.
            Write("CD\n");
            Assert.Equal("CD|4344", NextDataIn());
        }
    }
}
