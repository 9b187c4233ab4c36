/*
 * Implements one endpoint of a text-framed request/reply protocol. Outgoing packets are built by
 * SendData or SendJson from a header, optional attribute, element and parameter lists and an
 * optional Reply, wrapped in STX/ETX, and handed to the OnSendData event. Incoming text enters
 * through ReceiveData, which cuts STX..ETX frames into a synchronized queue; ThreadQueue drains it
 * into HandlePacket, or the caller does in synchronous mode. HandlePacket decodes fixed-position
 * headers for ProtocolID 1, 2 or 3, then either completes a waiting Reply from m_replyList by
 * signalling its event or dispatches the request to the ITCCP callbacks and answers through
 * SendReply. A sender that needs an answer registers its Reply, sends, and blocks up to
 * ReplyInterval seconds, while ThreadConnect, started by ConnectPRIDEREN, loops connect attempts
 * and live checks that drive State.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Web.Script.Serialization;

namespace prideren
{
    /// <summary>
    /// The class is not tied to a transport: the host feeds received text in through ReceiveData
    /// and ships every outgoing frame from the OnSendData event. Start must run before data
    /// arrives, because it creates the packet queue that ReceiveData enqueues into. Until then,
    /// enqueueing throws and the exception goes to Error.
    /// </summary>
    public class PRIDEREN
    {
        // differ between IDY packets and LFC packets in stream mode:
        public const string PRIDEREN_PACKET_TYPE_IDENTIFY = "idy";
        /// <summary>
        /// Each type code is exactly three characters long because HandlePacket reads the type as
        /// packet.Substring(3, 3) and SendData writes it straight after the "NN:" protocol prefix;
        /// a longer code would shift every header field after it.
        /// </summary>
        public const string PRIDEREN_PACKET_TYPE_HELP = "hlp";
        public const string PRIDEREN_PACKET_TYPE_CONNECT = "con";
        public const string PRIDEREN_PACKET_TYPE_DISCONNECT = "dis";
        public const string PRIDEREN_PACKET_TYPE_CALL = "cal";
        public const string PRIDEREN_PACKET_TYPE_FUNCTION = "fnc";
        public const string PRIDEREN_PACKET_TYPE_PROCESS = "pro";
        public const string PRIDEREN_PACKET_TYPE_SET = "set";
        public const string PRIDEREN_PACKET_TYPE_GET = "get";
        public const string PRIDEREN_PACKET_TYPE_EVENT = "evt";
        public const string PRIDEREN_PACKET_TYPE_MESSAGE = "msg";
        public const string PRIDEREN_PACKET_TYPE_DATA = "dat";
        /// <summary>
        /// rep, ren and reo are the answer types. HandlePacket matches them to pending Reply
        /// objects by packet ID, and the waiting branch of SendData and SendJson returns true for
        /// rep and reo and false for ren.
        /// </summary>
        public const string PRIDEREN_PACKET_TYPE_REPLY_POS = "rep";
        public const string PRIDEREN_PACKET_TYPE_REPLY_NEG = "ren";
        public const string PRIDEREN_PACKET_TYPE_REPLY_ONG = "reo";
        /// <summary>
        /// A received lfc request is answered with a positive reply and sets State to ALIVE. Frames
        /// whose type field reads lfo never reach HandlePacket: ReceiveData passes them to
        /// ProcessLfcOk, which completes the pending live check at once.
        /// </summary>
        public const string PRIDEREN_PACKET_TYPE_LIFECHECK = "lfc";
        /// <summary>
        /// Sent only by SendACK, with no Reply, so nothing waits for an answer.
        /// </summary>
        public const string PRIDEREN_PACKET_TYPE_ACK = "ack";

        /// <summary>
        /// ThreadConnect uses this event as an interruptible sleep between connect attempts and
        /// live checks. Stop and Disconnect set it to cut the current wait short, and
        /// ConnectPRIDEREN resets it before starting the thread so the new thread's waits run their
        /// full length.
        /// </summary>
        private readonly ManualResetEvent m_eventLiveCheck;
        /// <summary>
        /// ReceiveData sets this event after each enqueue. ThreadQueue waits on it with a
        /// one-second timeout and resets it before draining, so a frame enqueued during a drain is
        /// either taken in that same drain or sets the event again for the next round.
        /// </summary>
        private readonly ManualResetEvent m_eventPacket;
        /// <summary>
        /// Holds the pending requests that wait for an answer. Every access is done under
        /// lock(m_replyList): sender threads add to it and wait, while the receive path finds
        /// entries, fills them in and removes them.
        /// </summary>
        private readonly ReplyList m_replyList;

        private const int DelayBetweenPackets = 0;  // delay between packet transmissions in milliseconds

        /// <summary>
        /// Loop condition of ThreadConnect. ConnectPRIDEREN sets it and Disconnect clears it. It
        /// also decides whether an exception that ends that thread is reported through Error.
        /// </summary>
        private bool m_b_reConnect;
        /// <summary>
        /// Keeps ThreadQueue and LoopOverQueue running. Start sets it and Stop clears it; frames
        /// still queued after that are left unprocessed.
        /// </summary>
        private bool m_b_run;
        /// <summary>
        /// When true, Start creates no queue thread and ReceiveData drains the queue itself on the
        /// caller's thread before returning.
        /// </summary>
        private bool m_b_syncRec;
        private BODY_TYPE m_bodyType;
        /// <summary>
        /// Target of every inbound dispatch, state change, error and trace. It is protected so
        /// derived classes can reach it. While it is null, HandlePacket drops frames and SendData
        /// sends nothing and returns false.
        /// </summary>
        protected ITCCP m_iPRIDEREN;
        /// <summary>
        /// Our own identification. Its fields are sent in identify and connect requests, and its
        /// SVR value also goes into every SendJson header.
        /// </summary>
        private PRIDERENIdentification m_identification;
        /// <summary>
        /// Unanswered live checks since data was last received. ReceiveData zeroes it on every call
        /// and ThreadConnect zeroes it on each connect attempt; reaching LiveCheckCount forces
        /// State to DISCONNECTED.
        /// </summary>
        private int m_liveCheckInterval;
        private int m_liveChecks;
        /// <summary>
        /// Holds a partial frame between ReceiveData calls: the text after an STX whose ETX has not
        /// arrived yet. While it is non-null, the next chunk is read from its first character as a
        /// continuation, and no STX is searched for.
        /// </summary>
        private string m_packet;
        /// <summary>
        /// Created in Start and wrapped by Queue.Synchronized, so ReceiveData can enqueue while the
        /// queue thread dequeues. It holds complete frames with STX and ETX already stripped.
        /// </summary>
        private Queue m_packetQueue;
        /// <summary>
        /// Chosen by the BodyType setter. HandlePacket parses every inbound body with it, and it
        /// exposes the result through Body for the reply and dispatch code.
        /// </summary>
        private BodyParser m_parser;
        private int m_replyInterval;
        /// <summary>
        /// Running packet number for outgoing requests, written as four digits. ConnectPRIDEREN
        /// sets it to 1, and every increment wraps it back to 1 when it reaches 9999, so it stays
        /// below 9999 once in use.
        /// </summary>
        private int m_sendID;
        private PRIDEREN_STATE m_state;
        private Thread m_threadConnect;
        private Thread m_threadQueue;
        /// <summary>
        /// Uses XML bodies; the three-argument constructor does the actual setup.
        /// </summary>
        public PRIDEREN(ITCCP iPRIDEREN, PRIDERENIdentification identification)
            : this(iPRIDEREN, identification, BODY_TYPE.XML)
        {
        }
        /// <summary>
        /// Version text taken from the "version" parameter of the last successful connect reply. It
        /// is passed to every OnState notification, and it is null before such a reply arrives.
        /// </summary>
        private string _cuVersion;

        /// <summary>
        /// Reassembly buffer for fragmented incoming request frames, keyed by the one-digit
        /// TxSession. Frames with a TxProperty other than 0 and 9 append their body. A TxProperty 9
        /// frame appends its own body, takes the joined text and removes the entry.
        /// </summary>
        private ConcurrentDictionary<int, string> m_packetSessionDic = new ConcurrentDictionary<int, string>();

        // all PRIDEREN packets are embedded between STX and ETX, where
        // PRIDEREN_ETX ::= ctrl C
        public char ETX = (char)3;

        // PRIDEREN_STX ::= ctrl B
        public char STX = (char)2;

        /// <summary>
        /// Compared with m_liveChecks in ThreadConnect; the property setter keeps it at least 1.
        /// </summary>
        private uint m_liveCheckCount = 5; // the maximum live checks until stream considered dead
        /// <summary>
        /// Guards m_sendID in the protocol 2/3 path of SendData and in SendJson; the protocol 1
        /// path increments it under lock(this) instead.
        /// </summary>
        private object m_sendID_lock = new object();
        /// <summary>
        /// Last fragment session number used by SendJson. It moves by (session + 1) % 9, so the
        /// first fragmented message uses 1, and after 8 it returns to 0. Consecutive fragmented
        /// messages therefore carry different TxSession digits.
        /// </summary>
        private int session = 0;
        /// <summary>
        /// SendJson holds this lock for the whole frame build and send, including its recursive
        /// fragment sends, so JSON frames from other threads cannot interleave with the fragments
        /// of one message.
        /// </summary>
        private object sessionLock = new object();

        /// <summary>
        ///   This constructor needs a reference to an object of a class implementing
        ///   the ITCCP which needs to be created by the user.
        ///   
        ///   This object of a PRIDEREN implementing class offers methods for the parsing
        ///   of received PRIDEREN data.
        /// </summary>
        /// <param name="iPRIDEREN">A object of an ITCCP implementing class.</param>
        /// <param name="identification">The identification of the instance.</param>
        /// <param name="bodyType">The body type of the packets.</param>
        public PRIDEREN(ITCCP iPRIDEREN, PRIDERENIdentification identification, BODY_TYPE bodyType)
        {
            // The interface is set first so that the State assignment further down already has an
            // OnState target.
            SetInterface(iPRIDEREN);

            // Starts with protocol 1 framing. Setting ProtocolID to 2 or 3 later changes both the
            // header layout that SendData writes and the way HandlePacket decodes and routes
            // frames.
            ProtocolID = 0x0001;
            BodyType = bodyType;

            // Both values are seconds; each setter clamps them to at least 1, and the waits
            // multiply them by 1000.
            LiveCheckInterval = 5; //in s
            ReplyInterval = 1; //in s
            // Both events start non-signalled, so the first waits block until a packet arrives or
            // their timeout expires.
            m_eventPacket = new ManualResetEvent(false);
            m_eventLiveCheck = new ManualResetEvent(false);
            m_b_run = false;
            m_packet = null;
            m_replyList = new ReplyList();
            m_b_reConnect = false;
            State = PRIDEREN_STATE.DISCONNECTED;

            // While no handler is attached, SendData builds frames but returns false, and any
            // Reply it registered is removed again without waiting.
            OnSendData = null;

            // A null identification is replaced by placeholder values, so connect and identify
            // requests can still read every field.
            m_identification = identification != null
                ? identification
                : new PRIDERENIdentification("Type UNKNOWN", "Name UNKNOWN", "Info UNKNOWN", "0.00", "0.00", "0.00", 0,"");
        } // PRIDEREN()

        /// <summary>
        /// ALIVE and CONNECTED both count as connected. ThreadConnect uses this to choose between a
        /// connect attempt and a live check.
        /// </summary>
        public bool IsConnected => PRIDEREN_STATE.ALIVE == State || PRIDEREN_STATE.CONNECTED == State;
        public int ProtocolID { get; set; }

        public int LiveCheckInterval
        {
            get => m_liveCheckInterval;
            // Example: 0 or -5 becomes 1, so ThreadConnect waits at least 1000 ms between
            // successful live checks.
            set => m_liveCheckInterval = value >= 1 ? value : 1;
        }

        public uint LiveCheckCount
        {
            get => m_liveCheckCount;
            // A value of 0 becomes 1, which makes a single failed live check enough to set
            // DISCONNECTED.
            set => m_liveCheckCount = value >= 1 ? value : 1;
        }

        public int ReplyInterval
        {
            get => m_replyInterval;
            // This is how long SendData and SendJson block for an answer. With the value 1, a
            // request without a reply returns false after 1000 ms.
            set => m_replyInterval = value >= 1 ? value : 1;
        }

        public PRIDERENIdentification Identification
        {
            get => m_identification;
            set => m_identification = value;
        }

        public BODY_TYPE BodyType
        {
            get => m_bodyType;
            set
            {
                // Only a real change replaces the parser, so assigning the current body type again
                // keeps the existing parser. SendData also switches on BodyType, so changing it
                // affects both outgoing encoding and inbound parsing from the next packet on.
                if (m_bodyType != value)
                {
                    m_bodyType = value;

                    switch (m_bodyType)
                    {
                        case BODY_TYPE.XML:
                            m_parser = new BodyParserXML();
                            break;
                        case BODY_TYPE.XML_ALIKE:
                            m_parser = new BodyParserXMLAlike();
                            break;
                        case BODY_TYPE.JSON:
                            m_parser = new BodyParserJSON();
                            break;
                        default:
                            m_parser = new BodyParser();
                            break; // should never happen
                    }
                }
            }
        }

        /// <summary>
        /// The setter reports every change to OnState except a change into ALIVE. A live check
        /// moving CONNECTED to ALIVE is therefore silent, while the next reply that sets CONNECTED
        /// again is reported.
        /// </summary>
        public PRIDEREN_STATE State
        {
            get => m_state;
            set
            {
                // Any exception raised here is swallowed without reaching Error, including one
                // thrown by the OnState handler.
                try
                {
                    // The old value is kept so the change tests below compare against it; the
                    // field itself is assigned even when the value is unchanged.
                    PRIDEREN_STATE prestate = m_state;
                    m_state = value;
                    if (value != prestate)
                    {
                        // Entering DISCONNECTED drops queued inbound frames and every pending
                        // Reply. Their waiting senders are not signalled: each one times out after
                        // ReplyInterval, removes nothing and returns false.
                        if (value == PRIDEREN_STATE.DISCONNECTED)
                        {
                            if (m_packetQueue != null) m_packetQueue.Clear();
                            if (m_replyList != null) lock (m_replyList)
                            {
                                m_replyList.Clear();
                            }
                        }
                    }

                    if (m_iPRIDEREN != null)
                    {
                        // OnState receives the version captured from the last connect reply.
                        if (value != prestate && PRIDEREN_STATE.ALIVE != value) m_iPRIDEREN.OnState(this, value,_cuVersion);
                    }
                }
                catch (Exception)
                {
                    // do nothing
                }
            }
        } // State

        public object UserData { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The handler returns whether the frame was handed to the transport. A false result makes
        /// the send fail, and for a request it removes the pending Reply without waiting.
        /// </summary>
        public delegate bool EventHandlerSendData(PRIDEREN prideren, EventArgs e);

        /// <summary>
        /// When several handlers are attached, invoking the event yields only the last handler's
        /// return value, and that result decides success.
        /// </summary>
        public event EventHandlerSendData OnSendData;

        /// <summary>
        ///   Set a new interface for the PRIDEREN callbacks.
        /// </summary>
        /// <param name="iPRIDEREN">The new interface of the TCP.</param>
        public void SetInterface(ITCCP iPRIDEREN)
        {
            m_iPRIDEREN = iPRIDEREN;
        } // SetInterface(iPRIDEREN)

        /// <summary>
        ///   This method cares for the setup if the PRIDEREN communication and has to be
        ///   used to start all the PRIDEREN internal stuff.
        /// </summary>
        /// <param name="b_setupConnection">
        ///   If this flag is set the method will try to
        ///   establish a connection to the PRIDEREN partner.
        /// </param>
        /// <param name="b_synchronuousReceive">
        ///   This flag decides how received data are processed.
        /// </param>
        public void Start(bool b_setupConnection, bool b_synchronuousReceive = false)
        {
            // With b_setupConnection, any existing link is torn down first: Disconnect sends a
            // disconnect packet and stops ThreadConnect, and Stop ends the old queue thread. After
            // that, a new queue, a new queue thread and a new connect thread are started.
            try
            {
                if (b_setupConnection) // otherwise no connection is build
                {
                    Disconnect();
                    Stop();
                }

                // This must be set before the thread decision below. Stop reads it later to know
                // whether there is a queue thread to join.
                m_b_syncRec = b_synchronuousReceive;

                // A new synchronized queue replaces the previous one, so frames left over from an
                // earlier run are discarded.
                m_packetQueue = new Queue();
                m_packetQueue = Queue.Synchronized(m_packetQueue);

                m_b_run = true;
                if (!m_b_syncRec)
                {
                    m_threadQueue = new Thread(ThreadQueue);
                    m_threadQueue.Start();
                }

                // Without b_setupConnection only the receive side runs. The connection is then
                // left to a later ConnectPRIDEREN call or to the peer.
                if (b_setupConnection) ConnectPRIDEREN();
            }
            catch (Exception exc)
            {
                Error(exc);
            }
        } // Start(b_setupConnection)
        /// <summary>
        /// Receive-only start with asynchronous handling: a queue thread runs, but no connect
        /// thread is started.
        /// </summary>
        public void Start()
        {
            // default behavior
            Start(false, false);
        }

        /// <summary>
        ///   Stop the operation.
        /// </summary>
        public void Stop()
        {
            int timer = 0;
            try
            {
                // m_b_run is cleared before both events are set, so ThreadQueue wakes at once and
                // sees the flag. Setting m_eventLiveCheck only cuts ThreadConnect's current wait
                // short: that thread keeps looping while m_b_reConnect stays true.
                m_b_run = false;
                m_eventPacket.Set();
                m_eventLiveCheck.Set(); // hear a waiting event


                if (!m_b_syncRec)
                {
                    // check if the thread worked exit
                    if (m_threadQueue != null)
                    {
                        // Waiting budget: up to 5 s in Join, then up to five more one-second
                        // polls. The thread is aborted if it is still alive after about 10 s.
                        if (!m_threadQueue.Join(5000))
                        {
                            // if not then wait a if the thread finishes
                            while (m_threadQueue.IsAlive && timer < 5)
                            {
                                Thread.Sleep(1000); // wait other loop
                                timer++;
                            }

                            if (m_threadQueue.IsAlive) m_threadQueue.Abort();
                            m_threadQueue = null;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Error(exc);
            }
        } // Stop()

        private static readonly object _SynRoot = new object();

        /// <summary>
        ///   Handle a PRIDEREN packet.
        /// </summary>
        private bool HandlePacket(string packet)
        {
            int i;
            PRIDERENPacketHeader hdr;
            string body = null;
            PRIDERENParamList pl = null;
            string event_name = "???";

            try
            {
                // Without a callback interface nothing can be dispatched or answered, so the frame
                // is dropped.
                if (m_iPRIDEREN == null) return false;

                // The header starts as placeholder type xxx, ID 0, body type UNSPECIFIED and QOS
                // 0. Fields are overwritten only where the frame is long enough to hold them.
                hdr = new PRIDERENPacketHeader("xxx", 0, BODY_TYPE.UNSPECIFIED, 0);
                string state;
                string stateInfo;

                int ptmp;
                // First step: decode the header by fixed character positions. Per the Substring
                // calls, 0..1 is the protocol, 3..5 the type, 6..9 the four-digit ID, 10..11 the
                // body type and 12 the QOS. The header ends with the first colon after index 4.
                switch (ProtocolID)
                {
                    case 1: //prideren
                        // A frame shorter than six characters cannot hold the three-letter type at
                        // positions 3..5.
                        if (packet.Length < 6)
                        {
                            return false;
                        }

                        // get packet ID
                        int.TryParse(packet.Substring(0, 2), out i);
                        hdr.Type = packet.Substring(3, 3);

                        // The search for the colon starts at index 5, which skips the colon after
                        // the protocol digits, and the index is shifted back by 5. Example: in
                        // "01:cal0042021:x" the colon sits at 13; the index is moved past it to 14
                        // and the body is "x".
                        var typeColonIndex = 5 + packet.Substring(5).IndexOf(':');
                        if (typeColonIndex > 0)
                        {
                            typeColonIndex++;
                            body = packet.Substring(typeColonIndex);
                        }
                        else
                        {
                            typeColonIndex = packet.Length;
                        }

                        // The header length decides which optional fields are present: above 12
                        // the ID, body type and QOS are read, above 10 the ID and body type, above
                        // 6 only the ID. In the example above the index is 14, so all three are
                        // read.
                        if (typeColonIndex > 12)
                        {
                            // int.TryParse leaves 0 in its out value on failure, so a non-numeric
                            // field gives ID 0.
                            int.TryParse(packet.Substring(6, 4), out ptmp);
                            hdr.ID = ptmp;
                            int.TryParse(packet.Substring(10, 2), out ptmp);
                            hdr.BodyType = (BODY_TYPE)ptmp;
                            int.TryParse(packet.Substring(12, 1), out ptmp);
                            hdr.QOS = ptmp;
                        }
                        else if (typeColonIndex > 10)
                        {
                            int.TryParse(packet.Substring(6, 4), out ptmp);
                            hdr.ID = ptmp;
                            int.TryParse(packet.Substring(10, 2), out ptmp);
                            hdr.BodyType = (BODY_TYPE)ptmp;
                        }
                        else if (typeColonIndex > 6)
                        {
                            int.TryParse(packet.Substring(6, 4), out ptmp);
                            hdr.ID = ptmp;
                        }
                        break;
                    // Protocol 2 uses the protocol 1 layout and adds more fields after the QOS.
                    // These are the sender type at 13, the five-digit sender ID at 14..18, the
                    // receiver type at 19 and the five-digit receiver ID at 20..24. Then come the
                    // fragment marker TxProperty at 25 and the session digit at 26, in the same
                    // order SendJson writes them. SendJson's SVR and hex length at 27..33 are not
                    // read.
                    case 2: //prideren2.0
                        if (packet.Length < 6)
                        {
                            return false;
                        }

                        // get packet ID
                        int.TryParse(packet.Substring(0, 2), out i);
                        hdr.Type = packet.Substring(3, 3);

                        var typeColonIndex2 = 5 + packet.Substring(5).IndexOf(':');
                        if (typeColonIndex2 > 0)
                        {
                            typeColonIndex2++;
                            body = packet.Substring(typeColonIndex2);
                        }
                        else
                        {
                            typeColonIndex2 = packet.Length;
                        }

                        if (typeColonIndex2 > 12)
                        {
                            int.TryParse(packet.Substring(6, 4), out ptmp);
                            hdr.ID = ptmp;
                            int.TryParse(packet.Substring(10, 2), out ptmp);
                            hdr.BodyType = (BODY_TYPE)ptmp;
                            int.TryParse(packet.Substring(12, 1), out ptmp);
                            hdr.QOS = ptmp;
                            // The sender and receiver types are read as one character each, so the
                            // ID positions assume single-character types.
                            hdr.TxType = packet.Substring(13, 1);
                            int.TryParse(packet.Substring(14, 5), out ptmp);
                            hdr.TxId = ptmp;
                            hdr.RxType = packet.Substring(19, 1);
                            int.TryParse(packet.Substring(20, 5), out ptmp);
                            hdr.RxId = ptmp;
                            int.TryParse(packet.Substring(25, 1), out ptmp);
                            hdr.TxProperty = ptmp;
                            int.TryParse(packet.Substring(26, 1), out ptmp);
                            hdr.TxSession = ptmp;
                        }
                        else if (typeColonIndex2 > 10)
                        {
                            int.TryParse(packet.Substring(6, 4), out ptmp);
                            hdr.ID = ptmp;
                            int.TryParse(packet.Substring(10, 2), out ptmp);
                            hdr.BodyType = (BODY_TYPE)ptmp;
                        }
                        else if (typeColonIndex2 > 6)
                        {
                            int.TryParse(packet.Substring(6, 4), out ptmp);
                            hdr.ID = ptmp;
                        }
                        break;
                    // Protocol 3 frames are decoded in their own dispatch branch below, because
                    // they are routed by name rather than by packet type.
                    case 3: //websocket
                        break;
                    default:
                        return false;
                }

                // Second step: act on the frame. For protocols 1 and 2, an answer completes a
                // pending request; any other type is dispatched to the callbacks.
                switch (ProtocolID)
                {
                    case 1:
                    case 2:
                        {
                            // is it a reply ?
                            if (hdr.Type == PRIDEREN_PACKET_TYPE_REPLY_POS || hdr.Type == PRIDEREN_PACKET_TYPE_REPLY_NEG || hdr.Type == PRIDEREN_PACKET_TYPE_REPLY_ONG)
                            {
                                // An answer is matched to its pending request only by the
                                // four-digit ID that the request was sent with.
                                Reply reply = null;

                                // get the related quest for the reply
                                lock (m_replyList)
                                {
                                    foreach (Reply re in m_replyList)
                                    {
                                        if (re.ID == hdr.ID)
                                        {
                                            reply = re;
                                            break;
                                        }
                                    }

                                    if (reply != null)
                                    {
                                        // TxProperty 0 means an unfragmented reply whose body is
                                        // parsed at once. Any other value is a fragment: it is
                                        // collected in the Reply's SessionCache until the
                                        // TxProperty 9 frame arrives, which parses the joined text
                                        // and completes the reply.
                                        if (hdr.TxProperty == 0)
                                        {
                                            // ReplyType, State, Info and Body are all filled in
                                            // before the event is set, so the woken sender reads a
                                            // complete answer.
                                            reply.ReplyType = hdr.Type;

                                            // parse the packet
                                            m_parser.Parse(body, hdr, reply);

                                            // get the state
                                            reply.State = m_parser.Body.GetAttributeValue("sta");
                                            reply.Info = m_parser.Body.GetAttributeValue("inf");

                                            // save the parsed body
                                            reply.Body = m_parser.Body;

                                            // signal the event, that the reply has been received
                                            reply.Event.Set();

                                            // remove the related quest from the list
                                            lock (m_replyList)
                                            {
                                                // This nested lock is on the same object already
                                                // held by this thread, and C# locks are re-entrant,
                                                // so it does not block. The sender's own Remove
                                                // after waking then finds nothing to remove.
                                                m_replyList.Remove(reply);
                                            }
                                        }
                                        else
                                        {
                                            // Example: fragments "ab" and "cd" followed by "ef"
                                            // with TxProperty 9 make the parser see "abcdef".
                                            if (hdr.TxProperty != 9)
                                            {
                                                //分片消息
                                                reply.SessionCache += body;
                                            }
                                            else
                                            {
                                                //终止片消息
                                                reply.ReplyType = hdr.Type;
                                                reply.SessionCache += body;

                                                // parse the packet
                                                m_parser.Parse(reply.SessionCache, hdr, reply);

                                                // get the state
                                                reply.State = m_parser.Body.GetAttributeValue("sta");
                                                reply.Info = m_parser.Body.GetAttributeValue("inf");

                                                // save the parsed body
                                                reply.Body = m_parser.Body;

                                                // signal the event, that the reply has been received
                                                reply.Event.Set();

                                                // remove the related quest from the list
                                                lock (m_replyList)
                                                {
                                                    m_replyList.Remove(reply);
                                                }
                                            }
                                        }
                                    }
                                }

                                // Any reply frame sets CONNECTED, whether or not it matched a
                                // request. An ALIVE link therefore moves back to CONNECTED and
                                // fires OnState.
                                State = PRIDEREN_STATE.CONNECTED;
                                // The result is true only for a positive answer; ren and reo
                                // frames return false here even when they completed a request.
                                return PRIDEREN_PACKET_TYPE_REPLY_POS == hdr.Type;
                            } // if( (hdr.Type.Equals( PRIDEREN_PACKET_TYPE_REPLY_POS ) || ...
                            else
                            {
                                string param = string.Empty;
                                // Fragmented requests use the dictionary keyed by TxSession. A
                                // TxProperty other than 0 and 9 appends the body and returns
                                // without dispatching; 9 appends the last piece and dispatches the
                                // joined text. A 9 frame with no earlier fragments for that
                                // session leaves param empty, and an empty body is parsed.
                                if (hdr.TxProperty != 0)
                                {
                                    if (hdr.TxProperty != 9)
                                    {
                                        //分片消息
                                        if (m_packetSessionDic.ContainsKey(hdr.TxSession))
                                        {
                                            // Example: "ab" then "cd" on session 3 are stored as
                                            // "abcd", and a following TxProperty 9 frame with "ef"
                                            // dispatches "abcdef".
                                            m_packetSessionDic[hdr.TxSession] += body;
                                        }
                                        else
                                        {
                                            m_packetSessionDic.TryAdd(hdr.TxSession, body);
                                        }
                                        return true;
                                    }
                                    else
                                    {
                                        //终止片消息
                                        if (m_packetSessionDic.ContainsKey(hdr.TxSession))
                                        {
                                            m_packetSessionDic[hdr.TxSession] += body;
                                            param = m_packetSessionDic[hdr.TxSession];
                                            string tempparam = string.Empty;
                                            m_packetSessionDic.TryRemove(hdr.TxSession, out tempparam);
                                        }

                                    }
                                }
                                else
                                {
                                    param = body;
                                }

                                // parse packet content - for a call or the identification
                                m_parser.Parse(param, hdr, null);
                                string replyType;
                                switch (hdr.Type)
                                {
                                    case PRIDEREN_PACKET_TYPE_IDENTIFY:
                                    case PRIDEREN_PACKET_TYPE_CONNECT:
                                    case PRIDEREN_PACKET_TYPE_CALL:
                                    case PRIDEREN_PACKET_TYPE_FUNCTION:
                                    case PRIDEREN_PACKET_TYPE_PROCESS:
                                    case PRIDEREN_PACKET_TYPE_EVENT:
                                    case PRIDEREN_PACKET_TYPE_HELP:
                                    case PRIDEREN_PACKET_TYPE_DISCONNECT:
                                    case PRIDEREN_PACKET_TYPE_SET:
                                    case PRIDEREN_PACKET_TYPE_GET:
                                    case PRIDEREN_PACKET_TYPE_MESSAGE:
                                    case PRIDEREN_PACKET_TYPE_DATA:
                                        if (PRIDEREN_PACKET_TYPE_IDENTIFY == hdr.Type || PRIDEREN_PACKET_TYPE_CONNECT == hdr.Type)
                                        {
                                            // The peer's identification is built from the body's
                                            // elements. A missing or non-numeric svr element
                                            // becomes 0.
                                            PRIDERENIdentification idy = new PRIDERENIdentification(m_parser.Body.GetElementValue("typ", null), m_parser.Body.GetElementValue("nam", null), m_parser.Body.GetElementValue("inf", null), m_parser.Body.GetElementValue("vpr", null), m_parser.Body.GetElementValue("vap", null), m_parser.Body.GetElementValue("ver", null), int.TryParse(m_parser.Body.GetElementValue("svr", null), out var svr) ? svr : 0,"");

                                            // check the reply from the callback
                                            if (PRIDEREN_PACKET_TYPE_IDENTIFY == hdr.Type)
                                            {
                                                // OnIdentify decides between rep and ren, and the
                                                // answer carries the fields of idy together with the
                                                // state and info strings that the callback returned.
                                                replyType = m_iPRIDEREN.OnIdentify(this, hdr, idy, out state, out stateInfo)
                                                    ? PRIDEREN_PACKET_TYPE_REPLY_POS
                                                    : PRIDEREN_PACKET_TYPE_REPLY_NEG;
                                                return SendReply(replyType, hdr, null, new PRIDERENParamList("typ", idy.Type, "nam", idy.Name, "inf", idy.Info, "vpr", idy.VPR, "vap", idy.VAP, "ver", idy.VER), null, state, stateInfo);
                                            }
                                            else
                                            {
                                                // For a connect request, the callback's own state
                                                // and info outputs are not sent: the answer carries
                                                // the fixed "0" or "-1" texts. State follows the
                                                // callback's verdict.
                                                if (m_iPRIDEREN.OnConnect(this, hdr, idy, out state, out stateInfo))
                                                {
                                                    SendReply(PRIDEREN_PACKET_TYPE_REPLY_POS, hdr, null, new PRIDERENParamList("typ", idy.Type, "nam", idy.Name, "inf", idy.Info, "vpr", idy.VPR, "vap", idy.VAP, "ver", idy.VER), null, "0", "Properly connected");
                                                    State = PRIDEREN_STATE.CONNECTED;
                                                }
                                                else
                                                {
                                                    SendReply(PRIDEREN_PACKET_TYPE_REPLY_NEG, hdr, null, new PRIDERENParamList("typ", idy.Type, "nam", idy.Name, "inf", idy.Info, "vpr", idy.VPR, "vap", idy.VAP, "ver", idy.VER), null, "-1", "Error while connecting");
                                                    State = PRIDEREN_STATE.DISCONNECTED;
                                                }

                                                return true;
                                            }
                                        }
                                        else if (PRIDEREN_PACKET_TYPE_HELP == hdr.Type)
                                        {
                                            replyType = m_iPRIDEREN.OnHelp(this, hdr, out var help, out state, out stateInfo)
                                                ? PRIDEREN_PACKET_TYPE_REPLY_POS
                                                : PRIDEREN_PACKET_TYPE_REPLY_NEG;
                                            return SendReply(replyType, hdr, null, new PRIDERENParamList("txt", help), null, state, stateInfo);
                                        }
                                        else if (PRIDEREN_PACKET_TYPE_DISCONNECT == hdr.Type)
                                        {
                                            // A disconnect request is not answered. The State
                                            // setter clears the queue and the pending replies.
                                            State = PRIDEREN_STATE.DISCONNECTED;
                                            return true;
                                        }
                                        else if (PRIDEREN_PACKET_TYPE_CALL == hdr.Type || PRIDEREN_PACKET_TYPE_FUNCTION == hdr.Type
                                                 || PRIDEREN_PACKET_TYPE_PROCESS == hdr.Type
                                                 || PRIDEREN_PACKET_TYPE_EVENT == hdr.Type || PRIDEREN_PACKET_TYPE_SET == hdr.Type
                                                 || PRIDEREN_PACKET_TYPE_GET == hdr.Type)
                                        {
                                            // A JSON body carries the call name as parameter nam;
                                            // the other body types carry it as attribute nam.
                                            if (BodyType == BODY_TYPE.JSON)
                                                event_name = m_parser.Body.GetParameterValue("nam");
                                            else
                                            {
                                                event_name = m_parser.Body.GetAttributeValue("nam");
                                            }
                                            // cal, evt and set requests get no answer: the
                                            // callback's result is returned directly. fnc, pro and
                                            // get requests are answered with rep or ren, with the
                                            // name as attribute and the callback's output list as
                                            // parameters.
                                            switch (hdr.Type)
                                            {
                                                case PRIDEREN_PACKET_TYPE_CALL: // call at client

                                                    return m_iPRIDEREN.OnCall(this, hdr, event_name,
                                                        m_parser.Body.Parameters);
                                                case PRIDEREN_PACKET_TYPE_FUNCTION: // function at client
                                                    if (m_iPRIDEREN.OnFunction(this, hdr, event_name,
                                                        m_parser.Body.Parameters, out pl, out state, out stateInfo))
                                                        replyType = PRIDEREN_PACKET_TYPE_REPLY_POS;
                                                    else
                                                        replyType = PRIDEREN_PACKET_TYPE_REPLY_NEG;

                                                    return SendReply(replyType, hdr,
                                                        new PRIDERENParamList("nam", event_name), null, pl,
                                                        state, stateInfo);

                                                case PRIDEREN_PACKET_TYPE_PROCESS: // process at client
                                                    if (m_iPRIDEREN.OnProcess(this, hdr, event_name,
                                                        m_parser.Body.Parameters, out pl, out state, out stateInfo))
                                                        replyType = PRIDEREN_PACKET_TYPE_REPLY_POS;
                                                    else
                                                        replyType = PRIDEREN_PACKET_TYPE_REPLY_NEG;

                                                    return SendReply(replyType, hdr,
                                                        new PRIDERENParamList("nam", event_name), null, pl,
                                                        state, stateInfo);

                                                case PRIDEREN_PACKET_TYPE_EVENT: // event at client
                                                    return m_iPRIDEREN.OnEvent(this, hdr, event_name,
                                                        m_parser.Body.Parameters);

                                                case PRIDEREN_PACKET_TYPE_SET: // parameter setting at client
                                                    return m_iPRIDEREN.OnSet(this, hdr, event_name,
                                                        m_parser.Body.Parameters);

                                                case PRIDEREN_PACKET_TYPE_GET: // parameter reading at client
                                                    if (m_iPRIDEREN.OnGet(this, hdr, event_name,
                                                        m_parser.Body.Parameters, out pl, out state, out stateInfo))
                                                        replyType = PRIDEREN_PACKET_TYPE_REPLY_POS;
                                                    else
                                                        replyType = PRIDEREN_PACKET_TYPE_REPLY_NEG;

                                                    return SendReply(replyType, hdr,
                                                        new PRIDERENParamList("nam", event_name), null, pl,
                                                        state, stateInfo);
                                                default:
                                                    // should never happen
                                                    return false;
                                            }
                                        }
                                        else if (PRIDEREN_PACKET_TYPE_MESSAGE == hdr.Type)
                                        {
                                            // The message text is read from element txt, the same
                                            // place where SendMSG writes it.
                                            return m_iPRIDEREN.OnMessage(this, hdr,
                                                m_parser.Body.GetElementValue("txt"));
                                        }
                                        else if (PRIDEREN_PACKET_TYPE_DATA == hdr.Type)
                                        {
                                            // Data packets are not dispatched to any callback.
                                            return false;
                                        }

                                        break;
                                    // A live-check request is answered with a rep frame that
                                    // carries only state "0" and a fixed info text.
                                    case PRIDEREN_PACKET_TYPE_LIFECHECK: // liveCheck enquiry
                                        // update the state
                                        State = PRIDEREN_STATE.ALIVE;

                                        // send acknowledgement
                                        return SendReply(PRIDEREN_PACKET_TYPE_REPLY_POS, hdr, "0", "I'm still alive ...");
                                }
                            } // if ( (hdr.Type.Equals...
                        }
                        break;
                    // Protocol 3 decodes the protocol 2 header layout, but routes by the JSON nam
                    // parameter instead of the packet type. Any frame, whatever its type, may
                    // complete a pending request.
                    case 3:
                        {
                            if (packet.Length < 6) return false;

                            //get the packetid of teh current packet
                            int.TryParse(packet.Substring(0, 2), out i);
                            int pStart = 5;

                            // This uses the same colon search as in the other protocols: the
                            // search starts at index 5 and the index is then moved past the colon.
                            pStart = 5 + packet.Substring(5).IndexOf(':');
                            if (pStart > 0)
                            {
                                pStart++;
                                body = packet.Substring(pStart);
                            }
                            else
                            {
                                pStart = packet.Length;
                            }


                            // The fields and positions here are identical to protocol 2.
                            if (pStart > 12)
                            {
                                int.TryParse(packet.Substring(6, 4), out ptmp);
                                hdr.ID = ptmp;
                                int.TryParse(packet.Substring(10, 2), out ptmp);
                                hdr.BodyType = (BODY_TYPE)ptmp;
                                int.TryParse(packet.Substring(12, 1), out ptmp);
                                hdr.QOS = ptmp;
                                hdr.TxType = packet.Substring(13, 1);
                                int.TryParse(packet.Substring(14, 5), out ptmp);
                                hdr.TxId = ptmp;
                                hdr.RxType = packet.Substring(19, 1);
                                int.TryParse(packet.Substring(20, 5), out ptmp);
                                hdr.RxId = ptmp;
                                int.TryParse(packet.Substring(25, 1), out ptmp);
                                hdr.TxProperty = ptmp;
                                int.TryParse(packet.Substring(26, 1), out ptmp);
                                hdr.TxSession = ptmp;
                            }
                            else if (pStart > 10)
                            {
                                int.TryParse(packet.Substring(6, 4), out ptmp);
                                hdr.ID = ptmp;
                                int.TryParse(packet.Substring(10, 2), out ptmp);
                                hdr.BodyType = (BODY_TYPE)ptmp;
                            }
                            else if (pStart > 6)
                            {
                                int.TryParse(packet.Substring(6, 4), out ptmp);
                                hdr.ID = ptmp; //get the packetid

                            }

                            string param = string.Empty;

                            // Fragments use the same session dictionary and rules as the protocol
                            // 1/2 request path.
                            if (hdr.TxProperty != 0)
                            {
                                if (hdr.TxProperty != 9)
                                {
                                    //分片消息
                                    if (m_packetSessionDic.ContainsKey(hdr.TxSession))
                                    {
                                        m_packetSessionDic[hdr.TxSession] += body;
                                    }
                                    else
                                    {
                                        m_packetSessionDic.TryAdd(hdr.TxSession, body);
                                    }
                                    return true;
                                }
                                else
                                {
                                    //终止片消息
                                    if (m_packetSessionDic.ContainsKey(hdr.TxSession))
                                    {
                                        m_packetSessionDic[hdr.TxSession] += body;
                                        param = m_packetSessionDic[hdr.TxSession];

                                        string tempparam = string.Empty;
                                        m_packetSessionDic.TryRemove(hdr.TxSession, out tempparam);
                                    }

                                }
                            }
                            else
                            {
                                param = body;
                            }

                            m_parser.Parse(param, hdr, null);


                            // Only a JSON body provides the name at this point; for other body
                            // types event_name stays "???" here, so only the ID-based match below
                            // can apply.
                            if (BodyType == BODY_TYPE.JSON)
                                event_name = m_parser.Body.GetParameterValue("nam");

                            Reply reply = null;
                            // The lookup matches by name first. lfcok completes the outstanding
                            // live check, rmar the request whose PacketType is rmgar, and constat
                            // the outstanding connect.
                            lock (m_replyList)
                            {
                                if (event_name == "lfcok")
                                {
                                    foreach (Reply re in m_replyList)
                                    {
                                        if (re.PacketType == PRIDEREN_PACKET_TYPE_LIFECHECK)
                                        {
                                            reply = re;
                                            break;
                                        }
                                    }
                                }
                                else if (event_name == "rmar")
                                {
                                    foreach (Reply re in m_replyList)
                                    {
                                        if (re.PacketType == "rmgar")
                                        {
                                            reply = re;
                                            break;
                                        }
                                    }
                                }
                                else if (event_name == "constat")
                                {
                                    foreach (Reply re in m_replyList)
                                    {
                                        if (re.PacketType == PRIDEREN_PACKET_TYPE_CONNECT)
                                        {
                                            reply = re;
                                            break;
                                        }
                                    }
                                }

                                // The fallback matches by ID. The name must also agree unless
                                // either side has none, and live checks are excluded. Example:
                                // SendFNC with ReplyNam "x" sent as ID 17 is completed only by a
                                // frame with ID 17 whose name is "x" or absent.
                                if (reply == null)
                                {
                                    foreach (Reply re in m_replyList)
                                    {
                                        if (re.ID == hdr.ID && (re.ReplyNam == null || event_name == null || re.ReplyNam == event_name) && re.PacketType != PRIDEREN_PACKET_TYPE_LIFECHECK)
                                        {
                                            reply = re;
                                            break;
                                        }
                                    }
                                }

                                if (reply != null)
                                {
                                    reply.ReplyType = hdr.Type;
                                    reply.State = m_parser.Body.GetAttributeValue("sta");
                                    reply.Info = m_parser.Body.GetAttributeValue("inf");

                                    // For constat, the parameter ok decides between rep and ren. A
                                    // missing parameter gives "False" and so ren; text other than
                                    // true or false makes bool.Parse throw, and the outer catch
                                    // reports it.
                                    if (event_name == "constat")
                                    {
                                        var ok = bool.Parse(m_parser.Body.GetParameterValue("ok", false.ToString()));
                                        reply.ReplyType = ok
                                            ? PRIDEREN_PACKET_TYPE_REPLY_POS
                                            : PRIDEREN_PACKET_TYPE_REPLY_NEG;
                                    }

                                    reply.Body = m_parser.Body;
                                    reply.Event.Set();
                                    lock (m_replyList)
                                    {
                                        m_replyList.Remove(reply);
                                    }
                                }
                            }

                            // The frame is routed even after it completed a request. rdis
                            // disconnects and lfcok marks the link ALIVE. idy frames are ignored,
                            // and every other name, including answers, goes to OnEvent.
                            switch (event_name)
                            {
                                case PRIDEREN_PACKET_TYPE_IDENTIFY:
                                    break;
                                case "rdis":
                                    {
                                        State = PRIDEREN_STATE.DISCONNECTED;
                                        return true;
                                    }
                                case "lfcok": //websocket 的保活请求是用数据进行请求并返回的，不想为此做改动（因为之前有返回RID，规范不统一的问题）
                                    {
                                        State = PRIDEREN_STATE.ALIVE;
                                        return true;
                                    }
                                default:
                                    {
                                        // The name is read again so that non-JSON bodies replace
                                        // the "???" placeholder with attribute nam.
                                        if (BodyType == BODY_TYPE.JSON)
                                            event_name = m_parser.Body.GetParameterValue("nam");
                                        else
                                        {
                                            event_name = m_parser.Body.GetAttributeValue("nam");
                                        }
                                        return m_iPRIDEREN.OnEvent(this, hdr, event_name,
                                            m_parser.Body.Parameters);
                                    }
                            }
                        }
                        break;
                } // switch(m_protocolID)
            }
            catch (Exception exc)
            {
                // Any exception in decoding, parsing or a callback is reported here, and the
                // frame's result becomes false.
                Error(exc);
            }

            return false;
        } // HandlePacket( packet )

        /// <summary>
        /// Drains the queue until it is empty or until Stop clears m_b_run, and skips null entries.
        /// ThreadQueue calls it, or ReceiveData does in synchronous mode; either way, the callbacks
        /// run on that thread.
        /// </summary>
        private void LoopOverQueue()
        {
            try
            {
                while (m_packetQueue.Count > 0)
                {
                    if (!m_b_run) return;
                    var packet = (string) m_packetQueue.Dequeue();
                    if (packet != null) HandlePacket(packet);
                }
            }
            catch (Exception exc)
            {
                Error(exc);
            }
        } // LoopOverQueue

        /// <summary>
        ///   Start a receive thread if received data are not handled synchronously.
        /// </summary>
        private void ThreadQueue()
        {
            // The one-second timeout lets the loop notice m_b_run going false even when no packet
            // arrives.
            try
            {
                while (m_b_run)
                {
                    // The event is reset before draining, so a packet enqueued during the drain
                    // sets it again and is not missed.
                    if (m_eventPacket.WaitOne(1000, true))
                    {
                        m_eventPacket.Reset();
                        LoopOverQueue();
                    }
                }
            }
            catch (Exception exc)
            {
                Error(exc);
            }
        } // ThreadQueue()

        /// <summary>
        /// Every failure ends up in ITCCP.OnError; while no interface is set, errors are dropped
        /// silently.
        /// </summary>
        private void Error(Exception exc)
        {
            if (m_iPRIDEREN != null) m_iPRIDEREN.OnError(this, exc);
        } // Error( exception )

        private void Error(string error)
        {
            if (m_iPRIDEREN != null) m_iPRIDEREN.OnError(this, error);
        } // Error( error )

        /// <summary>
        ///   This method receives the network data and triggers the handling operations.
        /// </summary>
        public void ReceiveData(string data)
        {
            // Splits arbitrary chunks into frames. Example: a chunk holding STX "01:hlp0005021:"
            // ETX STX "01:ms" queues the first frame and keeps "01:ms" in m_packet. A following
            // chunk "g0006021:x" ETX then completes the second frame as "01:msg0006021:x".
            int i, j;

            try
            {
                // Any received data counts as proof of life and resets the count of missed live
                // checks.
                m_liveChecks = 0;

                // With a partial frame pending, i becomes 0 after the increment below, so the
                // chunk is read from its start as a continuation.
                if (m_packet != null) i = -1;
                else
                {
                    i = data.IndexOf(STX);
                    // Without a pending partial frame, a chunk that has no STX is discarded.
                    if (i < 0) return;
                }

                i++;

                j = 0;
                while (i >= 0)
                {
                    // The ETX search starts at the first character after the STX. When no ETX is
                    // found, the rest of the chunk is kept as a partial frame until the next call.
                    j = data.IndexOf(ETX, i);
                    if (j < 0)
                    {
                        m_packet += data.Substring(i);
                        return;
                    }
                    else
                    {
                        string packet = m_packet + data.Substring(i, j - i);

                        string packettype = packet.Substring(3, 3);
                        // lfo frames bypass the queue and complete the pending live check at once,
                        // even when the queue thread is busy or blocked.
                        if (packettype != "lfo")
                        {
                            m_packetQueue.Enqueue(packet);
                            m_eventPacket.Set();
                        }
                        else
                        {
                            ProcessLfcOk();
                        }
                    }

                    m_packet = null;

                    // The next STX is searched from the ETX position, so text between frames is
                    // ignored. When no STX is found, i is -1 and the loop ends.
                    i = data.IndexOf(STX, j);
                    if (i > 0) i++;
                }

                // Synchronous mode processes the frames on this thread before returning, so a
                // sender waiting on a Reply must not be the thread that calls ReceiveData.
                if (m_b_syncRec) LoopOverQueue();
            }
            catch (Exception exc)
            {
                Error(exc);
            }
        } // ReceiveData(data)

        /// <summary>
        /// Completes the first pending live-check request without parsing anything: the Reply keeps
        /// its existing ReplyType, State and Body. The waiting sender's switch on ReplyType then
        /// decides the result. The Reply is removed before its event is set, so the sender's own
        /// removal finds nothing.
        /// </summary>
        private void ProcessLfcOk()
        {
            Reply reply = null;

            // get the related quest for the reply
            lock (m_replyList)
            {
                foreach (Reply re in m_replyList)
                {
                    if (re.PacketType == PRIDEREN_PACKET_TYPE_LIFECHECK)
                    {
                        reply = re;
                        break;
                    }
                }
            }

            if (reply != null)
            {
                lock (m_replyList)
                {
                    m_replyList.Remove(reply);
                }

                reply.Event.Set();
            }
        }

        /// <summary>
        /// Sends our identification as elements and waits for the answer; on success the peer's
        /// identification is read from the elements of the reply body. On failure idy keeps
        /// all-null fields and state stays "-1".
        /// </summary>
        public bool SendIDY(out PRIDERENIdentification idy, out string state, out string stateInfo)
        {
            Reply reply = new Reply(0, PRIDEREN_PACKET_TYPE_REPLY_POS, PRIDEREN_PACKET_TYPE_IDENTIFY);
            state = "-1";
            stateInfo = null;

            idy = new PRIDERENIdentification(null, null, null, null, null, null, 0,"");
            try
            {
                if (
                    !SendEnquery(PRIDEREN_PACKET_TYPE_IDENTIFY, 0, null, new PRIDERENParamList("typ", m_identification.Type,
                        "nam", m_identification.Name, "inf", m_identification.Info, "vpr", m_identification.VPR, "vap",
                        m_identification.VAP, "ver", m_identification.VER), null, reply)) return false;

                idy.Type = reply.Body.GetElementValue("typ");
                idy.Name = reply.Body.GetElementValue("nam");
                idy.Info = reply.Body.GetElementValue("inf");
                idy.VPR = reply.Body.GetElementValue("vpr");
                idy.VAP = reply.Body.GetElementValue("vap");
                idy.VER = reply.Body.GetElementValue("ver");
                state = reply.State;
                stateInfo = reply.Info;
                return true;
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        }

        /// <summary>
        /// Sends a bare help request and waits. On success the help text is taken from element txt;
        /// on failure the default error text and state "-1" remain.
        /// </summary>
        public bool SendHLP(out string help, out string state, out string stateInfo)
        {
            Reply reply = new Reply(0, PRIDEREN_PACKET_TYPE_REPLY_POS, PRIDEREN_PACKET_TYPE_HELP);
            state = "-1";
            stateInfo = null;
            help = "Error while retrieving help";
            try
            {
                if (!SendEnquery(PRIDEREN_PACKET_TYPE_HELP, 0, reply)) return false;
                help = reply.Body.GetElementValue("txt");
                state = reply.State;
                stateInfo = reply.Info;
                return true;
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendHLP( out _help, out _state, out _stateInfo )

        /// <summary>
        ///   Connect to the PRIDEREN partner.
        /// </summary>
        /// <returns>
        ///   True if PRIDEREN could be connected successfully.
        /// </returns>
        public bool ConnectPRIDEREN()
        {
            // A second call while the connect thread still runs returns true without starting
            // another thread. Otherwise the live-check event is reset, so an earlier Set from Stop
            // or Disconnect does not cut the new thread's waits short.
            try
            {
                if (m_threadConnect != null && m_threadConnect.IsAlive)
                    return true;

                m_b_reConnect = true;
                m_eventLiveCheck.Reset();
                m_threadConnect = new Thread(ThreadConnect);
                m_threadConnect.Start();

                // Packet numbering restarts at 1 for the new connection.
                m_sendID = 1;
                return true;
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // Connect()

        /// <summary>
        ///   Stop the connecting thread.
        /// </summary>
        public bool Disconnect(bool needRdisEvent = true)
        {
            // Protocol 3 sends a JSON disconnect request named rdis and waits for an answer, but
            // only when needRdisEvent is true. Other protocols send a bare dis packet without
            // waiting. The send result is ignored, so local teardown goes ahead even when the peer
            // is unreachable.
            try
            {
                if (ProtocolID == 0x0003)
                {
                    if (needRdisEvent)
                    {
                        var pl = new PRIDERENParamList("nam", "rdis");
                        Reply reply_dis = new Reply(0, PRIDEREN_PACKET_TYPE_REPLY_POS, PRIDEREN_PACKET_TYPE_DISCONNECT);
                        SendEnquery(PRIDEREN_PACKET_TYPE_DISCONNECT, 0, null, pl, null, reply_dis);
                    }
                }
                else
                {
                    SendEnquery(PRIDEREN_PACKET_TYPE_DISCONNECT, 0, null);
                }
                // m_b_reConnect is cleared before the event is set, so ThreadConnect leaves its
                // loop as soon as its current wait ends. The thread gets 3 s to finish before it
                // is aborted.
                m_b_reConnect = false;
                State = PRIDEREN_STATE.DISCONNECTED;
                m_eventLiveCheck.Set(); // hear a waiting event

                // check if the thread worked exit
                if (m_threadConnect != null)
                    if (!m_threadConnect.Join(3000))
                        if (m_threadConnect.IsAlive)
                            m_threadConnect.Abort();

                // The queue is cleared here as well, since the State assignment above clears it
                // only on a real change of state.
                if (m_packetQueue != null) m_packetQueue.Clear();

                return true;
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // Disconnect()

        /// <summary>
        ///   Thread for the connecting to the PRIDEREN partner.
        ///   
        ///   While not connected this thread sends connect packets every few seconds;
        ///   once connected it sends live checks every LiveCheckInterval and sets the
        ///   state to disconnected if too many live checks remain unanswered.
        /// </summary>
        private void ThreadConnect()
        {
            try
            {
                // One Reply object serves every connect and live-check request. Its PacketType is
                // switched before each send, so the protocol 3 name lookup and ProcessLfcOk can
                // find the live check.
                Reply reply = new Reply(0, PRIDEREN_PACKET_TYPE_REPLY_POS, PRIDEREN_PACKET_TYPE_CONNECT);

                while (m_b_reConnect)
                {
                    if (!IsConnected)
                    {
                        State = PRIDEREN_STATE.TRYING2CONNECT;
                        // connection is not alive: connect ...
                        reply.PacketType = PRIDEREN_PACKET_TYPE_CONNECT;
                        PRIDERENParamList pl;
                        // Protocol 3 connects with a JSON request named rcon that carries our SVR
                        // as rid.
                        if (ProtocolID == 0x0003)
                        {
                            pl = new PRIDERENParamList("nam", "rcon", "rid", m_identification.SVR
                            , "inf", "CoCon"
                            );
                        }
                        else
                        {
                            // JSON bodies send the SVR value and the time value in place of vpr
                            // and vap.
                            if (BodyType == BODY_TYPE.JSON)
                                pl = new PRIDERENParamList("typ", m_identification.Type, "nam", m_identification.Name,
                                "ver", m_identification.VER,
                                "inf", m_identification.Info, "svr", m_identification.SVR, "tim", m_identification.TheDateTime
                                );
                            else
                                pl = new PRIDERENParamList("typ", m_identification.Type, "nam", m_identification.Name,
                                "inf", m_identification.Info, "vpr", m_identification.VPR, "vap", m_identification.VAP,
                                "ver", m_identification.VER);
                        }


                        // _cuVersion is only updated when the reply has a version parameter. It is
                        // stored before State changes, so the OnState call for CONNECTED already
                        // carries it.
                        if (SendEnquery(PRIDEREN_PACKET_TYPE_CONNECT, 0, null, pl, null, reply))
                        {
                            _cuVersion = reply.Body.Parameters["version"]!=null?reply.Body.Parameters["version"].val.ToString():null;
                            State = PRIDEREN_STATE.CONNECTED;
                        }

                        // The miss count restarts with each attempt. The next attempt follows
                        // after 3 s, or at once when the event is set.
                        m_liveChecks = 0;
                        m_eventLiveCheck.WaitOne(3000); // try reconnecting every few seconds (3)
                    }
                    else
                    {
                        // connection is presumable alive: check it
                        reply.PacketType = PRIDEREN_PACKET_TYPE_LIFECHECK;
                        // Protocol 3 sends the live check as a JSON request named lfc; the other
                        // protocols send a bare lfc packet.
                        if (ProtocolID == 0x0003)
                        {
                            PRIDERENParamList pl = new PRIDERENParamList("nam", PRIDEREN_PACKET_TYPE_LIFECHECK);
                            if (SendEnquery(PRIDEREN_PACKET_TYPE_LIFECHECK, 0, null, pl, null, reply))
                            {
                                State = PRIDEREN_STATE.ALIVE;
                                m_eventLiveCheck.WaitOne(LiveCheckInterval * 1000);
                            }
                            else
                                m_liveChecks++;
                        }
                        else
                        {
                            // A success waits LiveCheckInterval before the next check, while a
                            // failure retries as soon as the reply wait has timed out. With the
                            // defaults (interval 5, ReplyInterval 1, count 5), a silent peer is
                            // declared DISCONNECTED about 5 s after its first missed check.
                            if (SendEnquery(PRIDEREN_PACKET_TYPE_LIFECHECK, 0, reply))
                            {
                                State = PRIDEREN_STATE.ALIVE;
                                m_eventLiveCheck.WaitOne(LiveCheckInterval * 1000);
                            }
                            else
                                m_liveChecks++;
                        }

                        // if the maximum number of live checks has been exceeded
                        // update the state to trying to reconnect
                        if (m_liveChecks >= LiveCheckCount) State = PRIDEREN_STATE.DISCONNECTED;
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception is reported only while reconnecting is still wanted; one raised
                // during an intentional shutdown, such as the abort, stays silent.
                if (m_b_reConnect) Error(exc); // else do nothing
            }

            // The thread always ends in DISCONNECTED. When that is a change, the setter clears the
            // queue and the pending replies and notifies OnState.
            State = PRIDEREN_STATE.DISCONNECTED;
        } // ThreadConnect()

        /// <summary>
        /// Fire-and-forget request: the name goes as attribute nam and nothing waits for an answer,
        /// so true only means that OnSendData accepted the frame.
        /// </summary>
        public bool SendCAL(string name, int qos, PRIDERENParamList paramList)
        {
            try
            {
                return SendEnquery(PRIDEREN_PACKET_TYPE_CALL, qos, new PRIDERENParamList("nam", name), null, paramList, null);
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendCAL( name, qos, paramList )
        /// <summary>
        /// HandlePacket reads the sender and receiver types as one character each, at positions 13
        /// and 19, so longer values shift every field that follows.
        /// </summary>
        public bool SendCAL(string name, int qos, string txType, string rxType, int txId, int rxId, PRIDERENParamList paramList)
        {
            try
            {
                return SendEnquery(PRIDEREN_PACKET_TYPE_CALL, qos, txType, rxType, txId, rxId, new PRIDERENParamList("nam", name), null, paramList, null);
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendCAL( name, qos, paramList )

        /// <summary>
        /// ReplyNam is used only by the protocol 3 ID match, where it restricts which named answer
        /// may complete this request.
        /// </summary>
        public bool SendFNC(string name, int qos, PRIDERENParamList paramListIn, out PRIDERENParamList paramListOut, out string state, out string stateInfo, string ReplyNam = null)
        {
            Reply reply = new Reply(0, PRIDEREN_PACKET_TYPE_REPLY_POS, PRIDEREN_PACKET_TYPE_FUNCTION);
            reply.ReplyNam = ReplyNam;
            state = "-1";
            stateInfo = null;
            paramListOut = null;

            try
            {
                if (!SendEnquery(PRIDEREN_PACKET_TYPE_FUNCTION, qos, new PRIDERENParamList("nam", name), null, paramListIn, reply)) return false;

                state = reply.State;
                stateInfo = reply.Info;
                // The caller receives the answer's parameter list directly, not a copy taken here.
                paramListOut = reply.Body.Parameters;
                return true;
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendFNC( name, paramListIn, out paramListOut )
        /// <summary>
        /// Routed function request sent without a Reply, so no answer is waited for and no output
        /// list comes back.
        /// </summary>
        public bool SendFNC(string name, int qos, string txType, string rxType, int txId, int rxId, PRIDERENParamList paramList)
        {
            try
            {
                return SendEnquery(PRIDEREN_PACKET_TYPE_FUNCTION, qos, txType, rxType, txId, rxId, new PRIDERENParamList("nam", name), null, paramList, null);
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendFNC( name, qos, paramList )
        /// <summary>
        /// Works like SendFNC with the pro type, except that there is no ReplyNam, so a protocol 3
        /// answer with the right ID completes it whatever its name.
        /// </summary>
        public bool SendPRO(string name, int qos, PRIDERENParamList paramListIn, out PRIDERENParamList paramListOut, out string state, out string stateInfo)
        {
            Reply reply = new Reply(0, PRIDEREN_PACKET_TYPE_REPLY_POS, PRIDEREN_PACKET_TYPE_PROCESS);
            state = "-1";
            stateInfo = null;
            paramListOut = null;

            try
            {
                if (!SendEnquery(PRIDEREN_PACKET_TYPE_PROCESS, qos, new PRIDERENParamList("nam", name), null, paramListIn, reply))
                    return false;

                state = reply.State;
                stateInfo = reply.Info;
                paramListOut = reply.Body.Parameters;
                return true;
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendPRO( name, paramListIn, out paramListOut )

        /// <summary>
        /// Fire-and-forget process request; the properties go as parameters.
        /// </summary>
        public bool SendPRO(string name, int qos, PRIDERENParamList propertyList)
        {
            try
            {
                if (!SendEnquery(PRIDEREN_PACKET_TYPE_PROCESS, qos, new PRIDERENParamList("nam", name), null, propertyList, null)) return false;

                return true;
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendPRO( name, propertyList )

        /// <summary>
        /// Fire-and-forget set request. The peer's HandlePacket passes it to OnSet and sends no
        /// answer.
        /// </summary>
        public bool SendSET(string name, int qos, PRIDERENParamList propertyList)
        {
            try
            {
                if (!SendEnquery(PRIDEREN_PACKET_TYPE_SET, qos, new PRIDERENParamList("nam", name), null, propertyList, null)) return false;

                return true;
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendSET( name, propertyList )

        public bool SendSET(string name, int qos, string txType, string rxType, int txId, int rxId, PRIDERENParamList propertyList)
        {
            try
            {
                if (!SendEnquery(PRIDEREN_PACKET_TYPE_SET, qos, txType, rxType, txId, rxId, new PRIDERENParamList("nam", name), null, propertyList, null)) return false;

                return true;
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendSET( name, propertyList )

        /// <summary>
        /// Fire-and-forget event; on the receiving side it goes to OnEvent.
        /// </summary>
        public bool SendEVT(string name, int qos, PRIDERENParamList paramList)
        {
            try
            {
                return SendEnquery(PRIDEREN_PACKET_TYPE_EVENT, qos, new PRIDERENParamList("nam", name), null, paramList, null);
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendEVT( name )
        public bool SendEVT(string name, int qos, string txType, string rxType, int txId, int rxId, PRIDERENParamList paramList)
        {
            try
            {
                return SendEnquery(PRIDEREN_PACKET_TYPE_EVENT, qos, txType, rxType, txId, rxId, new PRIDERENParamList("nam", name), null, paramList, null);
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendEVT( name )
        /// <summary>
        /// The text goes as element txt, which is where HandlePacket reads it for OnMessage.
        /// </summary>
        public bool SendMSG(string message, int qos)
        {
            try
            {
                return SendEnquery(PRIDEREN_PACKET_TYPE_MESSAGE, qos, null, new PRIDERENParamList("txt", message), null, null);
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendMSG( message )

        /// <summary>
        /// Bare ack packet without a body lists and without waiting.
        /// </summary>
        public bool SendACK()
        {
            try
            {
                return SendEnquery(PRIDEREN_PACKET_TYPE_ACK, 0, null);
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendACK()

        /// <summary>
        /// Answer without any lists; only the state and info are sent.
        /// </summary>
        private bool SendReply(string replyType, PRIDERENPacketHeader hdr, string state, string stateInfo)
        {
            try
            {
                SendReply(replyType, hdr, null, null, null, state, stateInfo);
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        }

        /// <summary>
        /// The answer reuses the ID of the request (hdr.ID zero or more), so SendData writes the
        /// reply type as the packet type and nests the request type inside. The Reply object only
        /// carries the type, state and info.
        /// </summary>
        private bool SendReply(string replyType, PRIDERENPacketHeader hdr, PRIDERENParamList attributeList,
            PRIDERENParamList elementList, PRIDERENParamList paramList, string state, string stateInfo)
        {
            try
            {
                Reply reply = new Reply(hdr.ID, replyType, hdr.Type);
                reply.State = state;
                reply.Info = stateInfo;

                SendData(hdr, attributeList, elementList, paramList, reply);
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendReply( packetType, hdr, paramList )

        /// <summary>
        /// ID -1 marks a new request, for which SendData assigns the next packet number.
        /// </summary>
        private bool SendEnquery(string packetType, int qos, Reply reply)
        {
            try
            {
                return SendData(new PRIDERENPacketHeader(packetType, -1, BodyType, qos), null, null, null, reply);
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        }

        private bool SendEnquery(string packetType, int qos, PRIDERENParamList attributeList, PRIDERENParamList elementList,
            PRIDERENParamList paramList, Reply reply)
        {
            try
            {
                if (SendData(new PRIDERENPacketHeader(packetType, -1, BodyType, qos), attributeList, elementList, paramList, reply))
                {
                    if (reply != null && PRIDEREN_PACKET_TYPE_REPLY_NEG == reply.ReplyType) return false;

                    return true;
                }
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendEnquery( packetType, paramList, out callReply )
        /// <summary>
        /// The fragment marker and the session start at 0, which means unfragmented; SendJson
        /// changes them when it splits a large body.
        /// </summary>
        private bool SendEnquery(string packetType, int qos, string txType, string rxType, int txId, int rxId, PRIDERENParamList attributeList, PRIDERENParamList elementList,
            PRIDERENParamList paramList, Reply reply)
        {
            try
            {
                if (SendData(new PRIDERENPacketHeader(packetType, -1, BodyType, qos, txType, rxType, txId, rxId, 0, 0), attributeList, elementList, paramList, reply))
                {
                    if (reply != null && PRIDEREN_PACKET_TYPE_REPLY_NEG == reply.ReplyType) return false;

                    return true;
                }
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendEnquery( packetType, paramList, out callReply )

        private string XmlAlikeEscape(string s)
        {
            try
            {
                return s;
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return null;
        } // XmlAlikeEscape( s )

        /// <summary>
        /// Joins name=value pairs with ';' and adds no separator after the last pair; for example
        /// (a,1),(b,2) gives "a=1;b=2". A null list gives an empty string. Values are written by
        /// string concatenation, without escaping.
        /// </summary>
        private string XmlAlikeSerializeParamList(PRIDERENParamList paramList)
        {
            try
            {
                if (paramList != null)
                {
                    var s = "";
                    var i = 0;
                    foreach (PRIDERENParam item in paramList)
                    {
                        s += item.nam + "=" + item.val;
                        i++;
                        if (i < paramList.Count) s += ";";
                    }

                    return s;
                }
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return "";
        } // XmlAlikeSerializeParamList( paramList )

        /// <summary>
        ///   Send a packet. This is the method all the others call or should be.
        /// </summary>
        private bool SendData(PRIDERENPacketHeader hdr, PRIDERENParamList attributeList, PRIDERENParamList elementList, PRIDERENParamList paramList, Reply reply)
        {
            // An ID of zero or more means this answers a received request, which needs the Reply
            // that carries the answer type, state and info.
            try
            {
                if (hdr.ID >= 0 && reply == null)
                {
                    return false; // reply is needed, but not given
                }

                if (m_iPRIDEREN != null)
                {
                    string packet;
                    int sendID;
                    switch (ProtocolID)
                    {
                        case 1: //prideren
                            {
                                // Protocol 1 takes its packet number under lock(this). An answer
                                // keeps the ID of the request instead.
                                lock (this)
                                {
                                    packet = STX.ToString();
                                    if (hdr.ID < 0)
                                    {
                                        sendID = m_sendID;
                                        m_sendID++;
                                        if (m_sendID >= 9999) m_sendID = 1;
                                    }
                                    else
                                        sendID = hdr.ID;
                                }

                                // An answer puts its reply type (rep, ren or reo) in the type
                                // field; a request uses its own type.
                                if (hdr.ID >= 0)
                                    packet += "01:" + reply.ReplyType;
                                else
                                    packet += "01:" + hdr.Type;

                                // Every body type starts with the four-digit ID, the two-digit
                                // body type and the one-digit QOS, then a colon. For example, ID
                                // 42 with QOS 1 gives "0042", the body type digits, "1" and then
                                // ":".
                                switch (BodyType)
                                {
                                    case BODY_TYPE.XML:
                                        packet += sendID.ToString("0000") // ID
                                                  + ((int)BodyType).ToString("00") // BodyType
                                                  + hdr.QOS.ToString("0") // QOS
                                                  + ":";

                                        using (var writer = new StringWriter())
                                        {
                                            var xmlWriterSettings = new XmlWriterSettings();
                                            // Fragment conformance lets a bare element be written
                                            // without an XML declaration or a single-root check.
                                            xmlWriterSettings.ConformanceLevel = ConformanceLevel.Fragment;
                                            using (var xmlWriter = XmlWriter.Create(writer, xmlWriterSettings))
                                            {
                                                // An answer is shaped as
                                                // <rep><sta>0</sta><inf>..</inf><fnc
                                                // nam="x">..</fnc></rep>, while a request is just
                                                // <fnc nam="x"><par nam="p">v</par></fnc>.
                                                // Attributes land on the inner packet-type element.
                                                if (hdr.ID >= 0)
                                                {
                                                    xmlWriter.WriteStartElement(reply.ReplyType);

                                                    // write the reply state and info
                                                    xmlWriter.WriteElementString("sta", reply.State);
                                                    xmlWriter.WriteElementString("inf", reply.Info);

                                                    xmlWriter.WriteStartElement(reply.PacketType);
                                                }
                                                else
                                                    xmlWriter.WriteStartElement(hdr.Type);

                                                // write the packet attributes
                                                if (attributeList != null)
                                                {
                                                    foreach (PRIDERENParam item in attributeList)
                                                    {
                                                        xmlWriter.WriteAttributeString(item.nam,
                                                            item.val.ToString());
                                                    }
                                                }

                                                // write the packet elements
                                                if (elementList != null)
                                                {
                                                    foreach (PRIDERENParam item in elementList)
                                                    {
                                                        xmlWriter.WriteElementString(item.nam, item.val.ToString());
                                                    }
                                                }

                                                // write the packet body
                                                if (paramList != null)
                                                {
                                                    foreach (PRIDERENParam item in paramList)
                                                    {
                                                        xmlWriter.WriteStartElement("par");
                                                        xmlWriter.WriteAttributeString("nam", item.nam);
                                                        // A null value is written as empty text.
                                                        xmlWriter.WriteValue((item.val != null) ? item.val : "");
                                                        xmlWriter.WriteEndElement();
                                                    }
                                                }


                                                xmlWriter.WriteEndElement();
                                                if (hdr.ID >= 0)
                                                    xmlWriter.WriteEndElement();

                                                // The writer is flushed before reading the
                                                // StringWriter, so all output is included.
                                                xmlWriter.Flush();
                                                packet += writer.ToString();

                                                xmlWriter.Close();
                                                writer.Close();
                                            }
                                        } // xmlWriter

                                        break;
                                    // The body consists of attributes, elements and parameters
                                    // separated by ':'. An answer puts sta and inf in front of the
                                    // attributes. Example: SendFNC("f") with parameter a=1 gives
                                    // "nam=f::a=1", and its answer could be
                                    // "sta=0;inf=ok;nam=f::x=2".
                                    case BODY_TYPE.XML_ALIKE:
                                        packet += sendID.ToString("0000") // ID
                                                  + ((int)BodyType).ToString("00") // BodyType
                                                  + hdr.QOS.ToString("0") // QOS
                                                  + ":";
                                        // answersite packets have a <reply> XML-Alike node with
                                        // attribute and element list specified
                                        if (hdr.ID >= 0)
                                        {
                                            // write the reply attributes
                                            packet += "sta=" + reply.State + ";inf=" + reply.Info; // attribute list

                                            if (attributeList != null && attributeList.Count > 0) packet += ";";
                                        }

                                        packet += XmlAlikeSerializeParamList(attributeList); // attribute list
                                        packet += ":";
                                        packet += XmlAlikeSerializeParamList(elementList); // element list
                                        packet += ":";
                                        packet += XmlAlikeSerializeParamList(paramList); // param list
                                        break;
                                    // In protocol 1 with JSON bodies, the header adds the routing
                                    // fields and "00", with the IDs written without zero padding.
                                    case BODY_TYPE.JSON:
                                        packet += sendID.ToString("0000") // ID
                                             + "02" // BodyType
                                             + hdr.QOS.ToString("0") // QOS
                                             + hdr.TxType + hdr.TxId.ToString() + hdr.RxType + hdr.RxId.ToString()
                                             + "00:"; // TY "Normal"

                                        JavaScriptSerializer json;

                                        // The JSON parser's serializer is reused when one exists;
                                        // otherwise a new one is set up with the same two
                                        // converters.
                                        if (m_parser is BodyParserJSON)
                                            json = ((BodyParserJSON)m_parser).serializer;
                                        else
                                        {
                                            json = new JavaScriptSerializer();
                                            var converters =
                                                new List<JavaScriptConverter>() { new PRIDERENParamListJSONConvertor(), new MessageJSONConvertor() };
                                            json.RegisterConverters(converters);
                                        }
                                        var body = new MessageJSON();

                                        if (hdr.ID >= 0)
                                        {
                                            body.rep = new Reply4JSON();
                                            // The reply state must be numeric text, since "0"
                                            // becomes 0; non-numeric text makes Convert.ToInt32
                                            // throw, and the outer catch reports it.
                                            body.rep.sta = Convert.ToInt32(reply.State);
                                            body.rep.inf = reply.Info;
                                        }

                                        body.type = hdr.Type;
                                        body.attributes = attributeList;
                                        body.elements = elementList;
                                        body.parameters = paramList;

                                        packet += json.Serialize(body);

                                        break;
                                }


                                packet += ETX.ToString();
                                // A frame is sent without waiting when it answers a request with
                                // an ID above 0, or when no Reply is given. In the waiting case,
                                // the Reply is registered under the new number before sending, so
                                // an answer that arrives right after OnSendData already finds it.
                                if (hdr.ID > 0 || reply == null)
                                {
                                    // send the data through the OnSend callback function
                                    if (OnSendData != null) return OnSendData(this, new OnSendDataEventArgs(packet));
                                }
                                else
                                {
                                    reply.ID = sendID;

                                    // wait until reply is received
                                    reply.Event.Reset();
                                    lock (m_replyList)
                                    {
                                        m_replyList.Add(reply);
                                    }

                                    if (OnSendData != null && OnSendData(this, new OnSendDataEventArgs(packet)))
                                    {
                                        // If the wait times out, or the Reply holds any other
                                        // type, the code falls through to the removal and returns
                                        // false.
                                        if (reply.Event.WaitOne(m_replyInterval * 1000, true))
                                        {
                                            switch (reply.ReplyType)
                                            {
                                                case PRIDEREN_PACKET_TYPE_REPLY_POS: // positive reply
                                                    return true;
                                                case PRIDEREN_PACKET_TYPE_REPLY_NEG: // negative reply
                                                    return false;
                                                case PRIDEREN_PACKET_TYPE_REPLY_ONG: // reply in progress
                                                    return true;
                                            }
                                        }
                                    } // if reply event occurred

                                    // The Reply is removed after a timeout or a failed send. When
                                    // the receive path has already removed it, this does nothing.
                                    lock (m_replyList)
                                    {
                                        m_replyList.Remove(reply);
                                    }

                                    return false;
                                } // if else
                            }
                            break;
                        // Protocols 2 and 3 build the same frame as protocol 1, except that the
                        // prefix carries the real ProtocolID and JSON bodies are handed to
                        // SendJson.
                        case 2: //prideren2.0
                        case 3: //websocket
                            {
                                lock (this)
                                {
                                    packet = STX.ToString();
                                    if (hdr.ID < 0)
                                    {
                                        // Protocols 2 and 3 take the packet number under both
                                        // lock(this) and m_sendID_lock; the second lock is the one
                                        // SendJson also uses.
                                        lock (m_sendID_lock)
                                        {
                                            sendID = m_sendID;
                                            m_sendID++;
                                            if (m_sendID >= 9999) m_sendID = 1;
                                        }
                                        
                                    }
                                    else
                                        sendID = hdr.ID;
                                }

                                // ProtocolID is padded to two digits, so 2 gives the prefix "02:".
                                if (hdr.ID >= 0)
                                    packet += ProtocolID.ToString("00") + ":" + reply.ReplyType;
                                else
                                    packet += ProtocolID.ToString("00") + ":" + hdr.Type;

                                switch (BodyType)
                                {
                                    case BODY_TYPE.XML:
                                        packet += sendID.ToString("0000") // ID
                                                  + ((int)BodyType).ToString("00") // BodyType
                                                  + hdr.QOS.ToString("0") // QOS
                                                  + ":";

                                        using (var writer = new StringWriter())
                                        {
                                            var xmlWriterSettings = new XmlWriterSettings();
                                            xmlWriterSettings.ConformanceLevel = ConformanceLevel.Fragment;
                                            using (var xmlWriter = XmlWriter.Create(writer, xmlWriterSettings))
                                            {
                                                if (hdr.ID >= 0)
                                                {
                                                    xmlWriter.WriteStartElement(reply.ReplyType);

                                                    // write the reply state and info
                                                    xmlWriter.WriteElementString("sta", reply.State);
                                                    xmlWriter.WriteElementString("inf", reply.Info);

                                                    xmlWriter.WriteStartElement(reply.PacketType);
                                                }
                                                else
                                                    xmlWriter.WriteStartElement(hdr.Type);

                                                // write the packet attributes
                                                if (attributeList != null)
                                                {
                                                    foreach (PRIDERENParam item in attributeList)
                                                    {
                                                        xmlWriter.WriteAttributeString(item.nam,
                                                            item.val.ToString());
                                                    }
                                                }

                                                // write the packet elements
                                                if (elementList != null)
                                                {
                                                    foreach (PRIDERENParam item in elementList)
                                                    {
                                                        xmlWriter.WriteElementString(item.nam, item.val.ToString());
                                                    }
                                                }

                                                // write the packet body
                                                if (paramList != null)
                                                {
                                                    foreach (PRIDERENParam item in paramList)
                                                    {
                                                        xmlWriter.WriteStartElement("par");
                                                        xmlWriter.WriteAttributeString("nam", item.nam);
                                                        xmlWriter.WriteValue((item.val != null) ? item.val : "");
                                                        xmlWriter.WriteEndElement();
                                                    }
                                                }


                                                xmlWriter.WriteEndElement();
                                                if (hdr.ID >= 0)
                                                    xmlWriter.WriteEndElement();

                                                xmlWriter.Flush();
                                                packet += writer.ToString();

                                                xmlWriter.Close();
                                                writer.Close();
                                            }
                                        } // xmlWriter

                                        break;
                                    case BODY_TYPE.XML_ALIKE:
                                        packet += sendID.ToString("0000") // ID
                                                  + ((int)BodyType).ToString("00") // BodyType
                                                  + hdr.QOS.ToString("0") // QOS
                                                  + ":";
                                        // answersite packets have a <reply> XML-Alike node with
                                        // attribute and element list specified
                                        if (hdr.ID >= 0)
                                        {
                                            // write the reply attributes
                                            packet += "sta=" + reply.State + ";inf=" + reply.Info; // attribute list

                                            if (attributeList != null && attributeList.Count > 0)
                                                packet += ";";
                                        }

                                        packet += XmlAlikeSerializeParamList(attributeList); // attribute list
                                        packet += ":";
                                        packet += XmlAlikeSerializeParamList(elementList); // element list
                                        packet += ":";
                                        packet += XmlAlikeSerializeParamList(paramList); // param list
                                        break;
                                    // JSON frames are built entirely by SendJson, which draws its
                                    // own packet number and handles both waiting and
                                    // fragmentation.
                                    case BODY_TYPE.JSON:

                                        JavaScriptSerializer json;

                                        if (m_parser is BodyParserJSON)
                                            json = ((BodyParserJSON)m_parser).serializer;
                                        else
                                        {
                                            json = new JavaScriptSerializer();
                                            var converters =
                                                new List<JavaScriptConverter>() { new PRIDERENParamListJSONConvertor(), new MessageJSONConvertor() };
                                            json.RegisterConverters(converters);
                                        }
                                        var body = new MessageJSON();

                                        if (hdr.ID >= 0)
                                        {
                                            body.rep = new Reply4JSON();
                                            body.rep.sta = Convert.ToInt32(reply.State);
                                            body.rep.inf = reply.Info;
                                        }

                                        body.type = hdr.Type;
                                        body.attributes = attributeList;
                                        body.elements = elementList;
                                        body.parameters = paramList;

                                        var str = json.Serialize(body);
                                        // m_iPRIDEREN was checked earlier in this method, so the
                                        // trace always receives the packet type and the JSON text
                                        // before sending.
                                        m_iPRIDEREN.OnTrace(this, body.type + ": " + str);

                                        return SendJson(hdr, str, reply, ProtocolID);
                                }

                                packet += ETX.ToString();
                                if (hdr.ID > 0 || reply == null)
                                {
                                    // send the data through the OnSend callback function
                                    if (OnSendData != null) return OnSendData(this, new OnSendDataEventArgs(packet));
                                }
                                else
                                {
                                    reply.ID = sendID;

                                    // wait until reply is received
                                    reply.Event.Reset();
                                    lock (m_replyList)
                                    {
                                        m_replyList.Add(reply);
                                    }

                                    if (OnSendData != null && OnSendData(this, new OnSendDataEventArgs(packet)))
                                    {
                                        if (reply.Event.WaitOne(m_replyInterval * 1000, true))
                                        {
                                            switch (reply.ReplyType)
                                            {
                                                case PRIDEREN_PACKET_TYPE_REPLY_POS: // positive reply
                                                    return true;
                                                case PRIDEREN_PACKET_TYPE_REPLY_NEG: // negative reply
                                                    return false;
                                                case PRIDEREN_PACKET_TYPE_REPLY_ONG: // reply in progress
                                                    return true;
                                            }
                                        }
                                    } // if reply event occurred

                                    lock (m_replyList)
                                    {
                                        m_replyList.Remove(reply);
                                    }

                                    return false;
                                } // if else
                            }
                            break;

                    } // switch( ProtocolID )
                } // if( m_iPRIDEREN != null )
            }
            catch (Exception exc)
            {
                Error(exc);
            }

            return false;
        } // SendData


        /// <summary>
        /// Builds a protocol 2/3 JSON frame with a fixed-width header, the SVR, a hex length and
        /// the body. A frame longer than 1383 characters is sent as a series of fragments instead.
        /// The whole build and send runs under sessionLock.
        /// </summary>
        public bool SendJson(PRIDERENPacketHeader hdr, string body, Reply reply,int protocolID = 2)
        {
            lock (sessionLock)
            {
                // int plus string concatenates, so protocol 2 gives "02" and protocol 3 gives
                // "03".
                string packet = 0 + protocolID.ToString();//PROTOCOL ID

                // The length counts UTF-8 bytes of the body, not characters; the body "{}" gives 2
                // bytes, so 39, written as "0027".
                var byteCount = new UTF8Encoding().GetByteCount(body);

                // Written as four uppercase hex digits. 37 equals the fixed characters around the
                // body when both types are one character: STX, the 34 header characters from "02"
                // through the length, the colon and ETX.
                string len = (byteCount + 37).ToString("X4"); //total byte length: body + 37[prideren parameters]   HEX

                int sendID;
                lock (m_sendID_lock)
                {
                    // The number is incremented before use, unlike in SendData, so the first JSON
                    // request after ConnectPRIDEREN carries ID 2.
                    m_sendID++;
                    if (m_sendID >= 9999) m_sendID = 1;
                    sendID = m_sendID;
                }
                

                // The field order matches the positions that HandlePacket reads for protocols 2
                // and 3, with TxId and RxId padded to five digits.
                packet = "\u0002" + packet + ":" + hdr.Type + sendID.ToString("0000")  // ID
                           + "02" //CODING "JSON"
                           + hdr.QOS.ToString("0") //QOS 0..4
                           + hdr.TxType + hdr.TxId.ToString("00000") + hdr.RxType + hdr.RxId.ToString("00000") //sender and receiver
                           + hdr.TxProperty.ToString("0") //TY 0..9 "Message fragment Transfer"
                           + hdr.TxSession.ToString("0") //session/channel id of all cache data
                           + (Identification != null ? Identification.SVR : 0).ToString("000")
                           + len
                           + ":"
                           + body
                           + "\u0003";


                int count = packet.Length;
                // Example: a 3000-character body is split into three pieces. Characters 0..1299
                // and 1300..2599 go with TxProperty 1 and no Reply, and 2600..2999 goes last with
                // TxProperty 9 and the caller's Reply. Each 1300-character piece makes a
                // 1337-character frame, so no piece is split again.
                if (count > 1383)   //mqtt 256MB(1383 - x = 268435103, x = 37 prideren length) 
                {
                    int pos = 0;
                    // All fragments of one message share this session digit. TxSession and
                    // TxProperty stay set on the caller's header after return.
                    session = (session + 1) % 9;
                    hdr.TxSession = session;
                    bool b = true;
                    while (pos < body.Length)
                    {
                        if (pos + 1300 < body.Length)
                        {
                            hdr.TxProperty = 1;
                            string s = body.Substring(pos, 1300);
                            // Intermediate fragments are sent without waiting, and their results
                            // are combined into b.
                            b &= SendJson(hdr, s, null, 2);

                        }
                        else
                        {
                            // Only the final fragment carries the Reply, so the answer to the
                            // whole message is awaited once; the non-short-circuit & still sends
                            // it even when an earlier fragment failed.
                            hdr.TxProperty = 9;
                            string s = body.Substring(pos);
                            return SendJson(hdr, s, reply, 2) & b;

                        }
                        pos += 1300;
                        Thread.Sleep(0);
                    }
                }
                else
                {
                    // An unfragmented frame follows the same send-or-wait rules as SendData: it is
                    // sent without waiting for an ID above 0 or a missing Reply.
                    if (hdr.ID > 0 || reply == null)
                    {
                        // send the data through the OnSend callback function
                        if (OnSendData != null) return OnSendData(this, new OnSendDataEventArgs(packet));
                    }
                    else
                    {
                        // The Reply takes the number actually written in the header, which is what
                        // HandlePacket matches the answer against.
                        reply.ID = sendID;

                        // wait until reply is received
                        reply.Event.Reset();
                        lock (m_replyList)
                        {
                            m_replyList.Add(reply);
                        }

                        if (OnSendData != null && OnSendData(this, new OnSendDataEventArgs(packet)))
                        {
                            if (reply.Event.WaitOne(m_replyInterval * 1000, true))
                            {
                                // For protocol 3, any signalled answer counts as success, whatever
                                // its reply type.
                                if (protocolID == 0x0003)//websocket 特殊处理
                                {
                                    return true;
                                }
                                else
                                {
                                    switch (reply.ReplyType)
                                    {
                                        case PRIDEREN_PACKET_TYPE_REPLY_POS: // positive reply
                                            return true;
                                        case PRIDEREN_PACKET_TYPE_REPLY_NEG: // negative reply
                                            return false;
                                        case PRIDEREN_PACKET_TYPE_REPLY_ONG: // reply in progress
                                            return true;
                                    }
                                }

                            }
                        } // if reply event occurred

                        // After a timeout or a failed send, the Reply is removed; when the receive
                        // path has already removed it, this does nothing.
                        lock (m_replyList)
                        {
                            m_replyList.Remove(reply);
                        }

                        return false;
                    } // if else
                }
            }

            return false;
        }
    } // class PRIDEREN
}
