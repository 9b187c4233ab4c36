using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CoCon.Delegates.V1.Models
{
    /// <summary>
    /// Delegate data.
    /// </summary>
    public class DelegateData
    {
        /// <summary>
        /// Gets or sets title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets first name.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets middle name.
        /// </summary>
        public string MiddleName { get; set; }

        /// <summary>
        /// Gets or sets last name.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets address.
        /// </summary>
        public AddressInfo Address { get; set; }
        
        /// <summary>
        /// Gets or sets list of delegate's groups.
        /// </summary>
        public List<string> Groups { get; set; }
    }
}
