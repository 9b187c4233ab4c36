using System.Collections.Generic;

namespace CoCon.Delegates.V1.Models
{
    /// <summary>
    /// Detailed information about single delegate.
    /// </summary>
    public class DelegateDetails
    {
        /// <summary>
        /// Gets or sets id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets first name.
        /// </summary>
        public string Firstname { get; set; }

        /// <summary>
        /// Gets or sets middle name.
        /// </summary>
        public string Middlename { get; set; }

        /// <summary>
        /// Gets or sets last name.
        /// </summary>
        public string Lastname { get; set; }

        /// <summary>
        /// Gets or sets address.
        /// </summary>
        public AddressInfo Address { get; set; }

        /// <summary>
        /// Gets value indicating whether the user is registered.
        /// </summary>
        public bool IsRegistered { get; set; }
        
        /// <summary>
        /// Gets list of user's groups.
        /// </summary>
        public List<GroupInfo> Groups { get; set; }
    }
}
