/*
 * Serializable view of a full routing configuration, both returned and accepted by the service
 * contract. Only DataMember properties take part in data contract serialization. It holds input
 * groups, channels and output groups, plus flags for predefined, locked, multiple floor and
 * interpreter floor.
 */
using CoCon.Framework.Json;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoCon.AudioRouting.Models
{
    [DataContract]
    public class AudioRoutingConfiguration
    {
        /// <summary>
        /// Json.NET reads and writes Id through IntToStringConverter instead of its default integer
        /// handling.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(IntToStringConverter))]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public List<AudioInputGroup> InputGroups { get; set; }

        [DataMember]
        public List<Channel> Channels { get; set; }

        [DataMember]
        public List<AudioOutputGroup> OutputGroups { get; set; }

        [DataMember]
        public bool IsPredefined { get; set; }

        [DataMember]
        public bool IsLocked { get; set; }

        [DataMember]
        public bool IsMultipleFloor { get; set; }

        [DataMember]
        public bool IsInterpreterFloor { get; set; }
    }
}
