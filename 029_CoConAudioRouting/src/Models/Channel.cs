/*
 * A named channel with its input nodes and the output group names it feeds; it lacks the language
 * flag of the data-layer Channel.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoCon.AudioRouting.Models
{
    [DataContract]
    public class Channel
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<AudioRoutingNode> InputNodes { get; set; }

        [DataMember]
        public List<string> OutputGroups { get; set; }
    }
}
