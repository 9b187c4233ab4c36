using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's AuthorityInfo (002_CoConAuthorities): a voting proxy as it is read.
    /// </summary>
    public class AuthorityInfo
    {
        /// <summary>
        /// The authority types, numbered as the legacy server's AuthorityRegistrationType; the
        /// service reads and writes them by the first name. NUMBER_n, Duplication and GuestBadge
        /// are the names other callers use for the same values.
        /// </summary>
        public enum TypeEnum
        {
            VoteDuplication = 1,
            PreRegistration = 2,
            PreRegistrationWithBadge = 3,
            NUMBER_1 = 1,
            Duplication = 1,
            NUMBER_2 = 2,
            NUMBER_3 = 3,
            GuestBadge = 3
        }

        public string Id { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public string BadgeNumber { get; set; }

        public bool? IsTimePeriod { get; set; }

        public string MeetingId { get; set; }

        public string DelegateFromId { get; set; }

        public string DelegateToId { get; set; }

        public TypeEnum? Type { get; set; }
    }
}
