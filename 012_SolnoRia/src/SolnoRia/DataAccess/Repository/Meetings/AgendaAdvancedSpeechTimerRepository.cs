/*
 * Manages the speech timers of one agenda item that come from an advanced timer template. Delegate
 * timers are keyed by meeting user and group timers by meeting group. Create syncs every matching
 * user and group of a meeting against the template. CreateDelegateSpeechTimer adds the missing
 * timers for one user and that user's groups. The Update overloads copy edited values onto stored
 * timers, and ClearTimers deletes them. None of these methods calls Commit, so changes stay in the
 * unit of work's context until the caller commits.
 */
using System;
using System.Linq;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Rooms;

namespace SolnoRia.DataAccess.Repository.Meetings
{
    public class AgendaAdvancedSpeechTimerRepository : RepositoryBase<AgendaItem>, IAgendaAdvancedSpeechTimerRepository
    {
        public AgendaAdvancedSpeechTimerRepository(IDatabaseUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }        

        /// <summary>
        /// Throws ApplicationException for an unknown id. Both collections are copied with ToList
        /// before deleting, because deleting an entity can change the collection being walked.
        /// </summary>
        public void ClearTimers(int agendaItemId)
        {
            var item = Get(agendaItemId);
            if (item == null)
                throw new ApplicationException(string.Format(@"Agenda item {0} not found", agendaItemId));

            foreach (var dt in item.DelegateSpeechTimers.ToList())
            {
                Context.DeleteObject(dt);
            }
            foreach (var gt in item.GroupSpeechTimers.ToList())
            {
                Context.DeleteObject(gt);
            }
        }

        /// <summary>
        /// Eager-loads both timer collections so callers can walk them straight away; returns null
        /// when no item has the id.
        /// </summary>
        public AgendaItem Get(int agendaItemId)
        {
            return Context.AgendaItemSet
                        .Include("DelegateSpeechTimers")
                        .Include("GroupSpeechTimers")
                        .SingleOrDefault(o => o.Id == agendaItemId);
        }

        public void Create(int meetingId, int agendaItemId)
        {            
            var model = Get(agendaItemId);

            // Does nothing when the item is missing or HasAdvancedTimerTemplate is false.
            if (!(model != null && model.HasAdvancedTimerTemplate))
                return;

            var templateRepository = new AdvancedTimerConfigurationRepository(UnitOfWork);

            // A null template id still reaches Get through GetValueOrDefault; if no template comes
            // back, the method stops without changes.
            var template = templateRepository.Get(model.AdvancedSpeechTimerTemplateId.GetValueOrDefault());
            if (template == null)
                return;

            var meetingUsers = UnitOfWork.Context.MeetingUserSet.Where(mu => mu.MeetingId == meetingId).ToList();
            // Only meeting users whose UserId has a delegate setting in the template are touched;
            // the timers of other users stay as they are.
            foreach (var meetingUser in meetingUsers.Where(mu => template.DelegateSpeechTimerSettings.Any(ds => ds.UserId == mu.UserId)))
            {
                // Single needs exactly one setting per user in the template; a duplicate setting
                // makes it throw.
                var ds = template.DelegateSpeechTimerSettings.Single(s => s.UserId == meetingUser.UserId);

                // An existing timer for this meeting user is refreshed in place, which leaves its
                // used-time values alone; otherwise a new timer is built from the setting.
                // Example: with template settings for users 7 and 9 and meeting users 7 and 8,
                // only user 7's timer is updated or added.
                var dt = model.DelegateSpeechTimers.SingleOrDefault(dt0 => dt0.MeetingUserId == meetingUser.Id);
                if (dt != null)
                {
                    dt.SpeechTime = ds.SpeechTime;
                    dt.WarningTime = ds.WarningTime;
                    dt.AutoSwitchOff = ds.AutoSwitchOff;
                    dt.IncludeChairman = ds.IncludeChairman;
                    dt.CanGoNegative = ds.CanGoNegative;
                    dt.CountDown = ds.CountDown;
                    dt.ResetAfterTurnOff = ds.ResetAfterTurnOff;
                    dt.IndicationOnWarning = ds.IndicationOnWarning;
                }
                else
                {
                    model.DelegateSpeechTimers
                        .Add(AgendaDelegateSpeechTimer.Create(model.Id, meetingUser.Id, ds));
                }
            }

            // Groups follow the same pattern, matched on GroupId between the meeting group and the
            // template setting; Single again needs one setting per group.
            var meetingGroups = UnitOfWork.Context.MeetingGroupSet.Where(mg => mg.Meeting.Id == meetingId).ToList();
            foreach (var meetingGroup in meetingGroups.Where(mg => template.GroupSpeechTimerSettings.Any(gs => gs.GroupId == mg.GroupId)))
            {
                var gs = template.GroupSpeechTimerSettings.Single(s => s.GroupId == meetingGroup.GroupId);

                // The refresh copies CountForEverySpeaker instead of the delegate-only
                // ResetAfterTurnOff and IndicationOnWarning.
                var gt = model.GroupSpeechTimers.SingleOrDefault(gt0 => gt0.MeetingGroupId == meetingGroup.Id);
                if (gt != null)
                {
                    gt.SpeechTime = gs.SpeechTime;
                    gt.WarningTime = gs.WarningTime;
                    gt.AutoSwitchOff = gs.AutoSwitchOff;
                    gt.IncludeChairman = gs.IncludeChairman;
                    gt.CanGoNegative = gs.CanGoNegative;
                    gt.CountDown = gs.CountDown;
                    gt.CountForEverySpeaker = gs.CountForEverySpeaker;
                }
                else
                {
                    model.GroupSpeechTimers
                        .Add(AgendaGroupSpeechTimer.Create(model.Id, meetingGroup.Id, gs));
                }
            }
        }

        /// <summary>
        /// Adds only the missing timers for one meeting user and each of that user's meeting
        /// groups. Unlike Create, it leaves existing timers unchanged.
        /// </summary>
        public void CreateDelegateSpeechTimer(int meetingId, int agendaItemId, int meetingUserId)
        {
            var model = UnitOfWork.Context.MeetingSet.SingleOrDefault(m => m.Id == meetingId);

            // The item is looked up through the meeting's own agenda, so an item of another
            // meeting counts as missing.
            var agendaItem = model != null ? model.Agenda.AgendaItems.SingleOrDefault(o => o.Id == agendaItemId) : null;

            // The guard here is AdvancedSpeechTimerTemplateId having a value, not
            // HasAdvancedTimerTemplate as in Create.
            if (!(agendaItem != null && agendaItem.AdvancedSpeechTimerTemplateId.HasValue))
                return;

            var templateRepository = new AdvancedTimerConfigurationRepository(UnitOfWork);

            var template = templateRepository.Get(agendaItem.AdvancedSpeechTimerTemplateId.GetValueOrDefault());
            if (template == null)
                return;

            // The meeting user must belong to this meeting; an id from another meeting ends the
            // call.
            var meetingUser = model.MeetingUsers.SingleOrDefault(mu => mu.Id == meetingUserId);
            if (meetingUser == null)
                return;

            // A delegate timer is added only when the item has none for this user and the template
            // has a setting for the user's UserId.
            if (agendaItem.DelegateSpeechTimers.SingleOrDefault(dt => dt.MeetingUserId == meetingUser.Id) == null)
            {
                var ds = template.DelegateSpeechTimerSettings.SingleOrDefault(ds0 => ds0.UserId == meetingUser.UserId);
                if (ds != null)
                {
                    agendaItem.DelegateSpeechTimers.Add(AgendaDelegateSpeechTimer.Create(agendaItem.Id, meetingUser.Id, ds));
                }
            }

            // A group already holding a timer on this item, for instance from an earlier member,
            // is skipped, as is a group the template does not cover.
            foreach (var meetingGroup in meetingUser.MeetingGroups)
            {
                if (agendaItem.GroupSpeechTimers.SingleOrDefault(gt => gt.MeetingGroupId == meetingGroup.Id) == null)
                {
                    var gs = template.GroupSpeechTimerSettings.SingleOrDefault(gs0 => gs0.GroupId == meetingGroup.GroupId);
                    if (gs != null)
                    {
                        agendaItem.GroupSpeechTimers.Add(AgendaGroupSpeechTimer.Create(agendaItem.Id, meetingGroup.Id, gs));
                    }
                }
            }
        }

        /// <summary>
        /// Finds the stored timer by Id and throws ApplicationException when none matches. It then
        /// copies the caller's values over the stored ones, including the running state and both
        /// used-time counters.
        /// </summary>
        public void Update(AgendaDelegateSpeechTimer timer, bool isFromSubAgendaItem = false)
        {
            var agendaSpeechTimerModel = Context.AgendaSpeechTimerSet.OfType<AgendaDelegateSpeechTimer>().SingleOrDefault(o => o.Id == timer.Id);
            if (agendaSpeechTimerModel == null)
            {
                throw new ApplicationException(string.Format(@"AgendaDelegateSpeechTimer {0} of meeting user {1} not found", timer.Id, timer.MeetingUserId));
            }
            agendaSpeechTimerModel.SpeechTime = timer.SpeechTime;
            agendaSpeechTimerModel.AutoSwitchOff = timer.AutoSwitchOff;
            agendaSpeechTimerModel.IncludeChairman = timer.IncludeChairman;
            agendaSpeechTimerModel.CountDown = timer.CountDown;
            agendaSpeechTimerModel.SpeechTimeUsed = timer.SpeechTimeUsed;
            agendaSpeechTimerModel.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
            agendaSpeechTimerModel.IsRunning = timer.IsRunning;
            agendaSpeechTimerModel.MeetingUserId = timer.MeetingUserId;
            agendaSpeechTimerModel.ResetAfterTurnOff = timer.ResetAfterTurnOff;
            agendaSpeechTimerModel.IndicationOnWarning = timer.IndicationOnWarning;

            // For a call from a sub agenda item, CanGoNegative and WarningTime keep their stored
            // values; only a direct update changes them.
            if (!isFromSubAgendaItem)
            {
                agendaSpeechTimerModel.CanGoNegative = timer.CanGoNegative;
                agendaSpeechTimerModel.WarningTime = timer.WarningTime;
              
            }
        }

        /// <summary>
        /// Works like the delegate overload, with MeetingGroupId and CountForEverySpeaker in place
        /// of the delegate-only fields.
        /// </summary>
        public void Update(AgendaGroupSpeechTimer timer, bool isFromSubAgendaItem = false)
        {
            var agendaSpeechTimerModel = Context.AgendaSpeechTimerSet.OfType<AgendaGroupSpeechTimer>().SingleOrDefault(o => o.Id == timer.Id);
            if (agendaSpeechTimerModel == null)
            {
                throw new ApplicationException(string.Format(@"AgendaGroupSpeechTimer {0} of meeting group {1} not found", timer.Id, timer.MeetingGroupId));
            }
            agendaSpeechTimerModel.SpeechTime = timer.SpeechTime;
            agendaSpeechTimerModel.AutoSwitchOff = timer.AutoSwitchOff;
            agendaSpeechTimerModel.IncludeChairman = timer.IncludeChairman;
            agendaSpeechTimerModel.CountDown = timer.CountDown;
            agendaSpeechTimerModel.SpeechTimeUsed = timer.SpeechTimeUsed;
            agendaSpeechTimerModel.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
            agendaSpeechTimerModel.IsRunning = timer.IsRunning;
            agendaSpeechTimerModel.MeetingGroupId = timer.MeetingGroupId;
            agendaSpeechTimerModel.CountForEverySpeaker = timer.CountForEverySpeaker;

            // The same rule holds: a call from a sub agenda item leaves CanGoNegative and
            // WarningTime unchanged.
            if (!isFromSubAgendaItem)
            {
                agendaSpeechTimerModel.CanGoNegative = timer.CanGoNegative;
                agendaSpeechTimerModel.WarningTime = timer.WarningTime;
            }
            
        }
    }
}
