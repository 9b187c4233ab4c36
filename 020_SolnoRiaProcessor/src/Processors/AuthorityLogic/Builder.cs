/*
 * Loads authority records for one meeting in two steps: entries bound to the meeting, then
 * time-period entries whose granting user has no meeting entry. Build runs the meeting query first
 * because its UserFrom ids filter the time-period query. The effective variant merges meeting
 * entries with time-period entries active now; the expired variant returns only time-period
 * entries that have ended, using the meeting entries just as a filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;
using CodeProject.Data.Entity;

namespace SolnoRia.Processor.Processors.AuthorityLogic {
    public abstract class Builder {

        protected readonly Int32 ActiveMeetingId;
        protected readonly CoCoSEntities Context;

        /// <summary>
        /// Holds the meeting-bound entries from the latest Build call; each Build overwrites it.
        /// </summary>
        protected ICollection<Authority> Authorities;

        protected Builder(CoCoSEntities ctx, Int32 meetingId) {
            Context = ctx;
            ActiveMeetingId = meetingId;
        }

        protected abstract ICollection<Authority> BuildMeetingAuthority();
        protected abstract ICollection<Authority> BuildTimePeriodAuthority(ICollection<Int32> meetingAuthorityUsers);
        public abstract ICollection<Authority> Build();
    }

    public class EffectiveAuthorityBuilder : Builder {

        public EffectiveAuthorityBuilder(CoCoSEntities ctx, Int32 meetingId) : base(ctx, meetingId) {}

        protected override ICollection<Authority> BuildMeetingAuthority() {

            return Context.AuthoritySet
                .Include(o => o.UserFrom)
                .Include(o => o.UserTo)
                .Where(o => o.IsTimePeriod == false && o.MeetingId == ActiveMeetingId)
                .ToList();
        }

        protected override ICollection<Authority> BuildTimePeriodAuthority(ICollection<int> meetingAuthorityUsers) {

            return Context.AuthoritySet
                .Include(o => o.UserFrom)
                .Include(o => o.UserTo)
                .Where(o => o.IsTimePeriod == true &&
                            o.StartTime <= DateTime.Now &&
                            o.EndTime   >= DateTime.Now &&
                            meetingAuthorityUsers.All(u => u != o.UserFrom.Id))
                .ToList();
        }

        public override ICollection<SolnoRia.DataAccess.Authority> Build() {

            Authorities = BuildMeetingAuthority();

            // Meeting entries come first in the result, followed by the remaining active period
            // entries.
            return Authorities.Union(BuildTimePeriodAuthority(Authorities.Select(o => o.UserFrom.Id).ToList())).ToList();
        }
    }

    public class ExpiredAuthorityBuilder : Builder {

        public ExpiredAuthorityBuilder(CoCoSEntities ctx, int meetingId) : base(ctx, meetingId) {}

        protected override ICollection<Authority> BuildMeetingAuthority() {

            return Context.AuthoritySet
                .Include(o => o.UserFrom)
                .Include(o => o.UserTo)
                .Where(o => o.IsTimePeriod == false && o.MeetingId == ActiveMeetingId)
                .ToList();
        }

        protected override ICollection<Authority> BuildTimePeriodAuthority(ICollection<int> meetingAuthorityUsers) {

            return Context.AuthoritySet
                .Include(o => o.UserFrom)
                .Include(o => o.UserTo)
                .Where(o => o.IsTimePeriod == true &&
                            o.EndTime < DateTime.Now &&
                            meetingAuthorityUsers.All(u => u != o.UserFrom.Id))
                .ToList();
        }

        public override ICollection<SolnoRia.DataAccess.Authority> Build() {

            Authorities = BuildMeetingAuthority();
            return BuildTimePeriodAuthority(Authorities.Select(o => o.UserFrom.Id).ToList());
        }
    }
}
