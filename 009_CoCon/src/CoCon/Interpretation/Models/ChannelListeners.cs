/*
 * Listener count for one channel, built from audience indicators by order.
 */
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    public class ChannelListeners
    {
        [DataMember]
        public int Channel { get; set; }

        [DataMember]
        public int Listeners { get; set; }
    }
}
