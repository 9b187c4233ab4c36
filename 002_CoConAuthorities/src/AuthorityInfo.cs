/*
 * Response shape for a stored authority, with the entity's integer Id carried as a string, plus
 * the enum naming how an authority was registered.
 */
using System;

namespace CoCon.Authorities
{
    public class AuthorityInfo
    {
        /// <summary>
        /// Mapping this back to the entity parses it with int.Parse, so it must hold digits.
        /// </summary>
        public string Id { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public string BadgeNumber { get; set; }

        public bool IsTimePeriod { get; set; }

        public string MeetingId { get; set; }

        public string DelegateFromId { get; set; }

        public string DelegateToId { get; set; }

        public AuthorityRegisterationType Type { get; set; }
    }

    public enum AuthorityRegisterationType
    {
        VoteDuplication,
        PreRegistration,
        PreRegistrationWithBadge
    }
}
