using System;
using System.Collections.Generic;
using System.Linq;
using CoConServiceApiClient.Model;
using SolnoRia.ClientControls.AuthorityOverview.Model;
using SolnoRia.ClientFramework.Extensions;
using User = SolnoRia.ClientFramework.Service.User;

namespace SolnoRia.ClientControls.AuthorityOverview.Rules
{
    /// <summary>What checking an authority before it is saved found: OK, or the first rule it breaks.</summary>
    public enum AuthorityRuleResult
    {
        OK,
        TimePeriodFromLargerTo,
        DelegateRestrictedToMeeting,
        DelegateRestrictedToTimePeriod,
        AuthorityBadgeNumberOccupiedByDelegate,
        AuthorityBadgeNumberOccupiedByOtherAuthority,
        AuthorityCascading
    }

    /// <summary>The authority to check, the authorities the server holds, and all delegates.</summary>
    public class HandlerRequest
    {
        public HandlerRequest(AuthorityModel authority, ICollection<AuthorityInfo> authorities, IEnumerable<User> allDelegates)
        {
            Authority = authority;
            Authorities = (authorities ?? new List<AuthorityInfo>()).Where(a => a.Id != authority.Id).ToList();
            AllDelegates = allDelegates ?? Enumerable.Empty<User>();
        }

        public AuthorityModel Authority { get; }

        /// <summary>The other authorities: the one checked is left out.</summary>
        public IList<AuthorityInfo> Authorities { get; }

        public IEnumerable<User> AllDelegates { get; }

        public string DelegateFromId => Authority.DelegateFrom?.DelegateId.ToString();

        public string DelegateToId => Authority.DelegateTo?.DelegateId.ToString();
    }

    /// <summary>A link of the chain of checks: it answers itself when the authority breaks its rule, else asks its successor.</summary>
    public abstract class AuthorityRule
    {
        private AuthorityRule _successor;

        public void SetSuccessor(AuthorityRule successor)
        {
            _successor = successor;
        }

        public AuthorityRuleResult HandleRequest(HandlerRequest request)
        {
            var result = Check(request);
            return result != AuthorityRuleResult.OK || _successor == null ? result : _successor.HandleRequest(request);
        }

        protected abstract AuthorityRuleResult Check(HandlerRequest request);
    }

    /// <summary>A time period must not end before it begins.</summary>
    public class TimePeriodRule : AuthorityRule
    {
        protected override AuthorityRuleResult Check(HandlerRequest request)
        {
            var duration = request.Authority.Duration;
            return duration != null && duration.IsTimePeriod && duration.From > duration.To ? AuthorityRuleResult.TimePeriodFromLargerTo : AuthorityRuleResult.OK;
        }
    }

    /// <summary>A delegate gives one authority a meeting: no other for the same meeting.</summary>
    public class AuthorityDelegateFromMeetingRule : AuthorityRule
    {
        protected override AuthorityRuleResult Check(HandlerRequest request)
        {
            var duration = request.Authority.Duration;
            if (duration == null || duration.IsTimePeriod) return AuthorityRuleResult.OK;
            return request.Authorities.Any(a => a.DelegateFromId == request.DelegateFromId && a.IsTimePeriod != true && a.MeetingId == duration.MeetingId)
                ? AuthorityRuleResult.DelegateRestrictedToMeeting : AuthorityRuleResult.OK;
        }
    }

    /// <summary>A delegate gives one authority at a time: no other time period of his overlaps this one.</summary>
    public class AuthorityDelegateFromTimePeriodRule : AuthorityRule
    {
        protected override AuthorityRuleResult Check(HandlerRequest request)
        {
            var duration = request.Authority.Duration;
            if (duration == null || !duration.IsTimePeriod) return AuthorityRuleResult.OK;
            return request.Authorities.Any(a => a.DelegateFromId == request.DelegateFromId && a.IsTimePeriod == true && a.IsOverlap(duration.From, duration.To))
                ? AuthorityRuleResult.DelegateRestrictedToTimePeriod : AuthorityRuleResult.OK;
        }
    }

    /// <summary>An authority badge is no delegate's badge, and no other authority's.</summary>
    public class UniqueAuthorityBadgeRule : AuthorityRule
    {
        private static bool Same(string a, string b) => !string.IsNullOrEmpty(a) && a.Equals(b, StringComparison.InvariantCultureIgnoreCase);

        protected override AuthorityRuleResult Check(HandlerRequest request)
        {
            var badge = request.Authority.AuthorityBadgeNumber;
            if (string.IsNullOrEmpty(badge)) return AuthorityRuleResult.OK;
            if (request.AllDelegates.Any(d => Same(d.BadgeNumber, badge) || Same(d.BackupBadgeNumber, badge) || Same(d.AuthorityBadgeNumber, badge)))
                return AuthorityRuleResult.AuthorityBadgeNumberOccupiedByDelegate;
            return request.Authorities.Any(a => Same(a.BadgeNumber, badge))
                ? AuthorityRuleResult.AuthorityBadgeNumberOccupiedByOtherAuthority : AuthorityRuleResult.OK;
        }
    }

    /// <summary>No chains: the receiver gives no authority of his own, and the giver receives none.</summary>
    public class CascadingRule : AuthorityRule
    {
        protected override AuthorityRuleResult Check(HandlerRequest request)
        {
            return request.Authorities.Any(a => a.DelegateFromId == request.DelegateToId || a.DelegateToId == request.DelegateFromId)
                ? AuthorityRuleResult.AuthorityCascading : AuthorityRuleResult.OK;
        }
    }
}
