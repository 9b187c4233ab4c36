/*
 * Group name and colour from a request; the name must be non-empty.
 */
using System.ComponentModel.DataAnnotations;

namespace CoCon.Delegates.V2.Models
{
    public class GroupData
    {
        [Required(AllowEmptyStrings = false)]
        public string Name { get; set; }
        public string Color { get; set; }
    }
}
