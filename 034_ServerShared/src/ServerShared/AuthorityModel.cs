using System;

namespace ServerShared
{
    /// <summary>
    /// A voting proxy (authority) of the room service as the legacy server uses it: the delegate
    /// FromDelegateId lets ToDelegateId vote for them, during From..To (IsTimePeriod) or in one
    /// meeting (MeetingId), shown by the authority badge.
    /// </summary>
    public class AuthorityModel
    {
        public int Id { get; set; }
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
        public string AuthorityBadgeNumber { get; set; }
        public bool IsTimePeriod { get; set; }
        public int? MeetingId { get; set; }
        public int FromDelegateId { get; set; }
        public int ToDelegateId { get; set; }
        public AuthorityRegistrationType Type { get; set; }
    }
}
