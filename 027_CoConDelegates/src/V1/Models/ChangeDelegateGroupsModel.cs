using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CoCon.Delegates.V1.Models
{
    /// <summary>
    /// Represents model contains groups list.
    /// </summary>
    public class ChangeDelegateGroupsModel
    {
        /// <summary>
        /// Gets or sets list of groups.
        /// </summary>
        [Required]
        public List<string> Groups { get; set; }
    }
}
