/*
 * Exposes two read-only flags alongside Send and Clear; implementations decide what each one does.
 */
namespace SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints
{
    public interface ISendFingerprintData
    {
        bool CanSendIfDelegateChanged { get; }
        bool CanSendIfMeetingDelegateChanged { get; }
        void Send();
        void Clear();
    }
}
