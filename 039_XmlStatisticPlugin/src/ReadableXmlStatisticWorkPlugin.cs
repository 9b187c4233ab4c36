/*
 * Builds a statistics report for one meeting as an XML tree and saves it to a file, writing each
 * element only when the passed export settings enable it. The export entry stores the view model
 * and meeting in fields, then on a worker task builds a MeetingInformation root and appends, in
 * this order, meeting times and pauses, an AgendaInformation block, a Delegates block and a Groups
 * block, before saving. The agenda helper walks items recursively and, for voting items, calls the
 * quorum and overall-result helpers; the delegate helper first asks the sorting helper for the
 * order. The four section helpers catch and log their own exceptions, so a failure inside one
 * leaves a partial section while the file is still saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using ClientPluginShared;
using SolnoRia;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Model.Statistic;
using SolnoRia.ClientFramework.Partial_extensions;
using SolnoRia.ClientFramework.Service;
using NLog;
using AgendaItem = SolnoRia.ClientFramework.Service.AgendaItem;
using VotingAgendaItem = SolnoRia.ClientFramework.Service.VotingAgendaItem;
using System.Xml.Linq;
using SolnoRia.ClientFramework.ViewModel;
using ServerShared.Extensions;

namespace XmlStatisticPlugin
{
    /// <summary>
    /// Exported through MEF under the contract name "ImportExportStatisticPlugin" with type
    /// IStatisticPlugin, so a composition container can find it by that name and interface.
    /// </summary>
    [Export("ImportExportStatisticPlugin", typeof(IStatisticPlugin))]
    public class ReadableXmlStatisticWorkPlugin : IStatisticPlugin
    {
        /// <summary>
        /// One NLog logger shared by all instances; the section helpers' catch blocks write to it
        /// instead of rethrowing.
        /// </summary>
        private static  Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set at the start of each ExportStatistic call; the agenda code reads it for vote
        /// participants, authority lookup and speech-timer templates, and passes it to the quorum
        /// helper. A second export on the same instance replaces it.
        /// </summary>
        private ClientViewModel _viewModel;
        /// <summary>
        /// The meeting being exported, also assigned per call; the agenda helper reads its users,
        /// requests, speak and login behaviours and groups from here rather than from parameters.
        /// </summary>
        private Meeting _meeting;

        #region Tags

        #region Meeting

        /// <summary>
        /// Element names for meeting-level data. StartTime and EndTime are the generic pair reused
        /// inside every Session and SpeakingDuration, while MeetingStartTime and MeetingEndTime sit
        /// on the root; ResumeTime and PauseTime repeat once per break.
        /// </summary>
        private const string StartTime_Tag = "StartTime";
        private const string EndTime_Tag = "EndTime";
        private const string MeetingInfo_Tag = "MeetingInformation";
        private const string MeetingTitle_Tag = "MeetingTitle";
        private const string MeetingDescription_Tag = "MeetingDescription";
        private const string MeetingDate_Tag = "MeetingDate";
        private const string MeetingStartTime_Tag = "MeetingStartTime";
        private const string MeetingEndTime_Tag = "MeetingEndTime";
        private const string MeetingResumeTime_Tag = "ResumeTime";
        private const string MeetingPauseTime_Tag = "PauseTime";

        #endregion

        #region Agenda

        /// <summary>
        /// AgendaInformation wraps the whole agenda; Reference is used both for the agenda's own
        /// reference and as the first child of every AgendaItem.
        /// </summary>
        private const string AgendaInfo_Tag = "AgendaInformation";
        private const string AgendaReference_Tag = "Reference";

        private const string AgendaItem_Tag = "AgendaItem";
        private const string AgendaItemSequenceString_Tag = "SequenceNumber";
        private const string AgendaItemTitle_Tag = "Title";
        private const string AgendaItemDescription_Tag = "Description";
        private const string AgendaItemType_Tag = "Type";
        private const string AgendaStartTime_Tag = "AgendaStartTime";
        private const string AgendaEndTime_Tag = "AgendaEndTime";
        private const string AgendaVotingResult_Tag = "AgendaVotingResult";
        private const string AgendaOverallVotingResult_Tag = "OverallAgendaVotingResult";

        /// <summary>
        /// Names inside a Session: each meeting user gets a Delegate child holding a Name plus
        /// RequestTurn, SpeakingDuration, LoggedIn and LoggedOut entries.
        /// </summary>
        private const string AgendaSession_Tag = "Session";
        private const string AgendaSessionDelegateName_Tag = "Name";
        private const string AgendaSessionRequestTurn_Tag = "RequestTurn";
        private const string AgendaSessionSpeakingDuration_Tag = "SpeakingDuration";
        private const string AgendaSessionLoggedIn_Tag = "LoggedIn";
        private const string AgendaSessionLoggedOut_Tag = "LoggedOut";

        /// <summary>
        /// Authority counts on a voting item; they are written as a set of three.
        /// </summary>
        private const string VotingAuthorityRegistered_Tag = "AuthorityRegistered";
        private const string VotingAuthorityPresent_Tag = "AuthorityPresent";
        private const string VotingAuthorityVoted_Tag = "AuthorityVoted";

        /// <summary>
        /// Wrapper and per-vote element for individual voting results; AuthorityBy carries the name
        /// of the delegate found through the vote's authority id.
        /// </summary>
        private const string AgendaIndividualResults_Tag = "AgendaIndividualResults";
        private const string AgendaIndividualResult_Tag = "AgendaIndividualResult";
        private const string DelegateVotingResult_Tag = "DelegateVotingResult";
        private const string DelegateVotingAuthorityBy_Tag = "AuthorityBy";

        private const string AgendaNrMicActivation_Tag = "AgendaNrMicActivation";
        private const string AgendaNrMicRequest_Tag = "AgendaNrMicRequest";

        /// <summary>
        /// Voting-item fields; Outcome carries the result message and UnanimousVoting the unanimity
        /// flag.
        /// </summary>
        private const string VotingTemplate_Tag = "VotingTemplate";
        private const string AgendaVotingOvercome_Tag = "Outcome";
        private const string Unanimous_Tag = "UnanimousVoting";

        private const string IsMultipleVotingSelection_Tag = "IsMultipleSelectionEnabled";
        private const string MultipleSelectionNumber_Tag = "MultipleSelectionNumber";

        /// <summary>
        /// AdvancedSpeechTimeTemplate holds a template name or a localized label; AdvancedTimer
        /// wraps per-delegate and per-group TotalSpeechTimeUsed values.
        /// </summary>
        private const string SelectedAdvancedTemplate_Tag = "AdvancedSpeechTimeTemplate";
        private const string AdvancedTimer_Tag = "AdvancedTimer";
        private const string AdvancedTimerTotalSpeechTimeUsed_Tag = "TotalSpeechTimeUsed";
        private const string ReLoginBeforeVote_Tag = "IsReLoginRequiredForVotingEnabled";

        #endregion        

        #region Delegates

        /// <summary>
        /// Delegates is reused as the delegate list inside AdvancedTimer, and Delegate for each
        /// session entry and timer entry; DelegateName and DelegateGroup double as tags in
        /// individual voting results, and DelegateGroup also names each entry of the Groups
        /// section.
        /// </summary>
        private const string Delegates_Tag = "Delegates";
        private const string Delegate_Tag = "Delegate";
        private const string DelegateSeatNumber_Tag = "DelegateSeatNumber";
        private const string DelegateID_Tag = "DelegateID";
        private const string DelegateName_Tag = "DelegateName";
        private const string DelegateFirstName_Tag = "DelegateFirstName";
        private const string DelegateGroup_Tag = "DelegateGroup";
        private const string DelegateVotingRight_Tag = "DelegateVotingRight";

        private const string DelegateSpeechTimeAvailable_Tag = "DelegateSpeechTimeAvailable";
        private const string DelegateSpeechTimeUsed_Tag = "DelegateSpeechTimeUsed";
        private const string DelegateTotalSpeechTimeUsed_Tag = "DelegateTotalSpeechTimeUsed";
        private const string DelegateNrMicActivation_Tag = "DelegateNrMicActivation";

        private const string DelegateLastActivation_Tag = "DelegateLastActivation";
        private const string DelegateNrMicRequest_Tag = "DelegateNrMicRequest";

        private const string DelegateLastRequest_Tag = "DelegateLastRequest";
        private const string DelegateLastLogin_Tag = "DelegateLastLogin";
        private const string DelegateNrLogin_Tag = "DelegateNrLogin";

        private const string DelegateAuthority_Tag = "DelegateAuthority";
        private const string DelegateAuthorityExpired_Tag = "DelegateAuthorityExpired";

        /// <summary>
        /// Each optional field of a user becomes one CustomField with a name and a value under a
        /// single CustomFields wrapper.
        /// </summary>
        private const string DelegateOptionalFields_Tag = "CustomFields";
        private const string DelegateOptionalField_Tag = "CustomField";
        private const string DelegateOptionalFieldName_Tag = "CustomFieldName";
        private const string DelegateOptionalFieldValue_Tag = "CustomFieldValue";

        #endregion

        #region Group

        /// <summary>
        /// Groups wraps the group section and the group list inside AdvancedTimer. Entries of the
        /// group section itself are written as DelegateGroup, while Group is used for timer entries
        /// and for the group text of quorum presences and absences.
        /// </summary>
        private const string Groups_Tag = "Groups";
        private const string Group_Tag = "Group";
        private const string DelegateGroupName_Tag = "GroupName";

        private const string GroupSpeechTimeAvailable_Tag = "GroupSpeechTimeAvailable";
        private const string GroupSpeechTimeUsed_Tag = "GroupSpeechTimeUsed";
        private const string GroupNrOfMembers_Tag = "NrOfMembers";

        #endregion

        #endregion
        /// <summary>
        /// Reports the ImportExportXml export type to callers choosing among IStatisticPlugin
        /// implementations.
        /// </summary>
        public ExportType Type => ExportType.ImportExportXml;

        /// <summary>
        /// Returned with the "*." wildcard prefix, not as a bare extension.
        /// </summary>
        public string FileExtension => "*.xml";

        /// <summary>
        /// Builds the output path from the current local time joined to the folder with a
        /// backslash. Components are not zero-padded and the seconds run straight into the suffix:
        /// month 3, day 5 at 9:07:02 gives "-3-5_9-7-2Statistic - R.xml" after the year.
        /// </summary>
        public string GenerateFileName(string path)
        {
            return path + "\\" +DateTime.Now.Year+"-"+ DateTime.Now.Month + "-" + DateTime.Now.Day + "_" +
                   DateTime.Now.Hour + "-" + DateTime.Now.Minute + "-" + DateTime.Now.Second + "Statistic - R.xml";
        }

            /// <summary>
            /// Entry point for one export. It stores the view model and meeting in fields, then
            /// runs all XML building and the file write on a thread-pool task, which keeps the
            /// awaiting caller's thread free. Exceptions raised outside the section helpers fault
            /// the returned task.
            /// </summary>
            public async Task ExportStatistic(ClientViewModel viewModel, Meeting meeting, string fileName,
            StatisticExportSettings exportSettings)
        {
            // The helpers read _viewModel and _meeting instead of the arguments, so these
            // assignments must come before the task starts.
            _viewModel = viewModel;
            _meeting = meeting;

            await Task.Run(() =>
            {
                // Every enabled section is appended under this root and the tree is saved in one
                // call at the end, so nothing reaches the file until building has finished.
                XElement root = new XElement(MeetingInfo_Tag);
                
                if (exportSettings.CanMeetingExported(MeetingStatisticExp.MeetingTitleExport))
                {
                    root.Add(new XElement(MeetingTitle_Tag, _meeting.Title));
                }

                if (exportSettings.CanMeetingExported(MeetingStatisticExp.MeetingDescriptionExport))
                {
                    root.Add(new XElement(MeetingDescription_Tag, _meeting.Description));
                }

                // Dates, times and pauses are written only once the meeting has left the
                // "notstarted" state and has a start value; a meeting that has not started exports
                // only title, description and the later sections.
                if (_meeting.State != "notstarted")  // meeting startet
                {
                    if (_meeting.Start != null)
                    {
                        if (exportSettings.CanMeetingExported(MeetingStatisticExp.MeetingDateExport))
                        {
                            // Only the date part is written, with the pattern yyyy-MM-dd, so the
                            // time of day is dropped here while MeetingStartTime below keeps the
                            // full value.
                            root.Add(new XElement(MeetingDate_Tag, ((DateTime)_meeting.Start).Date.ToString("yyyy-MM-dd")));
                        }

                        if (exportSettings.CanMeetingExported(MeetingStatisticExp.MeetingStartTimeExport))
                        {
                            // XElement turns DateTime content into XML date-time text, so this
                            // value uses ISO 8601 form, unlike the yyyy-MM-dd date above.
                            root.Add(new XElement(MeetingStartTime_Tag, _meeting.Start));
                        }

                        // Pause and resume times come from the statistics view's duration list,
                        // not from the meeting; each item is cast to CoConDuration and copied into
                        // a MeetingStatisticsDuration before the helper sees it. A null ItemSource
                        // skips pauses without a message.
                        if (exportSettings.CanMeetingExported(MeetingStatisticExp.MeetingDurationExport) && viewModel.StatisticsVm.Meeting.ItemSource != null)
                        {
                            AddMeetingStatisticsIntoXml(root, viewModel.StatisticsVm.Meeting.ItemSource.Cast<CoConDuration>().Select(d => new MeetingStatisticsDuration(d.StartTime, d.EndTime)).ToList());
                        }

                        if (exportSettings.CanMeetingExported(MeetingStatisticExp.MeetingStopTimeExport))
                        {
                            // The end time is written only when the state text equals the name of
                            // MeetingState.Ended, so in any other state there is no MeetingEndTime
                            // even if End has a value.
                            if (_meeting.State == nameof(MeetingState.Ended))
                            {
                                if (_meeting.End != null)
                                {
                                    root.Add(new XElement(MeetingEndTime_Tag, _meeting.End));
                                }
                            }
                        }
                    }
                }



                // The null check is on the meeting's own agenda, but the items exported come from
                // the view model's meeting data, which GetAllAgendaItems adds to the list passed
                // in.
                if (_meeting.Agenda.AgendaItems != null)
                {
                    List<AgendaItem> agendaItems = new List<AgendaItem>();

                    viewModel.MeetingData.GetAllAgendaItems(agendaItems);

                    // Reference is the first child of AgendaInformation, so it precedes every
                    // AgendaItem.
                    XElement elemAgendaWrapper = new XElement(AgendaInfo_Tag, new XElement(AgendaReference_Tag, _meeting.Agenda.Reference));

                    AddAgendaStatisticsIntoXml(exportSettings, elemAgendaWrapper, agendaItems);

                    root.Add(elemAgendaWrapper);
                }

                if (_meeting.MeetingUsers != null)
                {
                    // The delegate section is written only if at least one delegate export entry
                    // has a selected column other than None; otherwise no Delegates element
                    // appears at all.
                    if (exportSettings.DelegateExports.Any(x =>
                        x.SelectedDelegateStatisticInformation != null &&
                        x.SelectedDelegateStatisticInformation.Type != DelegateStatisticExp.None))
                    {
                        XElement elemDelegateWrapper = new XElement(Delegates_Tag);
                        AddMeetingUserIntoXml(exportSettings, elemDelegateWrapper, _meeting.MeetingUsers);
                        root.Add(elemDelegateWrapper);
                    }
                }

                if (_meeting.MeetingGroups != null)
                {
                    // Unlike delegates, the Groups wrapper is added whenever the meeting has a
                    // group collection, even with no group field enabled, in which case each group
                    // yields an empty DelegateGroup element.
                    XElement elemGroupWrapper = new XElement(Groups_Tag);
                    AddGroupsInfoIntoXml(exportSettings, elemGroupWrapper, _meeting.MeetingGroups);
                    root.Add(elemGroupWrapper);
                }
                     
                // Writes the whole tree to fileName synchronously on the worker thread.
                root.Save(fileName);
            });

        }

        /// <summary>
        /// Turns consecutive running spans into alternating PauseTime and ResumeTime entries,
        /// skipping the first span's start and the last span's end, which the meeting's own start
        /// and end elements stand for. For spans A, B, C the output is PauseTime A.End, ResumeTime
        /// B.Start, PauseTime B.End, ResumeTime C.Start; a single span writes nothing.
        /// </summary>
        private void AddMeetingStatisticsIntoXml(XElement meetingInfo,
            List<MeetingStatisticsDuration> MeetingField)
        {
            // A null or empty list writes nothing; an exception is logged and the entries added so
            // far stay in place.
            if (MeetingField != null && MeetingField.Count > 0)
            {
                try
                {
                    int count = MeetingField.Count;
                    for (int i = 0; i < count; i++)
                    {
                        MeetingStatisticsDuration durationItem = MeetingField[i];
                        if (i != 0)
                        {
                            if (durationItem.StartTime != null)
                            {
                                meetingInfo.Add(new XElement(MeetingResumeTime_Tag, durationItem.StartTime));
                            }
                        }

                        // Within one span the resume is written before the pause; spans are taken
                        // in list order and not sorted here, and a null timestamp skips only its
                        // own entry.
                        if (i != count - 1)
                        {
                            if (durationItem.EndTime != null)
                            {
                                meetingInfo.Add(new XElement(MeetingPauseTime_Tag, durationItem.EndTime));
                            }
                        }

                    }

                }
                catch (Exception e)
                {
                    logger.Error(e);
                }
            }
        }

        /// <summary>
        /// Writes one AgendaItem element per item and recurses into Children, nesting each child's
        /// element inside its parent after the parent's own fields. The try covers the whole loop,
        /// so an exception is logged and stops the remaining items at this level, while a failure
        /// inside a child call is caught there and the parent loop continues.
        /// </summary>
        private void AddAgendaStatisticsIntoXml(StatisticExportSettings exportSettings, XElement agenda, ICollection<AgendaItem> agendaFields)
        {
            if (agendaFields != null && agendaFields.Count > 0)
            {
                try
                {
                    foreach (var agendaItem in agendaFields)
                    {
                        // Reference is written for every item regardless of settings, so each
                        // AgendaItem carries an identifier.
                        XElement elemAgendaItem = new XElement(AgendaItem_Tag, new XElement(AgendaReference_Tag, agendaItem.Reference));

                        if (exportSettings.CanAgendaExported(AgendaStatisticExp.SequenceNumberExp))
                        {
                            elemAgendaItem.Add(new XElement(AgendaItemSequenceString_Tag, agendaItem.SequenceString));
                        }

                        if (exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaItemExport))
                        {
                            elemAgendaItem.Add(new XElement(AgendaItemTitle_Tag, agendaItem.Title));
                        }

                        if (exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaItemDescriptionExport))
                        {
                            elemAgendaItem.Add(new XElement(AgendaItemDescription_Tag, agendaItem.Description));
                        }

                        if (exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaTypeExport))
                        {
                            elemAgendaItem.Add(new XElement(AgendaItemType_Tag, agendaItem.Type));
                        }

                        if (exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaItemStartStopTimeExport))
                        {
                            // Only the most recent session supplies AgendaStartTime and
                            // AgendaEndTime; earlier sessions appear only in the Session list
                            // below.
                            var lastSession = agendaItem.LastSession;
                            if (lastSession != null)
                            {
                                elemAgendaItem.Add(new XElement(AgendaStartTime_Tag, lastSession.StartTime));
                                elemAgendaItem.Add(new XElement(AgendaEndTime_Tag, lastSession.EndTime));
                            }
                        }

                        // Session details are built if either the request/speaking or the presence
                        // setting is on; each part is then gated again per delegate.
                        if (exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaItemRequestTurnAndSpeakingDurationExport) ||
                            exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaItemPresenceAndAbsenceExport))
                        {
                            foreach (var session in agendaItem.Sessions)
                            {
                                // An open session has no end, so the current time closes the
                                // filtering window and events up to now count for it; the written
                                // EndTime stays empty in that case.
                                DateTime end = session.EndTime != null ? (DateTime)session.EndTime : DateTime.Now;
                                XElement elemSession = new XElement(AgendaSession_Tag);

                                elemSession.Add(new XElement(StartTime_Tag, session.StartTime));
                                // The end uses DateTime.ToString, which gives current-culture
                                // text, while StartTime gets XElement's XML date-time format, so
                                // the two values in one session are formatted differently.
                                elemSession.Add(new XElement(EndTime_Tag, session.EndTime != null ? session.EndTime.Value.ToString() : ""));

                                // Every meeting user gets a Delegate entry in every session, even
                                // one with no events, so each session lists the full set of users.
                                foreach (var meetingDelegate in _meeting.MeetingUsers)
                                {
                                    XElement elemDels = new XElement(Delegate_Tag,
                                        new XElement(AgendaSessionDelegateName_Tag, meetingDelegate.FullName));
                                    
                                    if (exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaItemRequestTurnAndSpeakingDurationExport))
                                    {
                                        // Requests are matched by user id and by timestamp within
                                        // the session window, then sorted so RequestTurn entries
                                        // appear in time order; the IsBetween extension decides
                                        // whether events exactly at the bounds count.
                                        var myRequests = _meeting.Requests.Where(x =>
                                            x.MeetingUserId == meetingDelegate.Id &&
                                            x.TimeStamp.IsBetween(session.StartTime, end)).OrderBy(x=>x.TimeStamp);

                                        foreach (var request in myRequests)
                                        {
                                            elemDels.Add(new XElement(AgendaSessionRequestTurn_Tag, request.TimeStamp));
                                        }

                                        // Speaking spans are selected by their start only, so a
                                        // span that began inside the session is kept even if it
                                        // ended after it; an open span gets an empty EndTime.
                                        var mySpeaks = _meeting.SpeakBehaviors.Where(x =>
                                            x.MeetingUserId == meetingDelegate.Id &&
                                            x.StartTime.IsBetween(session.StartTime, end)).OrderBy(x=>x.StartTime);
                                        foreach (var talk in mySpeaks)
                                        {
                                            XElement elemSpeakingTimes = new XElement(AgendaSessionSpeakingDuration_Tag);
                                            elemSpeakingTimes.Add(new XElement(StartTime_Tag, talk.StartTime));
                                            elemSpeakingTimes.Add(new XElement(EndTime_Tag, talk.EndTime != null ? talk.EndTime.Value.ToString() : ""));
                                            elemDels.Add(elemSpeakingTimes);
                                        }
                                    }
                                    //zeit login logout auf den elemDels.
                                    if (exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaItemPresenceAndAbsenceExport))
                                    {
                                        // Logins and logouts are projected to one anonymous shape
                                        // with a flag, concatenated and ordered by time, so
                                        // LoggedIn and LoggedOut entries interleave in real order,
                                        // e.g. in 9:00, out 9:20, in 9:40. They follow all request
                                        // and speaking entries of that delegate rather than being
                                        // merged with them.
                                        var myLoggins = _meeting.DelegateLoginBehaviors.Where(x =>
                                                x.MeetingUserId == meetingDelegate.Id &&
                                                x.TimeStamp.IsBetween(session.StartTime, end))
                                            .Select(x => new { TimeStamp = x.TimeStamp, IsLoggedIn = true });

                                        var myLogouts = _meeting.DelegateLogoutBehaviors.Where(x =>
                                                x.MeetingUserId == meetingDelegate.Id &&
                                                x.TimeStamp.IsBetween(session.StartTime, end))
                                            .Select(x => new { TimeStamp = x.TimeStamp, IsLoggedIn = false });
                                        var myLogins = myLoggins.Concat(myLogouts).OrderBy(x => x.TimeStamp);

                                        foreach (var item in myLogins.ToArray()) // order by timestamp
                                        {
                                            if (item.IsLoggedIn)
                                            {
                                                elemDels.Add(new XElement(AgendaSessionLoggedIn_Tag, item.TimeStamp));
                                            }
                                            else
                                            {
                                                elemDels.Add(new XElement(AgendaSessionLoggedOut_Tag, item.TimeStamp));
                                            }
                                        }


                                    }

                                    elemSession.Add(elemDels);
                                }
                                elemAgendaItem.Add(elemSession);

                            }
                        }

                        // Voting-only data; VotingTemplate is written for every voting item, with
                        // no setting controlling it.
                        if (agendaItem is VotingAgendaItem)
                        {
                            VotingAgendaItem voteAgendaItem = agendaItem as VotingAgendaItem;

                            elemAgendaItem.Add(new XElement(VotingTemplate_Tag, voteAgendaItem.VotingTemplateTitle));

                            if (exportSettings.CanAgendaExported(AgendaStatisticExp.UnanimousExport))
                            {
                                elemAgendaItem.Add(new XElement(Unanimous_Tag, voteAgendaItem.IsUnanimous));
                            }

                            if (exportSettings.CanAgendaExported(AgendaStatisticExp.MultipleVotingSelectionExport))
                            {
                                elemAgendaItem.Add(new XElement(IsMultipleVotingSelection_Tag, voteAgendaItem.IsMultipleSelectionEnabled));
                                if (voteAgendaItem.IsMultipleSelectionEnabled)
                                {
                                    elemAgendaItem.Add(new XElement(MultipleSelectionNumber_Tag,
                                        voteAgendaItem.MultipleSelectionNumber));
                                }

                            }

                            if (exportSettings.CanAgendaExported(AgendaStatisticExp.ReLoginBeforeVoteExport))
                            {
                                elemAgendaItem.Add(new XElement(ReLoginBeforeVote_Tag, voteAgendaItem.IsReLoginBeforeVote));
                            }                            

                            if (exportSettings.CanAgendaExported(AgendaStatisticExp.QuorumExport))
                            {
                                // Quorum output needs both an enabled quorum and a computed
                                // result; otherwise no QuorumResult element is written.
                                if (voteAgendaItem.IsQuorumEnable == true && voteAgendaItem.QuorumResult != null)
                                {
                                    int presence = 0;
                                    bool isReached = false;
                                    decimal? quorumValue = voteAgendaItem.QuorumValue;

                                    if (voteAgendaItem.IsQuorumEnable == true && voteAgendaItem.QuorumResult != null)
                                    {
                                        int total = voteAgendaItem.QuorumResult.Total;
                                        isReached = voteAgendaItem.QuorumResult.IsReached;
                                        presence = voteAgendaItem.QuorumResult.Presence;
                                    }

                                    XElement elemQuorumResult = new XElement("QuorumResult");
                                    XElement elemQuorumDefine = new XElement("Define");

                                    // Absolute quorums print the bare value; any other flag value,
                                    // including null, is treated as relative and gets a percent
                                    // suffix, e.g. 50 becomes "50 %". A null value gives "" or "
                                    // %" respectively.
                                    if (voteAgendaItem.IsQuorumAbsolute == true)
                                    {
                                        XElement elemQuorumAbsolute =
                                            new XElement("Absolute", quorumValue.ToString());
                                        elemQuorumDefine.Add(elemQuorumAbsolute);
                                    }
                                    else
                                    {
                                        XElement elemQuorumRelative = new XElement("Relative",
                                            string.Format("{0} %", quorumValue));
                                        elemQuorumDefine.Add(elemQuorumRelative);
                                    }

                                    elemQuorumResult.Add(elemQuorumDefine);

                                    // The quorum mode is written as localized text, looked up by a
                                    // key made of "PresenceDeterminedByOption_" followed by the
                                    // value's text.
                                    elemQuorumResult.Add(new XElement("PresenceDeterminedBy", LocalTextHelper.GetLocText(string.Format("PresenceDeterminedByOption_{0}", voteAgendaItem.QuorumDeterminedBy))));

                                    elemQuorumResult.Add(new XElement("PresenceCount", presence.ToString()));
                                    // Written as the literal strings "True" and "False", whereas
                                    // the boolean fields passed directly to XElement come out in
                                    // lowercase XML form.
                                    elemQuorumResult.Add(new XElement("IsReached", isReached ? "True" : "False"));
                                    // The presence and absence lists are appended after the
                                    // summary fields, inside the same QuorumResult.
                                    AddQuorumStatisticsIntoXml(elemQuorumResult, _viewModel, voteAgendaItem, exportSettings);
                                    elemAgendaItem.Add(elemQuorumResult);
                                }
                            }

                            if (voteAgendaItem.VotingAgendaItemResult != null)
                            {
                                if (exportSettings.CanAgendaExported(AgendaStatisticExp.VotingResultExport))
                                {
                                    // An empty AgendaVotingResult element is still added when no
                                    // result option is set, so the tag is present whenever the
                                    // setting is on.
                                    if (voteAgendaItem.VotingAgendaItemResult.VotingResultOption != null)
                                    {
                                        elemAgendaItem.Add(new XElement(AgendaVotingResult_Tag,
                                            voteAgendaItem.VotingAgendaItemResult.VotingResultOption.Description));
                                    }
                                    else
                                    {
                                        elemAgendaItem.Add(new XElement(AgendaVotingResult_Tag));
                                    }
                                }

                                if (exportSettings.CanAgendaExported(AgendaStatisticExp.VotingOutComeExport))
                                {
                                    elemAgendaItem.Add(new XElement(AgendaVotingOvercome_Tag,
                                        voteAgendaItem.VotingAgendaItemResult.Message));
                                }

                                if (exportSettings.CanAgendaExported(AgendaStatisticExp.OverallVotingResultExport))
                                {
                                    // The overall text is built by GenerateOverallVotingResult
                                    // from the option details of this same result.
                                    elemAgendaItem.Add(new XElement(AgendaOverallVotingResult_Tag,
                                        GenerateOverallVotingResult(voteAgendaItem)));
                                }

                                if (exportSettings.CanAgendaExported(AgendaStatisticExp.VotingAuthorityExport))
                                {
                                    if (voteAgendaItem.VotingAgendaItemResult.AuthorityAssigned != null)
                                    {
                                        // The three authority counts are written only when the
                                        // registered count is above zero; zero registered
                                        // authorities omit all three.
                                        if (voteAgendaItem.VotingAgendaItemResult.AuthorityAssigned.Register > 0)
                                        {
                                            elemAgendaItem.Add(new XElement(VotingAuthorityRegistered_Tag,
                                                voteAgendaItem.VotingAgendaItemResult.AuthorityAssigned.Register));
                                            elemAgendaItem.Add(new XElement(VotingAuthorityPresent_Tag,
                                                voteAgendaItem.VotingAgendaItemResult.AuthorityAssigned.Present));
                                            elemAgendaItem.Add(new XElement(VotingAuthorityVoted_Tag,
                                                voteAgendaItem.VotingAgendaItemResult.AuthorityAssigned.voted));
                                        }
                                    }
                                }


                                // Individual results need voting details. TranslateToVotes
                                // combines meeting users, the details and the vote participants,
                                // which are fetched for the view model's opened meeting rather
                                // than the passed meeting; the settings then decide the order.
                                if (voteAgendaItem.VotingDetails != null &&
                                    voteAgendaItem.VotingDetails.Any())
                                {
                                    XElement elemVotings = new XElement(AgendaIndividualResults_Tag);

                                    var votings = exportSettings.TranslateToVotes(_meeting.MeetingUsers,
                                        voteAgendaItem.VotingDetails,
                                        _viewModel.Voting.GetVoteParticipants(_viewModel.MeetingData.OpenedMeeting
                                            .Id, voteAgendaItem.Id));
                                    foreach (var vote in exportSettings.SortIndividualVotingResults(votings))
                                    {
                                        XElement elemVotingResult = new XElement(AgendaIndividualResult_Tag);

                                        if (exportSettings.CanIndividualVotingResultExported(IndividualResultExp
                                            .SeatNumberExport))
                                        {
                                            elemVotingResult.Add(new XElement(DelegateSeatNumber_Tag, vote.SeatNumber));
                                        }

                                        // DelegateID is written whenever the vote has one; no
                                        // setting controls it.
                                        if (vote.DelegateId != null)
                                        {
                                            elemVotingResult.Add(new XElement(DelegateID_Tag, vote.DelegateId));
                                        }

                                        if (exportSettings.CanIndividualVotingResultExported(IndividualResultExp.IndividualResultName))
                                        {
                                            elemVotingResult.Add(new XElement(DelegateName_Tag, vote.DelegateName));
                                        }

                                        if (exportSettings.CanIndividualVotingResultExported(IndividualResultExp.IndividualResultFirstName))
                                        {
                                            elemVotingResult.Add(new XElement(DelegateFirstName_Tag, vote.FirstName));
                                        }

                                        if (exportSettings.CanIndividualVotingResultExported(IndividualResultExp.IndividualResultGroup))
                                        {
                                            // Group names are joined with commas and no spaces,
                                            // e.g. groups A and B give "A,B".
                                            elemVotingResult.Add(new XElement(DelegateGroup_Tag, string.Join(",", vote.Groups)));
                                        }

                                        if (exportSettings.CanIndividualVotingResultExported(IndividualResultExp.IndividualResultVoteResult))
                                        {
                                            elemVotingResult.Add(new XElement(DelegateVotingResult_Tag, vote.Result));
                                        }

                                        // The authority name is gated by the same vote-result
                                        // setting and written as "Name FirstName", the reverse of
                                        // the DelegateAuthority order in the delegate section.
                                        // SingleOrDefault throws if two delegates share the id,
                                        // and this method's handler then ends the loop at this
                                        // level.
                                        if (exportSettings.CanIndividualVotingResultExported(IndividualResultExp.IndividualResultVoteResult))
                                        {
                                            if (vote.AuthorityByDelegateId != null)
                                            {
                                                var delegateAuthority =
                                                    _viewModel.Delegate.AllDelegates.SingleOrDefault(y =>
                                                        y.Id == vote.AuthorityByDelegateId.Value);
                                                if (delegateAuthority != null)
                                                {
                                                    elemVotingResult.Add(new XElement(DelegateVotingAuthorityBy_Tag, delegateAuthority.Name + " " + delegateAuthority.FirstName));
                                                }
                                            }
                                        }

                                        // Each vote's element is built in any case but attached
                                        // only when individual results are enabled; the
                                        // AgendaIndividualResults wrapper is added either way and
                                        // stays empty when that setting is off.
                                        if (exportSettings.CanAgendaExported(AgendaStatisticExp.IndividualResultExport))
                                        {
                                            elemVotings.Add(elemVotingResult);
                                        }
                                    }
                                    elemAgendaItem.Add(elemVotings);
                                }
                            }
                        }

                        // Mic activation and request counts are written for every item type,
                        // voting or not.
                        if (exportSettings.CanAgendaExported(AgendaStatisticExp.NumberOfActivationExport))
                        {
                            elemAgendaItem.Add(new XElement(AgendaNrMicActivation_Tag, agendaItem.NrMicActivation));
                        }

                        if (exportSettings.CanAgendaExported(AgendaStatisticExp.NumberOfRequestionExport))
                        {
                            elemAgendaItem.Add(new XElement(AgendaNrMicRequest_Tag, agendaItem.NrMicRequest));
                        }

                        if (exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaAdvancedTimerExport))
                        {
                            // For an ended meeting the template name stored on the item is used as
                            // is; otherwise it is resolved from the parent-timer flag or the
                            // current template list.
                            if (_meeting.IsEnded)
                            {
                                elemAgendaItem.Add(new XElement(SelectedAdvancedTemplate_Tag, agendaItem.AdvancedSpeechTimerTemplateName));
                            }
                            else
                            {
                                if (agendaItem.IsUseParentSpeechTimer)
                                {
                                    var parentTemplate = LocalTextHelper.GetLocText("AgendaControl_UseParentAdvancedSpeechTimer");
                                    elemAgendaItem.Add(new XElement(SelectedAdvancedTemplate_Tag, parentTemplate));
                                }
                                else
                                {
                                    //find user template
                                    var template = _viewModel.AdvancedSpeechTimer.GetTemplatesSync().SingleOrDefault(t => t.Id == agendaItem.AdvancedSpeechTimerTemplateId.GetValueOrDefault());
                                    // A missing template id becomes 0 through GetValueOrDefault,
                                    // so it matches only a template whose Id is 0; with no match
                                    // the label for key AgendaControl_NoAdvanceTimerSelected is
                                    // written. SingleOrDefault throws on duplicate template ids.
                                    if (template == null)
                                    {
                                        var unsetLabel = LocalTextHelper.GetLocText("AgendaControl_NoAdvanceTimerSelected");
                                        elemAgendaItem.Add(new XElement(SelectedAdvancedTemplate_Tag, unsetLabel));
                                    }
                                    else
                                    {
                                        elemAgendaItem.Add(new XElement(SelectedAdvancedTemplate_Tag, template.Name));
                                    }
                                }
                            }


                            // The AdvancedTimer element is added whenever this setting is on,
                            // possibly empty; its Delegates and Groups children appear only when
                            // the item has timers of that kind.
                            var elemAdvancedSpeechTimer = new XElement(AdvancedTimer_Tag);

                            // The timers are fetched synchronously for this item's id while the
                            // export task runs.
                            var agendaSpeechTimer = _viewModel.AdvancedSpeechTimer.GetAgendaSpeechTimersSync(agendaItem.Id);

                            if (agendaSpeechTimer.DelegateSpeechTimers.Any())
                            {
                                var elemDelegateSpeechTimers = new XElement(Delegates_Tag);

                                foreach (var speechTimer in agendaSpeechTimer.DelegateSpeechTimers)
                                {
                                    // Timers whose user is not found among the meeting users are
                                    // skipped rather than written without a name; the group loop
                                    // below does the same.
                                    var delegateTimer = _meeting.MeetingUsers.SingleOrDefault(o => o.Id == speechTimer.MeetingUserId);
                                    if (delegateTimer != null)
                                    {
                                        var elemDelegateSpeechTimer = new XElement(Delegate_Tag);
                                        elemDelegateSpeechTimer.Add(
                                                new XElement(DelegateName_Tag, delegateTimer.FullName),
                                                new XElement(AdvancedTimerTotalSpeechTimeUsed_Tag, speechTimer.TotalSpeechTimeUsed.ToDalvatorString()));

                                        elemDelegateSpeechTimers.Add(elemDelegateSpeechTimer);
                                    }

                                }

                                elemAdvancedSpeechTimer.Add(elemDelegateSpeechTimers);
                            }

                            if (agendaSpeechTimer.GroupSpeechTimers.Any())
                            {
                                var elemGroupSpeechTimers = new XElement(Groups_Tag);

                                foreach (var speechTimer in agendaSpeechTimer.GroupSpeechTimers)
                                {
                                    var groupTimer = _meeting.MeetingGroups.SingleOrDefault(o => o.Id == speechTimer.MeetingGroupId);
                                    if (groupTimer != null)
                                    {
                                        var elemGroupSpeechTimer = new XElement(Group_Tag);
                                        // The group name comes from Group.Name here, while the
                                        // group section uses MeetingGroup.FullName.
                                        elemGroupSpeechTimer.Add(
                                                new XElement(DelegateGroupName_Tag, groupTimer.Group.Name),
                                                new XElement(AdvancedTimerTotalSpeechTimeUsed_Tag, speechTimer.TotalSpeechTimeUsed.ToDalvatorString()));

                                        elemGroupSpeechTimers.Add(elemGroupSpeechTimer);
                                    }
                                }

                                elemAdvancedSpeechTimer.Add(elemGroupSpeechTimers);
                            }

                            elemAgendaItem.Add(elemAdvancedSpeechTimer);
                        }
                        // The element is attached before the recursion; children are inserted into
                        // the same object afterwards, so they still appear in the output.
                        agenda.Add(elemAgendaItem);

                        // Child elements go inside the parent AgendaItem, so the XML nesting
                        // follows the agenda tree.
                        if (agendaItem.Children != null)
                        {
                            if (agendaItem.Children.Count > 0)
                            {
                                AddAgendaStatisticsIntoXml(exportSettings, elemAgendaItem, agendaItem.Children);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e);
                }
            }
        }
        /// <summary>
        /// Builds one text listing each option's vote weight and description, each followed by two
        /// spaces, e.g. weight 12 for "Yes" and 3 for "No" give "12 Yes  3 No  ". An option that
        /// throws while formatting adds a single space and the loop continues; non-voting items, a
        /// missing result or a missing detail list give an empty string.
        /// </summary>
        private string GenerateOverallVotingResult(AgendaItem agendaItem)
        {

            VotingAgendaItem voteAgendaItem = agendaItem as VotingAgendaItem;

            if (voteAgendaItem != null)
            {
                VotingAgendaItemResult result = voteAgendaItem.VotingAgendaItemResult;

                if (result != null)
                {
                    var resultsOptions = result.VotingOptionVoteDetails;
                    if (resultsOptions != null)
                    {
                        var overAllResult = string.Empty;
                        foreach (var overAllResultOption in resultsOptions)
                        {
                            try
                            {
                                string unit = overAllResultOption.VotingWeight.Weight.ToString()+ " " + overAllResultOption.VotingOption.IfNotNull(y=> y.Description,"") + "  ";
                                overAllResult += unit;
                            }
                            catch (Exception)
                            {
                                overAllResult += " ";
                            }


                        }
                        return overAllResult;
                    }
                }
            }


            return string.Empty;
        }

        /// <summary>
        /// Appends Presences and Absences lists to the QuorumResult element passed in, splitting
        /// the vote participants of the opened meeting and this item by IsPresent. An empty
        /// participant list adds neither list; presence entries carry seat, quorum presence, name
        /// and group, absences only name and group.
        /// </summary>
        private void AddQuorumStatisticsIntoXml(XElement agenda, ClientViewModel viewModel, VotingAgendaItem voteAgendaItem, StatisticExportSettings exportSetting)
        {          
            var votes = viewModel.Voting.GetVoteParticipants(viewModel.MeetingData.OpenedMeeting.Id, voteAgendaItem.Id).ToList();
            if (votes == null || votes.Count == 0)
            {
                return;
            }

            var presents = votes.Where(v => v.IsPresent).ToList();
            var absents = votes.Where(v => !v.IsPresent).ToList();

            XElement presentDelegates = new XElement("Presences");
            foreach (var vote in presents)
            {
                // Participants are matched by meeting-user id; a vote without a matching user gets
                // empty name and group text, and FirstName is used only when FullName is null.
                var participant = viewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(x => x.Id == vote.MeetingUserId);
                var userName = participant != null ? participant.User?.FullName ?? participant.User?.FirstName : string.Empty;
                var groupName = participant != null ? participant.MeetingGroupsToString() : string.Empty;
                // A vote without a seat number writes an empty SeatID.
                var seatNumber = vote.SeatNumber.HasValue ? vote.SeatNumber.Value.ToString() : string.Empty;
                
                XElement presentDelegate = new XElement("Presence",
                    new XElement("SeatID", seatNumber),
                    new XElement("QuorumPresence", vote.IsQuorumPresent.ToString()),
                    new XElement(AgendaSessionDelegateName_Tag, userName),
                    new XElement(Group_Tag, groupName));
                presentDelegates.Add(presentDelegate);
            }
            agenda.Add(presentDelegates);


            XElement absentDelegates = new XElement("Absences");
            foreach (var vote in absents)
            {
                var participant = viewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(x => x.Id == vote.MeetingUserId);
                var userName = participant != null ? participant.User?.FullName ?? participant.User?.FirstName : string.Empty;
                var groupName = participant != null ? participant.MeetingGroupsToString() : string.Empty;

                XElement absentDelegate = new XElement("Absence",
                    new XElement(AgendaSessionDelegateName_Tag, userName),
                    new XElement(Group_Tag, groupName));
                absentDelegates.Add(absentDelegate);
            }
            agenda.Add(absentDelegates);
        }

        /// <summary>
        /// Writes one Delegate element per meeting user in the order returned by
        /// GetSortedMeetingUsers, adding only the enabled columns. Timestamp and authority columns
        /// write an empty element when the value is missing, so the column stays present; any
        /// exception is logged and ends the loop, keeping the delegates already added.
        /// </summary>
        private void AddMeetingUserIntoXml(StatisticExportSettings exportSettings, XElement root, ICollection<MeetingUser> meetingUsers)
        {
            try
            {
                var delegates = GetSortedMeetingUsers(meetingUsers, exportSettings);
                foreach (var meetingDelegate in delegates)
                {
                    XElement elemDelegate = new XElement(Delegate_Tag);

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.DelegateNameExport))
                    {
                        elemDelegate.Add(new XElement(DelegateName_Tag, meetingDelegate.User.Name));
                    }

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.DelegateFirstNameExport))
                    {
                        elemDelegate.Add(new XElement(DelegateFirstName_Tag, meetingDelegate.User.FirstName));
                    }

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.DelegateVotingRightExport))
                    {
                        // Comparing with true turns a null voting right into false.
                        elemDelegate.Add(new XElement(DelegateVotingRight_Tag, meetingDelegate.User.HaveVotingRight == true));
                    }

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.DelegateSpeechTimeAvailableExport))
                    {
                        elemDelegate.Add(new XElement(DelegateSpeechTimeAvailable_Tag,
                            (meetingDelegate.IndividualSpeechTimeSettings.AvailableTime).ToDalvatorString()));
                    }

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.DelegateSpeechTimeUsedExport))
                    {
                        // Used speech time is rounded before formatting; available and total times
                        // are formatted as they are.
                        elemDelegate.Add(new XElement(DelegateSpeechTimeUsed_Tag,
                            meetingDelegate.IndividualSpeechTimeSettings.SpeechTimeUsed.Round().ToDalvatorString()));
                    }

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.DelegateTotalSpeechTimeUsedExport))
                    {
                        elemDelegate.Add(new XElement(DelegateTotalSpeechTimeUsed_Tag,
                            (meetingDelegate.IndividualSpeechTimeSettings.TotalSpeechTimeUsed).ToDalvatorString()));
                    }

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.DelegateMicActivationNumExport))
                    {
                        elemDelegate.Add(new XElement(DelegateNrMicActivation_Tag, meetingDelegate.NrMicActivation));
                    }

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.DelegateLastActivationTimeStampExport))
                    {
                        if (meetingDelegate.LastMicActiveTime != null)
                        {
                            elemDelegate.Add(new XElement(DelegateLastActivation_Tag,
                                meetingDelegate.LastMicActiveTime));
                        }
                        else
                        {
                            elemDelegate.Add(new XElement(DelegateLastActivation_Tag));
                        }
                    }

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.DelegateMicRequestNumExport))
                    {
                        elemDelegate.Add(new XElement(DelegateNrMicRequest_Tag, meetingDelegate.NrMicRequest));
                    }

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.DelegateLastRequestTimeStampExport))
                    {
                        if (meetingDelegate.LastMicRequestTime != null)
                        {
                            elemDelegate.Add(new XElement(DelegateLastRequest_Tag, meetingDelegate.LastMicRequestTime));
                        }
                        else
                        {
                            elemDelegate.Add(new XElement(DelegateLastRequest_Tag));
                        }
                    }

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.DelegateLastLoginExport))
                    {
                        if (meetingDelegate.LastLoginTime != null)
                        {
                            elemDelegate.Add(new XElement(DelegateLastLogin_Tag, meetingDelegate.LastLoginTime));
                        }
                        else
                        {
                            elemDelegate.Add(new XElement(DelegateLastLogin_Tag));
                        }
                    }


                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.DelegateLoginNumExport))
                    {
                        elemDelegate.Add(new XElement(DelegateNrLogin_Tag, meetingDelegate.NrLogin));
                    }

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.AuthorityDelegateExport))
                    {
                        if (meetingDelegate.AuthorityDelegate != null)
                        {
                            // The authority holder is written as "FirstName Name" together with
                            // the expiry; without an authority holder both elements are written
                            // empty.
                            elemDelegate.Add(new XElement(DelegateAuthority_Tag,
                                meetingDelegate.AuthorityDelegate.FirstName + " " +
                                meetingDelegate.AuthorityDelegate.Name));
                            elemDelegate.Add(new XElement(DelegateAuthorityExpired_Tag,
                                meetingDelegate.AuthorityExpired));
                        }
                        else
                        {
                            elemDelegate.Add(new XElement(DelegateAuthority_Tag));
                            elemDelegate.Add(new XElement(DelegateAuthorityExpired_Tag));
                        }
                    }

                    if (exportSettings.CanDelegateExported(DelegateStatisticExp.OptionalFieldExport))
                    {
                        // A user without optional fields gets an empty CustomFields element, so
                        // the column is present for every delegate.
                        if (meetingDelegate.User.OptionalFields != null &&
                            meetingDelegate.User.OptionalFields.Any())
                        {
                            XElement elemOptionalFieldWapper = new XElement(DelegateOptionalFields_Tag);

                            foreach (var optionalField in meetingDelegate.User.OptionalFields)
                            {
                                XElement elemOptionalField = new XElement(DelegateOptionalField_Tag);
                                elemOptionalField.Add(new XElement(DelegateOptionalFieldName_Tag, optionalField.Key));
                                elemOptionalField.Add(new XElement(DelegateOptionalFieldValue_Tag,
                                                                    optionalField.Value));
                                elemOptionalFieldWapper.Add(elemOptionalField);
                            }

                            elemDelegate.Add(elemOptionalFieldWapper);
                        }
                        else
                        {
                            elemDelegate.Add(new XElement(DelegateOptionalFields_Tag));
                        }
                    }

                    root.Add(elemDelegate);
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Writes one DelegateGroup element per meeting group in the order returned by the
        /// settings' SortGroups, with only the enabled fields; an exception is logged and ends the
        /// loop.
        /// </summary>
        private void AddGroupsInfoIntoXml(StatisticExportSettings exportSettings, XElement root, ICollection<MeetingGroup> meetingGroups)
        {
            try
            {
                var groups = exportSettings.SortGroups(meetingGroups);
                foreach (var meetingGroup in groups)
                {
                    XElement element = new XElement(DelegateGroup_Tag);

                    if (exportSettings.CanGroupExported(GroupStatisticExp.GroupNameExport))
                    {
                        element.Add(new XElement(DelegateGroupName_Tag, meetingGroup.FullName));
                    }

                    if (exportSettings.CanGroupExported(GroupStatisticExp.NoOfMembersExport))
                    {
                        // A group without a user collection reports 0 members.
                        if (meetingGroup.MeetingUsers != null)
                        {
                            element.Add(new XElement(GroupNrOfMembers_Tag, meetingGroup.MeetingUsers.Count));
                        }
                        else
                        {
                            element.Add(new XElement(GroupNrOfMembers_Tag, 0));
                        }
                    }

                    if (exportSettings.CanGroupExported(GroupStatisticExp.GroupSpeechTimeExport))
                    {
                        element.Add(new XElement(GroupSpeechTimeAvailable_Tag, (meetingGroup.GroupSpeechTimeSettings.AvailableTime).ToDalvatorString()));
                    }

                    if (exportSettings.CanGroupExported(GroupStatisticExp.GroupSpeechTimeUsedExport))
                    {
                        element.Add(new XElement(GroupSpeechTimeUsed_Tag,
                            meetingGroup.GroupSpeechTimeSettings.SpeechTimeUsed.Round().ToDalvatorString()));
                    }

                    root.Add(element);
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Returns the meeting users ordered by the column chosen for delegate sorting. Both
        /// switches cover the same columns, so an ascending request for an unlisted column falls
        /// through the first switch, misses the second and reaches the final return, as does a null
        /// sorting entry.
        /// </summary>
        private ICollection<MeetingUser> GetSortedMeetingUsers(ICollection<MeetingUser> meetingUsers, StatisticExportSettings exportSettings)
        {

            // A null result leaves the users in their given order.
            var delegateExport = exportSettings.GetDelegateSorting();
            if(delegateExport != null)
            {

                // In ascending order, timestamps without a value come first and false sorts before
                // true for the voting-right column; OrderBy is stable, so ties keep the input
                // order.
                if (delegateExport.SortingOption.IsAscending)
                {
                    switch (delegateExport.SelectedDelegateStatisticInformation.Type)
                    {
                        case DelegateStatisticExp.AuthorityDelegateExport:
                            // Sorting by authority uses the holder's Name only, with an empty
                            // string for delegates without one, which puts them first.
                            return meetingUsers.OrderBy(y => y.AuthorityDelegate.IfNotNull(d => d.Name, string.Empty)).ToList();
                        case DelegateStatisticExp.DelegateFirstNameExport:
                            return meetingUsers.OrderBy(y => y.User.IfNotNull(user => user.FirstName, string.Empty)).ToList();
                        case DelegateStatisticExp.DelegateLastActivationTimeStampExport:
                            return meetingUsers.OrderBy(y => y.LastMicActiveTime).ToList();
                        case DelegateStatisticExp.DelegateLastLoginExport:
                            return meetingUsers.OrderBy(y => y.LastLoginTime).ToList();
                        case DelegateStatisticExp.DelegateLastRequestTimeStampExport:
                            return meetingUsers.OrderBy(y => y.LastMicRequestTime).ToList();
                        case DelegateStatisticExp.DelegateLoginNumExport:
                            return meetingUsers.OrderBy(y => y.NrLogin).ToList();
                        case DelegateStatisticExp.DelegateMicActivationNumExport:
                            return meetingUsers.OrderBy(y => y.NrMicActivation).ToList();
                        case DelegateStatisticExp.DelegateMicRequestNumExport:
                            return meetingUsers.OrderBy(y => y.NrMicRequest).ToList();
                        case DelegateStatisticExp.DelegateNameExport:
                            return meetingUsers.OrderBy(y => y.User.IfNotNull(user => user.Name, string.Empty)).ToList();
                        case DelegateStatisticExp.DelegateSpeechTimeAvailableExport:
                            // The sort key is the remaining time, SpeechTime minus SpeechTimeUsed,
                            // e.g. 10 minutes with 4 used sorts as 6 minutes; missing settings
                            // sort as zero. The exported column itself shows AvailableTime.
                            return meetingUsers.OrderBy(y => (y.IndividualSpeechTimeSettings.IfNotNull(
                                isp => isp.SpeechTime - isp.SpeechTimeUsed, TimeSpan.Zero))).ToList();
                        case DelegateStatisticExp.DelegateSpeechTimeUsedExport:
                            return meetingUsers.OrderBy(y => (y.IndividualSpeechTimeSettings.IfNotNull(
                                isp => isp.SpeechTimeUsed, TimeSpan.Zero))).ToList();
                        case DelegateStatisticExp.DelegateTotalSpeechTimeUsedExport:
                            return meetingUsers.OrderBy(y => (y.IndividualSpeechTimeSettings.IfNotNull(
                                isp => isp.TotalSpeechTimeUsed, TimeSpan.Zero))).ToList();
                        case DelegateStatisticExp.DelegateVotingRightExport:
                            return meetingUsers.OrderBy(y =>
                                y.User.IfNotNull(user => user.HaveVotingRight, false)).ToList();
                    }
                }

                // Reached for descending order, and in ascending order only when the first switch
                // had no matching case; in descending order, timestamps without a value come last.
                switch (delegateExport.SelectedDelegateStatisticInformation.Type)
                {
                    case DelegateStatisticExp.AuthorityDelegateExport:
                        return meetingUsers.OrderByDescending(y => y.AuthorityDelegate.IfNotNull(d => d.Name, string.Empty)).ToList();
                    case DelegateStatisticExp.DelegateFirstNameExport:
                        return meetingUsers.OrderByDescending(y => y.User.IfNotNull(user => user.FirstName, string.Empty)).ToList();
                    case DelegateStatisticExp.DelegateLastActivationTimeStampExport:
                        return meetingUsers.OrderByDescending(y => y.LastMicActiveTime).ToList();
                    case DelegateStatisticExp.DelegateLastLoginExport:
                        return meetingUsers.OrderByDescending(y => y.LastLoginTime).ToList();
                    case DelegateStatisticExp.DelegateLastRequestTimeStampExport:
                        return meetingUsers.OrderByDescending(y => y.LastMicRequestTime).ToList();
                    case DelegateStatisticExp.DelegateLoginNumExport:
                        return meetingUsers.OrderByDescending(y => y.NrLogin).ToList();
                    case DelegateStatisticExp.DelegateMicActivationNumExport:
                        return meetingUsers.OrderByDescending(y => y.NrMicActivation).ToList();
                    case DelegateStatisticExp.DelegateMicRequestNumExport:
                        return meetingUsers.OrderByDescending(y => y.NrMicRequest).ToList();
                    case DelegateStatisticExp.DelegateNameExport:
                        return meetingUsers.OrderByDescending(y => y.User.IfNotNull(user => user.Name, string.Empty)).ToList();
                    case DelegateStatisticExp.DelegateSpeechTimeAvailableExport:
                        return meetingUsers.OrderByDescending(y => (y.IndividualSpeechTimeSettings.IfNotNull(
                            isp => isp.SpeechTime - isp.SpeechTimeUsed, TimeSpan.Zero))).ToList();
                    case DelegateStatisticExp.DelegateSpeechTimeUsedExport:
                        return meetingUsers.OrderByDescending(y => (y.IndividualSpeechTimeSettings.IfNotNull(
                            isp => isp.SpeechTimeUsed, TimeSpan.Zero))).ToList();
                    case DelegateStatisticExp.DelegateTotalSpeechTimeUsedExport:
                        return meetingUsers.OrderByDescending(y => (y.IndividualSpeechTimeSettings.IfNotNull(
                            isp => isp.TotalSpeechTimeUsed, TimeSpan.Zero))).ToList();
                    case DelegateStatisticExp.DelegateVotingRightExport:
                        return meetingUsers.OrderByDescending(y =>
                            y.User.IfNotNull(user => user.HaveVotingRight, false)).ToList();
                }
            }


            // The fallback returns the same collection instance that was passed in, unsorted.
            return meetingUsers;

        }

    }
}
