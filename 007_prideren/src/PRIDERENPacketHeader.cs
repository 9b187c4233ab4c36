/*
 * Carries the header values of a packet: type, ID, body type, QOS and the transmit/receive fields.
 * Both constructors set every property; the shorter one fills the Tx/Rx fields with fixed
 * defaults.
 */
using System;

namespace prideren
{
	// <summary>
	/// Summary description for PRIDERENPacketHeader.
	/// </summary>
	public class PRIDERENPacketHeader
	{
		/// <summary>
		/// Sets TxType to "O", RxType to "C" and all four Tx/Rx integers to 0, which gives the same
		/// result as calling the longer constructor with those arguments.
		/// </summary>
		public PRIDERENPacketHeader(String type, int id, BODY_TYPE bodyType, int qos)
		{
            Type = type;
            ID = id;
            BodyType = bodyType;
            QOS = qos;
            TxType = "O";
            RxType = "C";
            TxId = 0;
            RxId = 0;
            TxProperty = 0;
            TxSession = 0;
		}
		/// <summary>
		/// txProperty and txSession default to 0 when omitted; every property can still be changed
		/// after construction.
		/// </summary>
		public PRIDERENPacketHeader(String type, int id, BODY_TYPE bodyType, int qos, String txType, String rxType, int txId, int rxId, int txProperty=0, int txSession=0)
		{
            Type = type;
            ID = id;
            BodyType = bodyType;
            QOS = qos;
            TxType = txType;
            RxType = rxType;
            TxId = txId;
            RxId = rxId;
            TxProperty = txProperty;
            TxSession = txSession;
		}
        public String Type { get; set; }

        public int ID { get; set; }

        public BODY_TYPE BodyType { get; set; }

        public int QOS { get; set; }

        public String TxType { get; set; }

        public String RxType { get; set; }

        public int TxId { get; set; }

        public int RxId { get; set; }

        public int TxProperty { get; set; }

        public int TxSession { get; set; }
	}
}
