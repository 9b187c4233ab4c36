/*
 * Reports an AudioInputState for a seat number together with that seat's MeetingUser. All three
 * properties are settable and start at their defaults.
 */
using SolnoRia.DataAccess;
using ServerShared.MicStateSharedNs;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class DelegateMicrophoneStateChanged
    {
        #region Properties

        public MeetingUser MeetingUser { get; set; }
        public int SeatNumber { get; set; }
        public AudioInputState State { get; set; }

        #endregion Properties
    }
}
