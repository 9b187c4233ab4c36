using System.Collections.Generic;

namespace CoCon.Delegates.Models
{
    /// <summary>
    /// A delegate as the V1 and V2 controllers hand it to the service to register, import or change; Groups are
    /// group names.
    /// </summary>
    public class DelegateData
    {
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public AddressInfo Address { get; set; }
        public bool VotingRight { get; set; }
        public double VotingWeight { get; set; }
        public List<string> Groups { get; set; }
    }
}
