using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CoCon.Delegates.V2.Models
{
    /// <summary>
    /// Represents model contains delegates list.
    /// </summary>
    public class EditGroupDelegatesModel
    {
        /// <summary>
        /// Gets or sets list of delegate ids.
        /// </summary>
        [Required]
        public List<string> Delegates { get; set; }
    }
}
