using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's AuthorityData (002_CoConAuthorities): a voting proxy as it is
    /// registered or replaced.
    /// </summary>
    public class AuthorityData
    {
        /// <summary>
        /// As AuthorityInfo.TypeEnum.
        /// </summary>
        public enum TypeEnum
        {
            VoteDuplication = 1,
            PreRegistration = 2,
            PreRegistrationWithBadge = 3,
            NUMBER_1 = 1,
            NUMBER_2 = 2,
            NUMBER_3 = 3
        }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public string BadgeNumber { get; set; }

        public bool? IsTimePeriod { get; set; }

        public string MeetingId { get; set; }

        public string DelegateFromId { get; set; }

        public string DelegateToId { get; set; }

        public TypeEnum? Type { get; set; }

        public bool? IsExpired { get; set; }
    }
}
