/*
 * MeetingData keeps the conference's current agenda item and timer switches, and brings meetings
 * and agenda items in and out of the database. Shared state comes from the ConferenceData
 * singleton (active meeting id, conference state, the Dealer managers), so every call reads the
 * values current at that moment. Meetings enter the database in two ways: an XML import limited to
 * the server document folder, or an empty meeting that is saved and then moved to Prepared and
 * then Running. The database methods each open their own entity context and dispose it before
 * returning. Failures are logged and reported as a sentinel value (null, false, -1, an empty list
 * or an ExecutionError result) rather than thrown.
 */
using NLog;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.Processor.Meetings.XmlImport;
using SolnoRia.Processor.Meetings.Specifications;
using SolnoRia.Processor.Processors;
using CodeProject.Data.Entity;
using ServerShared.UniCosPlugin;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;

namespace SolnoRia.Processor.Meetings
{
    public partial class MeetingData
    {
        /// <summary>
        /// Backing field for CurrentAgendaItem; write it through the property so the change event
        /// fires.
        /// </summary>
        private AgendaItem _CurrentAgendaItem;

        #region IServiceObject

        /// <summary>
        /// The four timer flags are written straight to their fields by the constructor, so that no
        /// recomputation runs there; after construction, each property setter recomputes
        /// IsAllTimersEnabled.
        /// </summary>
        private bool _isMeetingTimersEnabled;
        private bool _isAgendaItemTimersEnabled;
        private bool _isIndividualTimersEnabled;
        private bool _isGroupTimersEnabled;

        public delegate void ActiveAgendaItemChangedHandler(AgendaItem item);

        /// <summary>
        /// Raised by the CurrentAgendaItem setter whenever the item changes, including a change to
        /// null.
        /// </summary>
        public event ActiveAgendaItemChangedHandler ActiveAgendaItemChanged;

        /// <summary>
        /// The null check lets the event be raised with no subscribers without throwing a
        /// NullReferenceException.
        /// </summary>
        protected void OnActiveAgendaItemChanged(AgendaItem item)
        {
            if (ActiveAgendaItemChanged != null)
            {
                ActiveAgendaItemChanged(item);
            }
        }

        
        /// <summary>
        /// Each access reads the singleton again, so this class keeps no private copy of the
        /// conference state.
        /// </summary>
        private ConferenceData Data
        {
            get { return ConferenceData.Instance; }
        }
        /// <summary>
        /// The setter returns early only when the current item is non-null and Equals the new
        /// value. With no current item, every assignment (even null) stores the value and raises
        /// the event. The field is updated before the event runs, and a handler's exception is
        /// logged and swallowed, so a failing subscriber never undoes or blocks the change.
        /// </summary>
        public AgendaItem CurrentAgendaItem 
        {
            get
            {
                return this._CurrentAgendaItem;
            }
            set
            {
                if (this._CurrentAgendaItem != null)
                {
                    if (this._CurrentAgendaItem.Equals(value))
                        return;
                }

                this._CurrentAgendaItem = value;

                try
                {
                    OnActiveAgendaItemChanged(this._CurrentAgendaItem);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }
        }

        /// <summary>
        /// Null when there is no current item or when the current item is not a VotingAgendaItem.
        /// </summary>
        public VotingAgendaItem CurrentVotingAgendaItem
        {
            get
            {
                return CurrentAgendaItem as VotingAgendaItem;
            }
        }

        /// <summary>
        /// Holds the AND of the four timer flags. It has a public setter, so a direct write lasts
        /// only until the next individual flag setter recomputes it.
        /// </summary>
        public bool IsAllTimersEnabled
        {
            get;
            set;
        }

        public bool IsMeetingTimersEnabled
        {
            get { return _isMeetingTimersEnabled; }
            set 
            {
                _isMeetingTimersEnabled = value;
                TriggerUpdateAllTimersEnabled();
            }
        }
        public bool IsAgendaItemTimersEnabled
        {
            get { return _isAgendaItemTimersEnabled; }
            set 
            {
                _isAgendaItemTimersEnabled = value;
                TriggerUpdateAllTimersEnabled();
            }
        }
        public bool IsIndividualTimersEnabled
        {
            get { return _isIndividualTimersEnabled; }
            set 
            {
                _isIndividualTimersEnabled = value;
                TriggerUpdateAllTimersEnabled();
            }
        }
        public bool IsGroupTimersEnabled
        {
            get { return _isGroupTimersEnabled; }
            set 
            {
                _isGroupTimersEnabled = value;
                TriggerUpdateAllTimersEnabled();
            }
        }

        /// <summary>
        /// Example: with meeting timers set false and the rest true, the result is false; setting
        /// meeting timers back to true makes it true again.
        /// </summary>
        private void TriggerUpdateAllTimersEnabled()
        {
            IsAllTimersEnabled = this.IsMeetingTimersEnabled && this.IsAgendaItemTimersEnabled &&
                this.IsIndividualTimersEnabled && this.IsGroupTimersEnabled;
        }
        #endregion IServiceObject

        public TCastManagement TCastManagement { get; private set; }

        // load Settings from the Server
        protected SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        private readonly CoConServiceApiClient.Api.IAuthoritiesApi _authoritiesApi = new CoConServiceApiClient.Api.AuthoritiesApi();
        /// <summary>
        /// Everything starts enabled, matching the conjunction of the four flags.
        /// </summary>
        public MeetingData()
        {
            this.IsAllTimersEnabled = true;
            this._isAgendaItemTimersEnabled = true;
            this._isMeetingTimersEnabled = true;
            this._isGroupTimersEnabled = true;
            this._isIndividualTimersEnabled = true;
            TCastManagement = new TCastManagement();
        }

        /// <summary>
        /// Reads the active meeting id from the shared conference state, not from this object.
        /// </summary>
        public int GetCurrentActiveMeeting()
        {
            return Data.ActiveMeetingId;
        }

        /// <summary>
        /// The result is ExecutionError in any of these cases: a conference meeting is activated,
        /// the type is not a MeetingXMLType name, the path leaves the server document folder, the
        /// plugin returns no meeting, or anything throws. Otherwise the result comes from
        /// SaveMeeting.
        /// </summary>
        public ProcessorResult SaveMeetingViaXml(string xmlName, string type)
        {
            try
            {

                // no changes to server database allowed in this state
                if (Data.ConferenceState == ConferenceStatus.MeetingActivated)
                {
                    // Returns ExecutionError without touching the database while the main conference is
                    // running.
                    return new ProcessorResult() { State = ProcessorState.ExecutionError };
                }

                MeetingXMLType meetingXMLType;
                // Type is matched case-insensitively against MeetingXMLType; an unknown type falls
                // through to the ExecutionError result at the end.
                if (Enum.TryParse<MeetingXMLType>(type, true, out meetingXMLType))
                {
                    // The plugin receives the current delegates, voting templates, seats and CoCon
                    // services to match against the XML. The rooms cache is filled first when the
                    // synoptic cache is empty, so CurrentSeats can be read.
                    var usersList = Data.Dealer.DelegateManager.GetAllShortDelegates();
                    var votingTemplateList = Data.GetVotingAgendaTemplates();
                    if (Data.Rooms.CurrentSynopticCache == null)
                        Data.Rooms.Cache();
                    var seatList = Data.Rooms.CurrentSeats.ToList();
                    var importPlugin = XMLMeetingPlugin.CreateNewInstance(meetingXMLType);
                    // Both paths go through GetFullPath, so ".." segments are resolved before the
                    // prefix test. For example, "..\\a.xml" resolves to the parent folder and
                    // fails. A rooted xmlName replaces the base in Path.Combine, so it also fails
                    // unless it lies inside the folder.
                    var baseFolder = Path.GetFullPath(SettingsHelper.CONFIGFILEFOLDER + "\\Doc\\Server\\");
                    var path = Path.GetFullPath(Path.Combine(baseFolder, xmlName));
                    if (!path.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                    {
                        return new ProcessorResult() { State = ProcessorState.ExecutionError };
                    }

                    var coconServiceList = Data.Dealer.CoConServiceManagemer.GetAllCoConService();
                    Meeting meeting = importPlugin.LoadMeeting(path, usersList, votingTemplateList, seatList, coconServiceList);
                    if (meeting == null)
                    {
                        return new ProcessorResult() { State = ProcessorState.ExecutionError };
                    }

                    // Marked as Added so that SaveMeeting handles the imported meeting as a new
                    // record.
                    meeting.CoCoSEditState = (ObjectState.Added);

                    // set defaultlanguage
                    if (meeting.DefaultLanguageId == 0)
                    {
                        Language language = Data.GetLanguages().FirstOrDefault(y => y.IsDefaultLanguage);
                        if (language != null)
                        {
                            meeting.DefaultLanguageId = language.Id;
                        }
                    }

                    return SaveMeeting(meeting);
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
            return new ProcessorResult() { State = ProcessorState.ExecutionError };
        }

        /// <summary>
        /// meetingId is 0 whenever creation fails. If creation succeeds but a state change fails,
        /// the method returns false while meetingId already holds the new id.
        /// </summary>
        public bool StartEmptyMeeting(out int meetingId, string meetingTitle, DateTime meetingFrom, DateTime meetingTo,
            int loginMethod, int coconAuthMode, int loginAuthType)
        {
            meetingId = 0;
            try
            {
                // do some checks
                if (string.IsNullOrEmpty(meetingTitle))
                {
                    meetingTitle = "Title";
                }
                // meetingFrom is compared with midnight today, so an earlier hour of today passes.
                // For example, a start at 08:00 passes when it is now 10:00. The end must be
                // strictly after the start; equal times are rejected.
                if (meetingFrom < DateTime.Now.Date || meetingTo <= meetingFrom)
                {
                    return false;
                }

                // create an empty meeting containing just minimum data
                Meeting emptyMeeting = new Meeting()
                {
                    IsTemporary = true,
                    Title = meetingTitle,
                    Description = "",
                    Start = meetingFrom,
                    End = meetingTo,
                    IsTemplateMeeting = false,
                    AgendaItemEditOption = (int)EditOption.CurrentOnly,
                    IsTitleEditable = true,
                    ShowSeatNames = true,
                    ShowDelegateNames = true,
                    ShowGroupNames = true,
                    CoCoSEditState = ObjectState.Added
                };

                // The login method is applied only when authentication is licensed. The CoCon mode
                // and login type are always applied.
                if (Data.Dealer.License.IsAuthenticationLicensed)
                {
                    emptyMeeting.MeetingAuthenticationMod = loginMethod;
                    emptyMeeting.MeetingAuthenticationType = 0;
                }
                emptyMeeting.CoconAuthenticationMode = coconAuthMode;
                emptyMeeting.LoginAuthenticationType = loginAuthType;

                // create this empty meeting and save it to database
                ProcessorResult result = LoadTemplateMeeting(0, emptyMeeting);

                if (result.State != ProcessorState.Ok)
                {
                    return false;
                }
                meetingId = result.Id;

                // immediately prepare and start this empy meeting
                result = Data.Dealer.MeetingManager.SetMeetingState(meetingId, MeetingStatus.Prepared);
                if (result.State == ProcessorState.Ok)
                {
                    result = Data.Dealer.MeetingManager.SetMeetingState(meetingId, MeetingStatus.Running);
                }
                if (result.State != ProcessorState.Ok)
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.Error(e);
                return false;
            }

        }

        #region agendaitem

        /// <summary>
        /// Loads the meeting, its agenda and agenda items, each with three retries. Voting items
        /// also get their options and lecturer items their users. Only top-level items (Parent ==
        /// null) are returned. A missing meeting or agenda, or any exception, gives null; an agenda
        /// with no top-level items gives an empty list.
        /// </summary>
        public List<AgendaItem> GetAllAgendaItemsByMeetingId(int meetingId)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    Meeting meeting = ctx.MeetingSet.FirstOrDefault(y => y.Id == meetingId);
                    if (meeting != null)
                    {
                        meeting.AgendaReference.LoadWithRetry(3);
                        
                        if (meeting.Agenda!=null)
                        {
                            meeting.Agenda.AgendaItems.LoadWithRetry(3);
                            if (meeting.Agenda.AgendaItems != null)
                            {
                                foreach (AgendaItem item in meeting.Agenda.AgendaItems)
                                {
                                    if (item is VotingAgendaItem)
                                    {
                                        (item as VotingAgendaItem).VotingOptions.LoadWithRetry(3);
                                    }
                                    else if (item is LecturerAgendaItem)
                                    {
                                        ((item as LecturerAgendaItem).Users).LoadWithRetry(3);
                                    }
                                }
                                // only include parent apps
                                return meeting.Agenda.AgendaItems.Where(y => y.Parent == null).ToList();
                            }
                        }
                    }
                    return null;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns -1 on any rejection or exception, otherwise the value from SaveAddedAgendaItem.
        /// It always targets the active meeting from the shared state.
        /// </summary>
        public int AddNewAgendaItemToCurrentMeeting(AgendaItem item)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    // With lazy loading off, navigation properties are filled only by the explicit
                    // LoadWithRetry calls below, so each collection the checks read is loaded
                    // first.
                    ctx.ContextOptions.LazyLoadingEnabled = false;

                    // Get Current Meeting
                    Meeting meeting = ctx.MeetingSet.FirstOrDefault(y => y.Id == Data.ActiveMeetingId);
                    if (meeting == null)
                        return -1;

                    // Load Agenda and Agendaitems
                    meeting.AgendaReference.LoadWithRetry(3);
                    if (meeting.Agenda == null)
                        return -1;
                    meeting.Agenda.AgendaItems.LoadWithRetry(3);

                    // return error if new item sequence already exists (is not supposed to happen however)
                    if (meeting.Agenda.AgendaItems.FirstOrDefault(y => y.SequenceString == item.SequenceString) != null)
                        return -1;

                    // if this item is a subitem (has a dot '.' in its Sequence) then find and set its parentid
                    int parentAppId = 0;
                    // A dotted sequence is split at its last dot. For example, "3.2" gives parent
                    // "3" and sequence 2. It requires parent "3" to exist and sibling "3.1" to
                    // exist, while "3.1" needs no sibling. "3.2.4" looks for parent "3.2", and
                    // "3.x" fails to parse, returning -1.
                    if (item.SequenceString.Contains("."))
                    {
                        int i = item.SequenceString.LastIndexOf('.');
                        string parentItemSqStr = item.SequenceString.Substring(0, i);

                        int itemSequence;
                        if (!int.TryParse(item.SequenceString.Substring(i + 1), out itemSequence))
                        {
                            return -1;
                        }
                        item.Sequence = itemSequence;

                        AgendaItem parentItem = meeting.Agenda.AgendaItems.FirstOrDefault(y => y.SequenceString == parentItemSqStr);
                        if (parentItem == null)
                        {
                            return -1;
                        }
                        parentAppId = parentItem.Id;

                        // sequence of added item should be highest sequence of all items belonging to the same parent
                        string pSlibingSequenceString = parentItemSqStr + "." + (itemSequence - 1).ToString();
                        if (itemSequence != 1 &&
                            meeting.Agenda.AgendaItems.FirstOrDefault(y => y.SequenceString == pSlibingSequenceString)
                            == null)
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        // A top-level sequence must parse as an integer, and every value except 1
                        // needs its predecessor. For example, "4" is accepted only when "3"
                        // exists.
                        int sequence;
                        if (!int.TryParse(item.SequenceString, out sequence))
                        {
                            return -1;
                        }
                        item.Sequence = sequence;

                        if (sequence != 1 && //previous Sequence
                            meeting.Agenda.AgendaItems.FirstOrDefault(y => y.SequenceString == (sequence - 1).ToString())
                            == null)
                        {
                            return -1;
                        }
                    }

                    VotingAgendaItem voting = null;



                    if (item is VotingAgendaItem)
                    {


                        // A voting item with no template title gets the public three-option
                        // preset. A title matching no template returns -1. The template's options
                        // and two time-setting references are loaded before
                        // CopyFromVotingTemplate, because lazy loading is off.
                        voting = item as VotingAgendaItem;
                        if (string.IsNullOrEmpty(voting.VotingTemplateTitle))
                        {
                            voting.VotingTemplateTitle = ConferenceData.PresetPublicVote3Title;
                        }
                        VotingTemplate votingTemplate
                          = ctx.VotingTemplateSet.FirstOrDefault(y => y.Title == voting.VotingTemplateTitle);

                        if (votingTemplate == null)
                            return -1;

                        // The template entity in this context takes the item's title before the
                        // copy.
                        votingTemplate.Title = item.Title;

                        votingTemplate.VotingOptions.LoadWithRetry(3);
                        votingTemplate.VotingAgendaTimeSettingReference.LoadWithRetry(3);
                        votingTemplate.AgendaItemSpeechTimeSettingsReference.LoadWithRetry(3);

                        voting.CopyFromVotingTemplate(votingTemplate);
                    }
                    else
                    {
                        // Only non-voting items get these defaults here: not started, no reference
                        // shown, an empty reference, and Added state.
                        item.State = "notstarted";
                        item.IsShowReference = false;
                        item.Reference = "";
                        item.CoCoSEditState = (ObjectState.Added);
                    }

                    // Default speech time settings are filled only when the item has none.
                    if (item.AgendaItemSpeechTimeSettings == null)
                        item.AgendaItemSpeechTimeSettings = AgendaItemSpeechTimeSettings.GetDefault();

                    // parentAppId stays 0 for a top-level item and is the parent's Id for a
                    // sub-item.
                    return SaveAddedAgendaItem(item, parentAppId, true, meeting.Id);
                }

            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
            return -1;
        }
        #endregion agendaitem

        #region delegates

        /// <summary>
        /// When the active meeting is loaded with its users, sends three lists to the system. The
        /// first is groups sorted by name. The second is delegates sorted by name, each with its
        /// seat and a flag that is true for PIN-and-card-reader login or PIN USB net list CoCon
        /// mode. The third is units with seats. With no active meeting, nothing is sent; errors are
        /// logged only.
        /// </summary>
        public void NotifyAllDelegateInfoToCu()
        {
            try
            {
                var meeting = GetMeeting(Data.ActiveMeetingId, MeetingOptions.MeetingUsers);
                if (meeting != null)
                {
                    Data.Dealer.NotifyToSystem.NotifyAllDelegateInfoToCd(
                         meeting.MeetingGroups.Select(MeetingTranslator.TranslateMeetingGroupToUnicosGroupData)
                        .OrderBy(g => g.Name)
                        .ToList(),
                         meeting.MeetingUsers.Select(
                        meetingDelegate => MeetingTranslator.TranslateMeetingDelegateToUnicosDelegateData(meetingDelegate,
                            Data.Dealer.LoginData.FetchSeatByMeetingDelegateId(meetingDelegate.Id),
                            meeting.MeetingAuthenticationMod == (int)MeetingAuthenticationRule.PinAndCardReader || meeting.CoconAuthenticationMode == (int)CoconAuthenticationMode.PinUsbCoconNetList)
                        ).OrderBy(x => x.Name)
                        .ToList(),
                         GetUnitWithSeats()
                        .Select(x => MeetingTranslator.TranslateUnitToUnicosUnit(x.SystemUnitId,
                            Data.Dealer.LoginData.FetchSeatBySystemUnitId(x.SystemUnitId))).ToList());
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }
        

        #endregion delegates

        #region meetings

        /// <summary>
        /// Chooses one query by the filter flags, runs it, and detaches every result so the
        /// meetings outlive the disposed context. An exception gives an empty list.
        /// </summary>
        public List<Meeting> GetMeetingPickList(int roomId, MeetingFilter filter,
            DateTime fromDate, DateTime tillDate)
        {
            filter.ToString();
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;

                    IQueryable<Meeting> meetings;
                    // Allocated, unallocated and template meetings together are handled like all meetings.
                    if ((filter.HasFlag(MeetingFilter.IncludeAllocatedMeeting) && filter.HasFlag(MeetingFilter.IncludeUnallocatedMeetings) &&
                        filter.HasFlag(MeetingFilter.IncludeTemplateMeetings)) || filter == MeetingFilter.IncludeAllMeetings)
                    {
                        // get ALL meetings of this room, which fall inside the specified period
                        // check on the starttime, because end time is not relevant in the pickdialog
                        if (roomId > 0)
                        {
                            meetings = ctx.MeetingSet.Where(m =>
                                (m.MeetingRooms.FirstOrDefault() != null && m.MeetingRooms.Where(x => x.Room.Id == roomId).Count() > 0 || m.MeetingRooms.FirstOrDefault() == null)
                                && m.Start >= fromDate && m.Start <= tillDate);
                        }
                        else
                        {
                            meetings = ctx.MeetingSet.Where(m =>
                                (m.Start >= fromDate && m.Start <= tillDate || m.Start == null));
                        }
                    }
                    else if (filter.HasFlag(MeetingFilter.IncludeAllocatedMeeting))
                    {
                        // Allocated plus unallocated: non-template meetings in the room or in no
                        // room, with the start in range.
                        if (filter.HasFlag(MeetingFilter.IncludeUnallocatedMeetings))
                        {
                            meetings = ctx.MeetingSet.Where(m => !m.IsTemplateMeeting &&
                                 ((m.MeetingRooms.FirstOrDefault() != null && m.MeetingRooms.Where(x => x.Room.Id == roomId).Count() > 0) || m.MeetingRooms.FirstOrDefault() == null) &&
                                m.Start >= fromDate && m.Start <= tillDate);
                        }
                        else if (filter.HasFlag(MeetingFilter.IncludeTemplateMeetings))
                        {
                            meetings = ctx.MeetingSet.Where(m =>
                                m.IsTemplateMeeting || (m.MeetingRooms.FirstOrDefault() != null && m.MeetingRooms.Where(x => x.Room.Id == roomId).Count() > 0 &&
                                m.Start >= fromDate && m.Start <= tillDate) || m.Start == null
                                );
                        }
                        else
                        {

                            // Allocated only: with a roomId, only meetings in that room; otherwise
                            // any meeting that has a room. Templates are excluded and the start
                            // must be in range.
                            if (roomId > 0)
                            {
                                meetings = ctx.MeetingSet.Where(m => !m.IsTemplateMeeting &&
                                   (m.MeetingRooms.FirstOrDefault() != null && m.MeetingRooms.Where(x => x.Room.Id == roomId).Count() > 0) &&
                                    m.Start >= fromDate && m.Start <= tillDate);
                            }
                            else
                            {
                                meetings = ctx.MeetingSet.Where(m => !m.IsTemplateMeeting &&
                                    m.MeetingRooms.FirstOrDefault() != null &&
                                    m.Start >= fromDate && m.Start <= tillDate);
                            }
                        }
                    }
                    else if (filter.HasFlag(MeetingFilter.IncludeUnallocatedMeetings))
                    {
                        // Unallocated plus templates: any template, a roomless meeting with the
                        // start in range, or any meeting with no start.
                        if (filter.HasFlag(MeetingFilter.IncludeTemplateMeetings))
                        {
                            meetings = ctx.MeetingSet.Where(m =>
                                m.IsTemplateMeeting || (m.MeetingRooms.FirstOrDefault() == null &&
                                 m.Start >= fromDate && m.Start <= tillDate) || m.Start == null);
                        }
                        else
                        {
                            // Unallocated only: non-template meetings without a room, with the
                            // start in range.
                            meetings = ctx.MeetingSet.Where(m => !m.IsTemplateMeeting &&
                                m.MeetingRooms.FirstOrDefault() == null &&
                                m.Start >= fromDate && m.Start <= tillDate);
                        }
                    }
                    else if (filter.HasFlag(MeetingFilter.IncludeTemplateMeetings))
                    {
                        // Templates only: template meetings in the room, with the start in range
                        // or null.
                        meetings = ctx.MeetingSet.Where(m =>
                            m.IsTemplateMeeting && ((m.MeetingRooms.FirstOrDefault() != null && m.MeetingRooms.Where(x => x.Room.Id == roomId).Count() > 0) && (m.Start >= fromDate && m.Start <= tillDate || m.Start == null)));
                    }
                    else
                    {
                        meetings = null;
                    }

                    List<Meeting> list = meetings.ToList();
                    // Detaching while the context is still open leaves the returned entities
                    // untracked after disposal.
                    foreach (Meeting meeting in list)
                    {
                        ctx.Detach(meeting);
                    }
                    return list;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return new List<Meeting>();
            }
        }
        /// <summary>
        /// Fetches through the repository with a room specification built from the active room. The
        /// unit of work is disposed when the method returns.
        /// </summary>
        public ICollection<Meeting> GetAllMeetings()
        {
            using (var context = new EfUnitOfWork())
            {
                return new MeetingRepository(context).Fetch(new MeetingsByRoomIdSpec(Data.ActiveRoom));
            }
        }

        #endregion meetings


        #region Update meeting details
        /// <summary>
        /// Loads the meeting, sets its title and saves with three retries. When it is the active
        /// meeting, clients receive the new title and the system receives the title, the
        /// description and the authentication settings. Any exception is logged and returns false.
        /// </summary>
        public bool UpdateMeetingTitle(int meetingId, string title)
        {
            using (var ctx = new CoCoSEntities())
            {
                try
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;

                    var meeting = ctx.MeetingSet.Where(x => x.Id == meetingId).FirstOrDefault();

                    meeting.Title = title;
                    ctx.SaveChangesWithRetry(3);

                    if (meetingId == Data.ActiveMeetingId)
                    {
                        Data.Dealer.NotifyToClients.MeetingTitleChanged(meetingId, meeting.Title);
                        Data.Dealer.NotifyToSystem.NotifyMeetingInfoToCd(meeting.Title, meeting.Description, CreateMeetingAuthenticationMode(meeting.MeetingAuthenticationMod.GetValueOrDefault(), meeting.CoconAuthenticationMode), meeting.MeetingAuthenticationType.GetValueOrDefault(), meeting.LoginAuthenticationType);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Update meeting title fail");
                    return false;
                }
            }
        }
        #endregion  Update meeting details
    }
}
