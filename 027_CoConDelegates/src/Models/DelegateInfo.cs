using System.Collections.Generic;

namespace CoCon.Delegates.Models
{
    /// <summary>
    /// One delegate in a list or a group, without address and authorities.
    /// </summary>
    public class DelegateInfo
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Firstname { get; set; }
        public string Middlename { get; set; }
        public string Lastname { get; set; }
        public bool VotingRight { get; set; }
        public double VotingWeight { get; set; }
        public List<GroupInfo> Groups { get; set; }
        public string DefaultNameplateLayout { get; set; }
    }
}
