using System;
using System.Collections.Generic;
using System.Linq;

namespace SolnoRia.Processor.Meetings.XmlImport
{
    /// <summary>
    /// Maps each meeting sign-in mode to the vote join options it permits; a mode missing from the
    /// table permits only All.
    /// </summary>
    public class VoteSettingsFactory
    {
        // Dictionary with Key: MeetingAuthenticationMode, Value: List of allowed VoteJoinOption
        private static readonly Dictionary<MeetingAuthenticationMode, ICollection<VoteJoinOption>> VoteSettings = new Dictionary
            <MeetingAuthenticationMode, ICollection<VoteJoinOption>>
        {
            {
                MeetingAuthenticationMode.FixedSeatAuthenticateSelf, new List<VoteJoinOption>() { VoteJoinOption.WithBadge,
                VoteJoinOption.AllocatedSeat,
                VoteJoinOption.WithBadgeAndAllocatedSeat,
                VoteJoinOption.All}
            },
            {
                MeetingAuthenticationMode.FixedSeatNoAuthentication, new List<VoteJoinOption>() { VoteJoinOption.AllocatedSeat, VoteJoinOption.All }
            },
            {
                MeetingAuthenticationMode.FreeSeat, new List<VoteJoinOption>() { VoteJoinOption.WithBadge, VoteJoinOption.All }
            }
        };

        public static VoteJoinOption CreateVoteSettings(MeetingAuthenticationMode meetingAuthenticationMode, VoteJoinOption option)
        {
            // Lookup if setting is valid, if not default it to 'All' (old behaviour)
            if (VoteSettings != null && VoteSettings.ContainsKey(meetingAuthenticationMode))
            {
                // Both checks guard the lookup: a mode with no entry, or with a null list, falls
                // through to All rather than throwing.
                var voteOptions = VoteSettings[meetingAuthenticationMode];
                if (voteOptions != null && voteOptions.Contains(option))
                {
                    // The requested option is kept only when the mode lists it, e.g. FreeSeat with
                    // AllocatedSeat returns All instead.
                    return option;
                }
            }
            // Default setting
            return VoteJoinOption.All;
        }
    }
}
