/*
 * Checks a requested vote-join option against the options permitted for a meeting authentication
 * mode. The requested value comes back only when the mode's list in the static table allows it;
 * otherwise the result is All.
 */
using SolnoRia.ClientFramework.Service;
using SolnoRia;
using System.Collections.Generic;

namespace ReadableXMLMeetingPlugin
{
    public class VoteSettingsFactory
    {
        /// <summary>
        /// The result is an int from the enum below. For example, FreeSeat with 2 (AllocatedSeat)
        /// is not in its list, so the method returns 4 (All).
        /// </summary>
        public static int CreateVoteSettings(MeetingAuthenticationMode meetingAuthenticationMode, int badgeOption)
        {
            // Modes with no entry in the table also fall through to All.
            if (VoteSettings != null &&
                VoteSettings.ContainsKey(meetingAuthenticationMode))
            {
                ICollection<VoteJoinOption> searchResult = VoteSettings[meetingAuthenticationMode];
                if (searchResult != null &&
                    searchResult.Contains((VoteJoinOption)badgeOption))
                {
                    return badgeOption;
                }
            }
            return (int)VoteJoinOption.All;
        }

        /// <summary>
        /// All is in every list.
        /// </summary>
        private static readonly Dictionary<MeetingAuthenticationMode, ICollection<VoteJoinOption>> VoteSettings = new Dictionary<MeetingAuthenticationMode, ICollection<VoteJoinOption>>()
        {
            {
                MeetingAuthenticationMode.FixedSeatAuthenticateSelf,
                new List<VoteJoinOption>
                {
                    VoteJoinOption.WithBadge,
                    VoteJoinOption.AllocatedSeat,
                    VoteJoinOption.WithBadgeAndAllocatedSeat,
                    VoteJoinOption.All
                }
            },
            {
                MeetingAuthenticationMode.FixedSeatNoAuthentication,
                new List<VoteJoinOption>
                {
                    VoteJoinOption.AllocatedSeat,
                    VoteJoinOption.All
                }
            },
            {
                MeetingAuthenticationMode.FreeSeat,
                new List<VoteJoinOption>
                {
                    VoteJoinOption.WithBadge,
                    VoteJoinOption.All
                }
            }
        };
    }

    public enum VoteJoinOption
    {
        /// <summary>
        /// Numbering starts at 1, so AllocatedSeat is 2, WithBadgeAndAllocatedSeat is 3 and All is
        /// 4.
        /// </summary>
        WithBadge = 1,
        AllocatedSeat,
        WithBadgeAndAllocatedSeat,
        All
    }
}
