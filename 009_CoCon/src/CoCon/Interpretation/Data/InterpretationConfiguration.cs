/*
 * Plain configuration shape with snake_case names, modes held as strings and flags flat on the
 * class, whereas the Models type of the same name uses enums and a nested IntraBoothConfiguration.
 */
using System.Collections.Generic;

namespace CoCon.Interpretation.Data
{
    public class InterpretationConfiguration
    {
        public string Name { get; set; }
        public int Id { get; set; }
        public string Description { get; set; }
        public bool Multi_channel_activation { get; set; }
        public bool Locked { get; set; }
        public bool Audience_indication { get; set; }
        public int Audience_indication_upd_interval { get; set; }
        public string Inter_booth_mode { get; set; }
        public string In_booth_mode { get; set; }
        public bool Slowdown { get; set; }
        /// <summary>
        /// Per-desk presets, each entry naming its desk by booth and desk number.
        /// </summary>
        public List<InterpretationDeskConfig> Unit_config { get; set; }
        public List<Channel> Channels { get; set; }
    }
}
