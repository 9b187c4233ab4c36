using System.ComponentModel.DataAnnotations;

namespace CoCon.Delegates.V1.Models
{
    /// <summary>
    /// Group data.
    /// </summary>
    public class GroupData
    {
        /// <summary>
        /// Gets or sets group's name.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets group's color (HEX format).
        /// </summary>
        public string Color { get; set; }
    }
}
