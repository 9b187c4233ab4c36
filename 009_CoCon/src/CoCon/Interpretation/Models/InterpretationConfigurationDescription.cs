/*
 * Summary of a configuration: id, name and description.
 */
using CoCon.Framework.Json;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    [DataContract(Name = "InterpretationConfigurationDescription", Namespace = ns.ns_manager.NS_CoCon)]
    public class InterpretationConfigurationDescription
    {
        /// <summary>
        /// Under Json.NET, Id goes through IntToStringConverter, as in the full configuration.
        /// </summary>
        [JsonConverter(typeof(IntToStringConverter))]
        [DataMember(Name = "id", Order = 1, IsRequired = true, EmitDefaultValue = true)]
        public int Id { get; set; }
        [DataMember(Name = "name", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public string Name { get; set; }
        /// <summary>
        /// Unlike in the full configuration, description is required and written even when null.
        /// </summary>
        [DataMember(Name = "description", Order = 3, IsRequired = true, EmitDefaultValue = true)]
        public string Description { get; set; }
    }
}
