/*
 * Reads delegation authorities through the authorities and meetings API clients, decides which are
 * in force, marks expired ones, and applies the effective ones to a meeting's users. An authority
 * is in force either by being bound to a meeting or by a time window around now, and a
 * meeting-bound one takes precedence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.Processor.Mapping;
using CoConServiceApiClient.Api;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;
using NLog;
using ServerShared;

namespace SolnoRia.Processor.Processors
{
    public class AuthorityManagement
    {
        private readonly DataDealer _dataDealer;
        private readonly IAuthoritiesApi _authoritiesApi;
        private readonly IMeetingsApi _meetingsApi;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public AuthorityManagement(DataDealer dataDealer)
        {
            _dataDealer = dataDealer;
            _authoritiesApi = new AuthoritiesApi((Configuration)null);
            _meetingsApi = new MeetingsApi((Configuration)null);
        }

        public bool IsTimePeriodEffective(AuthorityModel authority)
        {
            // The window includes From and excludes To, so with From 09:00 and To 10:00 it holds
            // from 09:00 up to, but not at, 10:00.
            return authority.IsTimePeriod && authority.From <= DateTime.Now && authority.To > DateTime.Now;
        }

        public bool IsMeetingEffective(AuthorityModel authority, int meetingId)
        {
            return !authority.IsTimePeriod && authority.MeetingId.Equals(meetingId);
        }

        public List<AuthorityModel> GetMeetingAuthorities(int meetingId)
        {
            // Unlike the two lookups below, API failures here reach the caller.
            var meetingAuthorities = _meetingsApi.MeetingsGetAuthoritiesForMeeting(meetingId.ToString());

            return meetingAuthorities.Select(x => x.Translate<AuthorityModel>()).ToList();
        }


        public List<AuthorityModel> GetAuthoritiesByDelegateTo(int delegateId)
        {
            try
            {
                var authorities = _authoritiesApi.AuthoritiesGetAllActiveAuthorities();

                // Compares DelegateToId with the delegate as a string; any failure is logged and
                // returns an empty list, the same result as no match.
                return authorities.Where(x => x.DelegateToId.Equals(delegateId.ToString()))
                    .Select(x => x.Translate<AuthorityModel>()).ToList();
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return new List<AuthorityModel>();
            }
        }

        public List<AuthorityModel> GetAuthoriesByBadge(string badgeNumber)
        {
            try
            {
                var authorities = _authoritiesApi.AuthoritiesGetAllActiveAuthorities();

                return authorities.Where(x =>
                    x.Type.GetValueOrDefault() == AuthorityInfo.TypeEnum.GuestBadge &&
                    x.BadgeNumber.Equals(badgeNumber, StringComparison.InvariantCultureIgnoreCase))
                    .Select(x => x.Translate<AuthorityModel>()).ToList();
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return new List<AuthorityModel>();
            }
        }


        public AuthorityModel GetValidAuthority(List<AuthorityModel> authorities)
        {
            // SingleOrDefault throws if more than one authority matches. A meeting-bound authority
            // for the active meeting is chosen before any time-period one, and null is returned
            // when neither exists.
            var meetingValidAuthority =
                authorities.SingleOrDefault(x => IsMeetingEffective(x, _dataDealer.Data.ActiveMeetingId));

            if (meetingValidAuthority != null)
            {
                return meetingValidAuthority;
            }

            return authorities.SingleOrDefault(IsTimePeriodEffective);
        }

        public void AuthorityChecking()
        {
            try
            {
                _logger.Trace("AuthorityChecking... ");

                // A missing IsTimePeriod counts as false. The query is deferred, so Count and the
                // foreach each fetch the active authorities again.
                var expiredAuthorities = _authoritiesApi.AuthoritiesGetAllActiveAuthorities()
                    .Where(x => x.IsTimePeriod.GetValueOrDefault() && x.EndTime < DateTime.Now);


                _logger.Trace($"Found {expiredAuthorities.Count()} expired authorities...");
                // Each expired authority is written back with IsExpired set; an exception ends the
                // loop and is only logged.
                foreach (var expiredAuthority in expiredAuthorities)
                {
                    var translate = expiredAuthority.Translate<AuthorityData>();
                    translate.IsExpired = true;

                    _authoritiesApi.AuthoritiesUpdateAuthority(expiredAuthority.Id.ToString(), translate);
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        public void SetAuthorityExpired(AuthorityModel authority)
        {
            var translate = authority.Translate<AuthorityData>();
            translate.IsExpired = true;

            _authoritiesApi.AuthoritiesUpdateAuthority(authority.Id.ToString(), translate);
        }

        public void FindEffectiveAuthorities(int meetingId)
        {
            var meetingAuthorities = _meetingsApi.MeetingsGetAuthoritiesForMeeting(meetingId.ToString());

            // Drops time-period authorities from delegators who already have a meeting authority;
            // a meeting authority from delegate 5 plus time ones from 5 and 7 leaves only 7's time
            // authority beside it.
            var validAuthorities = _authoritiesApi.AuthoritiesGetAllActiveAuthoritiesByTime().Where(x =>
                meetingAuthorities.Select(ma => ma.DelegateFromId).All(u => !u.Equals(x.DelegateFromId)));

            foreach (var authority in meetingAuthorities.Union(validAuthorities)
                .Select(x => x.Translate<AuthorityModel>()))
            {
                ApplyAuthority(meetingId, authority);
            }
        }

        private void ApplyAuthority(int meetingId, AuthorityModel authority)
        {
            var meetingUser = _dataDealer.LoginData.GetMeetingUserByDelegateId(authority.FromDelegateId);

            if (meetingUser == null)
            {
                // A delegator who is not yet in the meeting is added with an empty Guid, then
                // registered in the current meeting and passed to the timer management.
                meetingUser =
                    _dataDealer.LoginManagement.AddUserIntoMeeting(meetingId, authority.FromDelegateId, Guid.Empty);

                if (meetingUser != null)
                {
                    _dataDealer.LoginData.AddMeetingUserToCurrentMeeting(meetingUser);
                    _dataDealer.AdvancedTimerManagement.HandleMeetingUserJoinedMeeting(meetingUser);
                }
            }

            // If the user can be neither found nor added, the authority is not applied.
            meetingUser?.SetAuthority(authority);
        }
    }
}
