/*
 * Data shapes for a seat capability: a name, an enabled flag and optional input and output lists,
 * which VideoRoutingPropertyFactory converts into model objects.
 */
using Newtonsoft.Json;

namespace CoCon.RoomManagement.Data
{
    public class UnicosSeatCapability
    {

        public string Name { get; set; }
        public bool Enabled { get; set; }

        /// <summary>
        /// When Properties is null, Newtonsoft leaves the key out of the JSON instead of writing
        /// null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CapabilityProperty Properties { get; set; }
    }
    public class CapabilityProperty
    {
        public System.Collections.Generic.List<UnicosInput> Inputs { get; set; }
        public System.Collections.Generic.List<UnicosOutput> Outputs { get; set; }
    }

    /// <summary>
    /// Type is a plain string; VideoRoutingPropertyFactory matches it exactly, for example
    /// "webcam".
    /// </summary>
    public class UnicosInput
    {
        public string Type { get; set; }
        public int Gain { get; set; }
        public int Channel { get; set; }
        public int Device_Type { get; set; }
    }

    public class UnicosOutput
    {
        public string Type { get; set; }
        public int Device_Type { get; set; }
    }
}
