using System;
using System.Collections.Generic;
using Authority = SolnoRia.DataAccess.Authority;

namespace SolnoRia.ClientControls.AuthorityControl.Handlers
{
    public static class AuthorityExtensions
    {
        /// <summary>Whether the authority's period overlaps start to end; an open bound reaches as far as it can.</summary>
        public static bool IsTimeBetweenRange(this Authority authority, DateTime? start, DateTime? end) =>
            (authority.StartTime ?? DateTime.MinValue) < (end ?? DateTime.MaxValue) && (start ?? DateTime.MinValue) < (authority.EndTime ?? DateTime.MaxValue);

        public static bool EqualsAuthorityBadge(this Authority authority, string badgeNumber) =>
            !string.IsNullOrEmpty(badgeNumber) && badgeNumber.Equals(authority.BadgeNumber, StringComparison.InvariantCultureIgnoreCase);
    }
}

namespace SolnoRia.ClientControls.AuthorityControl.Handlers.NoAuthorityBadge
{
    using SolnoRia.ClientFramework.Service;

    /// <summary>A hand-over without an authority badge: from whom to whom, for which meeting or period, and the authorities there are.</summary>
    public class HandlerRequest
    {
        public ICollection<Authority> Authorities { get; set; }
        public int AuthorityFrom { get; set; }
        public int AuthorityTo { get; set; }
        public Meeting Meeting { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }
}

namespace SolnoRia.ClientControls.AuthorityControl.Handlers.HasAuthorityBadge
{
    using SolnoRia.ClientFramework.Service;

    /// <summary>A hand-over with an authority badge: the badge, its period, the authorities and all delegates.</summary>
    public class AuthorityBadgeHandlerRequest
    {
        public string BadgeNumber { get; set; }
        public ICollection<Authority> Authorities { get; set; }
        public IEnumerable<User> AllDelegates { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }
}
