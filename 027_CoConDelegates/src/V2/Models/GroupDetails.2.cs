using System.Collections.Generic;

namespace CoCon.Delegates.V2.Models
{
    /// <summary>
    /// Represents group detailed information.
    /// </summary>
    public class GroupDetails
    {
        /// <summary>
        /// Gets or sets group id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets group name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets group's color (HEX format).
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Gets or sets list of delegates assigned to group.
        /// </summary>
        public List<DelegateInfo> Delegates { get; set; }
    }
}
