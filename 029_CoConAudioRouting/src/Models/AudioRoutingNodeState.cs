/*
 * Node states On, Off and Backup are numbered 0, 1 and 2; reordering them changes their numbers.
 */
namespace CoCon.AudioRouting.Models
{
    public enum AudioRoutingNodeState
	{
        On,

        Off,

        Backup
    }
}
