/*
 * Request data for creating or changing a delegate. LastName must be non-empty, while FirstName
 * must be present but may be empty. Voting right and voting weight default to true and 1.0 through
 * their backing fields when a request leaves them out.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CoCon.Delegates.V2.Models
{
    public class DelegateData
    {
        public string Title { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        [Required(AllowEmptyStrings = false)]
        public string LastName { get; set; }

        public AddressInfo Address { get; set; }
        
        public bool VotingRight
        {
            get { return _votingRight; }
            set { _votingRight = value; }
        }

        public double VotingWeight
        {
            get { return _votingWeight; }
            set { _votingWeight = value; }
        }

        public List<string> Groups { get; set; }

        public string DefaultNameplateLayout { get; set; }

        private bool _votingRight = true;
        private double _votingWeight = 1.0;
    }
}
