/*
 * Carries one seat's microphone state together with the seat id, seat number and a time stamp.
 * IsRequestReply has no DataMember, so it is not part of the serialized contract.
 */
using System;
using SolnoRia;

namespace ServerShared.MicStateSharedNs
{
    using System.Runtime.Serialization;
    
    [DataContract]
    public class SeatMicStateDto
    {
		private Guid _seatId;
		private int _seatNumber;
		private MicrophoneState _micState;
		private DateTime _timeStamp;
		private bool _isRequestReply;
		
        [DataMember]
        public Guid SeatId { get { return _seatId; } set { _seatId = value; } }
        [DataMember]
        public Int32 SeatNumber { get { return _seatNumber; } set { _seatNumber = value; } }
        [DataMember]
		public MicrophoneState MicState { get { return _micState; } set { _micState = value; } }
		[DataMember]
        public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
        public bool IsRequestReply { get { return _isRequestReply; } set { _isRequestReply = value; } }

        /// <summary>
        /// A new seat state starts with the microphone Off and is stamped with the local current
        /// time.
        /// </summary>
        public SeatMicStateDto(int seatNumber, Guid seatId)
        {
            _seatNumber = seatNumber;
            _seatId = seatId;
            _micState = MicrophoneState.Off;
            TimeStamp = DateTime.Now;
        }

        /// <summary>
        /// Stores every value as given, including a time stamp supplied by the caller.
        /// </summary>
        public SeatMicStateDto(int seatNumber, Guid seatId, MicrophoneState micState, DateTime timeStamp)
        {
            _seatNumber = seatNumber;
            _seatId = seatId;
            _micState = micState;
            TimeStamp = timeStamp;
        }
    }
}
