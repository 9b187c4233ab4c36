/*
 * Defines one configurable property of a component: its name, group, type string, allowed values
 * and default value.
 */
using System.Collections.Generic;

namespace CoCon.Signage.Models
{
    public class SignageComponentProperty
    {
        public SignageComponentProperty()
        {
        }



        public string Name { get; set; }
        public string GroupName { get; set; }
        public string Type { get; set; }
        public List<string> PossibleValues { get; set; }

        public string DefaultValue { get; set; }

        /// <summary>
        /// Uses the same type, so properties can nest into a tree of any depth.
        /// </summary>
        public List<SignageComponentProperty> SubProperties { get; set; }
    }
}
