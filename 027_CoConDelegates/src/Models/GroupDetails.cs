/*
 * Describes one group returned by the service: its id, name, color and member delegates.
 */
using System.Collections.Generic;

namespace CoCon.Delegates.Models
{
    public class GroupDetails
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public List<DelegateInfo> Delegates { get; set; }
    }
}
