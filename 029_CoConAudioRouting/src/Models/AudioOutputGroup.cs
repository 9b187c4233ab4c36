/*
 * Serializable named output group with a group type and the outputs it contains; only DataMember
 * properties are serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoCon.AudioRouting.Models
{
    [DataContract]
    public class AudioOutputGroup
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public AudioOutputGroupType Type { get; set; }

        [DataMember]
        public List<AudioOutput> Outputs { get; set; }
    }
}
