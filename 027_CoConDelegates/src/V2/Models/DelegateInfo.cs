/*
 * Shorter delegate summary used in a group's member list: the details shape without address or
 * registration flag.
 */
using System.Collections.Generic;

namespace CoCon.Delegates.V2.Models
{
    public class DelegateInfo
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public bool VotingRight { get; set; }
        public double VotingWeight { get; set; }
        public List<GroupInfo> Groups { get; set; }
        public string DefaultNameplateLayout { get; set; }
    }
}
