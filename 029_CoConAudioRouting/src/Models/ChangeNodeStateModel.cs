/*
 * Node change request with state, mix value and lock, but without an input group name.
 */
namespace CoCon.AudioRouting.Models
{
    public class ChangeNodeStateModel
    {
        public AudioRoutingNodeState State { get; set; }

        public int MixValue { get; set; }

        public bool IsLocked { get; set; }
       
    }
}
