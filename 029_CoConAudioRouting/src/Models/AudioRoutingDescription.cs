/*
 * Short listing entry for a configuration with Id, name, description and predefined flag. Json.NET
 * handles its Id through IntToStringConverter, and it keeps reference equality.
 */
using CoCon.Framework.Json;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace CoCon.AudioRouting.Models
{
    [DataContract]
    public class AudioRoutingDescription
    {
        [DataMember]
        [JsonConverter(typeof(IntToStringConverter))]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public bool IsPredefined { get; set; }
    }
}
