/*
 * Builds a meeting statistics PDF from a Meeting, the client view model and a
 * StatisticExportSettings object that decides which rows, columns and sections appear. CreatePdf
 * is the entry point: on a worker task it draws up to four sections in a fixed order (meeting,
 * groups, delegates, agenda), then the footer, then saves the file. Every section writes rows and
 * tables into one shared PDFGenerator, so the order of the draw calls is the order of the content
 * on the page. Nearly every row is gated by an export setting's IsExport flag or by a
 * CanXxxExported check, and its label usually comes from that setting's DisplayName. The CreateRow
 * and CreateCell helpers fix the shared layout: a full-width title row, a two-column label and
 * value row, or a 10-point table cell.
 */
using SolnoRia.ClientFramework.Extensions;
using ServerShared.Extensions;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Print.Models;
using SolnoRia.ClientFramework.Service;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace SolnoRia.ClientFramework.Print
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Printer for one meeting's statistics. One instance holds a single PDFGenerator, and that
    /// generator is released through Dispose.
    /// </summary>
    public class StatisticPrinter : IPrint
    {
        /// <summary>
        /// Source of the opened meeting, its agenda items, advanced speech timer templates, vote
        /// participants and the list of all delegates.
        /// </summary>
        private readonly ClientViewModel _ViewModel;
        /// <summary>
        /// Meeting whose title, times, groups, users, requests and login or logout records fill the
        /// sections.
        /// </summary>
        private readonly Meeting _Meeting;
        /// <summary>
        /// Accumulates everything that is drawn until SaveDocument writes it. Created once in the
        /// constructor, so each instance produces one document.
        /// </summary>
        private readonly PDFGenerator _PdfGenerator;
        /// <summary>
        /// Per-section export choices. A null section list skips that whole section in CreatePdf.
        /// </summary>
        private readonly Model.Statistic.StatisticExportSettings _ExportSettings;
        /// <summary>
        /// Shared with the generator and read by the row helpers for the left margin.
        /// </summary>
        private readonly PdfLayoutConfig _PdfLayoutConfig;

        /// <summary>
        /// Reads viewModel.MeetingData.OpenedMeeting for the page title, so an opened meeting must
        /// exist before construction.
        /// </summary>
        public StatisticPrinter(ClientViewModel viewModel, Meeting meeting, Model.Statistic.StatisticExportSettings exportSettings)
        {
            _ViewModel = viewModel;
            _Meeting = meeting;
            // The layout title comes from the view model's opened meeting, not from the meeting
            // parameter, together with the current culture string.
            _PdfLayoutConfig = new PdfLayoutConfig(viewModel.MeetingData.OpenedMeeting.Title, viewModel.CurrentCultureString);
            _PdfGenerator = new PDFGenerator(_PdfLayoutConfig);
            _ExportSettings = exportSettings;
        }

        /// <summary>
        /// Always yields true when the work finishes. An exception thrown while drawing or saving
        /// faults the task and is rethrown at the await instead.
        /// </summary>
        public async Task<bool> CreatePdf(string filePath)
        {
            // All drawing and the save run on a thread-pool task, so the caller's thread is not
            // blocked while the PDF is built.
            return await Task.Run(() =>
            {
                if (_ExportSettings.MeetingExports != null)
                    DrawMeetingStatistics();
                if (_ExportSettings.GroupExports != null)
                {
                    // A blank row separates each later section from the content above it. The
                    // meeting section comes first and gets none.
                    _PdfGenerator.DrawEmptyRow(1);
                    DrawGroupStatistics();
                }
                if (_ExportSettings.DelegateExports != null)
                {
                    _PdfGenerator.DrawEmptyRow(1);
                    DrawDelegateStatistics();
                }
                if (_ExportSettings.AgendaExports != null)
                {
                    _PdfGenerator.DrawEmptyRow(1);
                    DrawAgendaStatistics();
                }
                // Footer and save come last, after every section has been drawn into the
                // generator.
                _PdfGenerator.DrawFooter();
                _PdfGenerator.SaveDocument(filePath);
                return true;
            });
        }

        /// <summary>
        /// Heading row at size 15: the meeting title when the title export is enabled, otherwise
        /// the localized "MeetingStatistic" text. Each detail row after it is drawn only if its
        /// export is enabled.
        /// </summary>
        private void DrawMeetingStatistics()
        {
            if (_ExportSettings.CanMeetingExported(Model.Statistic.MeetingStatisticExp.MeetingTitleExport))
            {
                _PdfGenerator.DrawARow(CreateRow(_Meeting.Title, false, 15));
            }
            else
            {
                _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("MeetingStatistic"), false, 15));
            }

            _PdfGenerator.DrawEmptyRow(1);
            DrawMeetingExport(Model.Statistic.MeetingStatisticExp.MeetingDescriptionExport, _Meeting.Description);
            // Format "D" is the current culture's long date pattern. A meeting without a start
            // gives an empty value.
            DrawMeetingExport(Model.Statistic.MeetingStatisticExp.MeetingDateExport, _Meeting.Start.IfNotNull(x => x.GetValueOrDefault().ToString("D"), string.Empty));
            DrawMeetingExport(Model.Statistic.MeetingStatisticExp.MeetingStartTimeExport, _Meeting.Start.IfNotNull(x => x.GetValueOrDefault().ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern), string.Empty));
            // The stop time is filled only when State is exactly "Ended". Any other state draws an
            // empty value, provided the row is exported.
            DrawMeetingExport(Model.Statistic.MeetingStatisticExp.MeetingStopTimeExport, (_Meeting.State == "Ended") ? _Meeting.End.IfNotNull(x => x.GetValueOrDefault().ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern), string.Empty) : string.Empty);
            // Default TimeSpan format, for example start 09:00:00 and end 10:30:15 gives
            // "01:30:15". It is empty unless both times are set.
            DrawMeetingExport(Model.Statistic.MeetingStatisticExp.MeetingTotalDurationExport, (_Meeting.End.HasValue && _Meeting.Start.HasValue) ? (_Meeting.End.GetValueOrDefault() - _Meeting.Start.GetValueOrDefault()).ToString() : string.Empty);
        }

        /// <summary>
        /// Looks up the meeting export entry for the type and draws a label and value row with its
        /// DisplayName only when the entry exists and IsExport is true.
        /// </summary>
        private void DrawMeetingExport(Model.Statistic.MeetingStatisticExp type, string value)
        {
            var statisticExport = _ExportSettings.GetMeetingExport(type);
            if (statisticExport != null && statisticExport.IsExport)
            {
                _PdfGenerator.DrawARow(CreateRow(statisticExport.DisplayName, value));
            }
        }

        /// <summary>
        /// Nothing is drawn, not even the heading, when the meeting has no groups.
        /// </summary>
        private void DrawGroupStatistics()
        {
            if (_Meeting.MeetingGroups == null || _Meeting.MeetingGroups.Count == 0)
                return;
            _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("GroupInformation"), false, 12));

            // Row order comes from the export settings' SortGroups, not from the order of the
            // meeting's groups.
            var groups = _ExportSettings.SortGroups(_Meeting.MeetingGroups).ToList();

            var selectedGroupStatistics = _ExportSettings.GroupExports.Where(x => x.IsExport);

            // Header cells follow the order of GroupExports entries with IsExport. Each row below
            // adds its cells in the fixed order name, members, speech time, time used, so both
            // sides must stay aligned when either changes.
            var header = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin, selectedGroupStatistics.Select(x => CreateCell(x.DisplayName)).ToArray());

            var rows = new List<RowModel>();

            foreach (var group in groups)
            {
                var cells = new List<CellModel>();
                if (_ExportSettings.CanGroupExported(Model.Statistic.GroupStatisticExp.GroupNameExport))
                    cells.Add(CreateCell(group.Group.Name));
                if (_ExportSettings.CanGroupExported(Model.Statistic.GroupStatisticExp.NoOfMembersExport))
                    cells.Add(CreateCell(group.MeetingUsers.IfNotNull(x => x.Count, 0).ToString()));
                if (_ExportSettings.CanGroupExported(Model.Statistic.GroupStatisticExp.GroupSpeechTimeExport))
                    cells.Add(CreateCell(group.GroupSpeechTimeSettings.IfNotNull(x => x.AvailableTime.ToDalvatorString(), string.Empty)));
                // The used speech time is rounded before it is formatted. A group without speech
                // time settings gets an empty cell.
                if (_ExportSettings.CanGroupExported(Model.Statistic.GroupStatisticExp.GroupSpeechTimeUsedExport))
                    cells.Add(CreateCell(group.GroupSpeechTimeSettings.IfNotNull(x => x.SpeechTimeUsed.Round().ToDalvatorString(), string.Empty)));

                rows.Add(new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin, cells.ToArray()));
            }

            _PdfGenerator.DrawTable(new TableModel(header, rows, true));
        }

        /// <summary>
        /// Skipped entirely when the meeting has no users. Columns are the delegate exports that
        /// have a selected information type other than None.
        /// </summary>
        private void DrawDelegateStatistics()
        {
            if (_Meeting.MeetingUsers == null || _Meeting.MeetingUsers.Count == 0)
                return;

            _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("DelegateInformation"), false, 12));

            var delegateExports = _ExportSettings.DelegateExports.Where(x => x.SelectedDelegateStatisticInformation != null && x.SelectedDelegateStatisticInformation.Type != Model.Statistic.DelegateStatisticExp.None).ToList();
            // Each user is wrapped in a DynamicDelegateInfo built from the same export array, and
            // its values are later read back by each export's Index.
            var delegates = _Meeting.MeetingUsers.Select(o => new Model.Statistic.DynamicDelegateInfo(o, delegateExports.ToArray())).ToList();

            // Only the first export that is flagged IsSortBy decides the order. Any later sort
            // flags are ignored.
            var firstSortOption = delegateExports.FirstOrDefault(y => y.SortingOption.IsSortBy);
            if (firstSortOption != null)
                delegates = SortMeetingUser(delegates, firstSortOption);

            var header = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin, delegateExports.Select(x => CreateCell(x.SelectedDelegateStatisticInformation.DisplayName)).ToArray());

            var rows = new List<RowModel>();

            foreach (var @delegate in delegates)
            {
                // Each cell is the wrapper's value at the export's Index, so cells come in the
                // same order as the header built from delegateExports.
                rows.Add(new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin, delegateExports.Select(x => CreateCell(@delegate.GetValue(x.Index))).ToArray()));
            }
            _PdfGenerator.DrawTable(new TableModel(header, rows, true));
        }

        /// <summary>
        /// Sorts by the wrapper field that matches sort.Index: 1 to 5 map to FirstField through
        /// FifthField. Any other index, or a missing or disabled sort option, returns the input
        /// order as a new list.
        /// </summary>
        private List<Model.Statistic.DynamicDelegateInfo> SortMeetingUser(ICollection<Model.Statistic.DynamicDelegateInfo> meetingUsers, Model.Statistic.ExportedDelegateStatistic sort)
        {
            if (sort == null || sort.SortingOption == null || !sort.SortingOption.IsSortBy)
                return meetingUsers.ToList();

            // OrderBy and OrderByDescending are stable, so users with equal field values keep
            // their original relative order.
            if (sort.SortingOption.IsAscending)
            {
                switch (sort.Index)
                {
                    case 1:
                        return meetingUsers.OrderBy(o => o.FirstField).ToList();
                    case 2:
                        return meetingUsers.OrderBy(o => o.SecondField).ToList();
                    case 3:
                        return meetingUsers.OrderBy(o => o.ThirdField).ToList();
                    case 4:
                        return meetingUsers.OrderBy(o => o.ForthField).ToList();
                    case 5:
                        return meetingUsers.OrderBy(o => o.FifthField).ToList();
                    default:
                        return meetingUsers.ToList();
                }
            }
            else
            {
                switch (sort.Index)
                {
                    case 1:
                        return meetingUsers.OrderByDescending(o => o.FirstField).ToList();
                    case 2:
                        return meetingUsers.OrderByDescending(o => o.SecondField).ToList();
                    case 3:
                        return meetingUsers.OrderByDescending(o => o.ThirdField).ToList();
                    case 4:
                        return meetingUsers.OrderByDescending(o => o.ForthField).ToList();
                    case 5:
                        return meetingUsers.OrderByDescending(o => o.FifthField).ToList();
                    default:
                        return meetingUsers.ToList();
                }
            }
        }

        /// <summary>
        /// For each agenda item, draws in this order: heading, general rows, voting rows, advanced
        /// timer, a blank row, quorum, session tables, then individual results.
        /// </summary>
        private void DrawAgendaStatistics()
        {
            var agendaItems = new List<AgendaItem>();
            // GetAllAgendaItems fills the supplied list rather than returning one. The loop below
            // runs over whatever items it adds.
            _ViewModel.MeetingData.GetAllAgendaItems(agendaItems);
            foreach (var agendaItem in agendaItems)
            {
                if (_ExportSettings.CanAgendaExported(Model.Statistic.AgendaStatisticExp.SequenceNumberExp))
                {
                    // The localized "AgendaItem" text is followed directly by SequenceString, with
                    // no separator added here.
                    _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("AgendaItem") + agendaItem.SequenceString, false, 12));
                }
                else
                {
                    _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("AgendaItem"), false, 12));
                }
                if (_ExportSettings.CanAgendaExported(Model.Statistic.AgendaStatisticExp.AgendaItemExport))
                {
                    _PdfGenerator.DrawARow(CreateRow(agendaItem.Title, false, 12));
                }
                DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.AgendaItemDescriptionExport, agendaItem.Description);
                DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.AgendaTypeExport, CreateAgendaItemType(agendaItem));
                DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.AgendaItemDurationExport, CreateAgendaItemDuration(agendaItem));
                // Shows the last session as start and end joined by "  -  ". An item without a
                // last session gives an empty value.
                DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.AgendaItemStartStopTimeExport, agendaItem.LastSession.IfNotNull(x => agendaItem.LastSession.StartTimeDisplay + "  -  " + agendaItem.LastSession.EndTimeDisplay, string.Empty));
                DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.NumberOfActivationExport, agendaItem.NrMicActivation.ToString());
                DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.NumberOfRequestionExport, agendaItem.NrMicRequest.ToString());

                // Items that are not VotingAgendaItem skip all the voting rows, the quorum and the
                // individual results.
                var votingAgendaItem = agendaItem as VotingAgendaItem;
                if (votingAgendaItem != null)
                {
                    // Outcome, result option and per-option totals are drawn only once VoteState
                    // is exactly "Ended".
                    if (votingAgendaItem.VoteState == "Ended")
                    {
                        DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.VotingOutComeExport, votingAgendaItem.VotingAgendaItemResult.IfNotNull(x => x.Message, string.Empty));
                        DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.VotingResultExport, votingAgendaItem.VotingAgendaItemResult
                            .IfNotNull(x => x.VotingResultOption.IfNotNull(v => v.Description, string.Empty), string.Empty));
                        DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.OverallVotingResultExport, GenerateOverallVotingResult(votingAgendaItem));
                    }
                    if (_ExportSettings.CanAgendaExported(Model.Statistic.AgendaStatisticExp.VotingAuthorityExport))
                    {
                        // Authority rows appear only when an authority record exists and its
                        // Register count is non-zero. They use fixed localized labels rather than
                        // an export DisplayName.
                        if (votingAgendaItem.VotingAgendaItemResult?.AuthorityAssigned != null && votingAgendaItem.VotingAgendaItemResult.AuthorityAssigned.Register != 0)
                        {
                            _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("AuthorityRegistered"), votingAgendaItem.VotingAgendaItemResult.AuthorityAssigned.Register.ToString()));
                            _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("AuthorityPresent"), votingAgendaItem.VotingAgendaItemResult.AuthorityAssigned.Present.ToString()));
                            _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("AuthorityVoted"), votingAgendaItem.VotingAgendaItemResult.AuthorityAssigned.voted.ToString()));
                        }
                    }
                    // Boolean flags are printed with bool.ToString, so they read "True" or
                    // "False".
                    DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.UnanimousExport, votingAgendaItem.IsUnanimous.ToString());
                    DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.MultipleVotingSelectionExport, votingAgendaItem.PrintMultipleVotingSelection.ToString());
                    DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.ReLoginBeforeVoteExport, votingAgendaItem.IsReLoginBeforeVote.ToString());
                }

                if (_ExportSettings.CanAgendaExported(Model.Statistic.AgendaStatisticExp.AgendaAdvancedTimerExport))
                {
                    DrawAgendaAdvancedSpeechTimer(agendaItem);
                }

                // This blank row is drawn for every agenda item, whatever was exported above it.
                _PdfGenerator.DrawEmptyRow(1);
                if (votingAgendaItem != null)
                {
                    // The quorum section is gated by this export entry. DrawQuorumResult also
                    // returns early when quorum is disabled on the item.
                    var quorumExport = _ExportSettings.GetAgendaItemExport(Model.Statistic.AgendaStatisticExp.QuorumExport);
                    if (quorumExport != null && quorumExport.IsExport)
                    {
                        DrawQuorumResult(votingAgendaItem);
                    }
                }
                // One session table serves both options. DrawAgendaItemSessions checks each flag
                // again to choose its columns.
                if (_ExportSettings.CanAgendaExported(Model.Statistic.AgendaStatisticExp.AgendaItemRequestTurnAndSpeakingDurationExport) || _ExportSettings.CanAgendaExported(Model.Statistic.AgendaStatisticExp.AgendaItemPresenceAndAbsenceExport))
                {
                    DrawAgendaItemSessions(agendaItem);
                }
                // Individual results need both the export flag and a voting item. The trailing
                // blank row is drawn even when DrawIndividualVotingResults returns early.
                if (_ExportSettings.CanAgendaExported(Model.Statistic.AgendaStatisticExp.IndividualResultExport) && votingAgendaItem != null)
                {
                    DrawIndividualVotingResults(votingAgendaItem);
                    _PdfGenerator.DrawEmptyRow(1);
                }
            }
        }

        /// <summary>
        /// For a voting item, returns the localized "Voting" text plus the template title in
        /// parentheses with no space before them, or just the text when the title is blank.
        /// Lecturer items get "Lecturer", and every other item gets "Discussion".
        /// </summary>
        private string CreateAgendaItemType(AgendaItem item)
        {
            if (item is VotingAgendaItem votingAgendaItem)
            {
                var type = new StringBuilder(LocalTextHelper.GetLocText("Voting"));
                if (!string.IsNullOrWhiteSpace(votingAgendaItem.VotingTemplateTitle))
                {
                    type.Append("(" + votingAgendaItem.VotingTemplateTitle + ")");
                }
                return type.ToString();
            }
            else if (item is LecturerAgendaItem)
                return LocalTextHelper.GetLocText("Lecturer");
            else
                return LocalTextHelper.GetLocText("Discussion");
        }

        /// <summary>
        /// Rebuilds the TimeSpan from days, hours, minutes and whole seconds to drop fractions. For
        /// example 1 day 2 h 3 min 4.6 s becomes "1.02:03:04", and a missing duration gives
        /// "00:00:00".
        /// </summary>
        private string CreateAgendaItemDuration(AgendaItem item)
        {
            var duration = item.Duration.IfNotNull(x => x.Duration, TimeSpan.Zero);
            return new TimeSpan(duration.Days, duration.Hours, duration.Minutes, duration.Seconds).ToString("c");
        }

        /// <summary>
        /// Lists each option as "weight description" followed by two spaces, ordered by option
        /// Index. For example weights 12 and 3 for options A and B give "12 A  3 B  ". A detail
        /// that throws while formatting adds a single space instead.
        /// </summary>
        private string GenerateOverallVotingResult(VotingAgendaItem votingAgendaItem)
        {
            if (votingAgendaItem.VotingAgendaItemResult?.VotingOptionVoteDetails != null)
            {
                var stringBuilder = new StringBuilder();

                // OrderBy on a nullable Index puts details without a voting option ahead of the
                // indexed ones.
                foreach (var detail in votingAgendaItem.VotingAgendaItemResult?.VotingOptionVoteDetails.OrderBy(d => d.VotingOption?.Index))
                {
                    try
                    {
                        stringBuilder.Append($"{detail.VotingWeight.Weight} {detail.VotingOption.IfNotNull(y => y.Description, string.Empty)}  ");
                    }
                    catch
                    {
                        stringBuilder.Append(" ");
                    }
                }

                return stringBuilder.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Agenda counterpart of DrawMeetingExport: a row is drawn only when the entry exists and
        /// IsExport is true, labelled with its DisplayName.
        /// </summary>
        private void DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp type, string value)
        {
            var agendaDiscussion = _ExportSettings.GetAgendaItemExport(type);
            if (agendaDiscussion != null && agendaDiscussion.IsExport)
            {
                _PdfGenerator.DrawARow(CreateRow(agendaDiscussion.DisplayName, value));
            }
        }

        /// <summary>
        /// Chooses the timer label by state. An ended meeting prints the stored template name, an
        /// item that inherits its parent's timer prints the localized parent text, and otherwise
        /// the template is looked up by Id.
        /// </summary>
        private void DrawAgendaAdvancedSpeechTimer(AgendaItem agendaItem)
        {
            if (_Meeting.IsEnded)
            {
                DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.AgendaAdvancedTimerExport, agendaItem.AdvancedSpeechTimerTemplateName);
            }
            else if (agendaItem.IsUseParentSpeechTimer)
            {
                DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.AgendaAdvancedTimerExport, LocalTextHelper.GetLocText("AgendaControl_UseParentAdvancedSpeechTimer"));
            }
            else
            {
                // A null template id is compared as 0. SingleOrDefault throws if more than one
                // template shares the id.
                var template = _ViewModel.AdvancedSpeechTimer.GetTemplatesSync().SingleOrDefault(x => x.Id == agendaItem.AdvancedSpeechTimerTemplateId.GetValueOrDefault());
                if (template == null)
                {
                    DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.AgendaAdvancedTimerExport, LocalTextHelper.GetLocText("AgendaControl_NoAdvanceTimerSelected"));
                }
                else
                {
                    DrawAgendaItemExport(Model.Statistic.AgendaStatisticExp.AgendaAdvancedTimerExport, template.Name);
                }
            }

            // Per-delegate and per-group usage tables are drawn only for items with their own
            // advanced timer, not for items that inherit the parent's timer.
            if (agendaItem.HasAdvancedTimer && !agendaItem.IsUseParentSpeechTimer)
            {
                var speechTimer = _ViewModel.AdvancedSpeechTimer.GetAgendaSpeechTimersSync(agendaItem.Id);
                DrawAgendaDelegateSpeechTimers(speechTimer.DelegateSpeechTimers);
                _PdfGenerator.DrawEmptyRow(1);
                DrawAgendaGroupSpeechTimers(speechTimer.GroupSpeechTimers);
            }
        }

        /// <summary>
        /// Two columns: delegate name and total speech time used. Timers whose MeetingUserId
        /// matches no meeting user are left out.
        /// </summary>
        private void DrawAgendaDelegateSpeechTimers(IEnumerable<AgendaDelegateSpeechTimer> delegateSpeechTimers)
        {
            var header = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin,
                CreateCell(LocalTextHelper.GetLocText("Delegate")),
                CreateCell(LocalTextHelper.GetLocText("TotalSpeechTimeUsed")));

            var rows = new List<RowModel>();

            foreach (var speechTimer in delegateSpeechTimers)
            {
                // SingleOrDefault throws if two meeting users share the same Id.
                var meetingUser = _Meeting.MeetingUsers.SingleOrDefault(o => o.Id == speechTimer.MeetingUserId);
                if (meetingUser != null)
                {
                    rows.Add(new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin,
                                            CreateCell(meetingUser.FullName),
                                            CreateCell(speechTimer.TotalSpeechTimeUsed.ToDalvatorString()))
                                );
                }
            }

            _PdfGenerator.DrawTable(new TableModel(header, rows, true));
        }

        /// <summary>
        /// Same layout as the delegate table, keyed by MeetingGroupId. Unknown groups are skipped,
        /// and a duplicate group Id throws.
        /// </summary>
        private void DrawAgendaGroupSpeechTimers(IEnumerable<AgendaGroupSpeechTimer> groupSpeechTimers)
        {
            var header = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin,
                CreateCell(LocalTextHelper.GetLocText("GroupNameExport")),
                CreateCell(LocalTextHelper.GetLocText("TotalSpeechTimeUsed")));

            var rows = new List<RowModel>();

            foreach (var speechTimer in groupSpeechTimers)
            {
                var group = _Meeting.MeetingGroups.SingleOrDefault(o => o.Id == speechTimer.MeetingGroupId);

                if (group != null)
                {
                    rows.Add(new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin,
                                            CreateCell(group.Group.Name),
                                            CreateCell(speechTimer.TotalSpeechTimeUsed.ToDalvatorString()))
                                );
                }
            }

            _PdfGenerator.DrawTable(new TableModel(header, rows, true));
        }

        /// <summary>
        /// Draws one table per session. Columns are the delegate name, then request and speaking
        /// columns if that export is on, then a presence column if that export is on, and each row
        /// builds its cells from the same two flags.
        /// </summary>
        private void DrawAgendaItemSessions(AgendaItem agendaItem)
        {
            var exportRequest = _ExportSettings.CanAgendaExported(Model.Statistic.AgendaStatisticExp.AgendaItemRequestTurnAndSpeakingDurationExport);
            var exportPresence = _ExportSettings.CanAgendaExported(Model.Statistic.AgendaStatisticExp.AgendaItemPresenceAndAbsenceExport);

            var headerCells = new List<CellModel>
            {
                CreateCell(LocalTextHelper.GetLocText("Delegate"))
            };
            if (exportRequest)
            {
                headerCells.Add(CreateCell(LocalTextHelper.GetLocText("RequestTurn")));
                headerCells.Add(CreateCell(LocalTextHelper.GetLocText("SpeakingDuration")));
            }
            if (exportPresence)
            {
                headerCells.Add(CreateCell(LocalTextHelper.GetLocText("Presence") + " / " + LocalTextHelper.GetLocText("Absence")));
            }
            var header = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin, headerCells.ToArray());

            // Sessions print in start-time order and are numbered from 1 in their headings.
            var sessions = agendaItem.Sessions.OrderBy(x => x.StartTime).ToArray();

            for (var i = 0; i < sessions.Length; i++)
            {
                var session = sessions[i];
                _PdfGenerator.DrawARow(CreateRow($"Session {i + 1}: {session.StartTimeDisplay}  -  {session.EndTimeDisplay}", false, 12));

                var rows = new List<RowModel>();
                foreach (var @delegate in _Meeting.MeetingUsers)
                {
                    // A session that is still open is measured up to the current local time.
                    var end = session.EndTime.HasValue ? session.EndTime.Value : DateTime.Now;
                    // A column that is not exported gets an empty array, so it adds no rows to the
                    // count below.
                    var requests = exportRequest ?
                        CreateDelegateRequests(_Meeting, @delegate.Id, session.StartTime, end) : new string[] { };
                    var speakTimers = exportRequest ?
                        CreateDelegateSpeakings(_Meeting, @delegate.Id, session.StartTime, end) : new string[] { };
                    var activities = exportPresence ?
                        CreateDelegateActivities(_Meeting, @delegate.Id, session.StartTime, end) : new string[] { };

                    // Each delegate takes as many rows as their longest list, and at least one.
                    // For example 3 requests, 2 speakings and 0 activities give 3 rows, and the
                    // name appears only on the first.
                    var count = Math.Max(1, Math.Max(requests.Length, Math.Max(speakTimers.Length, activities.Length)));

                    for (var j = 0; j < count; j++)
                    {
                        var cells = new List<CellModel>();

                        if (j == 0)
                            cells.Add(CreateCell(@delegate.FullName));
                        else
                            cells.Add(CreateCell(string.Empty));

                        if (exportRequest)
                        {
                            cells.Add(CreateCell((j < requests.Length) ? requests[j] : string.Empty));
                            cells.Add(CreateCell((j < speakTimers.Length) ? speakTimers[j] : string.Empty));
                        }
                        if (exportPresence)
                        {
                            cells.Add(CreateCell((j < activities.Length) ? activities[j] : string.Empty));
                        }

                        rows.Add(new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin, cells.ToArray()));
                    }
                }

                _PdfGenerator.DrawTable(new TableModel(header, rows, true));
                _PdfGenerator.DrawEmptyRow(1);
            }
        }

        /// <summary>
        /// Time stamps of the delegate's requests that fall inside the session window, in time
        /// order. A null formatted time becomes an empty string.
        /// </summary>
        private string[] CreateDelegateRequests(Meeting meeting, int meetingUserId, DateTime start, DateTime end)
        {
            return meeting.Requests.Where(x => x.MeetingUserId == meetingUserId &&
                                    x.TimeStamp.IsBetween(start, end))
                                   .OrderBy(x => x.TimeStamp)
                                   .Select(x => x.TimeStamp.ToDalvatorLongTimeString() ?? "")
                                   .ToArray();
        }

        /// <summary>
        /// Durations of the delegate's speaking turns that started inside the window, ordered by
        /// start time.
        /// </summary>
        private string[] CreateDelegateSpeakings(Meeting meeting, int meetingUserId, DateTime start, DateTime end)
        {
            return meeting.SpeakBehaviors.Where(x => x.MeetingUserId == meetingUserId &&
                                    x.StartTime.IsBetween(start, end))
                                   .OrderBy(x => x.StartTime)
                                   .Select(x => x.DurationDisplay)
                                   .ToArray();
        }

        /// <summary>
        /// Merges the login and logout records in the window into one time-ordered list. Each entry
        /// is formatted as "time - " followed by the localized LoggedIn or LoggedOut text, for
        /// example a login then a logout gives two entries in that order.
        /// </summary>
        private string[] CreateDelegateActivities(Meeting meeting, int meetingUserId, DateTime start, DateTime end)
        {
            return meeting.DelegateLoginBehaviors.Where(x => x.MeetingUserId == meetingUserId && x.TimeStamp.IsBetween(start, end))
                                     .Select(x => (TimeStamp: x.TimeStamp, IsLoggedIn: true))
                                     .Concat(meeting.DelegateLogoutBehaviors.Where(x => x.MeetingUserId == meetingUserId && x.TimeStamp.IsBetween(start, end))
                                                                           .Select(x => (TimeStamp: x.TimeStamp, IsLoggedIn: false)))
                                     .ToArray()
                                     .OrderBy(x => x.TimeStamp)
                                     .Select(x => x.TimeStamp.ToDalvatorLongTimeString() + " - " +
                                        (x.IsLoggedIn ? LocalTextHelper.GetLocText("LoggedIn") : LocalTextHelper.GetLocText("LoggedOut")))
                                     .ToArray();
        }

        /// <summary>
        /// Skipped when the item's SeeIndividualVoteResultOption is 1, when the vote has not ended,
        /// or when no votes can be built from users, voting details and participants.
        /// </summary>
        private void DrawIndividualVotingResults(VotingAgendaItem votingAgendaItem)
        {
            if (votingAgendaItem.SeeIndividualVoteResultOption == 1) //not show
                return;
            if (votingAgendaItem.VoteState != "Ended")
                return;

            var detailVotes = _ExportSettings.TranslateToVotes(_Meeting.MeetingUsers, votingAgendaItem.VotingDetails, _ViewModel.Voting.GetVoteParticipants(_ViewModel.MeetingData.OpenedMeeting.Id, votingAgendaItem.Id));
            if (detailVotes == null || detailVotes.Count == 0)
                return;

            _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("IndividualResult"), false, 12));

            // Row order comes from the export settings' SortIndividualVotingResults.
            var votes = _ExportSettings.SortIndividualVotingResults(detailVotes)
                                       .ToList();

            // Header cells follow IndividualVotingResultExports entries with IsExport. The row
            // cells below are added in a fixed order of six checks, so both must stay aligned.
            var header = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin,
                _ExportSettings.IndividualVotingResultExports.Where(x => x.IsExport).Select(x => CreateCell(x.DisplayName)).ToArray());

            var rows = new List<RowModel>();
            foreach (var vote in votes)
            {
                var cells = new List<CellModel>();
                if (_ExportSettings.CanIndividualVotingResultExported(Model.Statistic.IndividualResultExp.SeatNumberExport))
                    cells.Add(CreateCell(vote.SeatNumber.IfNotNull(value => value.Value.ToString(), string.Empty)));
                // A vote cast through an authority has "[A]" appended to the delegate name.
                if (_ExportSettings.CanIndividualVotingResultExported(Model.Statistic.IndividualResultExp.IndividualResultName))
                    cells.Add(CreateCell(vote.IsAuthorityVote ? vote.DelegateName + "[A]" : vote.DelegateName));
                if (_ExportSettings.CanIndividualVotingResultExported(Model.Statistic.IndividualResultExp.IndividualResultFirstName))
                    cells.Add(CreateCell(vote.FirstName));
                if (_ExportSettings.CanIndividualVotingResultExported(Model.Statistic.IndividualResultExp.IndividualResultGroup))
                    cells.Add(CreateCell(string.Join(" ", vote.Groups)));
                if (_ExportSettings.CanIndividualVotingResultExported(Model.Statistic.IndividualResultExp.IndividualResultVoteResult))
                    cells.Add(CreateCell(vote.Result));
                if (_ExportSettings.CanIndividualVotingResultExported(Model.Statistic.IndividualResultExp.AuthorityBy))
                {
                    var authorityDelegate = string.Empty;
                    if (vote.AuthorityByDelegateId.HasValue)
                    {
                        // The authorising delegate is looked up among all delegates by id and
                        // shown as "Name FirstName[A]". An unknown id gives an empty cell.
                        var userAuthority = _ViewModel.Delegate.AllDelegates.SingleOrDefault(y => y.Id == vote.AuthorityByDelegateId);
                        if (userAuthority != null)
                        {
                            authorityDelegate = userAuthority.Name + " " + userAuthority.FirstName + "[A]";
                        }
                    }

                    cells.Add(CreateCell(authorityDelegate));
                }
                rows.Add(new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin, cells.ToArray()));
            }
            _PdfGenerator.DrawTable(new TableModel(header, rows, true));
        }

        /// <summary>
        /// Draws the quorum settings and result, then a presence table and an absence table built
        /// from the vote participants. All of it is indented 10 units beyond the left margin.
        /// </summary>
        private void DrawQuorumResult(VotingAgendaItem votingAgendaItem)
        {
            var enableQuorum = votingAgendaItem.IsQuorumEnable.GetValueOrDefault() && votingAgendaItem.QuorumResult != null;
            // Exit if quorum is disabled
            if (!enableQuorum)
            {
                return;
            }
            var participants = _ViewModel.Voting.GetVoteParticipants(_ViewModel.MeetingData.OpenedMeeting.Id, votingAgendaItem.Id);
            // Four header columns: seat, quorum mark, name and group. CreateRowForParticipant
            // fills them in that order.
            var headerCells = new List<CellModel>
            {
                new CellModel(LocalTextHelper.GetLocText("SeatID"), true, false, 10),
                new CellModel(LocalTextHelper.GetLocText("Quorum"), true, false, 10),
                new CellModel(LocalTextHelper.GetLocText("NameShort"), true, false, 10),
                new CellModel(LocalTextHelper.GetLocText("Group"), true, false, 10)
            };
            var header = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10, headerCells.ToArray());

            var headerCellsForAbsence = new CellModel[]
            {
                new CellModel(LocalTextHelper.GetLocText("NameShort"), true, false, 10),
                new CellModel(LocalTextHelper.GetLocText("Group"), true, false, 10)
            };
            var headerForAbsence = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10, headerCellsForAbsence);

            // Header for quorum section
            _PdfGenerator.DrawARow(CreateRow("Quorum", true, 10));

            // The percentage value
            var quorumPercentageValue = votingAgendaItem.QuorumValue;

            // Draw, define, and determine type of quorum
            _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("Define"),
                votingAgendaItem.IsQuorumAbsolute.GetValueOrDefault() ?
                    $"{LocalTextHelper.GetLocText("Absolute")}({quorumPercentageValue} #)" :
                    $"{LocalTextHelper.GetLocText("Relative")} ({quorumPercentageValue} %)"));

            // The localized key is built from the QuorumDeterminedBy value. For example a value of
            // 2 looks up "PresenceDeterminedByOption_2".
            _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("PresenceDeterminedBy"),
                LocalTextHelper.GetLocText($"PresenceDeterminedByOption_{votingAgendaItem.QuorumDeterminedBy}")));

            // Draw presence count
            _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("PresenceCount"), votingAgendaItem.QuorumResult.Presence.ToString()));

            // Draw result
            _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("Result"),
                votingAgendaItem.QuorumResult.IsReached ?
                LocalTextHelper.GetLocText("IsReached") :
                LocalTextHelper.GetLocText("IsNotReached")));

            _PdfGenerator.DrawEmptyRow(1);

            var rows = new List<RowModel>();
            var rowsAbsence = new List<RowModel>();
            // Quorum participants
            foreach (var obj in participants)
            {
                // Find participant
                var meetingDelegate = _ViewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(x => x.Id == obj.MeetingUserId);
                // A participant without a seat number gets an empty seat cell.
                string seatNumber = obj.SeatNumber.HasValue ? obj.SeatNumber.Value.ToString() : string.Empty;

                // enableQuorum is always true at this point because of the early return above, so
                // present rows always carry the quorum column.
                AddRowForParticipant(obj, meetingDelegate, rows, rowsAbsence, seatNumber, enableQuorum);
            }

            // The headings show the number of present and absent participants collected in the
            // loop.
            _PdfGenerator.DrawARow(CreateRow($"{LocalTextHelper.GetLocText("Presence")} - {rows.Count}", true, 10));
            // Unlike the other tables, these two use the TableModel constructor's default for its
            // third argument.
            _PdfGenerator.DrawTable(new TableModel(header: header, rows: rows));

            _PdfGenerator.DrawEmptyRow(1);
            _PdfGenerator.DrawARow(CreateRow($"{LocalTextHelper.GetLocText("Absence")} - {rowsAbsence.Count}", true, 10));
            _PdfGenerator.DrawTable(new TableModel(header: headerForAbsence, rows: rowsAbsence));

            _PdfGenerator.DrawEmptyRow(1);
        }

        private void AddRowForParticipant(VoteParticipant obj,
            MeetingUser meetingDelegate,
            List<RowModel> rows,
            List<RowModel> rowsAbsence,
            string seatNumber,
            bool enableQuorum)
        {
            // IsPresent decides which table the participant goes to. IsQuorumPresent only sets the
            // "X" mark in the present table.
            var isPresence = obj.IsPresent;

            // Empty when the participant matches no meeting user. Otherwise FullName is used,
            // falling back to FirstName when FullName is null.
            var fullName = meetingDelegate == null ? string.Empty : meetingDelegate.User?.FullName ?? meetingDelegate.User?.FirstName;
            var meetingGroups = meetingDelegate?.MeetingGroupsToString() ?? string.Empty;

            if (isPresence)
            {
                rows.Add(CreateRowForParticipant(seatNumber, obj.IsQuorumPresent ? "X" : string.Empty, fullName, meetingGroups, enableQuorum));
            }
            else
            { rowsAbsence.Add(CreateRowForAbsence(fullName, meetingGroups)); }

        }

        /// <summary>
        /// Name and group cells for the absence table, with the same 10-unit indent as its header.
        /// </summary>
        private RowModel CreateRowForAbsence(string fullName, string meetingGroups)
        {
            return new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10, new CellModel[]{
                new CellModel(fullName, false, false, 10),
                new CellModel(meetingGroups, false, false, 10) });
        }
        /// <summary>
        /// Seat, optional quorum mark, name and groups. The quorum cell is added only when
        /// enableQuorum is true, which keeps the row matched to the four-column header.
        /// </summary>
        private RowModel CreateRowForParticipant(string seatNumber, string quorum, string fullName, string meetingGroups, bool enableQuorum)
        {
            var cellArray = new List<CellModel>
            {
                new CellModel(seatNumber, false, false, 10)
            };
            if (enableQuorum)
            {
                cellArray.Add(new CellModel(quorum ?? string.Empty, false, false, 10));
            }
            cellArray.AddRange(new[]{
                   new CellModel(fullName, false, false, 10),
                   new CellModel(meetingGroups, false, false, 10) });
            return new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10, cellArray.ToArray());
        }

        /// <summary>
        /// Releases the generator. Call it after CreatePdf has finished, since the document lives
        /// in that generator.
        /// </summary>
        public void Dispose()
        {
            _PdfGenerator?.Dispose();
        }

        /// <summary>
        /// A single cell spanning the full available width, starting at the left margin. It is used
        /// for section and item headings.
        /// </summary>
        private RowModel CreateRow(string cell, bool isBold, int fontSize = 12)
        {
            return new RowModel(new CellModel(cell, isBold, false, _PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin, fontSize));
        }

        /// <summary>
        /// Splits the width into equal label and value halves at size 10. For example width 500 and
        /// margin 40 place the label at 40 and the value at 290, each 250 wide.
        /// </summary>
        private RowModel CreateRow(string firstCell, string secondCell)
        {
            return new RowModel(
                new CellModel(firstCell, false, false, _PdfGenerator.AvailableWidth / 2, _PdfLayoutConfig.LeftMargin, 10),
                new CellModel(secondCell, false, false, _PdfGenerator.AvailableWidth / 2, (_PdfGenerator.AvailableWidth / 2) + _PdfLayoutConfig.LeftMargin, 10));
        }

        /// <summary>
        /// Plain, non-bold 10-point table cell. The RowModel it is passed to decides its position.
        /// </summary>
        private CellModel CreateCell(string content)
        {
            return new CellModel(content, false, false, 10);
        }
    }
}
