/*
 * Declares the microphone events the system side raises to the processor: discussion mode changes,
 * button events, per-seat microphone state and unit updates, along with an IsMicOn query by
 * meeting user ID.
 */
using ServerShared.MicStateSharedNs;

namespace SolnoRia.Processor.SystemToProcessor
{
    /// <summary>
    /// System router to processor: EventsFromSystemRouter (020) implements it; EventsFromSystemPlugin (040) calls it.
    /// </summary>
    public interface IMicrophoneControlChanged
    {
        void DiscussionSettingsChanged(OperationMode mode);
        bool IsMicOn(int meetingUserId);
        void MicEventButtonEvent(int unitId, ButtonEvent buttonEvt, ButtonSource eventSource);
        void MicEventButtonEvent(int unitId, int bid, ButtonEvent buttonEvt, ButtonSource eventSource);
        void MicStateChanged(int seatId, AudioInputState state);
        void UnitUpdated(UnitDetail unitDetail);
    }
}
