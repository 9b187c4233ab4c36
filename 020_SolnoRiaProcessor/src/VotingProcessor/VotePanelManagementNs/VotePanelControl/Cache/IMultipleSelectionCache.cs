/*
 * Caches vote button presses per system unit id, with Start and Stop calls. Vote records a press,
 * and Find returns that unit's IVoteButtonEvent.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl.Cache
{
    public interface IMultipleSelectionCache
    {
        void Vote(int systemUnitId, int buttonNumber);


        SolnoRia.Processor.VotingProcessor.Model.IVoteButtonEvent Find(int systemUnitId);


        void Start();


        void Stop();
    }
}
