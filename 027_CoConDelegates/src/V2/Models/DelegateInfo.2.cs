using System.Collections.Generic;

namespace CoCon.Delegates.V2.Models
{
    /// <summary>
    /// Simple information about single delegate.
    /// </summary>
    public class DelegateInfo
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
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets middle name.
        /// </summary>
        public string MiddleName { get; set; }

        /// <summary>
        /// Gets or sets last name.
        /// </summary>
        public string LastName { get; set; }
        
        /// <summary>
        /// Gets or sets list of user's groups.
        /// </summary>
        public List<GroupInfo> Groups { get; set; }
    }
}
