/*
 * Builds a WPF FlowDocument of meeting statistics for printing, choosing its content from a
 * StatisticExportSettings selection. GenerateFlowDocument creates a fresh document, passes the
 * shared _agendaItems list to the view model to be filled, then appends sections in a fixed order:
 * meeting facts, the group table, the delegate table, and one block per agenda item. Every Add*
 * helper appends to the _doc field, so the order of blocks in the output is the order of the
 * calls, and the helpers only work after GenerateFlowDocument has created _doc. Agenda items
 * become two-column label/value tables built by CreateRows, optionally followed by per-session
 * delegate tables and an individual vote table. Small Generate* and CreateDelegate* helpers turn
 * votes, outcomes and timestamps into the strings placed in the cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using ClientPluginShared;
using SolnoRia;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Model.Statistic;
using SolnoRia.ClientFramework.Service;
using Color = System.Windows.Media.Color;
using FontFamily = System.Windows.Media.FontFamily;

namespace PrintStatisticPlugin
{
    /// <summary>
    /// Turns one meeting's data into a printable document. The instance holds state between calls
    /// (_doc, _agendaItems), so one instance should not build two documents at the same time.
    /// </summary>
    public class FlowDocumentCreator
    {
        /// <summary>
        /// Only stores the view model and meeting; nothing is built until GenerateFlowDocument
        /// runs, and a null meeting is tolerated there.
        /// </summary>
        public FlowDocumentCreator(ClientViewModel viewModel, Meeting meeting)
        {
            _viewModel = viewModel;
            _meeting = meeting;
        }

        /// <summary>
        /// Target of every Add* helper. It is replaced at the start of each GenerateFlowDocument
        /// call, so the helpers must not be called before it.
        /// </summary>
        private FlowDocument _doc;
        private ClientViewModel _viewModel;
        private Meeting _meeting;

        public FlowDocument GenerateFlowDocument(StatisticExportSettings exportSettings)
        {
            // A new document on each call, so blocks from an earlier export are not carried into
            // this one.
            _doc = new FlowDocument();
            // Agenda items are loaded into the shared list before the meeting null check, so the
            // list is filled even when an empty document is returned.
            _viewModel.MeetingData.GetAllAgendaItems(_agendaItems);
            // Without a meeting there is nothing to report, so the caller gets a document with no
            // blocks.
            if(_meeting == null)
            {
                return _doc;
            }

            // Generate Meeting Information
            if (exportSettings.MeetingExports != null)
            {
                // Each section is skipped entirely when its export collection is null; an empty
                // but non-null collection still runs the section's code.
                AddMeetingStatistic(exportSettings.MeetingExports);
            }

            // Generate Group Information
            if (exportSettings.GroupExports != null)
            {
                // The full settings are passed here because the group table also needs the
                // settings' own SortGroups ordering.
                AddGroupStatisticTable(exportSettings);
            }

            // Generate Delegate Information
            if (exportSettings.DelegateExports != null)
            {
                AddDelegateStatisticTable(exportSettings.DelegateExports);
            }

            // The agenda section needs both an agenda export selection and the loaded items; each
            // item is then rendered in list order.
            if (exportSettings.AgendaExports != null && _agendaItems != null)
            {
                // Added last, so the agenda blocks always follow the meeting, group and delegate
                // sections.
                AddAgendaStatistic(exportSettings);
            }

            return _doc;
        }

        /// <summary>
        /// Shared between GenerateFlowDocument, which has it filled, and AddAgendaStatistic, which
        /// walks it.
        /// </summary>
        private List<AgendaItem> _agendaItems = new List<AgendaItem>();

        /// <summary>
        /// Renders every loaded agenda item in turn with the same export settings.
        /// </summary>
        private void AddAgendaStatistic(StatisticExportSettings exportSettings)
        {
            foreach (AgendaItem item in _agendaItems)
            {
               
                AddAgendaItemStatistic(item, exportSettings);
                // An empty paragraph acts as a vertical spacer between consecutive agenda items.
                AddContentText("");
            }
            
        }

        /// <summary>
        /// Splits the agenda exports into entries handled specially (header, title, sessions,
        /// individual votes) and entries that become rows of a label/value table. Rows that cannot
        /// apply to this item, such as vote results on a discussion item or before a vote has
        /// ended, are dropped first, so the table only shows what is meaningful for this item.
        /// </summary>
        private void AddAgendaItemStatistic(AgendaItem agendaItem, StatisticExportSettings exportSettings)
        {
            // ToList makes a working copy, so the Remove calls below change only this copy and not
            // the settings' collection used by the next agenda item.
            var exportInfoArray = exportSettings.AgendaExports.ToList();
            // The first matching entry of each type is taken; duplicates of a type stay in the
            // working list and are treated as ordinary rows.
            var agendaHeader = exportInfoArray.FirstOrDefault(x => x.Type == AgendaStatisticExp.AgendaItemNumber);
            var agendaTitle = exportInfoArray.FirstOrDefault(x => x.Type == AgendaStatisticExp.AgendaItemTitle);
            var votingInformationExp = exportInfoArray.FirstOrDefault(x => x.Type == AgendaStatisticExp.AgendaItemVotingInformation);
            var turnAndDurationExp = exportInfoArray.FirstOrDefault(x => x.Type == AgendaStatisticExp.RequestTurnAndSpeakingDuration);
            var presenceAndAbsenceExp = exportInfoArray.FirstOrDefault(x => x.Type == AgendaStatisticExp.PresenceAndAbsence);

            // The voting-information, turn/duration and presence entries are removed so they never
            // become table rows; their IsExport flags are read again at the end of this method to
            // add separate blocks.
            if (votingInformationExp != null)
            {
                exportInfoArray.Remove(votingInformationExp);
            }

            if (turnAndDurationExp != null)
            {
                exportInfoArray.Remove(turnAndDurationExp);
            }

            if (presenceAndAbsenceExp != null)
            {
                exportInfoArray.Remove(presenceAndAbsenceExp);
            }
            
            // The header is printed whenever the entry exists; IsExport only decides whether the
            // item's sequence string is appended directly to the localized label with no
            // separator.
            if (agendaHeader != null)
            {
                if (agendaHeader.IsExport)
                {
                    AddHeaderText(LocalTextHelper.GetLocText("AgendaItem") + agendaItem.SequenceString);
                }
                else
                {
                    AddHeaderText(LocalTextHelper.GetLocText("AgendaItem"));
                }
                // Removed so the header entry is not rendered a second time as a table row.
                exportInfoArray.Remove(agendaHeader);
                 //We remove this, because its export property
                 //  isnt dependant of the other properties on the agendaitem.
            }

            // The title is printed as a content paragraph only when exported, but the entry is
            // removed either way so it never becomes a row.
            if (agendaTitle != null)
            {
                if (agendaTitle.IsExport)
                {
                    AddContentText(agendaItem.Title);
                }
                exportInfoArray.Remove(agendaTitle);
            }

            var votingAgendaItem = agendaItem as VotingAgendaItem;

            // For an item that is not a VotingAgendaItem, the voting-only rows are dropped even
            // when they are marked for export.
            if (votingAgendaItem == null) // remove irrelevant exports
            {
                var unanimous = exportInfoArray.FirstOrDefault(x => x.Type == AgendaStatisticExp.Unanimous);
                if (unanimous != null)
                {
                    exportInfoArray.Remove(unanimous);
                }
                var multipleVoting = exportInfoArray.FirstOrDefault(x => x.Type == AgendaStatisticExp.MultipleVotingSelection);
                if (multipleVoting != null)
                {
                    exportInfoArray.Remove(multipleVoting);
                }
                var reLoginBeforeVote = exportInfoArray.FirstOrDefault(x => x.Type == AgendaStatisticExp.ReLoginBeforeVote);
                if (reLoginBeforeVote != null)
                {
                    exportInfoArray.Remove(reLoginBeforeVote);
                }
            }

            // The authority row is kept only for a voting item whose result has AuthorityAssigned
            // with a non-zero Register count. List.Remove with a null argument just returns false,
            // so this also works when no authority entry exists.
            if (votingAgendaItem == null || votingAgendaItem.VotingAgendaItemResult == null || votingAgendaItem.VotingAgendaItemResult.AuthorityAssigned == null || votingAgendaItem.VotingAgendaItemResult.AuthorityAssigned.Register == 0)
            {
                var exportAuthorityInformation = exportInfoArray.FirstOrDefault(x => x.Type == AgendaStatisticExp.AuthorityInformation);
                exportInfoArray.Remove(exportAuthorityInformation);
            }

            // Any vote state other than the exact string "Ended", including null, drops the
            // outcome, result and overall result rows, so results of an unfinished vote are not
            // printed.
            if (votingAgendaItem == null || votingAgendaItem.VoteState != "Ended")
            {
                // remove the voting result exports if the vote has not ended
                var exportMessage = exportInfoArray.FirstOrDefault(x => x.Type == AgendaStatisticExp.Outcome);
                var exportResult = exportInfoArray.FirstOrDefault(x => x.Type == AgendaStatisticExp.Result);
                var exportOverallResult = exportInfoArray.FirstOrDefault(x => x.Type == AgendaStatisticExp.OverallVotingResult);
                if (exportMessage != null)
                {
                    exportInfoArray.Remove(exportMessage);
                }
                if (exportResult != null)
                {
                    exportInfoArray.Remove(exportResult);
                }
                if (exportOverallResult != null)
                {
                    exportInfoArray.Remove(exportOverallResult);
                }
            }

            // Only the remaining entries that are marked for export become rows, in the order they
            // appear in the settings.
            var characterizedExport = exportInfoArray.Where(y => y.IsExport).ToList();
            // Here rowCount is the number of cells per row (label and value) and sets how many
            // table columns are created; columnCount is the number of exported entries and drives
            // the row loop.
            var rowCount = 2;
            var columnCount = characterizedExport.Count;
            var table = new Table();
            _doc.Blocks.Add(table);
            table.BorderThickness = new Thickness(0);
            for (var c = 0; c < rowCount; c++)
                table.Columns.Add(new TableColumn());

            var trgStatistic = new TableRowGroup();
            trgStatistic.FontFamily = new FontFamily("Calibri Light");
            trgStatistic.FontSize = 15;
            table.RowGroups.Add(trgStatistic);

            // Each exported entry contributes one or more rows, so the table length can exceed the
            // entry count.
            for (var i = 0; i < columnCount; i++)
            {
                // The value 2 passed here becomes CreateRows' cells-per-row count; authority and
                // speech-time entries return several rows.
                var rows = CreateRows(agendaItem, rowCount, characterizedExport[i]);

                foreach (var row in rows)
                    trgStatistic.Rows.Add(row);
            }

            // The session tables are added when either option is exported; each flag then decides
            // which columns those tables carry.
            var includeTurnAndDuration = turnAndDurationExp != null && turnAndDurationExp.IsExport;
            var includePresenceAndAbsense = presenceAndAbsenceExp != null && presenceAndAbsenceExp.IsExport;

            if (includeTurnAndDuration || includePresenceAndAbsense)
            {
                AddSessions(_meeting, agendaItem, includeTurnAndDuration, includePresenceAndAbsense);
            }

            // The individual result table comes after the item table and any session tables, and
            // only for voting items.
            if (votingInformationExp != null)
            {
                if (votingInformationExp.IsExport && agendaItem is VotingAgendaItem)
                {
                    AddIndividualResultTable(agendaItem as VotingAgendaItem, exportSettings);
                }
            }
                       
        }

        /// <summary>
        /// Returns the table rows for one export entry; the columnCount parameter is the number of
        /// cells per row. Authority and speech-time entries expand into several two-cell rows;
        /// every other type yields a single row with the display name in the first cell and, for
        /// types in the switch, a value in the following cells.
        /// </summary>
        private ICollection<TableRow> CreateRows(AgendaItem agendaItem, int columnCount, AgendaStatisticExportInformation export)
        {
            var votingAgendaItem = agendaItem as VotingAgendaItem;

            // Reached only when AddAgendaItemStatistic kept the authority entry, i.e. for a voting
            // item whose AuthorityAssigned is set, which the dereferences below depend on. It
            // yields three rows: registered, present and voted.
            if (export.Type == AgendaStatisticExp.AuthorityInformation)
            {
                var rows = new List<TableRow>();
                rows.Add(new TableRow
                {
                    Cells =
                    {
                        new TableCell(new Paragraph(new Run(LocalTextHelper.GetLocText("AuthorityRegistered")))),
                        new TableCell(new Paragraph(new Run(votingAgendaItem.VotingAgendaItemResult.AuthorityAssigned.Register.ToString())))
                    }
                });

                rows.Add(new TableRow
                {
                    Cells =
                    {
                        new TableCell(new Paragraph(new Run(LocalTextHelper.GetLocText("AuthorityPresent")))),
                        new TableCell(new Paragraph(new Run(votingAgendaItem.VotingAgendaItemResult.AuthorityAssigned.Present.ToString())))
                    }
                });
                rows.Add(new TableRow
                {
                    Cells =
                    {
                        new TableCell(new Paragraph(new Run(LocalTextHelper.GetLocText("AuthorityVoted")))),
                        new TableCell(new Paragraph(new Run(votingAgendaItem.VotingAgendaItemResult.AuthorityAssigned.voted.ToString())))
                    }
                });
                return rows;
            }

            // For an ended meeting the stored template name is printed; otherwise the template is
            // resolved live from the speech-timer service.
            if (export.Type == AgendaStatisticExp.AgendaItemSpeechTime)
            {
                var rows = new List<TableRow>();
                if (_meeting.IsEnded)
                {
                    rows.Add(CreateRow(export.DisplayName, agendaItem.AdvancedSpeechTimerTemplateName));
                }
                else
                {
                    // An item that uses its parent's timer returns just this one row, without the
                    // per-delegate and per-group time lists.
                    if (agendaItem.IsUseParentSpeechTimer)
                    {
                        rows.Add(CreateRow(export.DisplayName, LocalTextHelper.GetLocText("AgendaControl_UseParentAdvancedSpeechTimer")));
                        return rows;
                    }

                    // A missing template id becomes 0 through GetValueOrDefault; SingleOrDefault
                    // returns null when nothing matches and throws if more than one template has
                    // that id.
                    var template = _viewModel.AdvancedSpeechTimer.GetTemplatesSync().SingleOrDefault(t => t.Id == agendaItem.AdvancedSpeechTimerTemplateId.GetValueOrDefault());
                    if (template == null)
                    {
                        // With no matching template only the "no timer selected" row is returned,
                        // again without the time lists.
                        rows.Add(CreateRow(export.DisplayName, LocalTextHelper.GetLocText("AgendaControl_NoAdvanceTimerSelected")));
                        return rows;
                    }

                    rows.Add(CreateRow(export.DisplayName, template.Name));
                }
                // A blank row separates the template row from the delegate list, which starts with
                // its own gray header row.
                rows.Add(CreateEmptyRow());
                rows.Add(CreateHeaderRow(LocalTextHelper.GetLocText("Delegate"), LocalTextHelper.GetLocText("TotalSpeechTimeUsed")));

                var agendaSpeechTimer = _viewModel.AdvancedSpeechTimer.GetAgendaSpeechTimersSync(agendaItem.Id);
                foreach (var speechTimer in agendaSpeechTimer.DelegateSpeechTimers)
                {
                    // Timers whose meeting user is not in this meeting are skipped silently.
                    var user = _meeting.MeetingUsers.SingleOrDefault(o => o.Id == speechTimer.MeetingUserId);
                    if (user != null)
                    {
                        rows.Add(CreateRow(user.FullName, speechTimer.TotalSpeechTimeUsed.ToDalvatorString()));
                    }
                }

                // Groups follow the delegates, separated by another blank row and header, and are
                // matched against the meeting's groups in the same way.
                rows.Add(CreateEmptyRow());
                rows.Add(CreateHeaderRow(LocalTextHelper.GetLocText("GroupNameExport"), LocalTextHelper.GetLocText("TotalSpeechTimeUsed")));
                foreach (var speechTimer in agendaSpeechTimer.GroupSpeechTimers)
                {
                    var grp = _meeting.MeetingGroups.SingleOrDefault(o => o.Id == speechTimer.MeetingGroupId);
                    if (grp != null)
                    {
                        rows.Add(CreateRow(grp.Group.Name, speechTimer.TotalSpeechTimeUsed.ToDalvatorString()));
                    }
                }
                return rows;
            }
            // Generic single-row path: with a cells-per-row count of 2, the switch below runs once
            // and fills the value cell.
            var row = new TableRow();
            for (int i = 0; i < columnCount; i++)
            {
                // The first cell always holds the entry's display name; a type not handled by the
                // switch leaves the row with only this label.
                if (i == 0)
                {
                    row.Cells.Add(new TableCell(new Paragraph(new Run(export.DisplayName))));
                }
                else
                {
                    switch (export.Type)
                    {
                        case AgendaStatisticExp.AgendaItemDescription:
                            {
                                var description = agendaItem.Description;
                                row.Cells.Add(new TableCell(new Paragraph(new Run(description))));
                            }
                            break;
                        case AgendaStatisticExp.AgendaItemType:
                            {
                                string agendaType = GenerateAgendaItemString(agendaItem);
                                row.Cells.Add(new TableCell(new Paragraph(new Run(agendaType))));
                            }

                            break;
                        case AgendaStatisticExp.AgendaItemDuration:
                            {
                                // IfNotNull gives the duration's Duration, or TimeSpan.Zero when
                                // the item has no duration.
                                TimeSpan timeSpan = agendaItem.Duration.IfNotNull( y=>y.Duration, TimeSpan.Zero);
                                // Rebuilding from days, hours, minutes and seconds drops the
                                // fractional part; for example 1:02:03.456 is printed by the "c"
                                // format as 01:02:03.
                                var timeDisplay = new TimeSpan(timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
                                row.Cells.Add(new TableCell(new Paragraph(new Run(timeDisplay.ToString("c")))));
                            }

                            break;
                        case AgendaStatisticExp.LastSession:
                            {
                                var lastSession = agendaItem.LastSession;
                                // An item that has no last session gets an empty value cell rather
                                // than a missing one.
                                if (lastSession == null)
                                {
                                    row.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                                }
                                else
                                {
                                    // Start and end display strings of the last session are joined
                                    // by a spaced dash.
                                    row.Cells.Add(new TableCell(new Paragraph(new Run(lastSession.StartTimeDisplay + "  -  " + lastSession.EndTimeDisplay))));
                                }
                            }

                            break;
                        case AgendaStatisticExp.MicActivations:
                            {
                                // The counters are printed as plain integers.
                                var display = agendaItem.NrMicActivation.ToString();
                                row.Cells.Add(new TableCell(new Paragraph(new Run(display))));
                            }

                            break;
                        case AgendaStatisticExp.MicRequests:
                            {
                                var display = agendaItem.NrMicRequest.ToString();
                                row.Cells.Add(new TableCell(new Paragraph(new Run(display))));
                            }

                            break;

                        case AgendaStatisticExp.Outcome:
                            {
                                // The vote-dependent cases below are only reached for items that
                                // passed the filters in AddAgendaItemStatistic; their helpers
                                // still return an empty string for non-voting items.
                                var voteMessage = GenerateVotingOutCome(agendaItem);
                                row.Cells.Add(new TableCell(new Paragraph(new Run(voteMessage))));
                            }
                            break;
                        case AgendaStatisticExp.Unanimous:
                            {
                                row.Cells.Add(new TableCell(new Paragraph(new Run(GenerateUnanimousVoting(agendaItem)))));
                            }
                            break;
                        case AgendaStatisticExp.MultipleVotingSelection:
                            {
                                row.Cells.Add(new TableCell(new Paragraph(new Run(GenerateMultipleVotingSelectionStr(agendaItem)))));
                            }
                            break;
                        case AgendaStatisticExp.Result:
                            {
                                var voteResult = GenerateVotingResult(agendaItem);
                                row.Cells.Add(new TableCell(new Paragraph(new Run(voteResult))));
                            }
                            break;
                        case AgendaStatisticExp.OverallVotingResult:
                            {
                                var overallVotingResult = GenerateOverallVotingResult(agendaItem);
                                row.Cells.Add(new TableCell(new Paragraph(new Run(overallVotingResult))));
                            }
                            break;
                        case AgendaStatisticExp.ReLoginBeforeVote:
                            {
                                row.Cells.Add(new TableCell(new Paragraph(new Run(GenerateReLoginBeforeVoteSelectionStr(agendaItem)))));
                            }
                            break;
                    }

                }
            }
            return new List<TableRow> { row };
        }
        /// <summary>
        /// Two empty cells keep the row the same width as the two-column speech-time rows and act
        /// as a spacer.
        /// </summary>
        private TableRow CreateEmptyRow()
        {
            return new TableRow
            {
                FontSize = 15,
                Cells =
                                {
                                    new TableCell(new Paragraph(new Run(string.Empty))),
                                    new TableCell(new Paragraph(new Run(string.Empty)))
                                }
            };
        }

        /// <summary>
        /// Two-column gray header used in the speech-time lists; with exactly two string arguments,
        /// C# overload resolution picks this version over the params one.
        /// </summary>
        private TableRow CreateHeaderRow(string header1, string header2)
        {
            return new TableRow
            {
                FontSize = 15,
                Background = Brushes.LightGray,
                Cells =
                                {
                                    new TableCell(new Paragraph(new Run(header1))),
                                    new TableCell(new Paragraph(new Run(header2)))
                                }
            };
        }

        /// <summary>
        /// Header row with any number of cells, used by the session tables whose column count
        /// depends on the selected options.
        /// </summary>
        private TableRow CreateHeaderRow(params string[] headers)
        {
            var row = new TableRow
            {
                FontSize = 15,
                Background = Brushes.LightGray,
            };

            foreach (var header in headers)
                row.Cells.Add(new TableCell(new Paragraph(new Run(header))));

            return row;
        }

        /// <summary>
        /// Plain two-cell label/value row at font size 15.
        /// </summary>
        private TableRow CreateRow(string column1, string column2)
        {
            return new TableRow
            {
                FontSize = 15,
                Cells =
                                {
                                    new TableCell(new Paragraph(new Run(column1))),
                                    new TableCell(new Paragraph(new Run(column2)))
                                }
            };
        }

        /// <summary>
        /// Builds the delegate table: a gray header row of the selected column names, then one row
        /// per meeting user. Entries with no selection or a selection of type None are excluded,
        /// and each user is wrapped in a DynamicDelegateInfo that yields its cell values by the
        /// entry's Index. Nothing, not even the header, is added when the meeting has no users.
        /// </summary>
        private void AddDelegateStatisticTable(ICollection<ExportedDelegateStatistic> delegateStatisticExport)
        {
            if (_meeting.MeetingUsers == null || _meeting.MeetingUsers.Count == 0) return;
            var needExportDelegateStatistic = delegateStatisticExport.Where(x => x.SelectedDelegateStatisticInformation != null && x.SelectedDelegateStatisticInformation.Type != DelegateStatisticExp.None).ToList();
            var meetingUser = _meeting.MeetingUsers.Select(o => new DynamicDelegateInfo(o, needExportDelegateStatistic.ToArray())).ToList();
            // The sort entry is searched among all entries, including those excluded from the
            // columns; the first entry whose SortingOption is flagged IsSortBy decides the order.
            var sortBy = delegateStatisticExport.FirstOrDefault(y => y.SortingOption.IsSortBy);
            if (sortBy != null)
            {
                meetingUser = SortMeetingUser(meetingUser, sortBy);
            }
            AddHeaderText(LocalTextHelper.GetLocText("DelegateInformation"));
            // One header row plus one row per user; for example 12 users give 13 rows.
            var rowCount = meetingUser.Count + 1;
            var columnCount = needExportDelegateStatistic.Count();
            var table = new Table();
            _doc.Blocks.Add(table);
            table.BorderThickness = new Thickness(0);

            for (var c = 0; c < columnCount; c++)
                table.Columns.Add(new TableColumn());

            var trgStatistic = new TableRowGroup();
            trgStatistic.FontFamily = new FontFamily("Calibri Light");
            trgStatistic.FontSize = 14;
            table.RowGroups.Add(trgStatistic);

            for (var r = 0; r < rowCount; r++)
            {
                var row = new TableRow();
                trgStatistic.Rows.Add(row);

                if (r == 0)
                {
                    row.Background = Brushes.LightGray;
                }

                for (var c = 0; c < columnCount; c++)
                {
                    // Row 0 is the header; data rows use index r - 1 into the sorted user list.
                    if (r == 0)
                    {
                        if (needExportDelegateStatistic[c].SelectedDelegateStatisticInformation == null)
                        {
                            row.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                        }
                        else
                        {
                            row.Cells.Add(new TableCell(new Paragraph(new Run(needExportDelegateStatistic[c].SelectedDelegateStatisticInformation.DisplayName))));
                        }

                    }
                    else
                        row.Cells.Add(new TableCell(new Paragraph(new Run(meetingUser[r - 1].GetValue(needExportDelegateStatistic[c].Index)))));
                }
            }
        }

        /// <summary>
        /// Builds the group table: one gray header row of the exported column names, then one row
        /// per meeting group in the order returned by the settings' SortGroups. The section, header
        /// included, is skipped when the meeting has no groups.
        /// </summary>
        private void AddGroupStatisticTable(StatisticExportSettings exportSettings)
        {
            if (_meeting.MeetingGroups == null || _meeting.MeetingGroups.Count == 0) return;

            AddHeaderText(LocalTextHelper.GetLocText("GroupInformation"));
            // One header row plus one row per meeting group.
            var rowCount = _meeting.MeetingGroups.Count + 1;
            // Columns are the group exports marked for export, in settings order.
            var exportedGroupStatistic = exportSettings.GroupExports.Where(y => y.IsExport).ToList();
            var columnCount = exportedGroupStatistic.Count();
            var sortBy = exportSettings.GroupExports.FirstOrDefault(y => y.SortingOption.IsSortBy);

            var meetingGroup = exportSettings.SortGroups(_meeting.MeetingGroups).ToList();
            var table = new Table();
            _doc.Blocks.Add(table);
            table.BorderThickness = new Thickness(0);

            for (var c = 0; c < columnCount; c++)
                table.Columns.Add(new TableColumn());

            var trgStatistic = new TableRowGroup();
            trgStatistic.FontFamily = new FontFamily("Calibri Light");
            trgStatistic.FontSize = 14;
            table.RowGroups.Add(trgStatistic);

            for (var r = 0; r < rowCount; r++)
            {
                var row = new TableRow();
                trgStatistic.Rows.Add(row);
                row.FontSize = 14;
                if (r == 0)
                {
                    row.Background = Brushes.LightGray;
                }

                for (var c = 0; c < columnCount; c++)
                {
                    if (r == 0)
                    {
                        row.Cells.Add(new TableCell(new Paragraph(new Run(exportedGroupStatistic[c].DisplayName))));
                    }
                    else
                    {
                        var group = meetingGroup[r - 1];

                        // Each column type fills one cell; a type not listed here leaves that row
                        // one cell short.
                        switch (exportedGroupStatistic[c].Type)
                        {
                            case GroupStatisticExp.Group:
                                {
                                    row.Cells.Add(new TableCell(new Paragraph(new Run(group.Group.Name))));
                                    break;
                                }
                            case GroupStatisticExp.MaximumSpeechTimeAvailable:
                                {
                                    // Groups without speech-time settings get an empty cell so the
                                    // row stays aligned with the header.
                                    if (group.GroupSpeechTimeSettings != null)
                                    {
                                        row.Cells.Add(new TableCell(new Paragraph(new Run(group.GroupSpeechTimeSettings.AvailableTime.ToDalvatorString()))));
                                    }
                                    else
                                    {
                                        row.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                                    }
                                    break;
                                }
                            case GroupStatisticExp.MaximumSpeechTimeUsed:
                                {

                                    if (group.GroupSpeechTimeSettings != null)
                                    {
                                        // The used time is rounded with Round before it is
                                        // formatted.
                                        row.Cells.Add(new TableCell(new Paragraph(new Run(group.GroupSpeechTimeSettings.SpeechTimeUsed.Round().ToDalvatorString()))));
                                    }
                                    else
                                    {
                                        row.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                                    }
                                    break;
                                }
                            case GroupStatisticExp.NumberOfDelegates:
                                {
                                    // A group whose MeetingUsers is null is shown with a count of
                                    // 0.
                                    if (group.MeetingUsers != null)
                                    {
                                        var value = group.MeetingUsers.Count().ToString();
                                        row.Cells.Add(new TableCell(new Paragraph(new Run(value))));
                                    }
                                    else
                                    {
                                        row.Cells.Add(new TableCell(new Paragraph(new Run("0"))));
                                    }

                                    break;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the meeting title paragraph and a two-column label/value table with one row per
        /// exported meeting entry. The title entry is removed from a working copy so it is not
        /// repeated as a row; when no title entry exists no title paragraph is added.
        /// </summary>
        private void AddMeetingStatistic(ICollection<MeetingStatisticExportInformation> meetingStatisticExport)
        {
            var meetingStatistics = meetingStatisticExport.ToList();
            var exportTitle = meetingStatistics.FirstOrDefault(y => y.Type == MeetingStatisticExp.Title);
            /// not adding Is export Title because the title comes visible regardless of meeting is exported or not:
            if (exportTitle != null)
            {
                if (exportTitle.IsExport)
                {
                    // When the title is exported the meeting's own title is used; otherwise a
                    // localized generic heading is printed in its place.
                    AddMeetingTitle(_meeting.Title);
                }
                else
                {
                    AddMeetingTitle(LocalTextHelper.GetLocText("MeetingStatistic"));
                }
                
                meetingStatistics.Remove(exportTitle);
            }

            // Only non-title entries marked for export become rows, in settings order.
            var characterizedExport = meetingStatistics.Where(y => y.IsExport).ToList();
            // As in the agenda table, rowCount is the number of cells per row and the number of
            // columns, while columnCount is the number of rows.
            var rowCount = 2;
            var columnCount = characterizedExport.Count;
            var table = new Table();
            _doc.Blocks.Add(table);
            table.BorderThickness = new Thickness(0);

            for (var c = 0; c < rowCount; c++)
                table.Columns.Add(new TableColumn());

            var trgStatistic = new TableRowGroup();
            trgStatistic.FontFamily = new FontFamily("Calibri Light");
            trgStatistic.FontSize = 15;
            table.RowGroups.Add(trgStatistic);

            for (var i = 0; i < columnCount; i++)
            {
                var row = new TableRow();
                trgStatistic.Rows.Add(row);
                var currentMeetingExportInformation = characterizedExport[i];

                for (var j = 0; j < rowCount; j++)
                {
                    if (j == 0)
                    {
                        row.Cells.Add(new TableCell(new Paragraph(new Run(currentMeetingExportInformation.DisplayName))));
                    }
                    else
                    {
                        switch (currentMeetingExportInformation.Type)
                        {
                            case MeetingStatisticExp.Description:
                                row.Cells.Add(new TableCell(new Paragraph(new Run(_meeting.Description))));
                                break;
                            case MeetingStatisticExp.Date:
                                // The date cell shows only the long date of the meeting start, or
                                // an empty string when there is no start.
                                row.Cells.Add(new TableCell(new Paragraph(new Run(ExtractMeetingDate(_meeting.Start)))));
                                break;
                            case MeetingStatisticExp.MeetingLength:
                                // Subtracting two nullable DateTimes gives a nullable TimeSpan;
                                // when either end is missing its ToString returns an empty string.
                                row.Cells.Add(new TableCell(new Paragraph(new Run((_meeting.End - _meeting.Start).ToString()))));
                                break;
                            case MeetingStatisticExp.MeetingStart:
                                // The start is formatted with the current culture's full date-time
                                // pattern, or left empty when not set.
                                row.Cells.Add(new TableCell(new Paragraph(new Run( _meeting.Start .IfNotNull(y=>y.Value.ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern),String.Empty)))));
                                break;
                            case MeetingStatisticExp.MeetingEnd:
                                // The end time is printed only when the meeting state is exactly
                                // "Ended"; otherwise the cell stays empty.
                                if (_meeting.State != "Ended")
                                {
                                    row.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                                    break;
                                }
                                row.Cells.Add(new TableCell(new Paragraph(new Run(_meeting.End.IfNotNull(y => y.Value.ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern), String.Empty)))));
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The title is the largest text in the document (18), above headers (16) and content (14).
        /// </summary>
        private void AddMeetingTitle(string title)
        {
            var meetingTitle = new Paragraph(new Run(title));
            meetingTitle.FontSize = 18;
            meetingTitle.FontFamily = new FontFamily("Calibri Light");
            meetingTitle.TextAlignment = TextAlignment.Left;
            _doc.Blocks.Add(meetingTitle);    
        }

        /// <summary>
        /// Section and agenda-item headings at size 16, left aligned.
        /// </summary>
        private void AddHeaderText(string text)
        {
            var headerText = new Paragraph(new Run(text));
            headerText.FontSize = 16;
            headerText.FontFamily = new FontFamily("Calibri Light");

            headerText.TextAlignment = TextAlignment.Left;
            _doc.Blocks.Add(headerText);
        }

        /// <summary>
        /// Adds, for each session of the agenda item in start-time order, a heading numbered from 1
        /// and a table with one row per meeting user. Columns are the delegate name plus request
        /// turn and speaking duration when includeTurnAndDuration is set, plus a combined
        /// presence/absence column when includePresenceAndAbsense is set; with both flags that
        /// makes four columns.
        /// </summary>
        private void AddSessions(Meeting meeting, AgendaItem agendaItem, bool includeTurnAndDuration, bool includePresenceAndAbsense)
        {

            var sessions = agendaItem.Sessions.OrderBy(x => x.StartTime).ToArray();
            for (var i = 0; i < sessions.Length; i++)
            {
                var session = sessions[i];
                // The "Session" word in this heading is a literal, not a localized text.
                AddHeaderText(String.Format("Session {0}: {1}  -  {2}", i + 1, session.StartTimeDisplay,
                    session.EndTimeDisplay));
                var table = new Table();
                _doc.Blocks.Add(table);
                var trg = new TableRowGroup();
                trg.FontFamily = new FontFamily("Calibri Light");
                trg.FontSize = 14;
                table.RowGroups.Add(trg);
                var headers = new List<string> { LocalTextHelper.GetLocText("Delegate") };
                if (includeTurnAndDuration)
                {
                    headers.Add(LocalTextHelper.GetLocText("RequestTurn"));
                    headers.Add(LocalTextHelper.GetLocText("SpeakingDuration"));
                }

                if (includePresenceAndAbsense)
                {
                    headers.Add(LocalTextHelper.GetLocText("Presence") + " / " +
                                LocalTextHelper.GetLocText("Absence"));
                }

                // The header row is built from the same flags as the data rows, so header and
                // cells line up.
                trg.Rows.Add(CreateHeaderRow(headers.ToArray()));

                // create a row for each user
                foreach (var meetingDelegate in meeting.MeetingUsers)
                {
                    trg.Rows.Add(CreateDelegateRow(meeting, meetingDelegate, session, includeTurnAndDuration, includePresenceAndAbsense));
                }
            }
        }

        private TableRow CreateDelegateRow(Meeting meeting, MeetingUser meetingDelegate, AgendaItemSession session, bool includeTurnAndDuration, bool includePresenceAndAbsense)
        {
            // A session still open has no end time, so the current time closes the window and
            // events up to now are included.
            var end = session.EndTime == null ? DateTime.Now : session.EndTime.Value;
            var row = new TableRow();
            row.Cells.Add(new TableCell(new Paragraph(new Run(meetingDelegate.FullName))));
            if (includeTurnAndDuration)
            {
                // Each cell is a multi-line string of the user's events inside the session window.
                row.Cells.Add(new TableCell(new Paragraph(new Run(CreateDelegateRequests(meeting, meetingDelegate.Id, session.StartTime, end)))));
                row.Cells.Add(new TableCell(new Paragraph(new Run(CreateDelegateSpeakings(meeting, meetingDelegate.Id, session.StartTime, end)))));
            }

            if (includePresenceAndAbsense)
            {
                row.Cells.Add(new TableCell(new Paragraph(new Run(CreateDelegateActivities(meeting, meetingDelegate.Id, session.StartTime, end)))));
            }

            return row;
        }

        /// <summary>
        /// Lists the user's request times inside the window, oldest first, one per line. The last
        /// time uses Append instead of AppendLine, so there is no trailing line break; for example
        /// three requests give three lines and two line breaks. No requests give an empty string.
        /// </summary>
        private String CreateDelegateRequests(Meeting meeting, int meetingUserId, DateTime start, DateTime end)
        {
            var builder = new StringBuilder();
            var requests = meeting.Requests.Where(x => x.MeetingUserId == meetingUserId && x.TimeStamp.IsBetween(start, end)).OrderBy(x => x.TimeStamp).ToArray();
            for (var i = 0; i < requests.Length; i++)
            {
                var request = requests[i];
                if (i < requests.Length - 1)
                {
                    builder.AppendLine(request.TimeStamp.ToDalvatorLongTimeString() ?? "");
                }
                else
                {
                    builder.Append(request.TimeStamp.ToDalvatorLongTimeString() ?? "");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Lists the durations of speeches that started inside the window, ordered by start time,
        /// one per line without a trailing break; a speech that began before the window is not
        /// counted even if it ran into it.
        /// </summary>
        private String CreateDelegateSpeakings(Meeting meeting, int meetingUserId, DateTime start, DateTime end)
        {
            var builder = new StringBuilder();
            var speakBehaviors = meeting.SpeakBehaviors.Where(x => x.MeetingUserId == meetingUserId && x.StartTime.IsBetween(start, end)).OrderBy(x => x.StartTime).ToArray();
            for (var i = 0; i < speakBehaviors.Length; i++)
            {
                var speakBehavior = speakBehaviors[i];
                if (i < speakBehaviors.Length - 1)
                {
                    builder.AppendLine(speakBehavior.DurationDisplay ?? "");
                }
                else
                {
                    builder.Append(speakBehavior.DurationDisplay ?? "");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Merges the user's logins and logouts inside the window into one time-ordered list, each
        /// line showing the time and a localized logged-in or logged-out label, one per line
        /// without a trailing break.
        /// </summary>
        private String CreateDelegateActivities(Meeting meeting, int meetingUserId, DateTime start, DateTime end)
        {
            var builder = new StringBuilder();

            var loginTimeStamps = meeting.DelegateLoginBehaviors.Where(x => x.MeetingUserId == meetingUserId && x.TimeStamp.IsBetween(start, end)).Select(x => new { TimeStamp = x.TimeStamp, IsLoggedIn = true });
            var logoutTimeStamps = meeting.DelegateLogoutBehaviors.Where(x => x.MeetingUserId == meetingUserId && x.TimeStamp.IsBetween(start, end)).Select(x => new { TimeStamp = x.TimeStamp, IsLoggedIn = false });
            var timeStamps = loginTimeStamps.Concat(logoutTimeStamps).OrderBy(x => x.TimeStamp).ToArray();
            for (var i = 0; i < timeStamps.Length; i++)
            {
                var timeStamp = timeStamps[i];
                if (i < timeStamps.Length - 1)
                {
                    builder.AppendLine(timeStamp.TimeStamp.ToDalvatorLongTimeString() + " - " + (timeStamp.IsLoggedIn ? LocalTextHelper.GetLocText("LoggedIn") : LocalTextHelper.GetLocText("LoggedOut")));
                }
                else
                {
                    builder.Append(timeStamp.TimeStamp.ToDalvatorLongTimeString() + " - " + (timeStamp.IsLoggedIn ? LocalTextHelper.GetLocText("LoggedIn") : LocalTextHelper.GetLocText("LoggedOut")));
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Bold size-12 heading placed directly above the individual vote table.
        /// </summary>
        private void AddIndividualReslutHeader()
        {
            var individualResultHeader = new Paragraph(new Run(LocalTextHelper.GetLocText("IndividualResult")));
            individualResultHeader.FontSize = 12;
            individualResultHeader.FontWeight = FontWeights.Bold;
            individualResultHeader.FontFamily = new FontFamily("Calibri");
            individualResultHeader.TextAlignment = TextAlignment.Left;
            _doc.Blocks.Add(individualResultHeader);
        }

        /// <summary>
        /// Size-14 body paragraph, used for agenda titles and for the empty spacer paragraphs
        /// between agenda items.
        /// </summary>
        private void AddContentText(string text)
        {
            var convertText = new Paragraph(new Run(text));
            convertText.FontSize = 14;
            convertText.FontFamily = new FontFamily("Calibri");
            convertText.TextAlignment = TextAlignment.Left;
            _doc.Blocks.Add(convertText);
        }

        /// <summary>
        /// Holds an optional start and end time.
        /// </summary>
        class TimeRange
        {
            public DateTime? Start { get; set; }
            public DateTime? End { get; set; }
        }

        #region Helper Methods

        /// <summary>
        /// Returns the date part of the start in the current culture's long date pattern ("D"), or
        /// an empty string when no start is given.
        /// </summary>
        private String ExtractMeetingDate(DateTime? startTime)
        {
            if (!startTime.HasValue) return String.Empty;
            var date = startTime.Value;
            date = date.Date;
            return date.ToString("D");
        }

        /// <summary>
        /// Orders the delegate rows by the field matching the sort entry's Index (1 to 5 map to the
        /// first to fifth field), ascending or descending. No sort entry, no sorting option, a
        /// false IsSortBy or an Index outside 1 to 5 all return the users in their incoming order.
        /// </summary>
        private List<DynamicDelegateInfo> SortMeetingUser(ICollection<DynamicDelegateInfo> meetingUsers, ExportedDelegateStatistic sort)
        {
            if (sort == null || sort.SortingOption == null || !sort.SortingOption.IsSortBy) return meetingUsers.ToList();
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
                }
            }
            return meetingUsers.ToList();
        }

        /// <summary>
        /// this method generate: Discussion, Lecturer or Voting string depending on the current agendaitem type
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GenerateAgendaItemString(AgendaItem item)
        {
            // Discussion is the starting value and is also used for any type that is neither
            // voting nor lecturer.
            var type = LocalTextHelper.GetLocText("Discussion");

            if (item is VotingAgendaItem)
            {
                var votingItem = item as VotingAgendaItem;
                type = LocalTextHelper.GetLocText("Voting");

                // A voting template title is appended in parentheses with no space, for example
                // the localized "Voting" followed by "(Template)".
                if (!string.IsNullOrWhiteSpace(votingItem.VotingTemplateTitle))
                {
                    type += "(" + votingItem.VotingTemplateTitle + ")";
                }

            }
            else if (item is LecturerAgendaItem)
            {
                type = LocalTextHelper.GetLocText("Lecturer");
            }
            else
            {
                type = LocalTextHelper.GetLocText("Discussion");
            }

            return type;
        }

        /// <summary>
        /// Generate the voting outcome message based on the current results
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GenerateVotingOutCome(AgendaItem item)
        {
            // Returns the result message of a voting item, or an empty string when the item is not
            // a voting item or has no result.
            var votingItem = item as VotingAgendaItem;
            if (votingItem != null)
            {
                return
                    votingItem.VotingAgendaItemResult.IfNotNull(result => result.Message, string.Empty);
            }

            return string.Empty;
        }

        /// <summary>
        /// Generate the unanimous voting string of the voting item
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GenerateUnanimousVoting(AgendaItem item)
        {
            var votingItem = item as VotingAgendaItem;
            if (votingItem != null)
            {
                // The bool is printed as "True" or "False", not as localized text.
                return votingItem.IsUnanimous.ToString();
            }

            return string.Empty;
        }


        /// <summary>
        /// Generate multiple voting selection string based on the voting template
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GenerateMultipleVotingSelectionStr(AgendaItem item)
        {
            var votingItem = item as VotingAgendaItem;
            if (votingItem != null)
            {
                // The voting item's own print string is returned as is.
                return votingItem.PrintMultipleVotingSelection;
            }

            return string.Empty;
        }

        /// <summary>
        /// Generate Re relogin selection string based on the voting template
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GenerateReLoginBeforeVoteSelectionStr(AgendaItem item)
        {
            var votingItem = item as VotingAgendaItem;
            if (votingItem != null)
            {
                // Like the unanimous flag, the bool is printed as "True" or "False".
                return votingItem.IsReLoginBeforeVote.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Generate the voting result description based on the current results
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GenerateVotingResult(AgendaItem item)
        {
            // Empty unless the item is a voting item with both a result and a chosen result
            // option.
            var votingItem = item as VotingAgendaItem;
            if (votingItem != null && votingItem.VotingAgendaItemResult != null && votingItem.VotingAgendaItemResult.VotingResultOption != null)
            {
                return votingItem.VotingAgendaItemResult.VotingResultOption.Description;
            }
            return string.Empty;
        }

        /// <summary>
        /// Generate overall voting result based on the template and the current result
        /// </summary>
        /// <param name="agendaItem"></param>
        /// <returns></returns>
        private string GenerateOverallVotingResult(AgendaItem agendaItem)
        {
            // Concatenates each option's vote weight and description, ordered by option index,
            // into one line. For example weights 5 and 3 for options "Yes" and "No" give "5 Yes  3
            // No  ", with two trailing spaces. Any missing level on the way to the details yields
            // an empty string.
            var votingItem = agendaItem as VotingAgendaItem;
            if (votingItem != null)
            {
                var result = votingItem.VotingAgendaItemResult;

                if (result != null)
                {
                    var detail = result.VotingOptionVoteDetails;
                    if (detail != null)
                    {
                        var results = string.Empty;
                        // The null-conditional key makes details without a voting option sort
                        // first, because OrderBy places null nullable ints before any value.
                        foreach (var info in detail.OrderBy(d=>d.VotingOption?.Index))
                        {
                            // An exception while formatting one entry, such as a null
                            // VotingWeight, adds a single space instead, so the other entries are
                            // still printed.
                            try
                            {
                                results = results + info.VotingWeight.Weight + " " +
                                          info.VotingOption.IfNotNull(y => y.Description, "") + "  ";
                            }
                            catch (Exception)
                            {
                                results = results + " ";
                            }
                        }

                        return results;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Adds the individual vote table for an ended vote: a heading, a gray header row of the
        /// exported columns, then one row per translated vote in the settings' sorted order. The
        /// whole body sits in a try with an empty catch, so any exception stops the table silently
        /// and keeps whatever blocks were already added to the document.
        /// </summary>
        private void AddIndividualResultTable(VotingAgendaItem votingAgendaItem, StatisticExportSettings exportSettings)
        {
            try
            {
                // Nothing is added when the item is null or its SeeIndividualVoteResultOption
                // equals 1; a missing option counts as 0 and passes.
                if (votingAgendaItem == null || votingAgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() == 1) return;
                // Individual results are only printed once the vote state is exactly "Ended".
                if (votingAgendaItem.VoteState != "Ended") return;

                var meetingUsers = _meeting.MeetingUsers;
                // Votes are built by the settings from the meeting's users, the item's voting
                // details and the participants fetched with the view model's opened meeting id and
                // this item's id.
                var votes = exportSettings.TranslateToVotes(meetingUsers, votingAgendaItem.VotingDetails, _viewModel.Voting.GetVoteParticipants(_viewModel.MeetingData.OpenedMeeting.Id,votingAgendaItem.Id));
                if (votes == null || votes.Count == 0) return;

                var sortVotes = exportSettings.SortIndividualVotingResults(votes).ToList();

                var exportInformation = exportSettings.IndividualVotingResultExports.Where(y => y.IsExport).ToList();
                
                // The early returns come before the heading is added, so there is never a heading
                // without a table.
                if (exportInformation.Count == 0) return;


                // One header row plus one row per vote; for example 20 votes give 21 rows.
                var rowCount = sortVotes.Count + 1;
                var columnCount = exportInformation.Count;

                AddIndividualReslutHeader();

                var table = new Table();
                _doc.Blocks.Add(table);

                table.BorderThickness = new Thickness(0);

                for (var c = 0; c < columnCount; c++)
                {
                    table.Columns.Add(new TableColumn());
                }

                var trgStatistic = new TableRowGroup();
                table.RowGroups.Add(trgStatistic);

                for (var r = 0; r < rowCount; r++)
                {
                    var row = new TableRow();
                    trgStatistic.Rows.Add(row);
                    row.FontSize = 14;
                    if (r == 0)
                    {
                        row.Background = Brushes.LightGray;
                    }

                    for (var c = 0; c < columnCount; c++)
                    {
                        if (r == 0)
                        {
                            row.Cells.Add(new TableCell(new Paragraph(new Run(exportInformation[c].DisplayName))));
                        }
                        else
                        {
                            var vote = sortVotes[r - 1];

                            switch (exportInformation[c].Type)
                            {
                                case IndividualResultExp.FirstName:
                                    row.Cells.Add(new TableCell(new Paragraph(new Run(vote.FirstName))));
                                    break;

                                case IndividualResultExp.GroupName:
                                    // A voter in several groups gets all group names joined by
                                    // single spaces.
                                    row.Cells.Add(new TableCell(new Paragraph(new Run(String.Join(" ", vote.Groups)))));
                                    break;

                                case IndividualResultExp.MeetingUserNameDelegateNumber:
                                    // Votes cast under authority get "[A]" appended to the
                                    // delegate name.
                                    row.Cells.Add(new TableCell(new Paragraph(new Run(vote.IsAuthorityVote ? vote.DelegateName + "[A]" : vote.DelegateName))));
                                    break;

                                case IndividualResultExp.Result:
                                    row.Cells.Add(new TableCell(new Paragraph(new Run(vote.Result))));
                                    break;

                                case IndividualResultExp.SeatNumber:
                                    // The seat number is left empty when the vote has none.
                                    row.Cells.Add(new TableCell(new Paragraph(new Run(vote.SeatNumber.IfNotNull(value => value.ToString(), String.Empty)))));
                                    break;
                                case IndividualResultExp.AuthorityByDelegate:
                                    var authorityByDelegateName = "";
                                    if (vote.AuthorityByDelegateId.HasValue)
                                    {
                                        // The authority giver is looked up among all delegates and
                                        // shown as name, first name and "[A]"; a missing id or an
                                        // unknown delegate leaves the cell empty.
                                        var authorityByDelegate = _viewModel.Delegate.AllDelegates.SingleOrDefault(y => y.Id == vote.AuthorityByDelegateId);
                                        if (authorityByDelegate != null)
                                        {
                                            authorityByDelegateName = authorityByDelegate.Name + " " +
                                                                  authorityByDelegate.FirstName + "[A]";
                                        }
                                    }
                                    row.Cells.Add(new TableCell(new Paragraph(new Run(authorityByDelegateName))));
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
            
        }
        #endregion
    }
}
