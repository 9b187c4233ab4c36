/*
 * Holds the speech timer settings for an instant agenda item in memory, built from the active
 * room's instant advanced timer template rather than from stored agenda-item settings. Prepare
 * loads the meeting and, if it uses the instant advanced timer, creates one delegate setting per
 * meeting user and one group setting per meeting group that has a template entry, along with a
 * running timer for each. AddMeetingUser does the same for a user who joins later. The overridden
 * get and update methods read and write these two lists, so timer progress lives only in this
 * object.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using ServerShared;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.DataAccess.Repository.Rooms;
using SolnoRia.Processor.Meetings.Specifications;
using System.Collections.Generic;
using System.Linq;

namespace SolnoRia.Processor.Meetings.Timers.Cache
{
    /// <summary>
    /// This is a special strategy for instant agenda items
    /// </summary>
    public class InstantAgendaStrategy : AgendaStrategy
    {
        /// <summary>
        /// Used for each meeting lookup; the agenda item id goes to the base constructor instead.
        /// </summary>
        private readonly int _meetingId;
        /// <summary>
        /// Delegate settings are matched by meeting user id; group settings below are matched by
        /// meeting group id (MeetingGroup.Id), while GroupTimers is keyed by GroupId.
        /// </summary>
        private readonly ICollection<AgendaDelegateSpeechTimer> _advDelegateSpeechTimerSettings = new List<AgendaDelegateSpeechTimer>();
        private readonly ICollection<AgendaGroupSpeechTimer> _advGroupSpeechTimerSettings = new List<AgendaGroupSpeechTimer>();

        public InstantAgendaStrategy(DataDealer dealer, int meetingId, int agendaItemId)
            : base(dealer, agendaItemId)
        {
            this._meetingId = meetingId;
        }

        /// <summary>
        /// Gets a value indicating whether the strategy is an instant strategy.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the strategy is an instant strategy; otherwise, <see langword="false"/>.
        /// </value>
        public override bool IsInstantStrategy => true;

        /// <summary>
        /// Loads the meeting's timer templates
        /// </summary>
        public override void Prepare()
        {
            using (var context = new EfUnitOfWork())
            {
                // Lazy loading lets MeetingUsers, MeetingGroups and the template's setting
                // collections load while the unit of work is still open.
                context.SetLazyLoadingEnabled(true);
                var meetingRepository = new MeetingRepository(context);
                var meeting = meetingRepository.Query(new MeetingByIdSpec(this._meetingId));

                if (meeting != null)
                {
                    if (meeting.UseInstantAdvancedSpeechTimer.GetValueOrDefault())
                    {
                        var tRepository = new AdvancedTimerConfigurationRepository(context);
                        // SingleOrDefault throws if the active room has more than one instant
                        // template.
                        var template = tRepository.All(this.Dealer.Data.ActiveRoom).SingleOrDefault(t => t.IsInstant.GetValueOrDefault());

                        // Returning here leaves both lists and both timer dictionaries without new
                        // entries, so the item runs with no advanced timers.
                        if (template == null)
                        {
                            // Room was probably deleted, and we cannot fetch the timer template from now on.
                            return;
                        }

                        // The template is fetched again by id so that its delegate and group
                        // setting collections can be read.
                        var advTemplate = tRepository.Get(template.Id);

                        foreach (var delegateTimerSettings in advTemplate.DelegateSpeechTimerSettings)
                        {
                            // Template entries are keyed by user id and are mapped to this
                            // meeting's meeting user; template users who are not in the meeting
                            // are skipped.
                            var meetingUser = meeting.MeetingUsers.SingleOrDefault(mu => mu.UserId == delegateTimerSettings.UserId);
                            if (meetingUser != null)
                            {
                                var speechTimer = AgendaDelegateSpeechTimer.Create(0, meetingUser.Id, delegateTimerSettings);

                                this._advDelegateSpeechTimerSettings.Add(speechTimer);
                                // TryAdd keeps any timer already stored under this meeting user
                                // id.
                                this.DelegateTimers.TryAdd(meetingUser.Id, this.CreateDelegateTimer(meetingUser.Id, speechTimer));
                            }
                        }

                        foreach (var groupTimerSettings in advTemplate.GroupSpeechTimerSettings)
                        {
                            var meetingGroup = meeting.MeetingGroups.SingleOrDefault(mg => mg.GroupId == groupTimerSettings.GroupId);
                            if (meetingGroup != null)
                            {
                                var speechTimer = AgendaGroupSpeechTimer.Create(0, meetingGroup.Id, groupTimerSettings);

                                this._advGroupSpeechTimerSettings.Add(speechTimer);
                                // The setting records meetingGroup.Id, but the timer is keyed by
                                // meetingGroup.GroupId, the same key used in AddMeetingUser.
                                this.GroupTimers.TryAdd(meetingGroup.GroupId, this.CreateGroupTimer(meetingGroup.GroupId, speechTimer));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a user, equal to adding a meeting user to this meeting
        /// </summary>
        /// <param name="meetingUser">The meeting user.</param>
        public override void AddMeetingUser(MeetingUser meetingUser)
        {
            // A null user is ignored, so no timers are touched.
            if (meetingUser == null)
            {
                return;
            }

            // User is not a member, but the timer template has been modified so add it, we want to be sure that a timer exists for the user 
            if (!this._advDelegateSpeechTimerSettings.Any(o => o.MeetingUserId == meetingUser.Id))
            {
                using (var context = new EfUnitOfWork())
                {
                    context.SetLazyLoadingEnabled(true);
                    var meetingRepository = new MeetingRepository(context);
                    var meeting = meetingRepository.Query(new MeetingByIdSpec(this._meetingId));

                    // Comparing the nullable flag with true treats null as false, like
                    // GetValueOrDefault in Prepare.
                    if (meeting != null && meeting.UseInstantAdvancedSpeechTimer == true)
                    {
                        var tRepository = new AdvancedTimerConfigurationRepository(context);
                        var template = tRepository.All(this.Dealer.Data.ActiveRoom).SingleOrDefault(t => t.IsInstant.GetValueOrDefault());

                        if (template == null)
                        {
                            // Room was probably deleted, and we cannot fetch the timer template from now on.
                            return;
                        }

                        var advTemplate = tRepository.Get(template.Id);
                        var delegateTimerSettings = advTemplate.DelegateSpeechTimerSettings.SingleOrDefault(o => o.UserId == meetingUser.UserId);
                        // A user with no template entry ends the whole method here, so the group
                        // and microphone steps below are skipped for that user.
                        if (delegateTimerSettings == null)
                        {
                            return;
                        }

                        var speechTimer = AgendaDelegateSpeechTimer.Create(0, meetingUser.Id, delegateTimerSettings);

                        this._advDelegateSpeechTimerSettings.Add(speechTimer);
                        this.DelegateTimers.TryAdd(meetingUser.Id, this.CreateDelegateTimer(meetingUser.Id, speechTimer));

                        // Group settings are added from the template for every group of the
                        // joining user that has a template entry and no setting yet.
                        foreach (var meetingGroup in meetingUser.MeetingGroups)
                        {
                            var groupTimerSettings = advTemplate.GroupSpeechTimerSettings.SingleOrDefault(o => o.GroupId == meetingGroup.GroupId);
                            // Skipping groups that already have a setting keeps a single entry per
                            // meeting group, which GetGroupSpeechTimer depends on because
                            // SingleOrDefault throws on duplicates.
                            if (groupTimerSettings == null || this._advGroupSpeechTimerSettings.Any(o => o.MeetingGroupId == meetingGroup.Id))
                            {
                                continue;
                            }

                            var groupSpeechTimer = AgendaGroupSpeechTimer.Create(0, meetingGroup.Id, groupTimerSettings);

                            this._advGroupSpeechTimerSettings.Add(groupSpeechTimer);
                            this.GroupTimers.TryAdd(meetingGroup.GroupId, this.CreateGroupTimer(meetingGroup.GroupId, groupSpeechTimer));
                        }
                    }
                }
            }

            // This also runs for users who already had settings, so timers are created again for
            // any group whose timer is missing from GroupTimers.
            foreach (MeetingGroup mg in meetingUser.MeetingGroups)
            {
                // Null is passed for the repository because the override reads only the in-memory
                // list.
                AgendaGroupSpeechTimer groupTimer = this.GetGroupSpeechTimer(null, mg.Id);
                if (groupTimer != null)
                {
                    if (!this.GroupTimers.ContainsKey(mg.GroupId))
                    {
                        this.GroupTimers.TryAdd(mg.GroupId, this.CreateGroupTimer(mg.GroupId, groupTimer));
                    }

                    this.HandleMeetingGroupTimers(new List<MeetingGroup> { mg });
                }
            }

            // For example, a user whose setting was created above gets it back here, and a timer
            // is added only if DelegateTimers has none under that meeting user id.
            var speechTimer2 = this.GetDelegateSpeechTimer(null, meetingUser.Id);
            if (speechTimer2 != null)
            {
                // Add a timer for the delegate
                if (!this.DelegateTimers.ContainsKey(meetingUser.Id))
                {
                    this.DelegateTimers.TryAdd(meetingUser.Id, this.CreateDelegateTimer(meetingUser.Id, speechTimer2));
                }

                // If meeting user is on a speaker seat --> resume microphone state
                if (this.Dealer.MicrophoneManager.GetSpeakers().GetSeats().Any(sp => meetingUser.SeatId == sp.Id))
                {
                    // Runs only when the user's seat is among the current speaker seats, so SeatId
                    // matched a seat id and is not null here.
                    this.ResumeMicrophoneState(
                        meetingUser.SeatId.GetValueOrDefault(),
                        meetingUser.Id,
                        speechTimer2);
                }
            }
        }

        /// <summary>
        /// Updates the meeting user timers.
        /// </summary>
        /// <param name="meetingUserIds">The meeting user ids to update.</param>
        public override void UpdateMeetingUserTimers(ICollection<int> meetingUserIds)
        {
        }

        /// <summary>
        /// Updates the meeting group timers.
        /// </summary>
        /// <param name="meetingGroupIds">The meeting group ids to update.</param>
        public override void UpdateMeetingGroupTimers(ICollection<int> meetingGroupIds)
        {
        }

        /// <summary>
        /// The repository argument is ignored; the result comes from the list filled by Prepare and
        /// AddMeetingUser, and is null if no setting exists for that meeting user.
        /// </summary>
        protected override AgendaDelegateSpeechTimer GetDelegateSpeechTimer(AgendaAdvancedSpeechTimerRepository repository, int meetingUserId)
        {
            return this._advDelegateSpeechTimerSettings.SingleOrDefault(o => o.MeetingUserId == meetingUserId);
        }

        protected override AgendaGroupSpeechTimer GetGroupSpeechTimer(AgendaAdvancedSpeechTimerRepository repository, int meetingGroupId)
        {
            return this._advGroupSpeechTimerSettings.SingleOrDefault(o => o.MeetingGroupId == meetingGroupId);
        }

        /// <summary>
        /// Copies the used and total speech time from the live timer into the in-memory setting, so
        /// later calls to GetDelegateSpeechTimerSettings report current usage; nothing happens when
        /// the user has no setting.
        /// </summary>
        protected override void UpdateDelegateSpeechTimer(AgendaAdvancedSpeechTimerRepository repository, CoConTimer timer, MeetingUser meetingUser)
        {
            var dt = this.GetDelegateSpeechTimer(repository, meetingUser.Id);
            if (dt != null)
            {
                dt.SpeechTimeUsed = timer.SpeechTimeUsed;
                dt.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
            }
        }

        /// <summary>
        /// Same as the delegate case, but matched by meeting group id; callers must pass
        /// MeetingGroup.Id, not GroupId, or no setting is found.
        /// </summary>
        protected override void UpdateGroupSpeechTimer(AgendaAdvancedSpeechTimerRepository repository, CoConTimer timer, int meetingGroupId)
        {
            var gt = this.GetGroupSpeechTimer(repository, meetingGroupId);
            if (gt != null)
            {
                gt.SpeechTimeUsed = timer.SpeechTimeUsed;
                gt.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers see settings that AddMeetingUser
        /// adds later.
        /// </summary>
        public override ICollection<AgendaDelegateSpeechTimer> GetDelegateSpeechTimerSettings()
        {
            return this._advDelegateSpeechTimerSettings;
        }

        public override ICollection<AgendaGroupSpeechTimer> GetGroupSpeechTimerSettings()
        {
            return this._advGroupSpeechTimerSettings;
        }

        /// <summary>
        /// Only the agenda item id changes; the settings and timers built for the meeting stay as
        /// they are.
        /// </summary>
        public override void ChangeAgendaItemId(int activeAgendaItemId)
        {
            AgendaItemId = activeAgendaItemId;
        }

        
    }
}
