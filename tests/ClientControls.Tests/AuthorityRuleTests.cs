using System.Collections.Generic;
using CoConServiceApiClient.Model;
using SolnoRia.ClientControls.AuthorityOverview.Model;
using SolnoRia.ClientControls.AuthorityOverview.Rules;
using Xunit;

namespace ClientControls.Tests
{
    public class AuthorityRuleTests
    {
        // The chain in the order the authority overview links it before it saves an authority.
        private static AuthorityRuleResult Check(AuthorityModel authority, params AuthorityInfo[] existing)
        {
            var rules = new AuthorityRule[] { new TimePeriodRule(), new AuthorityDelegateFromMeetingRule(),
                new AuthorityDelegateFromTimePeriodRule(), new UniqueAuthorityBadgeRule(), new CascadingRule() };
            for (int i = 0; i < rules.Length - 1; i++) rules[i].SetSuccessor(rules[i + 1]);
            return rules[0].HandleRequest(new HandlerRequest(authority, new List<AuthorityInfo>(existing), NoDelegates()));
        }

        // No delegates, handed over without an array of the proxy's User, whose picture field Mono cannot load (no WPF).
        private static IEnumerable<SolnoRia.ClientFramework.Service.User> NoDelegates() { yield break; }

        [Fact]
        public void AnAuthorityToADelegateWhoGivesHisOwnAwayIsRefusedAsACascade()
        {
            var authority = new AuthorityModel
            {
                Id = "new",
                DelegateFrom = new AuthorityDelegateModel { DelegateId = 1 },
                DelegateTo = new AuthorityDelegateModel { DelegateId = 2 },
                Duration = new Duration { IsTimePeriod = false, MeetingId = "m1" },
                AuthorityBadgeNumber = "B7"
            };
            var givenByTheReceiver = new AuthorityInfo { Id = "a", DelegateFromId = "2", DelegateToId = "3", IsTimePeriod = false, MeetingId = "m2" };

            Assert.Equal(AuthorityRuleResult.OK, Check(authority));
            Assert.Equal(AuthorityRuleResult.AuthorityCascading, Check(authority, givenByTheReceiver));
            // The badge rule comes first in the chain, so a badge taken by another authority is what is reported.
            givenByTheReceiver.BadgeNumber = "b7";
            Assert.Equal(AuthorityRuleResult.AuthorityBadgeNumberOccupiedByOtherAuthority, Check(authority, givenByTheReceiver));
        }
    }
}
