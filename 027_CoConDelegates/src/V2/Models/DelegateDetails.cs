/*
 * Response shape for one delegate: name parts, address, voting settings, group summaries and
 * nameplate layout, with the id held as text plus an IsRegistered flag.
 */
using System.Collections.Generic;

namespace CoCon.Delegates.V2.Models
{
    public class DelegateDetails
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public AddressInfo Address { get; set; }
        public bool IsRegistered { get; set;}
        public bool VotingRight { get; set; }
        public double VotingWeight { get; set; }
        public List<GroupInfo> Groups { get; set; }
        public string DefaultNameplateLayout { get; set; }
    }
}
