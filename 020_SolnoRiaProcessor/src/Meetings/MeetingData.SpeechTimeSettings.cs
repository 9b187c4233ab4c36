/*
 * Reads and updates meeting data through short-lived Entity Framework contexts: removing a
 * catering service from a meeting, fetching an agenda item with its dependent settings, fetching
 * the speech-time settings tied to a meeting, seat, meeting user or meeting group, and listing
 * services and meeting users. Each method opens its own context or unit of work and disposes it
 * before returning, so only what was included or explicitly loaded beforehand is populated on the
 * returned objects. Most methods log exceptions and return null, false or an empty list instead of
 * throwing. The two timer methods first collect ids, pass them to the timer manager, then reload
 * and detach the updated graph in a second context and push it to clients.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Meetings.Specifications;

using NLog;


using CodeProject.Data.Entity;

namespace SolnoRia.Processor.Meetings
{
    public partial class MeetingData
    {
        /// <summary>
        /// Static, so one logger is shared by every instance and every part of this partial class.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #region Public Methods

        /// <summary>
        /// Returns true whether or not the service was linked to the meeting; false means an
        /// exception was thrown and logged, for example when no meeting has meetingId, because
        /// Single throws on zero or several matches.
        /// </summary>
        public bool DisableCateringItemForMeeting(int meetingId, int cateringItemId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meeting = context.MeetingSet.Include("Services").Single(o => o.Id == meetingId);
                    if (meeting.Services.Any(o => o.Id == cateringItemId))
                    {
                        // The service was already loaded through Include("Services"), so the
                        // context returns that same tracked instance and Remove can find it in the
                        // collection.
                        var service = context.ConferenceServiceSet.Single(o => o.Id == cateringItemId);
                        // Only the link between this meeting and the service is changed here; the
                        // service is looked up in its own set instead of being created.
                        meeting.Services.Remove(service);
                        context.SaveChanges();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return false;
        }

        /// <summary>
        /// These four default getters return fixed enum values and read no data.
        /// </summary>
        public MeetingAuthenticationMode GetDefaultMeetingAuthenticationMode()
        {
            return MeetingAuthenticationMode.Cocon;
        }

        public CoconAuthenticationMethod GetDefaultCoconAuthenticationMethod()
        {
            return CoconAuthenticationMethod.External;
        }

        public MeetingAuthenticationType GetDefaultMeetingAuthenticationType()
        {
            return MeetingAuthenticationType.PublicMeeting;

        }

        public LoginAuthenticationType GetDefaultLoginAuthenticationType()
        {
            return LoginAuthenticationType.None;
        }

        /// <summary>
        /// Returns null when the meeting is missing, when no item on its agenda has agendaItemId,
        /// or when any exception is thrown and logged.
        /// </summary>
        public AgendaItem GetAgendaItem(int meetingId, int agendaItemId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meeting = context.MeetingSet
                        .Include(m => m.Agenda)
                        .Include(m => m.Agenda.AgendaItems)
                        .SingleOrDefault(m => m.Id == meetingId);
                    if (meeting == null)
                    {
                        return null;
                    }
                    // SingleOrDefault throws if two items share the id; that lands in the catch
                    // and also yields null.
                    var item = meeting.Agenda.AgendaItems.SingleOrDefault(a => a.Id == agendaItemId);
                    if (item != null)
                    {
                        // References are loaded while the context is still open, because after
                        // disposal the returned item can no longer fetch them.
                        item.AgendaItemSpeechTimeSettingsReference.Load();

                        // Subtype-specific relations are loaded as well: voting items get their
                        // time setting and options, lecturer items get their users through
                        // LoadWithRetry(3).
                        if (item is VotingAgendaItem)
                        {
                            var votingItem = item as VotingAgendaItem;
                            if (votingItem != null)
                            {
                                votingItem.VotingAgendaTimeSettingReference.Load();
                                votingItem.VotingOptions.Load();
                            }
                        }
                        else if(item is LecturerAgendaItem)
                        {
                            ((LecturerAgendaItem)item).Users.LoadWithRetry(3);
                        }
                        return item;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Reads the meeting-level settings object by including that one navigation property; null
        /// means an unknown meeting, an exception, or no settings linked to the meeting.
        /// </summary>
        public GroupSpeechTimeSettings GetGroupSpeechTimeSettings(int meetingId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meeting = context.MeetingSet
                        .Include(m => m.GroupSpeechTimeSettings)
                        .SingleOrDefault(m => m.Id == meetingId);
                    if (meeting == null)
                    {
                        return null;
                    }
                    return meeting.GroupSpeechTimeSettings;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as the group getter, reading the meeting's MeetingSpeechTimeSettings
        /// reference.
        /// </summary>
        public MeetingSpeechTimeSettings GetMeetingSpeechTimeSettings(int meetingId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meeting = context.MeetingSet
                        .Include(m => m.MeetingSpeechTimeSettings)
                        .SingleOrDefault(m => m.Id == meetingId);
                    if (meeting == null)
                    {
                        return null;
                    }
                    return meeting.MeetingSpeechTimeSettings;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Takes a meeting id, not an agenda item id, and returns the AgendaItemSpeechTimeSettings
        /// linked to the meeting itself.
        /// </summary>
        public AgendaItemSpeechTimeSettings GetAgendaItemSpeechTimeSettings(int meetingId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meeting = context.MeetingSet
                        .Include(m => m.AgendaItemSpeechTimeSettings)
                        .SingleOrDefault(m => m.Id == meetingId);
                    if (meeting == null)
                    {
                        return null;
                    }
                    return meeting.AgendaItemSpeechTimeSettings;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Same single-include pattern for the meeting's VotingAgendaTimeSettings reference.
        /// </summary>
        public VotingAgendaTimeSettings GetVotingAgendaTimeSettings(int meetingId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meeting = context.MeetingSet
                        .Include(m => m.VotingAgendaTimeSettings)
                        .SingleOrDefault(m => m.Id == meetingId);
                    if (meeting == null)
                    {
                        return null;
                    }
                    return meeting.VotingAgendaTimeSettings;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the meeting-wide IndividualSpeechTimeSettings, not one delegate's settings; for
        /// a single user see GetMeetingUserSpeechTimeSettings.
        /// </summary>
        public IndividualSpeechTimeSettings GetIndividualSpeechTimeSettings(int meetingId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meeting = context.MeetingSet
                        .Include(m => m.IndividualSpeechTimeSettings)
                        .SingleOrDefault(m => m.Id == meetingId);
                    if (meeting == null)
                    {
                        return null;
                    }
                    return meeting.IndividualSpeechTimeSettings;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        public SeatSpeechTimeSettings GetMeetingSeatSpeechTimeSettings(int meetingId, int seatNumber)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    // The dotted include path loads each seat setting together with its Seat, so
                    // Seat.Number can be compared in memory below.
                    var meeting = context.MeetingSet.Include("SeatSpeechTimeSettings.Seat").SingleOrDefault(m => m.Id == meetingId);
                    if (meeting == null)
                    {
                        return null;
                    }
                    // Null when no setting is for seatNumber; if two settings share that seat
                    // number, SingleOrDefault throws and the catch returns null.
                    return meeting.SeatSpeechTimeSettings.SingleOrDefault(setting => setting.Seat.Number == seatNumber);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        public IndividualSpeechTimeSettings GetMeetingUserSpeechTimeSettings(int meetingId, int userId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    // Only MeetingUsers is included; the settings reference is loaded separately
                    // once the matching user is found.
                    var meeting = context.MeetingSet.Include("MeetingUsers").SingleOrDefault(m => m.Id == meetingId);
                    if (meeting == null)
                    {
                        return null;
                    }
                    // Matches on UserId, the user's id, not on the MeetingUser row's own Id.
                    var meetingUser = meeting.MeetingUsers.SingleOrDefault(mu => mu.UserId == userId);
                    if (meetingUser == null)
                    {
                        return null;
                    }
                    meetingUser.IndividualSpeechTimeSettingsReference.Load();
                    return meetingUser.IndividualSpeechTimeSettings;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Mirrors the user lookup for groups: matches the meeting group by GroupId, then loads its
        /// settings reference; the variable named meetingUser holds a MeetingGroup.
        /// </summary>
        public GroupSpeechTimeSettings GetMeetingGroupSpeechTimeSettings(int meetingId, int groupId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meeting = context.MeetingSet.Include("MeetingGroups").SingleOrDefault(m => m.Id == meetingId);
                    if (meeting == null)
                    {
                        return null;
                    }
                    var meetingUser = meeting.MeetingGroups.SingleOrDefault(mg => mg.GroupId == groupId);
                    if (meetingUser == null)
                    {
                        return null;
                    }
                    meetingUser.GroupSpeechTimeSettingsReference.Load();
                    return meetingUser.GroupSpeechTimeSettings;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Works in two phases so the timer update and the client notification each see fresh data.
        /// Phase one collects MeetingUser row ids and closes its context before the timer manager
        /// runs. Phase two re-reads users with their settings and notifies clients. With an unknown
        /// meeting both lists stay empty, so the timer manager and clients still receive empty
        /// lists. Any exception is logged and swallowed; if the timer update throws, clients are
        /// not notified.
        /// </summary>
        public void SetMeetingUserTimerOnMeeting(int meetingId, IndividualSpeechTimeSettings timerSetting)
        {
            try
            {
                var meetingUserIdLst = new List<int>();
                using (var entities = new CoCoSEntities())
                {
                    var meeting = entities.MeetingSet.Include(o => o.MeetingUsers).SingleOrDefault(o => o.Id == meetingId);
                    if (meeting != null)
                    {
                        if (meeting.MeetingUsers != null)
                            meetingUserIdLst = meeting.MeetingUsers.Select(mu => mu.Id).ToList();
                    }
                }
                // The ids passed here are MeetingUser.Id values, not user ids.
                Data.Dealer.TimerManager.UpdateSpecificDelegateSpeechTime(meetingUserIdLst, timerSetting, false);

                var data = new List<MeetingUser>();

                // A new context is used so nothing cached during the first read is reused for the
                // notification.
                using (var entities = new CoCoSEntities())//ReValidate
                {
                    var meeting = entities.MeetingSet.Include("MeetingUsers.IndividualSpeechTimeSettings").SingleOrDefault(o => o.Id == meetingId);
                    if (meeting != null)
                    {
                        if (meeting.MeetingUsers != null)
                            data = entities.DetachObjectGraph(meeting.MeetingUsers).ToList();
                    }
                }

                Data.Dealer.NotifyToClients.TimerOnMeetingUsersUpdated(data);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

        }

        /// <summary>
        /// Group counterpart of SetMeetingUserTimerOnMeeting, but the id query and the timer
        /// manager call run inside the same unit of work, which stays open until the update
        /// returns. Lazy loading is switched on for that unit of work before the query runs.
        /// </summary>
        public void SetMeetingGroupTimerOnMeeting(int meetingId, GroupSpeechTimeSettings timerSetting)
        {
            try
            {
                using (var uw = new EfUnitOfWork())
                {
                    uw.Context.ContextOptions.LazyLoadingEnabled = true;

                    // Ids are selected directly from MeetingGroupSet by meeting id, so an unknown
                    // meeting gives an empty list without any null check.
                    Data.Dealer.TimerManager.UpdateSpecificMeetingGroupSpeechTime(
                        uw.Context.MeetingGroupSet
                            .Where(o => o.Meeting.Id == meetingId)
                            .Select(o => o.Id)
                            .ToList(), timerSetting, true);
                }

                var data = new List<MeetingGroup>();

                using (var uw = new EfUnitOfWork())
                {
                    // Reloaded in a second unit of work with GroupSpeechTimeSettings included,
                    // then detached so the groups can be sent after disposal.
                    var meeting = uw.Context.MeetingSet.Include("MeetingGroups.GroupSpeechTimeSettings")
                        .SingleOrDefault(o => o.Id == meetingId);
                    if (meeting != null)
                    {
                        if (meeting.MeetingGroups != null)
                            data = uw.Context.DetachObjectGraph(meeting.MeetingGroups).ToList();
                    }
                }

                Data.Dealer.NotifyToClients.TimerOnMeetingGroupsUpdated(data);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

        }

        /// <summary>
        /// An unknown meeting gives an empty list. Services are loaded explicitly and detached
        /// before the context closes. Unlike the other methods, an exception is logged and then
        /// rethrown to the caller.
        /// </summary>
        public List<ConferenceService> GetServicesByMeeting(int meetingId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meeting = context.MeetingSet.SingleOrDefault(m => m.Id == meetingId);
                    if (meeting == null)
                    {
                        return new List<ConferenceService>();
                    }
                    meeting.Services.Load();
                    var returnValue = context.DetachObjectGraph(meeting.Services).ToList();
                    return returnValue;
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// ToList runs the query before the unit of work is disposed. On failure the error is
        /// logged and an empty list is returned, so callers cannot tell a failure from a meeting
        /// without delegates.
        /// </summary>
        public List<MeetingUser> GetMeetingUsers(int meetingId)
        {
            try
            {
                using (var uoW = new EfUnitOfWork())
                {
                    var repo = new MeetingDelegateRepository(uoW);
                    return repo.Fetch(new MeetingDelegatesByMeetingIdIncludeAllSpec(meetingId)).ToList();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while GetMeetingUsers");
                return new List<MeetingUser>();
            }
        }

        /// <summary>
        /// The blocking repository query runs on a thread-pool thread through Task.Run. There is no
        /// catch, so exceptions surface when the returned task is awaited.
        /// </summary>
        public async Task<MeetingUser> GetMeetingUserById(int meetingId, int meetingUserId)
        {
            return await Task.Run(() =>
            {
                using (var uoW = new EfUnitOfWork())
                {
                    var repo = new MeetingDelegateRepository(uoW);
                    return repo.Query(new MeetingDelegateByMeetingIdAndIdIncludeAllSpec(meetingId, meetingUserId));
                }
            });
        }

        /// <summary>
        /// Looks the delegate up by meeting id and delegate id instead of by MeetingUser id;
        /// exceptions are not caught here.
        /// </summary>
        public MeetingUser GetMeetingUser(int meetingId, int delegateId)
        {
            using (var uoW = new EfUnitOfWork())
            {
                var repo = new MeetingDelegateRepository(uoW);
                var md = repo.Query(new MeetingDelegateByMeetingIdAndDelegateIdIncludeAllSpec(meetingId, delegateId));
                return md;
            }

        }

        /// <summary>
        /// Differs from GetMeetingUser only in the specification passed to Query.
        /// </summary>
        public MeetingUser GetShortMeetingUser(int meetingId, int delegateId)
        {
            using (var uoW = new EfUnitOfWork())
            {
                var repo = new MeetingDelegateRepository(uoW);
                var md = repo.Query(new MeetingDelegateByMeetingIdAndDelegateIdIncludeUserSpec(meetingId, delegateId));
                return md;
            }

        }
        #endregion public Methods


        
        private enum AgendaStatusDB
        {
            None = 0
        }

    }



}
