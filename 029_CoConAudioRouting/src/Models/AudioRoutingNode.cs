/*
 * One channel cell: the input group that feeds it, whether it is on, off or backup, its mix value
 * and its lock flag.
 */
using System.Runtime.Serialization;

namespace CoCon.AudioRouting.Models
{
    [DataContract]
    public class AudioRoutingNode
    {
        [DataMember]
        public string AudioInputGroupName { get; set; }

        [DataMember]
        public AudioRoutingNodeState State { get; set; }

        [DataMember]
        public int MixValue { get; set; }

        [DataMember]
        public bool IsLocked { get; set; }
    }
}
