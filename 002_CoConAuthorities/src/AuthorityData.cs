/*
 * Request body for creating, replacing or patching an authority; it has no Id, so update and patch
 * take the id from the route instead.
 */
using System;

namespace CoCon.Authorities
{
    public class AuthorityData
    {
        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public string BadgeNumber { get; set; }

        public bool IsTimePeriod { get; set; }

        public string MeetingId { get; set; }

        public string DelegateFromId { get; set; }

        public string DelegateToId { get; set; }

        public AuthorityRegisterationType Type { get; set; }

        public bool IsExpired { get; set; }
    }
}
