/*
 * Quality value reported for one channel, keyed by the channel's order number.
 */
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    [DataContract]
    public class ChannelQuality
    {
        [DataMember]
        public int Channel { get; set; }
        [DataMember]
        public int Quality { get; set; }
    }
}
