/*
 * A group with its id as text, name, colour and member summaries.
 */
using System.Collections.Generic;

namespace CoCon.Delegates.V2.Models
{
    public class GroupDetails
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }

        public List<DelegateInfo> Delegates { get; set; }
    }
}
