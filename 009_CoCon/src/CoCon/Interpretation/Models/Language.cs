/*
 * Language model with a name and an iso code, both required.
 */
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    [DataContract(Name = "Language", Namespace = ns.ns_manager.NS_CoCon)]
    public class Language
    {
        /// <summary>
        /// Both members are written even when null, since EmitDefaultValue is true.
        /// </summary>
        [DataMember(Name = "name", Order = 1, IsRequired = true, EmitDefaultValue = true)]
        public string Name { get; set; }
        [DataMember(Name = "iso", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public string Iso { get; set; }
    }
}
