/*
 * Holds the full record of one delegate: name parts, address, registration and voting state, group
 * memberships and default nameplate layout. It also holds two lists of authority links, one for
 * links that point to this delegate and one for links that leave it.
 */
using AutoMapper;
using System.Collections.Generic;

namespace CoCon.Delegates.Models
{
    public class DelegateDetails
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public AddressInfo Address { get; set; }
        public bool IsRegistered { get; set; }
        public bool VotingRight { get; set; }
        public double VotingWeight { get; set; }
        public List<GroupInfo> Groups { get; set; }
        public string DefaultNameplateLayout { get; set; }

        /// <summary>
        /// Delegates who give authority to this delegate
        /// </summary>
        public List<DelegateAuthority>  AuthorityGivers { get; set; }

        /// <summary>
        /// Delegates who recieve authority from this delegate
        /// </summary>
        public List<DelegateAuthority>  AuthorityRecievers { get; set; }
    }
}
