/*
 * Request body carrying group entries for a delegate; the list must not be null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;


namespace CoCon.Delegates.V2.Models
{
    public class ChangeDelegateGroupsModel
    {
        [Required]
        public List<string> Groups { get; set; }
    }
}
