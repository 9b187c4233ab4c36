/*
 * Caches vote button state per meeting delegate id, with Add, Vote for a button, and Find
 * returning a VoteButtonEvent.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.DelegateVotePanelControl.Cache
{
    public interface IMultipleSelectionCache
    {
        void Vote(int meetingDelegateId, int buttonNumber);


        VoteButtonEvent Find(int meetingDelegateId);


        void Add(int meetingDelegateId);
    }
}
