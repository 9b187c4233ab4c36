using System;
using System.IO.Ports;
using System.IO;
using System.Threading;

namespace rs232
{
    /// <summary>
    /// This interface is an interface for the rs232 dll.
    /// </summary>
    public interface IRS232
    {
        /// <summary>
        /// Receives each error the class catches or detects, with a short message and, for caught
        /// exceptions, the exception text as info; info is null for protocol and buffer errors.
        /// </summary>
        bool Error(RS232 rs232, string error, string info);
        /// <summary>
        /// Called on the worker thread once per complete message with the decoded text and its
        /// uppercase hex form; the buffer is cleared as soon as this returns, so a callee that
        /// keeps the bytes must copy them first.
        /// </summary>
        bool DataIn(RS232 rs232, DataBuffer buffer, string data, string dataHex);
    }

    /// <summary>
    /// SLIP has the same underlying value as TELEVIC, so every switch and comparison below treats a
    /// SLIP setting exactly as TELEVIC.
    /// </summary>
    public enum RS232_PROTOCOL_TYPE { NONE = 0, TELEVIC, TELEVIC_POS_CRC, TERMINATOR, ECHO, SLIP = TELEVIC /* prideren's name: STX,ETX framing */ };

    /// <summary>
    /// Holds the settings for one direction of traffic: framing type, frame bytes, handshake bytes,
    /// timeout and two events that coordinate the receive callback with a waiting sender.
    /// </summary>
    public class RS232Protocol
    {
        private RS232_PROTOCOL_TYPE m_type;
        private string m_format;
        private byte m_stx;
        private byte m_etx;
        private bool m_b_useACK;
        private bool m_b_wait4ACK;
        private byte m_ack;
        private byte m_nack;
        /// <summary>
        /// Signaled by OnReceived when an awaited ACK, NACK or echo arrives; Send resets it before
        /// each attempt and waits on it for Timeout milliseconds.
        /// </summary>
        private ManualResetEvent m_timeoutEvent;
        private int m_timeout;
        /// <summary>
        /// Signaled means free; ProcessData resets it while a partial frame is pending and Send
        /// resets it while waiting for an acknowledgement.
        /// </summary>
        private ManualResetEvent m_busyEvent;
        private byte m_echo;
        private bool m_b_wait4Echo;

        public RS232_PROTOCOL_TYPE Type { set { m_type = value; } get { return m_type; } }
        public string Format { set { m_format = value; } get { return m_format; } }
        public byte STX { set { m_stx = value; } get { return m_stx; } }
        public byte ETX { set { m_etx = value; } get { return m_etx; } }
        public byte ACK { set { m_ack = value; } get { return m_ack; } }
        public byte NACK { set { m_nack = value; } get { return m_nack; } }
        public bool UseACK { set { m_b_useACK = value; } get { return m_b_useACK; } }
        public bool Wait4ACK { set { m_b_wait4ACK = value; } get { return m_b_wait4ACK; } }
        /// <summary>
        /// The setter discards its value, so the event created in the constructor is the only one
        /// this protocol uses.
        /// </summary>
        public ManualResetEvent TimeoutEvent { set { } get { return m_timeoutEvent; } }
        /// <summary>
        /// In milliseconds; SetProtocol sets it from the format string for the framed and echo
        /// types.
        /// </summary>
        public int Timeout { set { m_timeout = value; } get { return m_timeout; } }
        public byte Echo { set { m_echo = value; } get { return m_echo; } }
        public bool Wait4Echo { set { m_b_wait4Echo = value; } get { return m_b_wait4Echo; } }
        /// <summary>
        /// The getter waits up to 1000 ms for the free state, so reading IsFree on a busy protocol
        /// blocks about one second before returning false.
        /// </summary>
        public bool IsFree { set { if (value) m_busyEvent.Set(); else m_busyEvent.Reset(); } get { return m_busyEvent.WaitOne(1000, false); } }

        public RS232Protocol()
        {
            // These defaults match those SetProtocol applies for the framed types: '%' to start,
            // carriage return (13) to end, 6 as ACK and 21 as NACK.
            m_timeout = 1000;
            m_timeoutEvent = new ManualResetEvent(false);
            m_busyEvent = new ManualResetEvent(true);
            m_b_useACK = false;
            m_b_wait4ACK = false;
            STX = (byte)'%';
            ETX = 13;
            ACK = 6;
            NACK = 21;
        }
    }

    /// <summary>
    /// Extends SerialPort, so Read, Write, Open and the port settings are inherited, and adds
    /// framing, handshakes, buffering and logging on top.
    /// </summary>
    public class RS232 : SerialPort
    {
        /// <summary>
        /// Default size in bytes of the raw read buffer and of each DataBuffer when Start receives
        /// zero.
        /// </summary>
        private const int SZ_RX_BUFFER = 1024 * 4;
        /// <summary>
        /// Default number of DataBuffer slots, and also the default read and write timeout in
        /// milliseconds when Start receives zero.
        /// </summary>
        private const int CNT_BUFFER = 100;
        private IRS232 m_iRS232;
        /// <summary>
        /// Raw chunk buffer that OnReceived reads into; its contents are copied into m_bufferList
        /// before the next read overwrites them.
        /// </summary>
        private byte[] m_rs232BufRX;
        /// <summary>
        /// Shared between the receive event thread and the worker; each access in this class
        /// happens inside a lock on this object.
        /// </summary>
        private DataBufferList m_bufferList;
        private RS232Protocol m_protocolTX;
        private RS232Protocol m_protocolRX;
        /// <summary>
        /// Set by OnReceived when an awaited ACK or matching echo arrives and polled by Send to
        /// decide whether to retry.
        /// </summary>
        private bool m_b_ack;
        private Thread m_threadProcess;
        private ManualResetEvent m_processEvent;
        /// <summary>
        /// Set by Stop so the worker loop ends and exception reports during shutdown are
        /// suppressed.
        /// </summary>
        private bool m_b_isClosing;
        private object[] m_sinkList = new object[6];
        /// <summary>
        /// One-byte scratch array reused by Send(byte) and Write(byte) so a single byte can go
        /// through the array-based write path.
        /// </summary>
        private byte[] m_sendByte = new byte[1];
        private bool m_b_hexLogging;
        /// <summary>
        /// When true, each log entry gets a timestamp and direction prefix and ends with a line
        /// break.
        /// </summary>
        private bool m_b_info;
        private StreamWriter m_swLog;
        private DataBuffer m_writeBuffer;

        public RS232Protocol RS232ProtocolTX { get { return m_protocolTX; } }
        public RS232Protocol RS232ProtocolRX { get { return m_protocolRX; } }

        /// <summary>
        /// Creates and returns an in-string, formatted to hex or just text when needed
        /// </summary>
        /// <param name="readBuffer">Buffer to read</param>
        /// <param name="b_hex">Is set to true if the data must be passed in hex</param>
        /// <returns>Returns an in-data string</returns>
        private string CreateDataIn(DataBuffer readBuffer, bool b_hex)
        {
            // Decode narrows start and length to the payload: for a framed message it skips bytes
            // before the start byte and drops the frame and checksum, and for TERMINATOR it drops
            // the last byte.
            uint start = 0;
            uint length = readBuffer.Index;
            // When Decode fails the error is reported, but the string is still built from start
            // and length as Decode left them.
            if (Decode(readBuffer.Buffer, ref start, ref length) == null)
                m_iRS232.Error(this, "Error while decoding formatted data in RS232.DataIn.", null);
            return DataBuffer.Format2String(readBuffer.Buffer, start, length, b_hex);
        }

        /// <summary>
        /// Constructor, must be used before calling any other method
        /// </summary>
        /// <param name="iRS232">Receiver that is called when new data is in or when an error occurs</param>
        public RS232(IRS232 iRS232)
        {
            m_iRS232 = iRS232;
            m_processEvent = new ManualResetEvent(false);
            m_protocolRX = new RS232Protocol();
            m_protocolTX = new RS232Protocol();
            m_protocolRX.IsFree = true;
            m_protocolTX.IsFree = true;
            m_swLog = null;
        }
		
		/// <summary>
		/// Adds the character codes into a 16-bit sum that wraps past 65535; characters of 128 and
		/// above are skipped unless b_allowNegativeChar is true. For "AB" the result is 65 + 66 =
		/// 131, which Encode writes as "0083".
		/// </summary>
		private ushort crc16(string data, bool b_allowNegativeChar)
        {
            ushort crc=0;
            try
            {
                for (int i = 0; i < data.Length; i++)
                    if (data[i] < 128 || b_allowNegativeChar)
                        crc += (ushort)data[i];
                return crc;
            }
            catch (Exception e)
            {
                m_iRS232.Error(this, "Exception error", e.ToString());
            }
            return 0;
        }

        /// <summary>
        /// Same sum over the bytes from start to start + length - 1; Decode uses it on a received
        /// payload so the result can be compared with the four hex digits in the frame.
        /// </summary>
        private ushort crc16(byte[] data, uint start, uint length, bool b_allowNegativeChar)
        {
            ushort crc = 0;
            try
            {
                for (uint i = start; i < start+length; i++)
                    if (data[i] < 128 || b_allowNegativeChar)
                        crc += (ushort)data[i];
                return crc;
            }
            catch (Exception e)
            {
                m_iRS232.Error(this, "Exception error", e.ToString());
            }
            return 0;
        }

        /// <summary>
        /// Encodes a string in the news format before sending.
        /// </summary>
        /// <param name="data">Data that is to be encoded.</param>
        /// <returns>An encoded string</returns>
        private string Encode(string data)
        {
            ushort crc;
            try
            {
                // The framing type, like the STX and ETX bytes, comes from the TX protocol.
                switch (m_protocolTX.Type)
                {
                    case RS232_PROTOCOL_TYPE.NONE:
                    case RS232_PROTOCOL_TYPE.ECHO:
                        return data;
                    // TERMINATOR appends only the ETX byte, so "AB" with ETX 13 becomes "AB"
                    // followed by a carriage return.
                    case RS232_PROTOCOL_TYPE.TERMINATOR:
                        return data + ((char)m_protocolTX.ETX).ToString();
                    case RS232_PROTOCOL_TYPE.TELEVIC:
                        crc = crc16(data, true);
                        // A framed message is start byte, payload, four uppercase hex digits of
                        // the sum and end byte; with the defaults, "AB" becomes "%AB0083" followed
                        // by a carriage return.
                        return ((char)m_protocolTX.STX).ToString() + data + crc.ToString("X04") + ((char)m_protocolTX.ETX).ToString();
					case RS232_PROTOCOL_TYPE.TELEVIC_POS_CRC:
						// Same frame, but the sum skips payload characters of 128 and above,
						// matching what Decode checks for this type.
						crc = crc16(data, false);
                        return ((char)m_protocolTX.STX).ToString() + data + crc.ToString("X04") + ((char)m_protocolTX.ETX).ToString();
                    default:
                        return data;
                }
            }
            catch (Exception e)
            {
                m_iRS232.Error(this, "Exception error", e.ToString());
            }
            // Reached only after an exception; Send(string) treats null as an encoding failure.
            return null;
        }

        /// <summary>
        /// Decodes data that arrives in a new format after reading.
        /// </summary>
        /// <param name="data">Data that is to be decoded.</param>
        /// <param name="length">Length of the data that is to be decoded.</param>
        /// <returns>A byte[] containing the decoded data</returns>
        private byte[] Decode(byte[] data, ref uint start, ref uint length)
        {
            // retVal stays null, so after a caught exception the method returns null, which
            // callers treat as a decode failure.
            byte[] retVal = null;
            int crc;
            try
            {
                switch (m_protocolRX.Type)
                {
                    case RS232_PROTOCOL_TYPE.NONE:
                    case RS232_PROTOCOL_TYPE.ECHO:
                        // The array is returned unchanged; a non-null result only signals success,
                        // while the payload position travels back through start and length.
                        return data;
                    case RS232_PROTOCOL_TYPE.TERMINATOR:
                        // Drops the terminator byte that ProcessData kept at the end of the
                        // message.
                        length--;
                        return data;
                    case RS232_PROTOCOL_TYPE.TELEVIC:
					case RS232_PROTOCOL_TYPE.TELEVIC_POS_CRC:
                        // Six bytes is the smallest valid frame: start byte, four checksum digits
                        // and end byte around an empty payload.
                        if (length < 6)
                            return null;
                        // Skips any bytes received before the start byte and shrinks length to
                        // match.
                        while (m_protocolRX.STX != data[start] && length > 0)
                        {
                            start++;
                            length--;
                        }
                        // After the skip, the frame must still begin with STX and end with ETX,
                        // otherwise it is rejected.
                        if (m_protocolRX.STX != data[start] || m_protocolRX.ETX != data[start + length - 1])
                            return null;
                        // The four characters just before ETX are the checksum in hex; a non-hex
                        // character makes int.Parse throw, which ends in the catch and a null
                        // result.
                        string crcString = ((char)data[start + length - 5]).ToString()
                                + ((char)data[start + length - 4]).ToString()
                                + ((char)data[start + length - 3]).ToString()
                                + ((char)data[start + length - 2]).ToString();
						// The payload lies between the start byte and the checksum, so it is
						// length - 6 bytes from start + 1; TELEVIC includes bytes of 128 and above
						// in the sum, TELEVIC_POS_CRC does not.
						crc = crc16(data, start + 1, length - 6, (RS232_PROTOCOL_TYPE.TELEVIC == m_protocolRX.Type));
						if (int.Parse(crcString, System.Globalization.NumberStyles.HexNumber) != crc)
							return null;
                        // For "%AB0083" plus carriage return received at 0 with length 8, this
                        // leaves start 1 and length 2, the span of "AB".
                        start++;
                        length -= 6;
                        return data;
                    default:
                        // Any other type value counts as a decode failure.
                        return null;
                }
            }
            catch (Exception e)
            {
                m_iRS232.Error(this, "Exception error", e.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Configures the TX protocol when b_send is true and the RX protocol otherwise; each
        /// direction is set separately, so two calls are needed for framed traffic both ways.
        /// </summary>
        public void SetProtocol(RS232_PROTOCOL_TYPE type, string format, bool b_send)
		{
            RS232Protocol rs232Protocol = b_send ? m_protocolTX : m_protocolRX;

            rs232Protocol.Type = type;
            rs232Protocol.Format = format;
            switch (rs232Protocol.Type)
            {
                case RS232_PROTOCOL_TYPE.TELEVIC:
				case RS232_PROTOCOL_TYPE.TELEVIC_POS_CRC:
					
                    // Defaults are reapplied on each call so values from an earlier format do not
                    // carry over.
                    rs232Protocol.STX = (byte)'%';
                    rs232Protocol.ETX = 13;
                    rs232Protocol.ACK = 6;
					rs232Protocol.NACK = 21;
					rs232Protocol.UseACK = true;
					rs232Protocol.Wait4ACK = false;
                    rs232Protocol.Timeout = 1000;
                    // The format is a comma-separated list of decimal values: STX, ETX and
                    // optionally ACK, NACK and timeout in milliseconds, such as "2,3,6,21,500".
                    // With exactly two values UseACK is turned off. Parse errors are not caught
                    // here and reach the caller.
                    if (format != null && "" != format)
                    {
                        char[] separator = { ',' };
                        string[] fmt = format.Split(separator);
                        if (fmt.Length < 2)
                        {
                            // With fewer than two values the defaults set above stay in force,
                            // including UseACK true.
                            m_iRS232.Error(this, "Error int Televic 'format' specification. Default settings are applied.", null);
                            break;
                        }
                        rs232Protocol.STX = byte.Parse(fmt[0]);
                        rs232Protocol.ETX = byte.Parse(fmt[1]);
                        if (fmt.Length > 2)
                        {
                            rs232Protocol.UseACK = true;
                            rs232Protocol.ACK = byte.Parse(fmt[2]);
                            if (fmt.Length > 3)
                            {
                                rs232Protocol.NACK = byte.Parse(fmt[3]);
                                if (fmt.Length > 4)
                                    rs232Protocol.Timeout = int.Parse(fmt[4]);
                            }
                        }
                        else rs232Protocol.UseACK = false;
                    }
                    break;
                case RS232_PROTOCOL_TYPE.ECHO:
						// For ECHO the format, if given, is the per-byte echo timeout in
						// milliseconds; otherwise 1000 ms is used.
						rs232Protocol.Wait4Echo = false;
                    if (format != null && "" != format)
                        rs232Protocol.Timeout = int.Parse(format);
                    else rs232Protocol.Timeout = 1000;
                    break;
                case RS232_PROTOCOL_TYPE.NONE:
                    break;
                case RS232_PROTOCOL_TYPE.TERMINATOR:
                    // For TERMINATOR the format must be the terminator as a decimal byte value,
                    // such as "10"; the other fields keep their earlier values.
                    rs232Protocol.ETX = byte.Parse(format);
                    break;
                default: break;
			}
		}
		
		/// <summary>
		/// Threaded function to process RS232 data coming in.
		/// </summary>
		public void ThreadProcess()
		{
            try
            {
                // Runs on its own thread, started by Start or by its own exception handler, and
                // sleeps on m_processEvent until ProcessData or Stop signals it.
                while (!m_b_isClosing)
                {
                    if (m_processEvent.WaitOne())
                    {
                        // Resetting before draining means a signal that arrives while messages are
                        // being handled stays set and wakes the next pass, so no queued message is
                        // left waiting.
                        m_processEvent.Reset();
                        // Stop sets the flag before signaling, so a wake-up from Stop ends the
                        // thread here.
                        if (m_b_isClosing)
                            return;

                        DataBuffer buffer;
                        // The list is locked only around each Read, not during the callback, so
                        // the receive thread can keep filling slots while DataIn runs.
                        lock (m_bufferList)
                            buffer = m_bufferList.Read();

                        while (buffer != null)
                        {
                            // For framed RX types with UseACK on, the ACK byte is sent only for
                            // messages whose frame and checksum pass Decode; nothing is sent for a
                            // failed one.
                            if (RS232_PROTOCOL_TYPE.TELEVIC == m_protocolRX.Type || RS232_PROTOCOL_TYPE.TELEVIC_POS_CRC == m_protocolRX.Type)
                            {
                                uint ackStart = 0;
                                uint ackLength = buffer.Index;
                                // Separate start and length variables are used, and Decode does
                                // not change the bytes, so the CreateDataIn calls below decode the
                                // same buffer again from scratch.
                                if (m_protocolRX.UseACK && Decode(buffer.Buffer, ref ackStart, ref ackLength) != null)
                                    Write(m_protocolRX.ACK);
                            }
                            string retVal = CreateDataIn(buffer, false);
                            string retValHex = CreateDataIn(buffer, true);
                            m_iRS232.DataIn(this, buffer, retVal, retValHex);
                            // Clearing marks the slot free so DataBufferList.Read can move past it
                            // and Write can reuse it.
                            buffer.Clear();

                            lock (m_bufferList)
                                buffer = m_bufferList.Read();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_iRS232.Error(this, "Exception error", e.ToString());
                if (!m_b_isClosing)
                {
                    // After an exception this thread ends and, unless the port is closing, a
                    // replacement thread with a new unsignaled event takes over; messages already
                    // queued wait until ProcessData signals again.
                    m_processEvent = new ManualResetEvent(false);
                    m_threadProcess = new Thread(new ThreadStart(ThreadProcess));
                    m_threadProcess.Start();
                }
            }
		}

		/// <summary>
		/// Converts a RS232 parity type towards a string
		/// </summary>
		/// <param name="parity">RS232 parity</param>
		/// <returns>A string containing the name of the requested type in lowercase</returns>
		public string Parity2String(Parity parity)
		{
			// Any value other than Even, Odd, Mark or Space gives "none"; String2Parity reverses
			// this mapping.
			switch(parity)
			{
				case Parity.Even : return "even";
				case Parity.Odd : return "odd";
				case Parity.Mark : return "mark";
				case Parity.Space : return "space";
				default : return "none";
			}
		}

		/// <summary>
		/// Converts a string with a RS232 parity specification into a RS232 parity type
		/// </summary>
		/// <param name="parity">A string containing the parity specification</param>
		/// <returns>A RS232 parity value</returns>
		public Parity String2Parity(string parity)
		{
			// Matching is case-sensitive, so "Even" or any unknown string gives Parity.None.
			switch(parity)
			{
				case "even" : return Parity.Even;
				case "odd" : return Parity.Odd;
				case "mark" : return Parity.Mark;
				case "space" : return Parity.Space;
				default : return Parity.None;
			}
		}

		/// <summary>
		/// Converts a RS232 stop bit towards a string
		/// </summary>
		/// <param name="stopBits">Type to convert</param>
		/// <returns>Type in string-format</returns>
		public string StopBits2String(StopBits stopBits)
		{
			// Every value other than Two and OnePointFive, including None, gives "1".
			if(stopBits == StopBits.Two)
				return "2";
			if(stopBits == StopBits.OnePointFive)
				return "1.5";
			return "1";
		}

		/// <summary>
		/// Converts a string into a RS232 stop bit
		/// </summary>
		/// <param name="stopBits">String to convert</param>
		/// <returns>Stop bit type</returns>
		public StopBits String2StopBits(string stopBits)
		{
			// Any string other than "1.5" or "2", including null, gives StopBits.One.
			switch(stopBits)
			{
				case "1.5": return StopBits.OnePointFive;
				case "2": return StopBits.Two;
				default: return StopBits.One;
			}
		}

		/// <summary>
		/// Converts a RS232 handshake type towards a string
		/// </summary>
		/// <param name="handshake">Type to convert</param>
		/// <returns>A string representation</returns>
		public string Handshake2String(Handshake handShake)
		{
			// The strings here are exactly the ones String2Handshake accepts, so the two
			// conversions round-trip.
			switch(handShake)
			{
				case Handshake.XOnXOff : return "XonXoff";
				case Handshake.RequestToSend : return "RequestToSend";
				case Handshake.RequestToSendXOnXOff : return "RequestToSendXOnXOff";
				default : return "none";
			}
		}

		/// <summary>
		/// Convert a string into a RS232 handshake type
		/// </summary>
		/// <param name="handShake">String that is to be converted</param>
		/// <returns>Handshake type</returns>
		public Handshake String2Handshake(string handShake)
		{
			// Case-sensitive; unknown strings or null give Handshake.None.
			switch(handShake)
			{
				case "XonXoff" : return Handshake.XOnXOff;
				case "RequestToSend" : return Handshake.RequestToSend;
				case "RequestToSendXOnXOff" : return Handshake.RequestToSendXOnXOff;
				default : return Handshake.None;
			}
		}

		/// <summary>
		/// Initializes and starts the RS232 communication.
		/// </summary>
		/// <param name="port">Serial port that is to be used (ie: COM1 - COM10)</param>
		/// <param name="baudRate">Baudrate (ie: 1200, 2400, 9600, 19200, 38400, 57600, 115200)</param>
		/// <param name="parity">Parity = "none", "even", "odd", "mark" or "space"</param>
		/// <param name="dataBits">The number of bits that is to be transmitted (ie: 7 or 8)</param>
		/// <param name="stopBits">The number of stop bits that is to be transmitted (ie: 1, 1.5 or 2)</param>
		/// <param name="handshake">Handshake = "none", "XonXoff", "RequestToSend" or "RequestToSendXOnXOff" </param>
		/// <param name="writeTimeout">The amount of time in milliseconds to wait when writing</param>
		/// <param name="readTimeout">The amount of time in milliseconds to wait when reading</param>
		/// <returns>True on success, false on failure</returns>
        public bool Start(string port, int baudRate, string parity, int dataBits, string stopBits, string handshake, int writeTimeout, int readTimeout, uint bufferCount, uint bufferSize)
		{
            // Cleared first so a Start after Stop lets a new worker loop run.
            m_b_isClosing = false;
            try
            {
                // If the port is already open nothing is reconfigured and true is returned.
                if (!IsOpen)
                {
                    // configure RS232

                    PortName = port;
                    BaudRate = baudRate;
                    Parity = String2Parity(parity);
                    DataBits = dataBits;
                    StopBits = String2StopBits(stopBits);
                    Handshake = String2Handshake(handshake);
                    DtrEnable = false;
                    RtsEnable = false;
                    ErrorReceived += new SerialErrorReceivedEventHandler(OnError);
                    DataReceived += new SerialDataReceivedEventHandler(OnReceived);
                    // The worker starts before the buffers exist, but it only touches m_bufferList
                    // after ProcessData signals it, which needs data received after Open.
                    m_threadProcess = new Thread(new ThreadStart(ThreadProcess));
                    m_threadProcess.Start();

                    // A zero timeout is replaced by 100 ms (CNT_BUFFER).
                    WriteTimeout = ((writeTimeout == 0) ? CNT_BUFFER : writeTimeout);
                    ReadTimeout = ((readTimeout == 0) ? CNT_BUFFER : readTimeout);
                    // Zero size or count falls back to 4096 bytes and 100 slots; the raw read
                    // buffer, every slot and the driver's read buffer all get the same size.
                    bufferSize = (uint)((bufferSize != 0) ? (int)bufferSize : SZ_RX_BUFFER);
                    bufferCount = (uint)((bufferCount != 0) ? bufferCount : CNT_BUFFER);

                    m_rs232BufRX = new byte[bufferSize];
                    m_bufferList = new DataBufferList(bufferCount, bufferSize);
                    ReadBufferSize = (int)bufferSize;

                    Open();
                    // Returns whether Open left the port open; an exception on the way is reported
                    // and gives false.
                    return IsOpen;
                }
                return true;
            }
            catch (Exception e)
            {
                m_iRS232.Error(this, "Exception error", e.ToString());
            }
            return false;
		}

        /// <summary>
        /// Takes the bytes data[start..stop], inclusive, from OnReceived, stores them as messages
        /// in m_bufferList and wakes the worker when at least one message was completed.
        /// </summary>
        private void ProcessData(byte[] data, uint start, uint stop)
        {
            try
            {
                bool b_process = false;
                lock (m_bufferList)
                {
                    switch (m_protocolRX.Type)
                    {
                        case RS232_PROTOCOL_TYPE.TELEVIC:
						case RS232_PROTOCOL_TYPE.TELEVIC_POS_CRC:
                        case RS232_PROTOCOL_TYPE.TERMINATOR:
                            // While bytes are split the RX side is marked busy; Send reads this to
                            // detect a stalled exchange.
                            m_protocolRX.IsFree = false;
                            // Each ETX ends a message: the bytes up to and including it are
                            // written as a completed slot and the search resumes after it.
                            int found = FindByte(data, start, stop, m_protocolRX.ETX);
                            bool b_overflow, b_overwrite;
                            while (found != -1 && start <= stop)
                            {
                                // On the receive side, each complete framed message is
                                // acknowledged by the worker thread once its checksum is checked.
                                b_process = true;
                                // For example "%AB0083", a carriage return and "%C" at 0..9 finds
                                // ETX at 7, stores 0..7 as a complete message and leaves "%C" for
                                // the partial write below.
                                m_bufferList.Write(data, start, (uint)found - start + 1, true, out b_overflow, out b_overwrite);
                                if (b_overflow)
                                    m_iRS232.Error(this, "Buffer overflow error", null);
                                if (b_overwrite)
                                    m_iRS232.Error(this, "Buffers are all full -> overwritten", null);
                                start = (uint)(found + 1);
                                found = FindByte(data, start, stop, m_protocolRX.ETX);
                            }
                            // Bytes after the last ETX are written as an unfinished slot; the slot
                            // stays free so Read skips it, and the next chunk is appended to it
                            // until its ETX arrives.
                            if (start <= stop)
                            {
                                m_bufferList.Write(data, start, stop - start + 1, false, out b_overflow, out b_overwrite);
                                if (b_overflow)
                                    m_iRS232.Error(this, "Buffer overflow error", null);
                                if (b_overwrite)
                                    m_iRS232.Error(this, "Buffers are all full -> overwritten", null);
                                m_protocolRX.IsFree = false;
                            }
                            else
                            {
                                // The chunk ended exactly on an ETX, so no frame is pending and
                                // the RX side is free again.
                                m_protocolRX.IsFree = true;
                            }
                            break;
                        case RS232_PROTOCOL_TYPE.NONE:
                        case RS232_PROTOCOL_TYPE.ECHO:
                        default:
                            // Without framing each chunk read from the port becomes one message as
                            // it is.
                            b_process = true;
                            m_writeBuffer = m_bufferList.Write(data, start, stop - start + 1, true, out b_overflow, out b_overwrite);
                            if (b_overflow)
                                m_iRS232.Error(this, "Buffer overflow error", null);
                            if (b_overwrite)
                                m_iRS232.Error(this, "Buffers are all full -> last one is overwritten", null);
                            // For ECHO on the receive side each received chunk is written straight
                            // back to the port.
                            if (RS232_PROTOCOL_TYPE.ECHO == m_protocolRX.Type)
                                Write(data, (int)start, (int)(stop - start) + 1);
                            break;
                    }
                }
                // The event is set after the lock is released so the worker can take the lock at
                // once.
                if (b_process)
                    m_processEvent.Set();
            }
            catch (Exception e)
            {
                // Exceptions raised while the port is closing or closed are not reported.
                if (!m_b_isClosing && IsOpen)
                    m_iRS232.Error(this, "Exception error", e.ToString());
            }
        }

        /// <summary>
        /// Removes every byte equal to filter from the first count bytes by shifting later bytes
        /// down, reduces count by the number removed and returns true if any were removed. For
        /// {6,'A',6,'B'} with filter 6 the result is {'A','B'} with count 2.
        /// </summary>
        private bool Filter(byte[] data, ref int count, byte filter)
        {
            int found = 0;
            for (int i = 0; i < count; i++)
            {
                if (found > 0)
                    data[i - found] = data[i];
                if (filter == data[i])
                    found++;
            }
            count -= found;
            return (found != 0);
        }

        /// <summary>
        /// Event function when new data is available. This cannot be handled in the main thread because ReadChar is blocking.
        /// </summary>
        private void OnReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Runs on the SerialPort event thread and keeps reading until the driver has no
                // bytes left, handling each chunk before the next read overwrites the buffer.
                while (BytesToRead > 0)
                {
                    int anz;
                    if ((anz = Read(m_rs232BufRX, 0, m_rs232BufRX.Length)) > 0)
                    {
                        // The raw chunk is logged before ACK and NACK bytes are removed.
                        Log("< ", m_rs232BufRX, 0, anz);
                        uint start = 0;

                        /* televic ack/nack */
                        bool b_ack=false;
                        bool b_nack=false;
                        // With ACK handshaking on the TX side, every ACK and NACK byte is taken
                        // out of the chunk, wherever it appears, before the rest is treated as
                        // data.
                        if (m_protocolTX.UseACK)
                        {
                            b_ack = Filter(m_rs232BufRX, ref anz, m_protocolTX.ACK);
                            b_nack = Filter(m_rs232BufRX, ref anz, m_protocolTX.NACK);
                        }

                        switch (m_protocolTX.Type)
                        {
                            case RS232_PROTOCOL_TYPE.TELEVIC:
                                // Only a TELEVIC TX protocol that is waiting reacts: an ACK marks
                                // success, a NACK is reported and leaves m_b_ack false so Send
                                // retries, and either one wakes Send.
                                if (m_protocolTX.UseACK && m_protocolTX.Wait4ACK)
                                {
                                    if (b_ack)
                                    {
                                        m_protocolTX.Wait4ACK = false;
                                        m_b_ack = true;
                                        m_protocolTX.TimeoutEvent.Set();
                                    }
                                    else if (b_nack)
                                    {
                                        m_protocolTX.Wait4ACK = false;
                                        m_iRS232.Error(this, "Error in '" + RS232_PROTOCOL_TYPE.TELEVIC.ToString() + "' protocol. Received an NACK.", null);
                                        m_protocolTX.TimeoutEvent.Set();
                                    }
                                }
                                break;
                            case RS232_PROTOCOL_TYPE.ECHO:
                                // When Send waits for the echo of one byte, the first byte of the
                                // chunk is compared with it; a match is consumed as the echo and
                                // skipped via start = 1, while a mismatch is reported and left in
                                // the data.
                                if (m_protocolTX.Wait4Echo)
                                {
                                    m_protocolTX.Wait4Echo = false;
                                    if (m_protocolTX.Echo == m_rs232BufRX[0])
                                    {
                                        m_b_ack = true;
                                        start = 1;
                                    }
                                    else m_iRS232.Error(this, "Error in '" + RS232_PROTOCOL_TYPE.ECHO.ToString() + "' protocol. Received unexpected data.", null);
                                    m_protocolTX.TimeoutEvent.Set();
                                }
                                break;
                        }
                        // Only bytes left after filtering and echo removal reach ProcessData, with
                        // stop as the index of the last one.
                        if (anz - start > 0)
                            ProcessData(m_rs232BufRX, start, (uint)(anz - 1));
                    }
                }
            }
            catch (Exception ex)
            {
                m_iRS232.Error(this, "Exception error", ex.ToString());
            }
		}

		/// <summary>
		/// Event function when an error occurs.
		/// </summary>
		private void OnError(object sender, SerialErrorReceivedEventArgs e)
		{
			// Both driver buffers are discarded before reporting, so bytes pending at the time of
			// a port error are lost.
			DiscardInBuffer();
			DiscardOutBuffer();
			m_iRS232.Error(this, "RS232 Exception thrown by SerialPort", e.ToString());
		}

		/// <summary>
		/// Stops the RS232 communication
		/// </summary>
        public void Stop()
        {
            try
            {
                // Marking both directions free keeps a later IsFree read from blocking.
                m_protocolRX.IsFree = true;
                m_protocolTX.IsFree = true;
                m_b_isClosing = true;
                // Waking the worker after setting the flag lets it see m_b_isClosing and end.
                m_processEvent.Set();

                if (IsOpen)
                    Close();
                // Closes any log file and turns off hex and timestamp logging.
                SetLogging(null, false,false);
            }
            catch (Exception e)
            {
                m_iRS232.Error(this, "Exception error", e.ToString());
            }
		}
		
		/// <summary>
		/// Converts a string in hex or text to a byte buffer.
		/// </summary>
		/// <param name="data">The string which need to be converted</param>
		/// <param name="b_hex">If set to true, all hexstring characters are converted into a byte -> length/2; 
		/// if false, all characters in the string are converted -> length
		/// <returns>Returns the converted data to a byte[]</returns>
        public byte[] Format2Buffer(string data, bool b_hex)
        {
            try
            {
                byte[] buffer;
                int length;
                if (b_hex)
                {
                    // Hex mode reads two digits per byte and ignores an odd trailing character, so
                    // "41420" gives {0x41, 0x42}; a non-hex pair throws, which is reported and
                    // gives null.
                    length = (data.Length / 2);
                    buffer = new byte[length];
                    for (int i = 0; i < length; i++)
                        buffer[i] = (byte)int.Parse(data.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    length = data.Length;
                    buffer = new byte[length];
                    // Text mode keeps only the low byte of each character, so characters above 255
                    // lose their high byte.
                    for (int i = 0; i < length; i++)
                        buffer[i] = (byte)data[i];
                }
                return buffer;
            }
            catch (Exception e)
            {
                m_iRS232.Error(this, "Exception error", e.ToString());
            }
            return null;
		}

        public bool Send(byte send)
        {
            // Uses the shared one-byte array, then follows the full Send path, including any echo
            // or ACK wait.
            m_sendByte[0] = send;
            return Send(m_sendByte, 0, 1);
        }

        /// <summary>
        /// Sends count bytes from offset as given; any framing must already be in the buffer, as
        /// Send(string) provides through Encode. Null input and a handshake that never succeeds
        /// also give false.
        /// </summary>
        public bool Send(byte[] send, uint offset, uint count)
        {
            try
            {
                if (send == null)
                    return false;
                if (IsOpen)
                {
                    // Each IsFree read can block up to one second; if either side is still busy,
                    // for example with an unfinished received frame, both are forced free and the
                    // reset is reported before sending goes on.
                    if (!m_protocolRX.IsFree || !m_protocolTX.IsFree)
                    {
                        m_protocolRX.IsFree = true;
                        m_protocolTX.IsFree = true;
                        m_iRS232.Error(this, "Communication is down. The protocol has been reset.", null);
                    }

                    // In ECHO mode every byte is sent alone and must come back before the next one
                    // is sent.
                    if (RS232_PROTOCOL_TYPE.ECHO == m_protocolTX.Type)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            m_protocolTX.Echo = send[offset + i];
                            m_protocolTX.TimeoutEvent.Reset();
                            int retry = 0;
                            m_b_ack = false;
                            // The loop allows four attempts: retry is 1 to 3 after the first
                            // three, which continue, and 4 after the last, which ends the loop and
                            // matches the "[ABORTING]" text.
                            do
                            {
                                m_protocolTX.TimeoutEvent.Reset();
                                m_protocolTX.Wait4Echo = true;
                                retry++;
                                Write(send, (int)offset + i, 1);
                                if (!m_protocolTX.TimeoutEvent.WaitOne(m_protocolTX.Timeout, true))
                                    m_iRS232.Error(this, "Error while sending data over RS232.", "Timeout in '" + RS232_PROTOCOL_TYPE.ECHO.ToString() + "' protocol " + ((retry <= 3) ? "[RETRYING]." : "[ABORTING]."));
                                m_protocolTX.Wait4Echo = false;
                            }
                            while (!m_b_ack && retry <= 3);
                            // A byte with no echo after four attempts stops the send with false;
                            // the bytes before it have already gone out.
                            if (!m_b_ack)
                                return false;
                        }
                    }
                    else if (RS232_PROTOCOL_TYPE.TELEVIC == m_protocolTX.Type)
                    {
                        // With ACK handshaking the whole buffer is resent until an ACK arrives or
                        // four attempts have timed out, with the TX side marked busy meanwhile.
                        if (m_protocolTX.UseACK)
                        {
                            m_protocolTX.TimeoutEvent.Reset();
                            int retry = 0;
                            m_b_ack = false;
                            m_protocolTX.IsFree = false;
                            do
                            {
                                m_protocolTX.TimeoutEvent.Reset();
                                m_protocolTX.Wait4ACK = true;
                                Write(send, (int)offset, (int)count);
                                retry++;
                                if (!m_protocolTX.TimeoutEvent.WaitOne(m_protocolTX.Timeout, true))
                                {
                                    m_protocolTX.Wait4ACK = false;
                                    m_iRS232.Error(this, "Error while sending data over RS232.", "Timeout in '" + RS232_PROTOCOL_TYPE.TELEVIC.ToString() + "' protocol " + ((retry <= 3) ? "[RETRYING]." : "[ABORTING]."));
                                }
                            }
                            while (!m_b_ack && retry <= 3);
                            m_protocolTX.IsFree = true;
                            if (!m_b_ack)
                                return false;
                        }
                        else Write(send, (int)offset, (int)count);
                    }
                    else Write(send, (int)offset, (int)count);
                    // Other TX types, including TELEVIC_POS_CRC, were written once above without
                    // waiting for any reply.
                    return true;
                }
            }
            catch (Exception e)
            {
                if (!m_b_isClosing)
                    m_iRS232.Error(this, "Exception error", e.ToString());
            }
            // Returns false when the port is not open or an exception was caught.
            return false;
        }

        /// <summary>
        /// Sends one byte through the shared array with no protocol handling; the worker uses it
        /// for the ACK reply.
        /// </summary>
        private void Write(byte send)
        {
            m_sendByte[0] = send;
            Write(m_sendByte, 0, 1);
        }

        private void Write(byte[] send, int offset, int count)
        {
            try
            {
                // With RTS-based handshaking the data is written only while CTS is held; otherwise
                // it is reported and dropped, not queued.
                if (Handshake == Handshake.RequestToSend || Handshake == Handshake.RequestToSendXOnXOff)
                {
                    if (CtsHolding)
                    {
                        Log("> ", send, offset, count);
                        base.Write(send, offset, count);
                    }
                    else m_iRS232.Error(this, "Error", "Not clear to send data over '" + PortName + "'");
                }
                else
                {
                    Log("> ", send, offset, count);
                    base.Write(send, offset, count);
                }
            }
            catch (Exception e)
            {
                // Write failures, including timeouts, are reported here and not passed up, so Send
                // still returns true afterwards.
                m_iRS232.Error(this, "Exception error", e.ToString());
            }
        }

        /// <summary>
        /// Sends text, or hex digits when b_hex is true, framed by Encode according to the TX
        /// protocol.
        /// </summary>
        public bool Send(string command, bool b_hex)
        {
            try
            {
                if (command == null)
                    return false;
                if (IsOpen)
                {
                    if (b_hex)
                    {
                        // Hex input becomes bytes and then a string of chars 0-255 so Encode can
                        // frame it; b_hex is then cleared so Format2Buffer turns those chars back
                        // into the same bytes. With default framing "4142" goes out as "%AB0083"
                        // plus a carriage return.
                        byte[] raw = Format2Buffer(command, true);
                        if (raw == null)
                        {
                            m_iRS232.Error(this, "Error during hex formatting. Can't send data.", null);
                            return false;
                        }
                        char[] chars = new char[raw.Length];
                        for (int i = 0; i < raw.Length; i++)
                            chars[i] = (char)raw[i];
                        command = new string(chars);
                        b_hex = false;
                    }
                    if ((command = Encode(command)) == null)
                    {
                        m_iRS232.Error(this, "Error during protocol encoding. Can't send data.", null);
                        return false;
                    }
                    byte[] buffer = Format2Buffer(command, b_hex);
                    if (buffer == null)
                    {
                        m_iRS232.Error(this, "Error during hex formatting. Can't send data.", null);
                        return false;
                    }
                    return Send(buffer, 0, (uint)buffer.Length);
                }
            }
            catch (Exception e)
            {
                if (!m_b_isClosing)
                    m_iRS232.Error(this, "Exception error", e.ToString());
            }
            return false;
		}
		
		/// <summary>
		/// Searches data[start..stop], inclusive, for find and returns its index, or -1 if it is
		/// absent or start is past stop.
		/// </summary>
		private int FindByte(byte[] data, uint start, uint stop, byte find)
		{
			for(uint i=start; i<=stop; i++)
				if(find == data[i])
					return (int)i;
			return -1;
		}

		/// <summary>
		/// Closes any current log, then opens loggingFile if given, creating its folder when
		/// needed; a null name just turns logging off. StreamWriter replaces an existing file of
		/// that name, and AutoFlush writes every entry out immediately.
		/// </summary>
		public void SetLogging(string loggingFile, bool b_hex, bool b_info)
		{
            m_b_hexLogging = b_hex;
            m_b_info = b_info;
            if (m_swLog != null)
            {
                m_swLog.Close();
                m_swLog = null;
            }
            if (loggingFile != null)
            {
                string dir = Path.GetDirectoryName(loggingFile);
                if (dir != null && dir.Length > 0 && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                m_swLog = new StreamWriter(loggingFile);

                if (m_swLog != null)
                    m_swLog.AutoFlush = true;
            }
		}

        /// <summary>
        /// Shares the other instance's writer and settings; Log locks on the writer, so writes from
        /// both instances do not interleave, and closing it through either instance closes it for
        /// both.
        /// </summary>
        public void SetLogging(RS232 rs232)
        {
            m_swLog = rs232.m_swLog;
            m_b_hexLogging = rs232.m_b_hexLogging;
            m_b_info = rs232.m_b_info;
        }

        public void Log(string prefix, byte[] log, int index, int length)
        {
            try
            {
                if (m_swLog == null)
                    return;
                lock (m_swLog)
                {
                    // Entries start with year/month/day-hours:minutes:seconds.milliseconds, with
                    // only the time fields zero-padded, then the prefix; "> " marks sent and "< "
                    // received bytes.
                    if (m_b_info)
                    {
                        DateTime current = DateTime.Now;
                        string date = current.Year.ToString() + "/" + current.Month.ToString() + "/" + current.Day.ToString();
                        date += "-" + current.Hour.ToString("00") + ":" + current.Minute.ToString("00") + ":" + current.Second.ToString("00") + "." + current.Millisecond.ToString("000") + " - ";
                        m_swLog.Write(date + prefix);
                    }
                    // Hex mode writes each byte as two uppercase digits with no separator, so 0x0A
                    // becomes "0A".
                    if (m_b_hexLogging)
                        for (int i = index; i < index + length; i++)
                            m_swLog.Write(log[i].ToString("X").PadLeft(2, '0'));
                    else for (int i = index; i < index + length; i++)
                            m_swLog.Write((char)log[i]);
                    // Without m_b_info entries are written back to back with no prefix or line
                    // break.
                    if (m_b_info)
                        m_swLog.Write("\r\n");
                }
            }
            catch (Exception e)
            {
                m_iRS232.Error(this, "Exception error", e.ToString());
            }
        }
    }

    /// <summary>
    /// One slot of the receive ring: a fixed-size array, a fill index and a flag that is false only
    /// while the slot holds a completed, unconsumed message.
    /// </summary>
    public class DataBuffer
    {
        private uint m_size;
        private uint m_index;
        private byte[] m_buffer;
        private bool m_b_free;

        /// <summary>
        /// The setters of Size, Index and Buffer ignore assigned values; only Add and Clear change
        /// the contents.
        /// </summary>
        public uint Size { set { } get { return m_size; } }
        public uint Index { set { } get { return m_index; } }
        public byte[] Buffer { set { } get { return m_buffer; } }
        public bool IsFree { set { m_b_free = value; } get { return m_b_free; } }

        public DataBuffer(uint size)
        {
            m_size = size;
            m_buffer = new byte[m_size];
            Clear();
        }

        /// <summary>
        /// Appends data[start..start+length-1]; if the bytes plus one would not fit, length is cut
        /// to the remaining space and true is returned. With size 10 and index 8, adding 5 bytes
        /// copies 2 and returns true; adding exactly the remaining space also returns true, though
        /// nothing is dropped.
        /// </summary>
        public bool Add(byte[] data, uint start, uint length, bool b_last)
        {
            bool retVal = false;
            if (m_index + length + 1 > m_size)
            {
                length = m_size - m_index;
                retVal = true;
            }
            for (uint i = start; i < start + length; i++)
                m_buffer[m_index++] = data[i];
            // A last write marks the slot as holding a completed message; a partial write leaves
            // it free so the next write continues it.
            m_b_free = !b_last;
            return retVal;
        }

        public void Clear()
        {
            m_index = 0;
            m_b_free = true;
        }

        /// <summary>
        /// Copies all Size bytes, but the new buffer starts with Index 0 and free, because its
        /// constructor clears it.
        /// </summary>
        public DataBuffer Clone()
        {
            DataBuffer clone = new DataBuffer(Size);
            for (int i = 0; i < Size; i += 1)
                clone.m_buffer[i] = m_buffer[i];
            return clone;
        }

        /// <summary>
        /// Builds the text one char per byte, or two uppercase hex digits per byte; with length 0
        /// the result is null, not an empty string.
        /// </summary>
        public static string Format2String(byte[] data, uint start, uint length, bool b_hex)
        {
            string retVal = null;
            if (b_hex)
            {
                for (uint i = start; i < start + length; i++)
                    retVal += data[i].ToString("X2");
            }
            else
            {
                for (uint i = start; i < start + length; i++)
                    retVal += ((char)data[i]).ToString();
            }
            return retVal;
        }
    }

    /// <summary>
    /// Fixed ring of DataBuffer slots: Write fills the slot at m_write and moves on after a
    /// completed message, Read hands out the slot at m_read while it holds one, and the consumer's
    /// Clear frees it.
    /// </summary>
    public class DataBufferList
    {
        private uint m_size;
        private uint m_count;
        private uint m_write = 0;
        private uint m_read = 0;
        private DataBuffer[] m_list;

        public uint ReadIndex { set { } get { return m_read; } }
        public uint WriteIndex { set { } get { return m_write; } }

        public DataBufferList(uint count, uint size)
        {
            m_list = new DataBuffer[count];
            for (int i = 0; i < count; i += 1)
                m_list[i] = new DataBuffer(size);
            m_count = count;
            m_size = size;
            m_read = 0;
            m_write = 0;
        }

        /// <summary>
        /// Returns the current read slot if it holds a completed message; otherwise, if the writer
        /// is elsewhere, it advances one slot and returns that slot if complete, else null. With 3
        /// slots and one message in slot 0, Read returns slot 0; after Clear the next Read moves to
        /// slot 1, finds it free and returns null.
        /// </summary>
        public DataBuffer Read()
        {
            if (!m_list[m_read].IsFree)
                return m_list[m_read];
            if (m_read == m_write)
                return null;
            m_read++;
            if (m_read >= m_count)
                m_read = 0;
            if (!m_list[m_read].IsFree)
                return m_list[m_read];
            return null;
        }

        /// <summary>
        /// Appends to the slot at m_write if it is free (empty or partial), advancing and wrapping
        /// m_write after a last write; the returned slot is the one m_write points at afterwards,
        /// which after a completed message is the next slot, not the one written.
        /// </summary>
        public DataBuffer Write(byte[] data, uint start, uint length, bool b_lastWrite, out bool b_overflow, out bool b_overwrite)
        {
            if (m_list[m_write].IsFree)
            {
                b_overwrite = false;
                b_overflow = m_list[m_write].Add(data, start, length, b_lastWrite);
                if (b_lastWrite)
                {
                    m_write++;
                    if (m_write >= m_count)
                        m_write = 0;
                }
                return m_list[m_write];
            }
            // The ring is full because this slot still holds an unconsumed message: it is cleared,
            // that message is lost and b_overwrite is set. m_write does not advance, so later
            // writes keep replacing this slot until the worker clears it.
            m_list[m_write].Clear();
            b_overwrite = true;
            b_overflow = m_list[m_write].Add(data, start, length, b_lastWrite);
            return m_list[m_write];
        }
    }

}
