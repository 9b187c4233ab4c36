/*
 * Reports an AudioInputState by seat number alone, without any MeetingUser attached.
 */
using ServerShared.MicStateSharedNs;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class SeatMicrophoneStateChanged
    {
        #region Properties

        public int SeatNumber { get; set; }
        public AudioInputState State { get; set; }

        #endregion Properties
    }
}
