/*
 * Keeps one process-wide record of the conference: its status, the current room and synoptic, the
 * prepared and active meeting ids and the agenda id, and answers database queries scoped to that
 * meeting. Most query methods open a fresh CoCoSEntities context per call, filter by
 * ActiveMeetingId and hand back entities or detached graphs, turning most failures into a logged
 * null, empty list or false. Template and agenda edits write to the database first and then push
 * notifications through Dealer, so Dealer must be assigned before those methods run. Room and
 * synoptic ids are set first, then a prepared or active meeting id, then SetActiveConferenceState
 * moves the status and notifies clients.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Threading.Tasks;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.DataAccess.Repository.Rooms;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.DataModels;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings;
using CodeProject.Data.Entity;
using NLog;
using ServerShared;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Sealed singleton with a private constructor, so Instance is the only way to reach the shared
    /// state.
    /// </summary>
    public sealed class ConferenceData
    {
        /// <summary>
        /// Shared NLog logger that records the exceptions most methods catch and swallow.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Titles given by CheckBasicVotingTemplate to the two default three-option templates it
        /// seeds, one public and one secret.
        /// </summary>
        public static readonly string PresetPublicVote3Title = "3_Vote_Public";
        public static readonly string PresetSecretVote3Title = "3_Vote_Secret";

        /// <summary>
        /// Volatile so that a thread reading the field outside the lock in Instance sees a fully
        /// published object, not a half-built one.
        /// </summary>
        private static volatile ConferenceData _instance;
        private static readonly object syncRoot = new object();
        public int ActiveAgendaId { get; set; }
        /// <summary>
        /// Bound to the server configuration; VoteTitle reads and writes through it on every
        /// access, with no value cached here.
        /// </summary>
        private readonly SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
        public List<string> ClientsInEditMode = new List<string>();
        /// <summary>
        /// Gateway to the notification, document, LED, timer and voting managers; it stays null
        /// until assigned, and the state-change and edit methods use it without a null check.
        /// </summary>
        public DataDealer Dealer { get; set; }
        public static ConferenceData Instance
        {
            get
            {
                // First check skips the lock once the instance exists; the second check inside the
                // lock stops two threads that both saw null from each building one.
                if (_instance == null)
                {
                    lock (syncRoot)
                    {
                        if (_instance == null)
                            _instance = new ConferenceData();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Every get reads the "VoteTitle" setting and every set writes it, so SaveVotingTemplate's
        /// assignment persists the title of the last saved template.
        /// </summary>
        public string VoteTitle
        {
            get { return _settingsHelper.GetSetting("VoteTitle"); }
            set { _settingsHelper.ChangeSetting("VoteTitle", value); }
        }

        /// <summary>
        /// Starts as NoMeetingActive and is changed only by SetActiveConferenceState and
        /// ResetConferenceState.
        /// </summary>
        public ConferenceStatus ConferenceState { get; private set; }
        /// <summary>
        /// Both helpers are created in the constructor; if creating MeetingData throws, neither is
        /// assigned, and if only RoomData throws, Rooms alone stays null.
        /// </summary>
        public MeetingData Meetings;
        public RoomData Rooms;

        public bool IsMeetingRunning
        {
            get { return ConferenceState == ConferenceStatus.MeetingActivated; }
        }

        public bool IsMeetingPrepared
        {
            get { return ConferenceState == ConferenceStatus.MeetingPrepared; }
        }

        /// <summary>
        /// True for NoMeetingActive and for any other status that is neither prepared nor
        /// activated.
        /// </summary>
        public bool IsMeetingIdle
        {
            get { return (!IsMeetingRunning && !IsMeetingPrepared); }
        }

        private int _activeRoom;

        internal int ActiveRoom
        {
            get { return _activeRoom; }
            set
            {
                // An unchanged id returns early, so Rooms.SetActiveRoom is only told about real
                // changes.
                if (_activeRoom.Equals(value)) return;

                _activeRoom = value;
                // Rooms can be null during construction, when ActiveRoom is set before the helpers
                // exist, or after a failed constructor.
                if (Rooms != null)
                {
                    Rooms.SetActiveRoom(_activeRoom);
                }
            }
        }

        private int _activeMeetingId;

        internal int ActiveMeetingId
        {
            get
            {
                // While a meeting is only prepared this yields the prepared id, so every query
                // filtering by ActiveMeetingId targets the prepared meeting; e.g. prepared 12,
                // active 0, status MeetingPrepared gives 12, and once activated it gives the
                // active id.
                return ConferenceState == ConferenceStatus.MeetingPrepared ? _preparedMeetingId : _activeMeetingId;
            }
            // Writes only the active backing field; this is why SetActiveMeetingId tests
            // _activeMeetingId rather than the property, whose getter can return the prepared id.
            private set
            {
                if (_activeMeetingId.Equals(value)) return;
                _activeMeetingId = value;
            }
        }

        private int _preparedMeetingId;

        /// <summary>
        /// Unguarded public setter; SetPreparedMeeting is the path that checks room, synoptic and
        /// an empty slot first.
        /// </summary>
        public int PreparedMeetingId
        {
            get { return _preparedMeetingId; }
            set
            {
                if (_preparedMeetingId == value) return;
                _preparedMeetingId = value;
            }
        }

        /// <summary>
        /// Set through SetActiveMeetingIsParticipantMandatory and cleared by ResetConferenceState;
        /// SetActiveConferenceState leaves it alone.
        /// </summary>
        public bool ActiveMeetingIsParticipantMandatory { get; private set; }
        public MeetingAuthenticationMode ActiveMeetingIdentifyOption { get; set; }
        public LoginAuthenticationType ActiveLoginAuthenticationType { get; set; }
        /// <summary>
        /// The login type is tested as a bit flag, so a value of Badge combined with Fingerprint
        /// makes both this and the next property true.
        /// </summary>
        public bool CanBadgeLoginAuthenticationAllowed { get { return ActiveLoginAuthenticationType.HasFlag(LoginAuthenticationType.Badge); } }
        public bool CanFingerprintLoginAuthenticationAllowed { get { return ActiveLoginAuthenticationType.HasFlag(LoginAuthenticationType.Fingerprint); } }

        /// <summary>
        /// ActiveCoconAuthenticationMethod is evaluated first, so reading this property always runs
        /// its database query, even when the identify option alone would decide the answer.
        /// </summary>
        public bool IsFixedSeating =>
            (ActiveCoconAuthenticationMethod == CoconAuthenticationMethod.UseInDefaultFixedMeeting ||
             ActiveMeetingIdentifyOption == MeetingAuthenticationMode.AssignedSeat);

        public CoconAuthenticationMethod ActiveCoconAuthenticationMethod
        {
            get
            {
                // Queries the database on every read; a meeting row with the current id supplies
                // the mode, otherwise (including id 0) the default from Meetings is used.
                // SingleOrDefault throws if two rows share the id.
                using (var context = new CoCoSEntities())
                {
                    var dbMeeting = context.MeetingSet.SingleOrDefault(o => o.Id == ActiveMeetingId);
                    if (dbMeeting != null) return (CoconAuthenticationMethod) dbMeeting.CoconAuthenticationMode;
                }

                return Meetings.GetDefaultCoconAuthenticationMethod();
            }
        }

        private int _activeSynoptic;

        /// <summary>
        /// Must be non-zero before SetActiveMeetingId, SetPreparedMeeting or activation succeed;
        /// SetActiveConferenceState(NoMeetingActive) clears it, so it has to be set again after
        /// each meeting ends.
        /// </summary>
        internal int ActiveSynoptic
        {
            get { return _activeSynoptic; }
            private set
            {
                if (_activeSynoptic.Equals(value)) return;

                _activeSynoptic = value;

            }
        }

        public CoConTimer ActiveMeetingTimer { get; set; }

        /// <summary>
        /// Set to 1 only after both helpers are created; a constructor failure leaves it at 0.
        /// </summary>
        public int DefaultLanguageId { get; private set; }

        /// <summary>
        /// The ids are zeroed through their setters first; on a fresh object they are already 0, so
        /// the equality checks make these no-ops and only ConferenceState actually changes.
        /// </summary>
        private ConferenceData()
        {
            ConferenceState = ConferenceStatus.NoMeetingActive;
            ActiveMeetingId = 0;
            PreparedMeetingId = 0;
            ActiveAgendaId = 0;
            ActiveRoom = 0;
            ActiveSynoptic = 0;

            // Failures creating the helpers are logged rather than thrown, so Instance still
            // returns an object, with null helpers, instead of failing every caller.
            try
            {
                Meetings = new MeetingData();
                Rooms = new RoomData();
                DefaultLanguageId = 1;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "ConferenceData Constructor");
            }
        }

        /// <summary>
        /// Validates the transition, clears or checks ids, drives hardware and notifies clients,
        /// and records the new status last. A thrown exception leaves ConferenceState untouched.
        /// </summary>
        internal void SetActiveConferenceState(ConferenceStatus state, Meeting meeting)
        {
            // Assigns the lookup result back into the captured meeting, so a second call reuses it
            // without querying again, and returns a new Meeting holding only Id, State and Title
            // rather than the full entity.
            Func<Meeting> getLegalMeeting = () =>
            {
                meeting = meeting ?? Meetings.GetBasicMeeting(ActiveMeetingId);
                return meeting == null ? null : new Meeting { Id = meeting.Id, State = meeting.State, Title = meeting.Title };
            };

            switch (state)
            {
                case ConferenceStatus.NoMeetingActive:
                    // Leaving an activated meeting requires meeting, synoptic and room ids all
                    // non-zero; the throw happens before any id is cleared. Leaving other states
                    // is not checked.
                    if (ConferenceState == ConferenceStatus.MeetingActivated)
                    {
                        if (ActiveMeetingId == 0 || ActiveSynoptic == 0 || ActiveRoom == 0)
                            throw new Exception("Conference state is corrupted!");
                    }

                    // ActiveRoom is kept. Because the ids are zeroed before getLegalMeeting runs,
                    // a null meeting argument makes the lookup use id 0.
                    ActiveMeetingId = 0;
                    PreparedMeetingId = 0;
                    ActiveSynoptic = 0;
                    ActiveAgendaId = 0;

                    var legalMeeting = getLegalMeeting();

                    // Signage is unsynced and all buttons and LEDs are switched off, with the same
                    // 9999 arguments to both hardware calls.
                    Dealer.DocumentManager.UnSyncDocumentWithSignage();

                    //Behavior when Conference inactive
                    Dealer.ButtonLedManager.SetButtonsEnabled(9999, 9999, VoteButtonState.Off);
                    Dealer.ButtonLedManager.SetLed(9999, 9999, VoteLedState.None);

                    // The meeting id sent is 0 when no meeting was found; the second
                    // getLegalMeeting call returns another light copy of the same meeting.
                    Dealer.NotifyToClients.ConferenceStateChanged(legalMeeting == null ? 0 : legalMeeting.Id,
                        getLegalMeeting(), state);
                    break;
                case ConferenceStatus.MeetingPrepared:
                    // Preparing is refused while a meeting is prepared or running. The old status
                    // is still in place here, so a null meeting argument is looked up by the
                    // active id, and the result's Id is read directly.
                    if (ConferenceState == ConferenceStatus.MeetingActivated ||
                        ConferenceState == ConferenceStatus.MeetingPrepared)
                        throw new Exception("Conference state is corrrutped!");

                    var legalMeeting2 = getLegalMeeting();
                    Dealer.NotifyToClients.ConferenceStateChanged(legalMeeting2.Id, legalMeeting2, state);
                    break;
                case ConferenceStatus.MeetingActivated:
                    // Activation checks the three ids but not the previous status, so
                    // prepared-to-activated and activated-to-activated both pass. Coming from
                    // MeetingPrepared, the check and the id sent use the prepared id, because the
                    // status has not changed yet.
                    if (ActiveMeetingId == 0 || ActiveSynoptic == 0 || ActiveRoom == 0)
                        throw new Exception("Conference state is corrupted!");

                    Dealer.NotifyToClients.ConferenceStateChanged(ActiveMeetingId, getLegalMeeting(), state);
                    ConferenceState = state;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("state");
            }

            // Written after the notifications in every branch, so code run synchronously by those
            // calls still sees the previous status.
            ConferenceState = state;
        }

        /// <summary>
        /// Unlike SetActiveConferenceState this skips validation, hardware and client
        /// notifications, and leaves ActiveRoom and ActiveSynoptic as they are.
        /// </summary>
        internal void ResetConferenceState()
        {
            ConferenceState = ConferenceStatus.NoMeetingActive;

            ActiveMeetingId = 0;
            PreparedMeetingId = 0;

            ActiveAgendaId = 0;

            ActiveMeetingIsParticipantMandatory = false;
        }

        /// <summary>
        /// include picks which navigation paths are eager-loaded; an empty list means no active
        /// meeting, null means the query failed, and callers must handle both. A value matching no
        /// case returns an empty list.
        /// </summary>
        internal List<MeetingUser> GetMeetingUsers(MeetingUserInclude include = MeetingUserInclude.Nothing)
        {
            try
            {
                // Uses a less-than-one test, so a negative id also counts as no meeting.
                if (ActiveMeetingId < 1) return new List<MeetingUser>();
                using (var context = new CoCoSEntities())
                {
                    var dbMeetingUsers = new List<MeetingUser>();

                    switch (include)
                    {
                        case MeetingUserInclude.Nothing:
                            dbMeetingUsers = context.MeetingUserSet.Where(mu => mu.MeetingId == ActiveMeetingId).ToList();
                            break;
                        case MeetingUserInclude.User:
                            dbMeetingUsers = context.MeetingUserSet.Include("User").Where(mu => mu.MeetingId == ActiveMeetingId).ToList();
                            break;
                        case MeetingUserInclude.Seat:
                            dbMeetingUsers = context.MeetingUserSet.Include("Seat").Where(mu => mu.MeetingId == ActiveMeetingId).ToList();
                            break;
                        case MeetingUserInclude.UserAndSeat:
                            dbMeetingUsers = context.MeetingUserSet.Include("User").Include("Seat").Where(mu => mu.MeetingId == ActiveMeetingId).ToList();
                            break;
                        case MeetingUserInclude.Speechtime:
                            dbMeetingUsers = context.MeetingUserSet.Include("User").Include("Seat").Include("IndividualSpeechTimeSettings").Where(mu => mu.MeetingId == ActiveMeetingId).ToList();
                            break;
                        case MeetingUserInclude.MeetingGroups:
                            dbMeetingUsers = context.MeetingUserSet.Include("User").Include("Seat").Include("MeetingGroups").Where(mu => mu.MeetingId == ActiveMeetingId).ToList();
                            break;
                        case MeetingUserInclude.ChairmenWithSeatAndAuthorities:
                            // Besides loading authority links in both directions, this case
                            // narrows the result to users whose seat has ByPass speak priority.
                            dbMeetingUsers = context.MeetingUserSet.Include("User").Include("Seat").Include("User.AuthorityReceives").Include("User.AuthorityReceives.UserFrom").Include("User.AuthorityGivens").Include("User.AuthorityGivens.UserTo").Where(mu => mu.MeetingId == ActiveMeetingId && mu.Seat.SpeakPriority == (int)SeatUnitSpeakPriority.ByPass).ToList();
                            break;
                        case MeetingUserInclude.All:
                            // The widest load: every path of the other cases plus group members
                            // and group speech time settings, all in one query.
                            dbMeetingUsers = context.MeetingUserSet.Include("User")
								.Include("Seat")
								.Include("User.AuthorityReceives")
								.Include("User.AuthorityReceives.UserFrom")
								.Include("User.AuthorityGivens")
								.Include("User.AuthorityGivens.UserTo")
								.Include("MeetingGroups")
								.Include("MeetingGroups.Group")
								.Include("MeetingGroups.MeetingUsers")
								.Include("IndividualSpeechTimeSettings")
								.Include("MeetingGroups.GroupSpeechTimeSettings")
								.Where(mu => mu.MeetingId == ActiveMeetingId).ToList();
	                        break;
                    }
                    // The context is disposed on return, so only the included paths are populated
                    // on the returned users.
                    return dbMeetingUsers;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "");
                return null;
            }
        }

        /// <summary>
        /// Gets the user of the active meeting assigned to the given seat.
        /// </summary>
        /// <param name="seatId"></param>
        /// <returns></returns>
        internal MeetingUser GetMeetingUserOnSeat(Guid seatId)
        {
            try
            {
                if (ActiveMeetingId != 0)
                {
                    using (var context = new CoCoSEntities())
                    {
                        // FirstOrDefault picks the first user if several share the seat; null
                        // covers no match, no active meeting and a failed query alike.
                        return context.MeetingUserSet.Include("MeetingGroups")
                            .Include("MeetingGroups.MeetingUsers")
                            .Include("User")
                            .Include("User.Groups")
                            .Include("IndividualSpeechTimeSettings")
                            .Include("MeetingGroups.GroupSpeechTimeSettings")
                            .Include("Seat")
                            .FirstOrDefault(mu => mu.MeetingId == ActiveMeetingId && mu.Seat.Id == seatId);

                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "");
                return null;
            }
        }

        internal MeetingUser GetMeetingUserById(int muId)
        {
            try
            {
                if (ActiveMeetingId != 0)
                {
                    using (var context = new CoCoSEntities())
                    {
                        // ActiveMeetingId only gates the call; the query filters by meeting user
                        // id alone, so a user of another meeting is still returned.
                        var dbMeetingUsers = context.MeetingUserSet.Include("Seat")
                        .Include("IndividualSpeechTimeSettings")
                        .Include("MeetingGroups")
                        .Include("Seat.Units")
                        .Where(mu => mu.Id == muId);

                        return dbMeetingUsers.FirstOrDefault();
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "");
                return null;
            }
        }

        internal List<MeetingGroup> GetMeetingGroups()
        {
            try
            {
                if (ActiveMeetingId != 0)
                {
                    using (var context = new CoCoSEntities())
                    {
                        // Filters through the Meeting navigation; the caller gets an empty list
                        // when no meeting is active and null on error.
                        var dbMeetingGroups = context.MeetingGroupSet.Include("GroupSpeechTimeSettings")
                            .Include("MeetingUsers")
                            .Where(mg => mg.Meeting.Id == ActiveMeetingId).ToList(); ;
                        return dbMeetingGroups;
                    }
                }
                else return new List<MeetingGroup>();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "");
                return null;
            }
        }

        public ConferenceStatus GetConferenceState(out Meeting activeMeeting)
        {
            try
            {
                // The out parameter is assigned before anything can throw, so every path leaves it
                // defined.
                activeMeeting = null;

                // During preparation ActiveMeetingId already yields the prepared id, so this
                // branch also loads the prepared meeting.
                if (ActiveMeetingId != 0)
                {
                    using (var context = new CoCoSEntities())
                    {
                        // With lazy loading off, the returned meeting carries only its own
                        // columns; related objects are not fetched after disposal.
                        context.ContextOptions.LazyLoadingEnabled = false;

                        activeMeeting = context.MeetingSet.Where(m => m.Id == ActiveMeetingId)
                            .SingleOrDefault();
                    }
                }
                else if (ConferenceState == ConferenceStatus.MeetingPrepared && PreparedMeetingId!=0)
                {
                    using (var context = new CoCoSEntities())
                    {
                        context.ContextOptions.LazyLoadingEnabled = false;

                        activeMeeting = context.MeetingSet.Where(m => m.Id == PreparedMeetingId)
                            .SingleOrDefault();
                    }
                }

                return ConferenceState;
            }
            catch (Exception ex)
            {
                // On any failure the caller sees NoMeetingActive and a null meeting, whatever the real state
                // is.
                logger.Error(ex,ex.Message);
                activeMeeting = null;
                return ConferenceStatus.NoMeetingActive;
            }
        }

        internal Agenda GetActiveAgenda()
        {
            try
            {
                // Three outcomes: the stored agenda with items and item speech settings, an empty
                // new Agenda when no meeting is active, or null when the meeting has no agenda or
                // the query fails.
                if (ActiveMeetingId != 0)
                {
                    using (var context = new CoCoSEntities())
                    {
                        return context.AgendaSet.Include("AgendaItems").Include("AgendaItems.AgendaItemSpeechTimeSettings").FirstOrDefault(x => x.Meeting.Id == ActiveMeetingId);
                    }
                }
                else
                {
                    return new Agenda();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "");
                return null;
            }
        }

        #region public methods

        /// <summary>
        /// Saves by replacement: an existing template matching the title or the id is deleted with
        /// its options, then item is inserted as a new row. Returns false on any failure.
        /// </summary>
        public bool SaveVotingTemplate(VotingTemplate item)
        {
            try
            {
                item?.UpdateIsChoiceNumber();

                using (var context = new CoCoSEntities())
                {
                    // Missing quorum and majority values are stored as 0.
                    if (!item.QuorumValue.HasValue)
                        item.QuorumValue = 0;

                    if (!item.MajorityValue.HasValue)
                        item.MajorityValue = 0;

                    // With lazy loading off, the options are loaded explicitly before they are
                    // deleted.
                    context.ContextOptions.LazyLoadingEnabled = false;

                    List<VotingTemplate> TemplateExist = context.VotingTemplateSet.Where(y => y.Title == item.Title || y.Id == item.Id).ToList();
                    if (TemplateExist.Count != 0)
                    {
                        // Only the first match is replaced; if the title matches one template and
                        // the id another, the second one is kept.
                        var templateInDB = TemplateExist.FirstOrDefault();
                        if (templateInDB != null)
                        {
                            templateInDB.VotingOptions.LoadWithRetry();
                            // Each DeleteObject removes the option from the loaded collection,
                            // which shrinks Count until the loop ends.
                            while (templateInDB.VotingOptions.Count > 0)
                            {
                                context.VotingOptionSet.DeleteObject(templateInDB.VotingOptions.FirstOrDefault());
                            }

                            context.VotingTemplateSet.DeleteObject(templateInDB);
                            // The delete is committed on its own, so a failure in the later insert
                            // leaves the old template removed and the method returns false.
                            context.SaveChanges();

                            // Notifications run on the thread pool; their failures never reach
                            // this catch, and the deleted and added messages may arrive in either
                            // order.
                            Task.Factory.StartNew(() =>
                            {
                                Dealer.NotifyToClients.VotingTemplateDeleted(templateInDB.Id);
                            });
                        }
                    }
                    context.VotingTemplateSet.AddObject(item);
                    // The setting changes before SaveChanges runs, so it keeps the new title even
                    // if the insert fails.
                    VoteTitle = item.Title;
                    context.SaveChanges();
                    Task.Run(() =>
                    {
                        Dealer.NotifyToClients.VotingTemplateAdded(item);
                    });
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        ///  Get the title of Vote setting
        /// </summary>
        /// <returns>The title string.</returns>
        public string GetVoteTitle()
        {
            return VoteTitle;
        }

        /// <summary>
        /// Set the title of vote settings.
        /// </summary>
        /// <param name="newtitle">The title string.</param>
        public void SetVoteTitle(string newtitle)
        {
            VoteTitle = newtitle;
        }


        public bool DeleteVotingTemplate(int templateId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    // Default templates are excluded, so a default or unknown id returns false
                    // without deleting anything.
                    VotingTemplate templateInDB = context.VotingTemplateSet.FirstOrDefault(y => y.Id == templateId && y.IsDefault == false);
                    if (templateInDB != null)
                    {
                        templateInDB.VotingOptions.LoadWithRetry();
                        while (templateInDB.VotingOptions.Count > 0)
                        {
                            context.VotingOptionSet.DeleteObject(templateInDB.VotingOptions.FirstOrDefault());
                        }
                        context.VotingTemplateSet.DeleteObject(templateInDB);
                        context.SaveChanges();
                        Task.Factory.StartNew(() =>
                        {
                            Dealer.NotifyToClients.VotingTemplateDeleted(templateId);
                        });
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        public bool DeleteAllVotingTemplates()
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    // Only non-default templates are removed; each is saved separately, so a
                    // failure partway leaves earlier ones deleted and skips the notification.
                    var allAgendaTemplates = context.VotingTemplateSet.Where(t => t.IsDefault == false).ToList();
                    foreach (var votingTemplate in allAgendaTemplates)
                    {
                        votingTemplate.VotingOptions.LoadWithRetry();
                        while (votingTemplate.VotingOptions.Count > 0)
                        {
                            context.VotingOptionSet.DeleteObject(votingTemplate.VotingOptions.FirstOrDefault());
                        }

                        context.VotingTemplateSet.DeleteObject(votingTemplate);
                        context.SaveChanges();
                    }

                    // Clients get one cleared message instead of one deletion per template.
                    Task.Factory.StartNew(() =>
                    {
                        Dealer.NotifyToClients.VotingTempCleared();
                    });
                    return true;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        public List<VotingTemplate> GetVotingAgendaTemplates()
        {
            using (var context = new CoCoSEntities())
            {
                // Returns every template, defaults included; there is no catch, so database errors
                // reach the caller.
                var list = context.VotingTemplateSet.Include("VotingOptions").Include("VotingAgendaTimeSetting").Include("AgendaItemSpeechTimeSettings").ToList();
                return list;
            }
        }

        /// <summary>
        /// Overwrites the title and, unless the new description is empty, the description, then
        /// patches the same values into the system side. An unknown id does nothing.
        /// </summary>
        public void UpdateAgendaItemTitleAndDescription(int id, string title, string description)
        {
            using (var efUnitOfWork = new EfUnitOfWork())
            {
                var agendaItem = efUnitOfWork.Context.AgendaItemSet.SingleOrDefault(y => y.Id == id);
                if (agendaItem != null)
                {
                    agendaItem.Title = title;
                    // An empty description keeps the stored one, so this method cannot clear a
                    // description.
                    if (!description.Equals(string.Empty))
                    {
                        agendaItem.Description = description;
                    }
                    // The commit happens before the cast below, so if NotifyToSystem does not
                    // implement ISetMultiCosControl the database is already changed when the cast
                    // throws.
                    efUnitOfWork.Commit();

                    //update cd
                    ((ISetMultiCosControl)Dealer.NotifyToSystem).PatchAgendaItem(agendaItem.Id, agendaItem.Title,agendaItem.Description);
                }
            }
        }

        /// <summary>
        /// Works in two phases: a unit of work copies the incoming values onto the stored item,
        /// rebuilding timers and voting data as needed, and commits once; a second context reloads
        /// the item to notify clients, timers and the panel.
        /// </summary>
        public void UpdateAgendaItem(int id, AgendaItem item)
        {
            // Raised only when PropertiesEquals reports a match yet the title or description
            // differs; it later picks a title-and-description patch over a full agenda push.
            bool isUpdatedTitleOrDesc = false;  //To determine update agendaitem to CD

            using (var efUnitOfWork = new EfUnitOfWork())
            {
                efUnitOfWork.Context.ContextOptions.LazyLoadingEnabled = true;

                var agendaItemInDb =
                    efUnitOfWork.Context.AgendaItemSet.Include("AgendaItemSpeechTimeSettings")
                        .SingleOrDefault(y => y.Id == id);

                //To determine update agendaitem to CD
                if (agendaItemInDb.PropertiesEquals(item))
                {
                    if (agendaItemInDb.Title != item.Title || agendaItemInDb.Description != item.Description)
                    {
                        isUpdatedTitleOrDesc = true;
                    }
                }

                if (agendaItemInDb != null)
                {
                    // A null settings object on the incoming item leaves the stored speech time
                    // settings unchanged.
                    if (item.AgendaItemSpeechTimeSettings != null)
                        agendaItemInDb.AgendaItemSpeechTimeSettings.Copy(item.AgendaItemSpeechTimeSettings);

                    agendaItemInDb.Title = item.Title;
                    agendaItemInDb.Description = item.Description;

                    // From now on manage advanced speech timer template on the 'agenda': 
                    agendaItemInDb.UseParentAdvancedSpeechTimer = item.UseParentAdvancedSpeechTimer;
                    item.VerifyAdvancedSpeechTimerTemplate();
                    // A changed template id clears the item's existing timers; for an active item
                    // new ones are built from the template. E.g. settings for users 5 and 7 with
                    // meeting users 5 and 9 give one delegate timer, for user 5.
                    if (agendaItemInDb.AdvancedSpeechTimerTemplateId != item.AdvancedSpeechTimerTemplateId)
                    {
                        new AgendaAdvancedSpeechTimerRepository(efUnitOfWork).ClearTimers(agendaItemInDb.Id);
                        agendaItemInDb.AdvancedSpeechTimerTemplateId = item.AdvancedSpeechTimerTemplateId;
                        if (agendaItemInDb.IsActive)
                        {
                            // A null template id becomes 0; a template that is not found builds no
                            // timers.
                            var template = new AdvancedTimerConfigurationRepository(efUnitOfWork).Get(agendaItemInDb.AdvancedSpeechTimerTemplateId.GetValueOrDefault());
                            if (template != null)
                            {
                                // ToList runs the meeting filter in the database; matching against
                                // the template's setting lists then runs in memory. Single throws
                                // if the template holds two settings for one user or group.
                                foreach (var mu in efUnitOfWork.Context.MeetingUserSet.Where(mu => mu.MeetingId == ActiveMeetingId).ToList().Where(mu => template.DelegateSpeechTimerSettings.Any(ds => ds.UserId == mu.UserId)))
                                {
                                    agendaItemInDb.DelegateSpeechTimers.Add(AgendaDelegateSpeechTimer.Create(agendaItemInDb.Id, mu.Id, template.DelegateSpeechTimerSettings.Single(s => s.UserId == mu.UserId)));
                                }
                                foreach (var mg in efUnitOfWork.Context.MeetingGroupSet.Where(mg => mg.Meeting.Id == ActiveMeetingId).ToList().Where(mg => template.GroupSpeechTimerSettings.Any(gs => gs.GroupId == mg.GroupId)))
                                {
                                    agendaItemInDb.GroupSpeechTimers.Add(AgendaGroupSpeechTimer.Create(agendaItemInDb.Id, mg.Id, template.GroupSpeechTimerSettings.Single(s => s.GroupId == mg.GroupId)));
                                }
                            }
                        }
                    }

                    if (agendaItemInDb is VotingAgendaItem)
                    {
                        var votingInDatabase = agendaItemInDb as VotingAgendaItem;
                        // An ended vote loses its options, individual vote details and result row
                        // before the incoming values are applied.
                        if (votingInDatabase.VoteState == "Ended")
                        {
                            while (votingInDatabase.VotingOptions.Count > 0)
                            {
                                var ckj = votingInDatabase.VotingOptions.FirstOrDefault();
                                efUnitOfWork.Context.DeleteObject(ckj);
                            }
                            while (votingInDatabase.VotingDetails.Count > 0)
                            {
                                var ckk = votingInDatabase.VotingDetails.FirstOrDefault();
                                if (ckk != null)
                                {
                                    // Each detail's links to the voter and the chosen option are
                                    // cleared before the detail is deleted.
                                    ckk.VoteUserReference = null;
                                    ckk.VotedOptionReference = null;
                                    efUnitOfWork.Context.DeleteObject(ckk);
                                }
                            }
                            if (votingInDatabase.VotingAgendaItemResult != null)
                            {
                                efUnitOfWork.Context.DeleteObject(votingInDatabase.VotingAgendaItemResult);
                            }
                        }
                        // The field copy applies only when the incoming item is a voting item;
                        // missing quorum and majority values become 0, as in SaveVotingTemplate.
                        var votingAgendaItem = item as VotingAgendaItem;
                        if (votingAgendaItem != null)
                        {
                            votingAgendaItem.UpdateIsChoiceNumber();

                            votingInDatabase.VotingTemplateTitle = votingAgendaItem.VotingTemplateTitle;
                            votingInDatabase.Title = votingAgendaItem.Title;
                            votingInDatabase.Description = votingAgendaItem.Description;
                            votingInDatabase.NrOfVotingOption = votingAgendaItem.NrOfVotingOption;
                            votingInDatabase.SeeIndividualVoteResultOption =
                                votingAgendaItem.SeeIndividualVoteResultOption;
                            votingInDatabase.IsCorrection = votingAgendaItem.IsCorrection;

                            votingInDatabase.SeeOverallVoteResultOption =
                                votingAgendaItem.SeeOverallVoteResultOption;
                            votingInDatabase.IsOperatorIndicate = votingAgendaItem.IsOperatorIndicate;
                            votingInDatabase.IsSignageIndicate = votingAgendaItem.IsSignageIndicate;
                            votingInDatabase.VotePanelIndicateChoice = votingAgendaItem.VotePanelIndicateChoice;
                            votingInDatabase.IsOutcomeEnable = votingAgendaItem.IsOutcomeEnable;
                            votingInDatabase.PassMsg = votingAgendaItem.PassMsg;
                            votingInDatabase.HungMsg = votingAgendaItem.HungMsg;
                            votingInDatabase.FailMsg = votingAgendaItem.FailMsg;
                            votingInDatabase.WithBadge = votingAgendaItem.WithBadge;
                            votingInDatabase.BadgeOption = votingAgendaItem.BadgeOption;
                            votingInDatabase.IsQuorumEnable = votingAgendaItem.IsQuorumEnable;
                            votingInDatabase.IsQuorumAbsolute = votingAgendaItem.IsQuorumAbsolute;
                            votingInDatabase.QuorumValue = votingAgendaItem.QuorumValue ?? 0;
                            votingInDatabase.QuorumDeterminedBy = votingAgendaItem.QuorumDeterminedBy;
                            votingInDatabase.IsMajorityEnable = votingAgendaItem.IsMajorityEnable;
                            votingInDatabase.IsMajorityAbsolute = votingAgendaItem.IsMajorityAbsolute;
                            votingInDatabase.MajorityValue = votingAgendaItem.MajorityValue ?? 0;
                            votingInDatabase.HungVoteSetting = votingAgendaItem.HungVoteSetting;
                            votingInDatabase.IsPrint = votingAgendaItem.IsPrint;
                            votingInDatabase.IsVotingWithPin = votingAgendaItem.IsVotingWithPin;
                            votingInDatabase.AllocateAbstainOption = votingAgendaItem.AllocateAbstainOption;
                            votingInDatabase.AllocateAbstainVoteIndex = votingAgendaItem.AllocateAbstainVoteIndex;
                            votingInDatabase.VoteState = votingAgendaItem.VoteState;
                            votingInDatabase.IsVotingChoiceNumber = votingAgendaItem.IsVotingChoiceNumber;
                            votingInDatabase.IsEnableQuorumMsg = votingAgendaItem.IsEnableQuorumMsg;
                            votingInDatabase.QuorumFailedMsg = votingAgendaItem.QuorumFailedMsg;
                            votingInDatabase.MajorityOption = votingAgendaItem.MajorityOption;
                            votingInDatabase.IsMajorityAchievedDetailsEnabled = votingAgendaItem.IsMajorityAchievedDetailsEnabled;
                            votingInDatabase.IsIncludingVotingWeight = votingAgendaItem.IsIncludingVotingWeight;
                            votingInDatabase.IsUnanimous = votingAgendaItem.IsUnanimous;
                            votingInDatabase.IsMultipleSelectionEnabled = votingAgendaItem.IsMultipleSelectionEnabled;
                            votingInDatabase.MultipleSelectionNumber = votingAgendaItem.MultipleSelectionNumber;
                            votingInDatabase.IsReLoginBeforeVote = votingAgendaItem.IsReLoginBeforeVote;
                        }

                        // Stored options are deleted by id and the collection cleared, so every
                        // save writes fresh option rows; e.g. three incoming options become three
                        // new rows.
                        if (votingInDatabase.VotingOptions != null)
                        {
                            var ids = votingInDatabase.VotingOptions.Select(s => s.Id).ToList();
                            foreach (var optionToDelete in efUnitOfWork.Context.VotingOptionSet.Where(s => ids.Contains(s.Id)).ToList())
                            {
                                efUnitOfWork.Context.DeleteObject(optionToDelete);
                            }

                            votingInDatabase.VotingOptions.Clear();
                        }

                        // Ids are not copied, so each option is inserted as a new row tied to this
                        // item.
                        foreach (var vTOption in votingAgendaItem.VotingOptions)
                        {
                            var votingOption = new VotingOption
                            {
                                Name = vTOption.Name,
                                Description = vTOption.Description,
                                OptionChoice = vTOption.OptionChoice,
                                IsAbstain = vTOption.IsAbstain,
                                Index = vTOption.Index,
                                LedColor = vTOption.LedColor,
                                MajorityAchievedDetail = vTOption.MajorityAchievedDetail,
                            };
                            // A blank description is filled from VotingChoiceFactory using the
                            // option count and choice, so OptionChoice must hold a value here.
                            if (String.IsNullOrEmpty(votingOption.Description))
                            {
                                votingOption.Description = VotingChoiceFactory.GetOptionChoice(votingAgendaItem.VotingOptions.Count,
                                    votingOption.OptionChoice.Value);
                            }
                            votingInDatabase.VotingOptions.Add(votingOption);
                        }

                        // Time settings are compared by reference: if both exist and differ, the
                        // incoming values are copied into the stored row found by id; if only the
                        // incoming one exists, a new row is created; a null incoming setting
                        // leaves things as they are.
                        if (votingInDatabase.VotingAgendaTimeSetting != null && votingAgendaItem.VotingAgendaTimeSetting != null &&
                            votingInDatabase.VotingAgendaTimeSettingReference.Value !=
                            votingAgendaItem.VotingAgendaTimeSetting)
                        {
                            var item1 = item;
                            var votingAgenda = efUnitOfWork.Context.SpeechTimeSettingsSet.OfType<VotingAgendaTimeSettings>()
                                .SingleOrDefault(y => y.Id == votingInDatabase.VotingAgendaTimeSettingReference.Value.Id);
                            if (votingAgenda != null)
                            {
                                votingAgenda.Copy(((VotingAgendaItem)item1).VotingAgendaTimeSetting);
                            }
                        }
                        else if (votingInDatabase.VotingAgendaTimeSetting == null && votingAgendaItem.VotingAgendaTimeSetting != null)
                        {
                            votingInDatabase.VotingAgendaTimeSetting = new VotingAgendaTimeSettings();
                            votingInDatabase.VotingAgendaTimeSetting.Copy(((VotingAgendaItem)item).VotingAgendaTimeSetting);
                        }
                    }
                    // One commit covers every change of the first phase.
                    efUnitOfWork.Commit();
                }

              
            }

            // A second context with lazy loading off reloads the committed item and loads only the
            // parts clients need before detaching them.
            using (var context = new CoCoSEntities())
            {
                context.ContextOptions.LazyLoadingEnabled = false;

                AgendaItem agendaItemInDb = context.AgendaItemSet.SingleOrDefault(y => y.Id == id);

                if (agendaItemInDb != null)
                {
                    agendaItemInDb.AgendaItemSpeechTimeSettingsReference.LoadWithRetry();

                    if (agendaItemInDb is VotingAgendaItem)
                    {
                        var votingInDatabase = agendaItemInDb as VotingAgendaItem;
                        votingInDatabase.VotingOptions.LoadWithRetry();

                        votingInDatabase.VotingAgendaItemResultReference.LoadWithRetry();
                        if (votingInDatabase.VotingAgendaItemResult != null)
                        {

                            votingInDatabase.VotingAgendaItemResult.TotalReference.LoadWithRetry();
                            votingInDatabase.VotingAgendaItemResult.NotVotedReference.LoadWithRetry();
                            votingInDatabase.VotingAgendaItemResult.VotedReference.LoadWithRetry();

                            votingInDatabase.VotingAgendaItemResult.VotingOptionVoteDetails.LoadWithRetry();
                            foreach (var detail in votingInDatabase.VotingAgendaItemResult.VotingOptionVoteDetails)
                            {
                                detail.VotingWeightReference.LoadWithRetry();
                                detail.VotingOptionReference.LoadWithRetry();
                            }
                        }

                        votingInDatabase.VotingDetails.LoadWithRetry();
                        foreach (var detail in votingInDatabase.VotingDetails)
                        {
                            detail.VoteUserReference.LoadWithRetry();
                            detail.VotedOptionReference.LoadWithRetry();
                        }

                        votingInDatabase.VotingAgendaTimeSettingReference.LoadWithRetry();
                        // LED colours are set on the reloaded options from incoming options with
                        // the same OptionChoice; this context is never saved, so the colours reach
                        // only the notification and the current agenda item.
                        foreach (var vo in votingInDatabase.VotingOptions)
                        {
                            vo.VotingAgendaItems.LoadWithRetry();
                            var voAfterUpdate = (item as VotingAgendaItem).VotingOptions.FirstOrDefault(x => x.OptionChoice == vo.OptionChoice);
                            vo.LedColor = voAfterUpdate.LedColor;
                        }
                    }
                    else if (agendaItemInDb is LecturerAgendaItem)
                    {
                        (agendaItemInDb as LecturerAgendaItem).Users.LoadWithRetry();
                    }

                    // Clients get a detached copy, so the graph outlives the context.
                    Dealer.NotifyToClients.AgendaItemUpdated(context.DetachObjectGraph(agendaItemInDb));

                    // A pure title or description change sends a small patch; any other change
                    // pushes the whole agenda.
                    if (isUpdatedTitleOrDesc)
                    {
                        ((ISetMultiCosControl)Dealer.NotifyToSystem).PatchAgendaItem(agendaItemInDb.Id, agendaItemInDb.Title, agendaItemInDb.Description);
                    }
                    else
                    {
                        //update agenda to cd when item changed
                        Dealer.Data.Meetings.NotifyAgendaToCdFromItemChanged();
                    }

                    // For the running item, the current agenda item is swapped and timers pick up
                    // its speech settings and timing.
                    if (agendaItemInDb.State == "active")
                    {
                        Meetings.CurrentAgendaItem = agendaItemInDb;
                        Dealer.TimerManager.UpdateCurrentAgendaItemSpeechTimeSettings(agendaItemInDb.AgendaItemSpeechTimeSettingsReference.Value);
                        Dealer.TimerManager.UpdateAgendaTimer(agendaItemInDb.Id);
                    }
                }

                #region UpdateTotalAgendaInMeeting

                // Reloaded with its Agenda so the meeting id can be loaded for the agenda-changed
                // message; the panel event carries this entity, not a detached copy.
                AgendaItem agendaItemInDb2 =
                   context.AgendaItemSet.Include("Agenda")
                       .FirstOrDefault(x => x.Id == id);

                if (agendaItemInDb2 != null)
                {
                    agendaItemInDb2.Agenda.MeetingReference.Load();
                    Dealer.NotifyToClients.MeetingAgendaChanged(agendaItemInDb2.Agenda.Meeting.Id);

                    // Send to Panel
                    EventAggregatorUtility.GetInstance().Publish(new AgendaItemUpdated
                    {
                        Data = agendaItemInDb2
                    });
                }

                #endregion UpdateTotalAgendaInMeeting
            }
        }


        public VotingAgendaItem GetCurrentVotingAgendaItem()
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    context.ContextOptions.LazyLoadingEnabled = false;

                    // Single throws when no meeting has ActiveMeetingId, including id 0; the bare
                    // catch turns that and any other failure into null with nothing logged.
                    var meeting = context.MeetingSet.Single(y => y.Id == ActiveMeetingId);

                    meeting.AgendaReference.LoadWithRetry();
                    meeting.Agenda.AgendaItems.LoadWithRetry();

                    // An active item that is not a voting item gives null, the same as no active
                    // item.
                    var agendaItem = meeting.Agenda.AgendaItems.FirstOrDefault(y => y.State == "active") as VotingAgendaItem;
                    if (agendaItem != null)
                    {
                        agendaItem.VotingOptions.LoadWithRetry();
                        agendaItem.VotingAgendaTimeSettingReference.LoadWithRetry();

                        agendaItem.VotingDetails.LoadWithRetry();

                        agendaItem.VotingAgendaItemResultReference.LoadWithRetry();

                        // Options, time setting, vote details and result are loaded first so the
                        // detached copy carries them.
                        return context.DetachObjectGraph(agendaItem);
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        public void CheckBasicVotingTemplate()
        {
            try
            {
                // Answer titles are empty strings unless results show in three columns, where they
                // become Yes, Abst and No.
                var asnwerTitles = (!Dealer.VotingManager.ShowVotingResultIn3Column()) ? new List<string> { "", "", "" } :
                    new List<string> { "Yes", "Abst", "No" };
               
                using (var context = new CoCoSEntities())
                {
                    // Create preset votes
                    if (!context.VotingTemplateSet.Any(t => t.IsDefault))
                    {
                        var presetPublicVote3 = VotingTemplate.CreateNewDefault(PresetPublicVote3Title, 3, asnwerTitles);
                        presetPublicVote3.IsDefault = true;
                        context.VotingTemplateSet.AddObject(presetPublicVote3);

                        var presetSecretVote3 = VotingTemplate.CreateNewDefault(PresetSecretVote3Title, 3, asnwerTitles);
                        presetSecretVote3.SeeIndividualVoteResultOption = 1; //Secret vote
                        presetSecretVote3.SeeOverallVoteResultOption = 1; // Not disclosed
                        presetSecretVote3.IsDefault = true;
                        context.VotingTemplateSet.AddObject(presetSecretVote3);
                        context.SaveChanges();

                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "checkBasicVotingTemplate fail");
            }
        }

        /// <summary>
        /// Sets the option descriptions (Yes, Abst, No) of the default three-option voting templates.
        /// </summary>
        public void CheckVotingTemplates()
        {
            try
            {
                var voteChoice = new List<string> { "Yes", "Abst", "No" };

                var showVotingResultIn3Column = Dealer.VotingManager.ShowVotingResultIn3Column();

                using (var context = new CoCoSEntities())
                {
                    context.ContextOptions.LazyLoadingEnabled = false;

                    var votingTemplates = context.VotingTemplateSet.Include("VotingOptions").Where(y => y.IsDefault).ToList();

                    // Descriptions change only in three-column mode and only on default templates
                    // with exactly three options; SaveChanges still runs otherwise, with nothing
                    // to write.
                    if (showVotingResultIn3Column)
                    {
                        foreach (var votingTemplate in votingTemplates.Where(s => s.VotingOptions.Count == 3))
                        {
                            for (int i = 0; i < 3; i++)
                            { //set voteChoice
                                // Options are matched by their position in the loaded collection,
                                // not by their Index value.
                                votingTemplate.VotingOptions.ElementAt(i).Description = voteChoice[i];
                            }
                        }
                    }

                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        internal List<AgendaItem> GetAgendaItemInformationInRunningMeeting()
        {
            // A prepared meeting does not count; only an activated one returns items.
            if (!IsMeetingRunning) return new List<AgendaItem>();

            using (var context = new CoCoSEntities())
            {
                try
                {
                    var queryableMeeting = context.MeetingSet.FirstOrDefault(y => y.Id == ActiveMeetingId);
                    if (queryableMeeting != null)
                    {
                        queryableMeeting.AgendaReference.LoadWithRetry();

                        if (queryableMeeting.Agenda != null)
                        {
                            queryableMeeting.Agenda.AgendaItems.LoadWithRetry();

                            if (queryableMeeting.Agenda.AgendaItems != null)
                            {
                                foreach (AgendaItem agendaItem in queryableMeeting.Agenda.AgendaItems)
                                {
                                    if (agendaItem is VotingAgendaItem)
                                    {
                                        (agendaItem as VotingAgendaItem).VotingOptions.LoadWithRetry();
                                    }
                                    else if (agendaItem is LecturerAgendaItem)
                                    {
                                        (agendaItem as LecturerAgendaItem).Users.LoadWithRetry();
                                    }
                                }

                                // Only top-level items are returned; child items remain reachable
                                // through their parents.
                                return
                                    queryableMeeting.Agenda.AgendaItems.Where(y => y.Parent == null).ToList();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Errors are swallowed without logging, so a failure looks the same as a
                    // meeting without agenda items.
                    return new List<AgendaItem>();
                }

                return new List<AgendaItem>();
            }
        }

        internal bool SetActiveMeetingId(int id)
        {
            // Needs room and synoptic set and no meeting in the active backing field; e.g. room 3,
            // synoptic 2, active 0 sets the id, while an active id of 7 returns false until the
            // state is cleared.
            if (ActiveRoom == 0 || ActiveSynoptic == 0 || _activeMeetingId!=0)
                return false;
            ActiveMeetingId = id;
            return true;
        }

        internal bool SetActiveRoomId(int id)
        {
            ActiveRoom = id;
            // Validation runs on every call, even when the room id is unchanged and the setter
            // skips SetActiveRoom; the method always returns true.
            Meetings.ValidateDBMeetings(id);
            return true;
        }

        /// <summary>
        /// Same guards as SetActiveMeetingId, but an already prepared meeting blocks a new one
        /// until PreparedMeetingId is reset to 0.
        /// </summary>
        public bool SetPreparedMeeting(int id)
        {
            if (ActiveRoom == 0 || ActiveSynoptic == 0 || PreparedMeetingId!=0)
                return false;
            PreparedMeetingId = id;
            return true;
        }

        public void SetActiveMeetingIsParticipantMandatory(bool value)
        {
            ActiveMeetingIsParticipantMandatory = value;
        }

        /// <summary>
        /// Accepts any id without checking and always returns true.
        /// </summary>
        internal bool SetActiveSynopticId(int id)
        {
            ActiveSynoptic = id;
            return true;
        }

        /// <summary>
        /// Returns an empty list on failure rather than null.
        /// </summary>
        public List<Language> GetLanguages()
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    context.ContextOptions.LazyLoadingEnabled = false;
                    return context.LanguageSet.ToList();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return new List<Language>();
            }
        }

        public DatabaseInfo GetDatabaseInfo()
        {
            using (var context = new CoCoSEntities())
            {
                context.ContextOptions.LazyLoadingEnabled = false;
                // First throws when the table is empty, and there is no catch here.
                return context.DatabaseInfoSet.First();
            }
        }

        /// <summary>
        /// Does nothing when no meeting is active or its row is missing; otherwise Meetings moves
        /// through the meeting's agenda by its id.
        /// </summary>
        public void SetActiveAgendaItem(ActiveAgendaItemDirection direction)
        {
            if (ActiveMeetingId == 0) return;

            int agendaId = 0;
            using (var context = new CoCoSEntities())
            {
                var queryableMeeting = context.MeetingSet.FirstOrDefault(y => y.Id == ActiveMeetingId);
                if (queryableMeeting != null)
                {
                    queryableMeeting.AgendaReference.LoadWithRetry();

                    agendaId = queryableMeeting.Agenda.Id;
                }
            }

            if (agendaId == 0) return;

            // Directions other than Next and Previous are ignored.
            switch (direction)
            {
                case ActiveAgendaItemDirection.Next:
                    Meetings.GoToNextAgendaItem(agendaId);
                    break;
                case ActiveAgendaItemDirection.Previous:
                    Meetings.GoToPreviousAgendaItem(agendaId);
                    break;
            }
        }

        /// <summary>
        /// Takes an explicit meeting id rather than the active one, and lets database errors reach
        /// the caller.
        /// </summary>
        internal List<MeetingUser> GetAllDelegatesInMeeting(int meetingId)
        {
            List<MeetingUser> list = new List<MeetingUser>();
            using (var context = new CoCoSEntities())
            {
                context.ContextOptions.LazyLoadingEnabled = false;

                var allMeetingUsers =
                    context.MeetingUserSet.Include("User").Include("User.Groups").Include("User.Fingerprints")
                        .Include("Seat")
                        .Where(mu => mu.MeetingId == meetingId).ToList();

                // Groups are loaded per user and each Group per membership, one extra round trip
                // apiece, because lazy loading is off.
                foreach (var mu in allMeetingUsers)
                {
                    mu.MeetingGroups.LoadWithRetry();
                    foreach (var mg in mu.MeetingGroups)
                    {
                        mg.GroupReference.Load();
                    }
                }
                list = allMeetingUsers;
            }

            return list;
        }


        /// <summary>
        /// First seat UI, check existing users in meeting
        /// </summary>
        public bool AnyDelegatesInMeeting(int meetingId)
        {
           
            using (var context = new CoCoSEntities())
            {


                // Any asks the database only whether a row exists, without loading the users.
                return context.MeetingUserSet.Any(mu => mu.MeetingId == meetingId);
            }
        }

        #endregion public methods
    }
}
