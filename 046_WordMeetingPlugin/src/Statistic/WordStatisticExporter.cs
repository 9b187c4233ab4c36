/*
 * Builds a Word statistics report for one meeting with NPOI. Export copies the style definitions
 * from Template.docx into a new empty document. It then appends sections in a fixed order: meeting
 * information, a group table, a delegate table and one block per agenda item, each only when its
 * list of export settings is non-empty, and writes the result to the given file. Every helper
 * appends paragraphs and tables to the same shared XWPFDocument, so the order of calls is the
 * order of content in the report. Tables are sized before they are filled, so each helper counts
 * its rows and columns first and then writes cells by row and column index.
 */
using SolnoRia;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Model.Statistic;
using SolnoRia.ClientFramework.Service;
using NPOI.OpenXmlFormats.Dml;
using NPOI.OpenXmlFormats.Dml.WordProcessing;
using NPOI.OpenXmlFormats.Vml.Wordprocessing;
using NPOI.OpenXmlFormats.Vml;
using NPOI.XWPF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using WordMeetingPlugin.Extensions;
using ServerShared.Extensions;
using AgendaItemSession = SolnoRia.DataAccess.AgendaItemSession;

namespace WordMeetingPlugin.Statistic
{
    /// <summary>
    /// Stateless exporter: every member is static, and the only shared data are the constants and
    /// export lists below. Each call to Export works on its own document instances.
    /// </summary>
    public class WordStatisticExporter
    {
        #region Properties
        /// <summary>
        /// Total width handed to ApplyTableColumnWidth together with a column count for every table
        /// in the report, so all tables span the same width whatever their number of columns.
        /// </summary>
        private const int DOCUMENT_WIDTH = 9000;
        /// <summary>
        /// Tables built with this count have two columns, a label (setting display name or
        /// localized caption) and its value. It is used both for the meeting information table and
        /// for each agenda item's statistics table.
        /// </summary>
        private const int MEETING_INFO_COLUMNS = 2;
        private const int AGENDA_ITEM_COLUMNS = 2;
        /// <summary>
        /// Agenda settings that produce one label/value row in the statistics table of a non-voting
        /// agenda item. Settings missing from this list, such as the sequence number, title,
        /// quorum, session and individual result exports, are handled outside that table. The seven
        /// entries here all reappear in VOTE_EXPORTS.
        /// </summary>
        private static readonly List<AgendaStatisticExp> NON_VOTE_EXPORTS = new List<AgendaStatisticExp>()
        {
            AgendaStatisticExp.AgendaItemDurationExport,
            AgendaStatisticExp.AgendaTypeExport,
            AgendaStatisticExp.AgendaItemDescriptionExport,
            AgendaStatisticExp.AgendaItemStartStopTimeExport,
            AgendaStatisticExp.NumberOfActivationExport,
            AgendaStatisticExp.NumberOfRequestionExport,
            AgendaStatisticExp.AgendaAdvancedTimerExport,
        };

        /// <summary>
        /// Superset of NON_VOTE_EXPORTS used for voting agenda items; it adds the seven
        /// vote-specific settings. VotingAuthorityExport is special: instead of one row it expands
        /// into three authority rows in ExportAgendaItem.
        /// </summary>
        private static readonly List<AgendaStatisticExp> VOTE_EXPORTS = new List<AgendaStatisticExp>()
        {
            AgendaStatisticExp.AgendaItemDurationExport,
            AgendaStatisticExp.AgendaTypeExport,
            AgendaStatisticExp.AgendaItemDescriptionExport,
            AgendaStatisticExp.AgendaItemStartStopTimeExport,
            AgendaStatisticExp.NumberOfActivationExport,
            AgendaStatisticExp.NumberOfRequestionExport,
            AgendaStatisticExp.AgendaAdvancedTimerExport,
            AgendaStatisticExp.MultipleVotingSelectionExport,
            AgendaStatisticExp.OverallVotingResultExport,
            AgendaStatisticExp.ReLoginBeforeVoteExport,
            AgendaStatisticExp.UnanimousExport,
            AgendaStatisticExp.VotingAuthorityExport,
            AgendaStatisticExp.VotingOutComeExport,
            AgendaStatisticExp.VotingResultExport,
        };

        /// <summary>
        /// Two columns, delegate or group name and total speech time used, for both tables written
        /// by ExportAdvancedDelegateTimer.
        /// </summary>
        private const int ADVANCED_TIMER_COLUMNS = 2;
        #endregion Properties

        #region Methods
        /// <summary>
        /// Entry point. Produces the report file at fileName from the meeting, the view model (used
        /// for agenda items, speech timers, voting participants and delegates) and the export
        /// settings. Sections whose setting list is empty are skipped entirely, so no heading is
        /// written for them.
        /// </summary>
        public static void Export(string fileName, ClientViewModel viewModel, Meeting meeting, StatisticExportSettings exportSettings)
        {
            // The template is opened by a relative path, so it is resolved against the process's
            // current working directory; a missing file makes the FileStream constructor throw
            // before any output file is created.
            using (FileStream filestream = new FileStream("Template.docx", FileMode.Open, FileAccess.Read))
            {
                // The template is parsed only as a style source. Its body content is not copied,
                // because the report is built in the separate blank document created on the next
                // line.
                XWPFDocument t = new XWPFDocument(filestream);
                XWPFDocument template = new XWPFDocument();
                // Copies the template's style definitions into the blank document. The helpers
                // refer to styles by id (CTitle, CHeading1, CNormal and the agenda level styles),
                // so those ids need to be defined in the template for the headings to get their
                // intended formatting.
                template.GetStyles().SetStyles(t.GetCTStyle());

                // The four sections run in this fixed order, so the report always lists meeting
                // information, groups, delegates and agenda items in that sequence regardless of
                // the order of the settings.
                if (exportSettings.MeetingExports.Any())
                {
                    ExportMeetingSettings(template, meeting, exportSettings.MeetingExports);
                }

                if (exportSettings.GroupExports.Any())
                {
                    ExportMeetingGroups(template, meeting, exportSettings.GroupExports);
                }

                if (exportSettings.DelegateExports.Any())
                {
                    ExportMeetingDelegates(template, meeting, exportSettings.DelegateExports);
                }

                if (exportSettings.AgendaExports.Any())
                {
                    // Unlike the other sections, the agenda export receives the whole settings
                    // object, because one agenda item block consults several setting lists,
                    // including the individual voting result columns and sorting.
                    ExportAgendaItems(template, viewModel, meeting, exportSettings);
                }

                // FileMode.Create creates the output file or truncates an existing one, so an
                // earlier report with the same name is overwritten.
                using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
                {
                    template.Write(fileStream);
                    fileStream.Close();
                }

                // Both documents are closed after the output is written; the generated document
                // must not be closed before Write has finished with it.
                template.Close();
                t.Close();
                filestream.Close();
            }
        }

        #region MeetingSettings
        /// <summary>
        /// Writes the report title and a two-column table with one row per selected meeting
        /// setting. The title paragraph is always written: it shows the meeting title when that
        /// setting is selected and the localized "MeetingStatistic" text otherwise.
        /// </summary>
        private static void ExportMeetingSettings(XWPFDocument document, Meeting meeting, ICollection<MeetingStatisticExportInformation> meetingExports)
        {
            if (meetingExports.CanExport(MeetingStatisticExp.MeetingTitleExport))
            {
                document.CreateParagraph().ApplyStyle("CTitle").CreateRun().ApplyText(meeting.Title).ApplyFontColor("3366FF");
            }
            else
            {
                document.CreateParagraph().ApplyStyle("CTitle").CreateRun().ApplyText(LocalTextHelper.GetLocText("MeetingStatistic")).ApplyFontColor("3366FF");
            }

            // The title setting is excluded here because it has already been used as the heading
            // above. Only settings with IsExport set get a row, so row i of the table corresponds
            // to exports[i].
            List<MeetingStatisticExportInformation> exports = meetingExports.Where(x => x.Type != MeetingStatisticExp.MeetingTitleExport && x.IsExport).ToList();
            // One row per selected setting. A type that the switch below does not handle still
            // gets its display name in column 0 but an empty value cell.
            XWPFTable table = document.CreateNoBorderTable(exports.Count, MEETING_INFO_COLUMNS).ApplyTableColumnWidth(DOCUMENT_WIDTH, MEETING_INFO_COLUMNS);

            for (int i = 0; i < exports.Count; i++)
            {
                table.GetRow(i).GetCell(0).SetText(exports[i].DisplayName);

                switch (exports[i].Type)
                {
                    case MeetingStatisticExp.MeetingDescriptionExport:
                        table.GetRow(i).GetCell(1).SetText(meeting.Description);
                        break;
                    case MeetingStatisticExp.MeetingDateExport:
                        // Formats the start date with the "D" (long date) pattern of the current
                        // culture and drops the time of day. Start must have a value, since
                        // Nullable.Value throws InvalidOperationException when it is null.
                        table.GetRow(i).GetCell(1).SetText(meeting.Start.Value.Date.ToString("D"));
                        break;
                    case MeetingStatisticExp.MeetingDurationExport:
                        // Duration is End minus Start, printed in TimeSpan's default format; for
                        // example a start of 09:00:00 and an end of 11:05:30 on the same day gives
                        // "02:05:30". Both End and Start must have values.
                        table.GetRow(i).GetCell(1).SetText(meeting.End.Value.Subtract(meeting.Start.Value).ToString());
                        break;
                    case MeetingStatisticExp.MeetingStartTimeExport:
                        table.GetRow(i).GetCell(1).SetText(
                            meeting.Start.Value.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern));
                        break;
                    case MeetingStatisticExp.MeetingStopTimeExport:
                        table.GetRow(i).GetCell(1).SetText(
                            meeting.End.Value.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern));
                        break;
                }
            }
        }
        #endregion

        #region GroupSettings
        /// <summary>
        /// Writes the group section: a heading and a table with one header row plus one row per
        /// meeting group and one column per selected group setting. The method returns before
        /// writing anything when the meeting has no groups.
        /// </summary>
        private static void ExportMeetingGroups(XWPFDocument document, Meeting meeting, ICollection<GroupStatisticExportInformation> groupExports)
        {
            if (meeting.MeetingGroups == null || meeting.MeetingGroups.Count == 0)
            {
                return;
            }

            // The heading is written before the selected columns are checked, so a meeting with
            // groups but no selected group settings still gets the heading, followed by no table.
            document.CreateParagraph().ApplyStyle("CHeading1").CreateRun().ApplyText(LocalTextHelper.GetLocText("GroupInformation")).ApplyFontColor("3366FF");

            List<GroupStatisticExportInformation> exports = groupExports.Where(x => x.IsExport).ToList();

            if (exports.Count == 0)
            {
                return;
            }

            // Row 0 is the header, so group i is written to row i + 1. For example, 3 groups and 2
            // selected columns give a 4 x 2 table.
            XWPFTable table = document.CreateNoBorderTable(meeting.MeetingGroups.Count + 1, exports.Count);
            table.ApplyTableColumnWidth(DOCUMENT_WIDTH, exports.Count);

            for (int i = 0; i < exports.Count; i++)
            {
                // Each cell is cleared before a formatted paragraph is added, so the header text
                // is the cell's only content. The header row is shaded C0C0C0 and set in bold
                // Calibri 11.
                table.GetRow(0).GetCell(i).ClearParagraph();
                table.GetRow(0).GetCell(i).ApplyBackgroundColor("C0C0C0").AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                     .ApplyHorizontalAlignment()
                                     .CreateRun()
                                     .ApplyText(exports[i].DisplayName)
                                     .ApplyFontFamily("Calibri")
                                     .ApplyFontSize(11)
                                     .ApplyBold();
            }

            for (int i = 0; i < meeting.MeetingGroups.Count; i++)
            {
                MeetingGroup meetingGroup = meeting.MeetingGroups[i];

                for (int j = 0; j < exports.Count; j++)
                {
                    // The value cells follow the same pattern as the header: clear the cell, then
                    // add one centred Calibri 11 paragraph. Only the group name is bold.
                    XWPFTableCell cell = table.GetRow(i + 1).GetCell(j);
                    cell.ClearParagraph();

                    switch (exports[j].Type)
                    {
                        case GroupStatisticExp.GroupNameExport:
                            cell.AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                               .ApplyHorizontalAlignment()
                                               .CreateRun()
                                               .ApplyText(meetingGroup.Group.Name)
                                               .ApplyFontFamily("Calibri")
                                               .ApplyFontSize(11)
                                               .ApplyBold();
                            break;
                        case GroupStatisticExp.GroupSpeechTimeExport:
                            // Groups without speech time settings get an empty cell instead of a
                            // time, both here and in the time-used column.
                            if (meetingGroup.GroupSpeechTimeSettings != null)
                            {
                                cell.AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                   .ApplyHorizontalAlignment()
                                                   .CreateRun()
                                                   .ApplyText(meetingGroup.GroupSpeechTimeSettings.AvailableTime.ToDalvatorString())
                                                   .ApplyFontFamily("Calibri")
                                                   .ApplyFontSize(11);
                            }
                            else
                            {
                                cell.SetText(string.Empty);
                            }
                            break;

                        case GroupStatisticExp.GroupSpeechTimeUsedExport:
                            if (meetingGroup.GroupSpeechTimeSettings != null)
                            {
                                cell.AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                   .ApplyHorizontalAlignment()
                                                   .CreateRun()
                                                   .ApplyText(meetingGroup.GroupSpeechTimeSettings.SpeechTimeUsed.Round().ToDalvatorString())
                                                   .ApplyFontFamily("Calibri")
                                                   .ApplyFontSize(11);
                            }
                            else
                            {
                                cell.SetText(string.Empty);
                            }
                            break;

                        case GroupStatisticExp.NoOfMembersExport:
                            cell.AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                .ApplyHorizontalAlignment()
                                .CreateRun()
                                .ApplyText(meetingGroup.MeetingUsers.Count.ToString())
                                .ApplyFontFamily("Calibri")
                                .ApplyFontSize(11);
                            break;
                    }
                }
            }
        }
        #endregion GroupSettings

        #region DelegateInformation
        /// <summary>
        /// Writes the delegate section: each meeting user becomes a DynamicDelegateInfo that holds
        /// the values of the selected delegate columns, the list is optionally sorted, and then a
        /// table is written with a header row and one row per delegate. The method returns before
        /// writing anything when the meeting has no users.
        /// </summary>
        private static void ExportMeetingDelegates(XWPFDocument document, Meeting meeting, ICollection<ExportedDelegateStatistic> delegateExports)
        {
            if (meeting.MeetingUsers == null || meeting.MeetingUsers.Count == 0)
            {
                return;
            }

            // A column exists only for settings that have a selected information type other than
            // None. The column order of the table follows the order of this filtered list.
            List<ExportedDelegateStatistic> delegateInfoExports = delegateExports.Where(x => x.SelectedDelegateStatisticInformation != null &&
                                                                   x.SelectedDelegateStatisticInformation.Type != DelegateStatisticExp.None).ToList();

            // Each delegate wrapper receives the same array of column settings; the values are
            // later read back with GetValue using each setting's Index.
            List<DynamicDelegateInfo> meetingDelegates = meeting.MeetingUsers.Select(o => new DynamicDelegateInfo(o, delegateInfoExports.ToArray())).ToList();

            // At most one setting may be marked IsSortBy: SingleOrDefault throws
            // InvalidOperationException when more than one is, and returns null when none is,
            // which leaves the meeting users in their original order.
            ExportedDelegateStatistic sorting = delegateExports.SingleOrDefault(x => x.SortingOption.IsSortBy);

            if (sorting != null)
            {
                meetingDelegates = SortMeetingDelegates(meetingDelegates, sorting);
            }

            document.CreateParagraph().ApplyStyle("CHeading1").CreateRun().ApplyText(LocalTextHelper.GetLocText("DelegateInformation")).ApplyFontColor("3366FF");

            // One header row plus one row per delegate, with one column per filtered setting;
            // delegate k is written to row k + 1.
            XWPFTable table = document.CreateNoBorderTable(meetingDelegates.Count + 1, delegateInfoExports.Count);
            table.ApplyTableColumnWidth(DOCUMENT_WIDTH, delegateInfoExports.Count);

            for (int exportIndex = 0; exportIndex < delegateInfoExports.Count; exportIndex++)
            {
                table.GetRow(0).GetCell(exportIndex).ClearParagraph();
                table.GetRow(0).GetCell(exportIndex).ApplyBackgroundColor("C0C0C0").AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                     .ApplyHorizontalAlignment()
                                     .CreateRun()
                                     .ApplyText(delegateInfoExports[exportIndex].SelectedDelegateStatisticInformation.DisplayName)
                                     .ApplyFontFamily("Calibri")
                                     .ApplyFontSize(11)
                                     .ApplyBold();
            }

            for (int delegateIndex = 0; delegateIndex < meetingDelegates.Count; delegateIndex++)
            {
                DynamicDelegateInfo delegateInfo = meetingDelegates[delegateIndex];

                for (int exportIndex = 0; exportIndex < delegateInfoExports.Count; exportIndex++)
                {
                    XWPFTableCell cell = table.GetRow(delegateIndex + 1).GetCell(exportIndex);
                    cell.ClearParagraph();

                    XWPFRun run = cell.AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                      .ApplyHorizontalAlignment()
                                                      .CreateRun()
                                                      .ApplyText(delegateInfo.GetValue(delegateInfoExports[exportIndex].Index))
                                                      .ApplyFontFamily("Calibri")
                                                      .ApplyFontSize(11);

                    // Only the name and first name columns are set in bold; every other value cell
                    // keeps regular weight.
                    if (delegateInfoExports[exportIndex].SelectedDelegateStatisticInformation.Type == DelegateStatisticExp.DelegateNameExport ||
                        delegateInfoExports[exportIndex].SelectedDelegateStatisticInformation.Type == DelegateStatisticExp.DelegateFirstNameExport)
                    {
                        run.ApplyBold();
                    }
                }
            }
        }
        #endregion DelegateInformation

        /// <summary>
        /// Returns the delegates as a new list ordered by one of the five fields selected by
        /// sorting.Index, ascending or descending. A missing or inactive sort option, or an Index
        /// outside 1 to 5, returns an unsorted copy. For example, Index 2 with IsAscending false
        /// orders by SecondField from highest to lowest.
        /// </summary>
        private static List<DynamicDelegateInfo> SortMeetingDelegates(ICollection<DynamicDelegateInfo> meetingDelegates, ExportedDelegateStatistic sorting)
        {
            if (sorting == null || sorting.SortingOption == null || !sorting.SortingOption.IsSortBy)
            {
                return meetingDelegates.ToList();
            }

            if (sorting.SortingOption.IsAscending)
            {
                switch (sorting.Index)
                {
                    case 1:
                        return meetingDelegates.OrderBy(o => o.FirstField).ToList();
                    case 2:
                        return meetingDelegates.OrderBy(o => o.SecondField).ToList();
                    case 3:
                        return meetingDelegates.OrderBy(o => o.ThirdField).ToList();
                    case 4:
                        return meetingDelegates.OrderBy(o => o.ForthField).ToList();
                    case 5:
                        return meetingDelegates.OrderBy(o => o.FifthField).ToList();
                }
            }
            else
            {
                switch (sorting.Index)
                {
                    case 1:
                        return meetingDelegates.OrderByDescending(o => o.FirstField).ToList();
                    case 2:
                        return meetingDelegates.OrderByDescending(o => o.SecondField).ToList();
                    case 3:
                        return meetingDelegates.OrderByDescending(o => o.ThirdField).ToList();
                    case 4:
                        return meetingDelegates.OrderByDescending(o => o.ForthField).ToList();
                    case 5:
                        return meetingDelegates.OrderByDescending(o => o.FifthField).ToList();
                }
            }

            // Reached only when Index is not 1 to 5; the result is a copy in the incoming order.
            return meetingDelegates.ToList();
        }

        #region AgendaItems
        /// <summary>
        /// Collects every agenda item of the loaded meeting data into one list through
        /// GetAllAgendaItems, then writes one block per item in the order the list was filled.
        /// </summary>
        private static void ExportAgendaItems(XWPFDocument document, ClientViewModel viewModel, Meeting meeting, StatisticExportSettings exportSettings)
        {
            List<AgendaItem> allAgendaItems = new List<AgendaItem>();
            viewModel.MeetingData.GetAllAgendaItems(allAgendaItems);

            foreach (AgendaItem agendaItem in allAgendaItems)
            {
                ExportAgendaItem(document, viewModel, meeting, agendaItem, exportSettings);
            }
        }

        /// <summary>
        /// Writes one agenda item block in this order: heading, title paragraph, statistics table,
        /// quorum details, per-session tables, advanced speech timer tables, individual votes and a
        /// trailing empty paragraph. Each part appears only when its setting, and in some cases the
        /// item type, allows it.
        /// </summary>
        private static void ExportAgendaItem(XWPFDocument document, ClientViewModel viewModel, Meeting meeting, AgendaItem agendaItem, StatisticExportSettings exportSettings)
        {
            // The heading is controlled by whether a SequenceNumberExp setting exists at all; its
            // IsExport flag only decides whether the sequence string follows the localized
            // "AgendaItem" text. Two settings of this type make SingleOrDefault throw.
            AgendaStatisticExportInformation titleExporter = exportSettings.AgendaExports.SingleOrDefault(x => x.Type == AgendaStatisticExp.SequenceNumberExp);
            if (titleExporter != null)
            {
                document.CreateParagraph()
                    .ApplyStyle(TranslateAgendaLevelToStyle(agendaItem.SequenceString.Count(s => s.Equals('.'))))
                    .CreateRun()
                    .ApplyText(LocalTextHelper.GetLocText("AgendaItem") + " " + (titleExporter.IsExport ? agendaItem.SequenceString : ""))
                    .ApplyFontColor("3366FF");
            }

            if (exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaItemExport))
            {
                document.CreateParagraph().ApplyStyle("CNormal")
                    .CreateRun()
                    .ApplyText(agendaItem.Title)
                    .ApplyFontFamily("Calibri")
                    .ApplyFontSize(11);
            }

            int rowCount = 0;
            var meetingAgendaExports = new List<AgendaStatisticExportInformation>();
            // The as cast yields null for non-voting items. The rest of the method uses this null
            // to skip vote-only rows, the quorum section and individual votes.
            VotingAgendaItem voteAgendaItem = agendaItem as VotingAgendaItem;
            if (voteAgendaItem != null)
            {
                // This filters by type and IsExport, so only settings selected for export get a row.
                meetingAgendaExports = exportSettings.AgendaExports.Where(x => VOTE_EXPORTS.Contains(x.Type) && x.IsExport).ToList();

                // Adds three rows for registered, present and voted authority counts, but only
                // when the item has authority votes and the authority setting is selected. For
                // example, 5 selected vote settings including the authority setting plus authority
                // votes give rowCount 5 + 3 = 8.
                var authorityRowCount = (voteAgendaItem.HasAuthorityVotes() && exportSettings.AgendaExports.Any(x => x.Type == AgendaStatisticExp.VotingAuthorityExport && x.IsExport)) ? 3 : 0;

                rowCount = meetingAgendaExports.Count + authorityRowCount;
            }
            else
            {
                // This filters by type and IsExport, as the voting branch does.
                meetingAgendaExports = exportSettings.AgendaExports.Where(x => NON_VOTE_EXPORTS.Contains(x.Type) && x.IsExport).ToList();

                rowCount = meetingAgendaExports.Count;
            }

            // The table is created with its full row count before any cell is filled, because rows
            // are addressed by index through GetRow(rowIndex).
            XWPFTable table = document.CreateNoBorderTable(rowCount, MEETING_INFO_COLUMNS).ApplyTableColumnWidth(DOCUMENT_WIDTH, MEETING_INFO_COLUMNS);

            // rowIndex is the next table row to write, kept separately from the settings index
            // because the authority setting writes three rows instead of one.
            int rowIndex = 0;
            for (int index = 0; index < meetingAgendaExports.Count; index++)
            {
                // VotingAuthorityExport appears only in VOTE_EXPORTS, so this branch is reached
                // only for voting items and voteAgendaItem is not null here.
                if (meetingAgendaExports[index].Type == AgendaStatisticExp.VotingAuthorityExport)
                {
                    if (voteAgendaItem.HasAuthorityVotes())
                    {
                        table.GetRow(rowIndex).GetCell(0).SetText(LocalTextHelper.GetLocText("AuthorityRegistered"));
                        table.GetRow(rowIndex).GetCell(1).SetText(voteAgendaItem.VotingAgendaItemResult.AuthorityAssigned.Register.ToString());
                        rowIndex++;

                        table.GetRow(rowIndex).GetCell(0).SetText(LocalTextHelper.GetLocText("AuthorityPresent"));
                        table.GetRow(rowIndex).GetCell(1).SetText(voteAgendaItem.VotingAgendaItemResult.AuthorityAssigned.Present.ToString());
                        rowIndex++;

                        table.GetRow(rowIndex).GetCell(0).SetText(LocalTextHelper.GetLocText("AuthorityVoted"));
                        table.GetRow(rowIndex).GetCell(1).SetText(voteAgendaItem.VotingAgendaItemResult.AuthorityAssigned.voted.ToString());
                        rowIndex++;
                    }
                    // Skips the single label row and the rowIndex increment at the end of the
                    // loop, since the authority rows have already advanced rowIndex themselves.
                    // When there are no authority votes nothing is written for this setting.
                    continue;
                }

                table.GetRow(rowIndex).GetCell(0).SetText(meetingAgendaExports[index].DisplayName);

                switch (meetingAgendaExports[index].Type)
                {
                    case AgendaStatisticExp.AgendaItemDescriptionExport:
                        table.GetRow(rowIndex).GetCell(1).SetText(agendaItem.Description);
                        break;
                    case AgendaStatisticExp.AgendaTypeExport:
                        table.GetRow(rowIndex).GetCell(1).SetText(CreateAgendaItemType(agendaItem));
                        break;
                    case AgendaStatisticExp.AgendaItemDurationExport:
                        // A missing Duration object counts as zero. The TimeSpan is then rebuilt
                        // from whole days, hours, minutes and seconds to drop the fractional
                        // seconds before formatting with "c"; for example 1:02:03.456 becomes
                        // "01:02:03", and 1 day 2 hours becomes "1.02:00:00".
                        TimeSpan duration = agendaItem.Duration.IfNotNull(x => x.Duration, TimeSpan.Zero);
                        var trimmedDuration = new TimeSpan(duration.Days, duration.Hours, duration.Minutes, duration.Seconds);
                        table.GetRow(rowIndex).GetCell(1).SetText(trimmedDuration.ToString("c"));
                        break;
                    case AgendaStatisticExp.AgendaItemStartStopTimeExport:
                        // Builds "start - end" from the long time strings of the current culture,
                        // such as "09:00:00 - 09:45:10". A missing start or end leaves that side
                        // empty (" - 09:45:10"), and a missing Duration object gives an empty
                        // cell.
                        table.GetRow(rowIndex).GetCell(1).SetText(agendaItem.Duration.IfNotNull(x => x.StartTime.IfNotNull(s => s.Value.ToLongTimeString(),string.Empty) 
                                                                    + " - " + x.EndTime.IfNotNull(e => e.Value.ToLongTimeString(), string.Empty),
                                                                    string.Empty));
                        break;
                    case AgendaStatisticExp.NumberOfActivationExport:
                        table.GetRow(rowIndex).GetCell(1).SetText(agendaItem.NrMicActivation.ToString());
                        break;
                    case AgendaStatisticExp.NumberOfRequestionExport:
                        table.GetRow(rowIndex).GetCell(1).SetText(agendaItem.NrMicRequest.ToString());
                        break;
                    case AgendaStatisticExp.VotingOutComeExport:
                        // The vote-only cases check voteAgendaItem again, so a non-voting item
                        // never dereferences it even if such a type were added to the non-voting
                        // list.
                        if (voteAgendaItem != null)
                        {
                            // The outcome text is the result's Message, or empty when the item has
                            // no voting result yet.
                            table.GetRow(rowIndex).GetCell(1).SetText(voteAgendaItem.VotingAgendaItemResult.IfNotNull(x => x.Message, string.Empty));
                        }
                        break;
                    case AgendaStatisticExp.UnanimousExport:
                        if (voteAgendaItem != null)
                        {
                            table.GetRow(rowIndex).GetCell(1).SetText(voteAgendaItem.IsUnanimous.ToString());
                        }
                        break;
                    case AgendaStatisticExp.MultipleVotingSelectionExport:
                        if (voteAgendaItem != null)
                        {
                            table.GetRow(rowIndex).GetCell(1).SetText(voteAgendaItem.PrintMultipleVotingSelection.ToString());
                        }
                        break;
                    case AgendaStatisticExp.VotingResultExport:
                        if (voteAgendaItem != null && voteAgendaItem.VotingAgendaItemResult != null)
                        {
                            // Shows the description of the winning result option, or empty when no
                            // option is set; the whole cell stays empty when there is no result
                            // object.
                            table.GetRow(rowIndex).GetCell(1).SetText(voteAgendaItem.VotingAgendaItemResult.VotingResultOption.IfNotNull(x => x.Description, string.Empty));
                        }
                        break;
                    case AgendaStatisticExp.OverallVotingResultExport:
                        // Lists every option as "weight description" followed by two spaces; for
                        // example two options with weights 12 and 3 give "12 Yes  3 No  ". Nothing
                        // is written when the result or its details are null.
                        if (voteAgendaItem?.VotingAgendaItemResult?.VotingOptionVoteDetails != null)
                        {
                            StringBuilder contentBuilder = new StringBuilder();
                            foreach (VotingOptionVoteDetail detail in voteAgendaItem.VotingAgendaItemResult.VotingOptionVoteDetails)
                            {
                                contentBuilder.Append(string.Format("{0} {1}  ", detail.VotingWeight.Weight, detail.VotingOption.IfNotNull(x => x.Description, string.Empty)));
                            }

                            table.GetRow(rowIndex).GetCell(1).SetText(contentBuilder.ToString());
                        }
                        break;
                    case AgendaStatisticExp.ReLoginBeforeVoteExport:
                        if (voteAgendaItem != null)
                        {
                            table.GetRow(rowIndex).GetCell(1).SetText(voteAgendaItem.IsReLoginBeforeVote.ToString());
                        }
                        break;
                    case AgendaStatisticExp.AgendaAdvancedTimerExport:
                        // An ended meeting shows the template name stored on the agenda item.
                        // Otherwise the text reflects the current configuration: the "use parent
                        // timer" text, the name of the template found by id, or a "none selected"
                        // text.
                        if (meeting.IsEnded)
                        {
                            table.GetRow(rowIndex).GetCell(1).SetText(agendaItem.AdvancedSpeechTimerTemplateName);
                        }
                        else if (agendaItem.IsUseParentSpeechTimer)
                        {
                            table.GetRow(rowIndex).GetCell(1).SetText(LocalTextHelper.GetLocText("AgendaControl_UseParentAdvancedSpeechTimer"));
                        }
                        else
                        {
                            // The template list is fetched synchronously. An item without a
                            // template id is looked up with id 0, and SingleOrDefault throws if
                            // two templates share the id.
                            AdvancedSpeechTimerTemplate templates = viewModel.AdvancedSpeechTimer.GetTemplatesSync()
                                .SingleOrDefault(t => t.Id == agendaItem.AdvancedSpeechTimerTemplateId.GetValueOrDefault());

                            if (templates == null)
                            {
                                table.GetRow(rowIndex).GetCell(1).SetText(LocalTextHelper.GetLocText("AgendaControl_NoAdvanceTimerSelected"));
                            }
                            else
                            {
                                table.GetRow(rowIndex).GetCell(1).SetText(templates.Name);
                            }
                        }

                        break;
                }
                // Every non-authority setting takes exactly one row, even when its value cell was
                // left empty.
                rowIndex++;
            }

            // The quorum section needs the Quorum setting, a voting item, quorum enabled and an
            // existing quorum result; without any of them no quorum heading or table is written.
            if (exportSettings.CanAgendaExported(AgendaStatisticExp.QuorumExport) && voteAgendaItem != null)
            {
                if (voteAgendaItem.IsQuorumEnable == true && voteAgendaItem.QuorumResult != null)
                {
                    decimal? quorumValue = voteAgendaItem.QuorumValue;
                    document.CreateParagraph().ApplyStyle("CNormal")
                            .CreateRun()
                            .ApplyText(LocalTextHelper.GetLocText("Quorum"))
                            .ApplyFontFamily("Calibri")
                            .ApplyFontSize(11)
                            .ApplyBold();

                    // A fixed 4 x 2 label/value table: quorum definition, presence rule, presence
                    // count and result.
                    XWPFTable quorumTable = document.CreateNoBorderTable(4, 2).ApplyTableColumnWidth(DOCUMENT_WIDTH, 2);
                    quorumTable.GetRow(0).GetCell(0).SetText(LocalTextHelper.GetLocText("Define"));
                    // Absolute quorums print as "Absolute(5 #)" and relative ones as "Relative (50
                    // %)", using the localized word and the raw QuorumValue; a null
                    // IsQuorumAbsolute is treated as relative.
                    quorumTable.GetRow(0).GetCell(1).SetText(voteAgendaItem.IsQuorumAbsolute.GetValueOrDefault() ? string.Format("{0}({1} #)", LocalTextHelper.GetLocText("Absolute"), quorumValue) : string.Format("{0} ({1} %)", LocalTextHelper.GetLocText("Relative"), quorumValue));

                    quorumTable.GetRow(1).GetCell(0).SetText(LocalTextHelper.GetLocText("PresenceDeterminedBy"));
                    // The localization key is built from the QuorumDeterminedBy value, so each
                    // possible value needs a matching "PresenceDeterminedByOption_" text entry.
                    quorumTable.GetRow(1).GetCell(1).SetText(LocalTextHelper.GetLocText(string.Format("PresenceDeterminedByOption_{0}", voteAgendaItem.QuorumDeterminedBy)));

                    quorumTable.GetRow(2).GetCell(0).SetText(LocalTextHelper.GetLocText("PresenceCount"));
                    quorumTable.GetRow(2).GetCell(1).SetText(voteAgendaItem.QuorumResult.Presence.ToString());

                    quorumTable.GetRow(3).GetCell(0).SetText(LocalTextHelper.GetLocText("Result"));
                    // The result is one of the two localized texts, IsReached or IsNotReached.
                    quorumTable.GetRow(3).GetCell(1).SetText(voteAgendaItem.QuorumResult.IsReached ? LocalTextHelper.GetLocText("IsReached") : LocalTextHelper.GetLocText("IsNotReached"));

                    // Runs only inside the quorum branch, so the present/absent participant tables
                    // follow the quorum table directly.
                    ExportQuorumDraw(document, viewModel, voteAgendaItem, exportSettings);
                }
            }

            if (exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaItemRequestTurnAndSpeakingDurationExport)
                || exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaItemPresenceAndAbsenceExport))
            {
                // A single call handles both session exports; the two flags decide which columns
                // each session table gets.
                ExportSessions(document, meeting, agendaItem, exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaItemRequestTurnAndSpeakingDurationExport),
                                exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaItemPresenceAndAbsenceExport));
            }

            if (exportSettings.CanAgendaExported(AgendaStatisticExp.AgendaAdvancedTimerExport))
            {
                // The same setting that adds the advanced timer row to the statistics table also
                // adds the per-delegate and per-group timer tables.
                ExportAdvancedDelegateTimer(document, viewModel, meeting, agendaItem);
            }

            if (exportSettings.CanAgendaExported(AgendaStatisticExp.IndividualResultExport) && voteAgendaItem != null)
            {
                // Individual results need both the setting and a voting item;
                // ExportIndividualVotes can still write nothing if its own checks fail.
                ExportIndividualVotes(document, viewModel, meeting, voteAgendaItem, exportSettings);
            }

            // An empty paragraph ends every agenda item block and separates it from the next one.
            document.CreateParagraph();
        }

        /// <summary>
        /// For each session of the agenda item, writes a bold "Session N: start - end" line (N
        /// counts from 1) and a table listing every meeting user with the activity that falls
        /// inside the session. Column layout: delegate, then request turns and speaking durations
        /// when includeTurnAndDuration is set, then presence/absence when includePresenceAndAbsense
        /// is set.
        /// </summary>
        private static void ExportSessions(XWPFDocument document, Meeting meeting, AgendaItem agendaItem, bool includeTurnAndDuration,
                                            bool includePresenceAndAbsense)
        {
            // Starts at one for the delegate name column; with both flags set the result is 1 + 2
            // + 1 = 4 columns.
            int exportColumns = 1;
            if (includeTurnAndDuration)
            {
                exportColumns = exportColumns + 2;
            }
            if (includePresenceAndAbsense)
            {
                exportColumns = exportColumns + 1;
            }
            for (int i = 0; i < agendaItem.Sessions.Count; i++)
            {
                AgendaItemSession session = agendaItem.Sessions[i];

                document.CreateParagraph()
                        .ApplyStyle("CNormal")
                        .CreateRun()
                        .ApplyText(string.Format("Session {0}: {1} - {2}", i + 1, session.StartTimeDisplay, session.EndTimeDisplay)).ApplyBold();

                // A session with no end time is treated as still running, so activity up to the
                // moment of export is included.
                DateTime end = session.EndTime.HasValue ? session.EndTime.Value : DateTime.Now;
                // Every meeting user gets a row block, even without any activity in the session;
                // matching below is by meeting user id.
                List<AgendaSessionDelegateDetail> delegates = meeting.MeetingUsers.Select(x => new AgendaSessionDelegateDetail { Id = x.Id, Name = x.FullName }).ToList();

                foreach (AgendaSessionDelegateDetail delegateDetail in delegates)
                {
                    if (includeTurnAndDuration)
                    {
                        // Request time stamps inside the session window, sorted in time order and
                        // formatted with ToDalvatorLongTimeString.
                        delegateDetail.RequestTurns = meeting.Requests.Where(x => x.MeetingUserId == delegateDetail.Id && x.TimeStamp.IsBetween(session.StartTime, end))
                                                            .OrderBy(x => x.TimeStamp)
                                                            .Select(x => x.TimeStamp.ToDalvatorLongTimeString())
                                                            .ToArray();

                        // Speech entries are selected by their start time only, so a speech that
                        // began inside the session is listed with its full displayed duration.
                        delegateDetail.SpeakingDurations = meeting.SpeakBehaviors.Where(x => x.MeetingUserId == delegateDetail.Id &&
                                                                            x.StartTime.IsBetween(session.StartTime, end))
                                                                    .OrderBy(x => x.StartTime)
                                                                    .Select(x => x.DurationDisplay)
                                                                    .ToArray();
                    }

                    if (includePresenceAndAbsense)
                    {
                        // Merges logins and logouts into one time-ordered list of entries such as
                        // "10:01:00 - LoggedIn"; the localized LoggedIn or LoggedOut text is
                        // chosen by the anonymous IsLoggedIn flag.
                        delegateDetail.PresenceAndAbsence = meeting.DelegateLoginBehaviors.Where(x => x.MeetingUserId == delegateDetail.Id && x.TimeStamp.IsBetween(session.StartTime, end))
                                                                .Select(x => new { TimeStamp = x.TimeStamp, IsLoggedIn = true })
                                                                .Concat(meeting.DelegateLogoutBehaviors.Where(x => x.MeetingUserId == delegateDetail.Id && x.TimeStamp.IsBetween(session.StartTime, end))
                                                                            .Select(x => new { TimeStamp = x.TimeStamp, IsLoggedIn = false }))
                                                                .OrderBy(x => x.TimeStamp)
                                                                .Select(x => x.TimeStamp.ToDalvatorLongTimeString() + " - " +
                                                                             (x.IsLoggedIn ? LocalTextHelper.GetLocText("LoggedIn") : LocalTextHelper.GetLocText("LoggedOut")))
                                                                .ToArray();
                    }
                }

                // Each delegate takes MaxRow rows, plus one header row. For example, delegates
                // needing 3, 1 and 2 rows give a table of 7 rows.
                XWPFTable table = document.CreateNoBorderTable(delegates.Sum(x => x.MaxRow()) + 1, exportColumns)
                                 .ApplyTableColumnWidth(DOCUMENT_WIDTH, exportColumns);
                // index is the next header column; the header texts are written in the same column
                // order that ExportSessionDetail uses for the values.
                int index = 0;

                table.GetRow(0).GetCell(index).ClearParagraph();
                table.GetRow(0).GetCell(index).ApplyBackgroundColor("C0C0C0")
                                        .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                     .ApplyHorizontalAlignment()
                                     .CreateRun()
                                     .ApplyText(LocalTextHelper.GetLocText("Delegate"))
                                     .ApplyFontFamily("Calibri")
                                     .ApplyFontSize(11)
                                     .ApplyBold();
                index++;

                if (includeTurnAndDuration)
                {
                    table.GetRow(0).GetCell(index).ClearParagraph();
                    table.GetRow(0).GetCell(index).ApplyBackgroundColor("C0C0C0")
                                        .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                         .ApplyHorizontalAlignment()
                                         .CreateRun()
                                         .ApplyText(LocalTextHelper.GetLocText("RequestTurn"))
                                         .ApplyFontFamily("Calibri")
                                         .ApplyFontSize(11)
                                         .ApplyBold();
                    index++;

                    table.GetRow(0).GetCell(index).ClearParagraph();
                    table.GetRow(0).GetCell(index).ApplyBackgroundColor("C0C0C0")
                                        .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                         .ApplyHorizontalAlignment()
                                         .CreateRun()
                                         .ApplyText(LocalTextHelper.GetLocText("SpeakingDuration"))
                                         .ApplyFontFamily("Calibri")
                                         .ApplyFontSize(11)
                                         .ApplyBold();
                    index++;
                }

                if (includePresenceAndAbsense)
                {
                    table.GetRow(0).GetCell(index).ClearParagraph();
                    table.GetRow(0).GetCell(index).ApplyBackgroundColor("C0C0C0")
                                         .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                         .ApplyHorizontalAlignment()
                                         .CreateRun()
                                         .ApplyText(LocalTextHelper.GetLocText("Presence") + " / " + LocalTextHelper.GetLocText("Absence"))
                                         .ApplyFontFamily("Calibri")
                                         .ApplyFontSize(11)
                                         .ApplyBold();
                }

                // The details are written only after the header, into rows starting at 1.
                ExportSessionDetail(table, delegates, includeTurnAndDuration, includePresenceAndAbsense);
            }
        }

        /// <summary>
        /// Fills the body of one session table. Each delegate owns a block of MaxRow rows starting
        /// at rowIndex; the name goes in the block's first row and each activity list runs down its
        /// own column from there. Shorter lists leave the rest of their column blank; for example 2
        /// turns, 1 duration and 3 presence entries fill rows r to r+2, and the next delegate
        /// starts at r+3.
        /// </summary>
        private static void ExportSessionDetail(XWPFTable table, List<AgendaSessionDelegateDetail> delegates, bool includeTurnAndDuration,
                                        bool includePresenceAndAbsense)
        {
            int rowIndex = 1;

            foreach (AgendaSessionDelegateDetail delegateDetail in delegates)
            {
                int maxRow = delegateDetail.MaxRow();
                int colIndex = 0;

                table.GetRow(rowIndex).GetCell(colIndex).ClearParagraph();
                table.GetRow(rowIndex).GetCell(colIndex).AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                       .ApplyHorizontalAlignment()
                                                       .CreateRun()
                                                       .ApplyText(delegateDetail.Name)
                                                       .ApplyFontFamily("Calibri")
                                                       .ApplyFontSize(11);
                colIndex++;

                // When this flag is off, the turn and duration arrays keep their empty defaults
                // and the column index is not advanced, so presence lands in column 1.
                if (includeTurnAndDuration)
                {
                    for (int requestIndex = 0; requestIndex < delegateDetail.RequestTurns.Length; requestIndex++)
                    {
                        table.GetRow(rowIndex + requestIndex).GetCell(colIndex).ClearParagraph();
                        table.GetRow(rowIndex + requestIndex).GetCell(colIndex).AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                               .ApplyHorizontalAlignment()
                                                               .CreateRun()
                                                               .ApplyText(delegateDetail.RequestTurns[requestIndex])
                                                               .ApplyFontFamily("Calibri")
                                                               .ApplyFontSize(11);
                    }

                    colIndex++;

                    for (int dutaionIndex = 0; dutaionIndex < delegateDetail.SpeakingDurations.Length; dutaionIndex++)
                    {
                        table.GetRow(rowIndex + dutaionIndex).GetCell(colIndex).ClearParagraph();
                        table.GetRow(rowIndex + dutaionIndex).GetCell(colIndex).AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                               .ApplyHorizontalAlignment()
                                                               .CreateRun()
                                                               .ApplyText(delegateDetail.SpeakingDurations[dutaionIndex])
                                                               .ApplyFontFamily("Calibri")
                                                               .ApplyFontSize(11);
                    }
                    colIndex++;
                }

                if (includePresenceAndAbsense)
                {
                    for (int presenceIndex = 0; presenceIndex < delegateDetail.PresenceAndAbsence.Length; presenceIndex++)
                    {
                        table.GetRow(rowIndex + presenceIndex).GetCell(colIndex).ClearParagraph();
                        table.GetRow(rowIndex + presenceIndex).GetCell(colIndex).AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                               .ApplyHorizontalAlignment()
                                                               .CreateRun()
                                                               .ApplyText(delegateDetail.PresenceAndAbsence[presenceIndex])
                                                               .ApplyFontFamily("Calibri")
                                                               .ApplyFontSize(11);
                    }
                }

                // Advances by the block height; MaxRow is never below 1, so a delegate with no
                // activity still takes one row showing only the name.
                rowIndex = rowIndex + maxRow;
            }
        }

        /// <summary>
        /// Writes a "Presence - N" heading with a four-column table of present participants, then
        /// an "Absence - N" heading with a two-column table of absent ones, each followed by a
        /// newline paragraph. Participants are loaded for the opened meeting in the view model, and
        /// nothing is written when there are none.
        /// </summary>
        private static void ExportQuorumDraw(XWPFDocument document, ClientViewModel viewModel, VotingAgendaItem voteAgendaItem, StatisticExportSettings exportSetting)
        {
            List<VoteParticipant> voteParticipantList = viewModel.Voting
                .GetVoteParticipants(viewModel.MeetingData.OpenedMeeting.Id, voteAgendaItem.Id).ToList();

            if (voteParticipantList == null || voteParticipantList.Count == 0)
            {
                return;
            }

            // IsPresent splits the participants into two disjoint lists, so the two counts add up
            // to the total number of participants.
            var presentVotes = voteParticipantList.Where(v => v.IsPresent).ToList();

            document.CreateParagraph().ApplyStyle("CNormal")
                            .CreateRun()
                            .ApplyText(LocalTextHelper.GetLocText("Presence") + " - " + presentVotes.Count.ToString())
                            .ApplyFontFamily("Calibri")
                            .ApplyFontSize(11)
                            .ApplyBold();
            // The last argument must match the list being written, since it selects both the
            // column count and the header texts.
            CreateVoteQuorumTable(document, presentVotes, viewModel, true);
            document.CreateParagraph().ApplyStyle("CNormal")
                .CreateRun()
                .ApplyText("\n")
                .ApplyFontFamily("Calibri")
                .ApplyFontSize(11);

            var absentVotes = voteParticipantList.Where(v => !v.IsPresent).ToList();

            document.CreateParagraph().ApplyStyle("CNormal")
                            .CreateRun()
                            .ApplyText(LocalTextHelper.GetLocText("Absence") + " - " + absentVotes.Count.ToString())
                            .ApplyFontFamily("Calibri")
                            .ApplyFontSize(11)
                            .ApplyBold();
            CreateVoteQuorumTable(document, absentVotes, viewModel, false);

            document.CreateParagraph().ApplyStyle("CNormal")
                .CreateRun()
                .ApplyText("\n")
                .ApplyFontFamily("Calibri")
                .ApplyFontSize(11);
        }

        /// <summary>
        /// Creates a table with a header row and one row per participant. Present rows show seat
        /// number, an "X" when the participant counts toward the quorum, name and groups; absent
        /// rows show only name and groups.
        /// </summary>
        private static void CreateVoteQuorumTable(XWPFDocument document, List<VoteParticipant> votes, ClientViewModel viewModel, bool isPresent)
        {
            int columnsCount = 0;

            if (isPresent)
            {
                columnsCount = 4;
            }
            else
            {
                columnsCount = 2;
            }

            // Participant i is written to row i + 1, below the header filled by SetTableHeader
            // with the same isPresent flag.
            var table = document.CreateNoBorderTable(votes.Count + 1, columnsCount)
                .ApplyTableColumnWidth(DOCUMENT_WIDTH, columnsCount);
            SetTableHeader(table, isPresent);

            for (var rowIndex = 0; rowIndex < votes.Count; rowIndex++)
            {
                VoteParticipant vote = votes[rowIndex];

                // The name is the user's FullName, falling back to FirstName when FullName is
                // null; a participant whose meeting user is not found gets a null name and null
                // groups.
                var name = viewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(x => x.Id == vote.MeetingUserId)
                ?.User?.FullName ?? viewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(x => x.Id == vote.MeetingUserId)?.User?.FirstName;
                // The groups text comes from MeetingGroupsToString on the meeting user found by id
                // in the opened meeting.
                var groups = viewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(x => x.Id == vote.MeetingUserId)?.MeetingGroupsToString();

                if (isPresent)
                {
                    table.GetRow(rowIndex + 1).GetCell(0).ClearParagraph();
                    table.GetRow(rowIndex + 1).GetCell(0).AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                                                            .ApplyHorizontalAlignment()
                                                                                            .CreateRun()
                                                                                            .ApplyText(vote?.SeatNumber.ToString());
                    table.GetRow(rowIndex + 1).GetCell(1).ClearParagraph();
                    table.GetRow(rowIndex + 1).GetCell(1).AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                                                            .ApplyHorizontalAlignment()
                                                                                            .CreateRun()
                                                                                            .ApplyText(vote.IsQuorumPresent ? "X" : string.Empty);
                    table.GetRow(rowIndex + 1).GetCell(2).ClearParagraph();
                    table.GetRow(rowIndex + 1).GetCell(2).AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                                                            .ApplyHorizontalAlignment()
                                                                                            .CreateRun()
                                                                                            .ApplyText(name);
                    table.GetRow(rowIndex + 1).GetCell(3).ClearParagraph();
                    table.GetRow(rowIndex + 1).GetCell(3).AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                                                            .ApplyHorizontalAlignment()
                                                                                            .CreateRun()
                                                                                            .ApplyText(groups);
                }
                else
                {
                    table.GetRow(rowIndex + 1).GetCell(0).ClearParagraph();
                    table.GetRow(rowIndex + 1).GetCell(0).AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                                                            .ApplyHorizontalAlignment()
                                                                                            .CreateRun()
                                                                                            .ApplyText(name);
                    table.GetRow(rowIndex + 1).GetCell(1).ClearParagraph();
                    table.GetRow(rowIndex + 1).GetCell(1).AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                                                                            .ApplyHorizontalAlignment()
                                                                                            .CreateRun()
                                                                                            .ApplyText(groups);
                }
            }
        }

        /// <summary>
        /// Writes the shaded bold header row for CreateVoteQuorumTable. The present layout is seat,
        /// quorum, name and group; the absent layout is name and group, so the column indexes must
        /// match those written per row.
        /// </summary>
        private static void SetTableHeader(XWPFTable table, bool isPresent)
        {
            if (isPresent)
            {
                table.GetRow(0).GetCell(0).ClearParagraph();
                table.GetRow(0).GetCell(0).ApplyBackgroundColor("C0C0C0").AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                        .ApplyHorizontalAlignment()
                                        .CreateRun()
                                        .ApplyText(LocalTextHelper.GetLocText("SeatID"))
                                        .ApplyFontFamily("Calibri")
                                        .ApplyFontSize(11)
                                        .ApplyBold();
                table.GetRow(0).GetCell(1).ClearParagraph();
                table.GetRow(0).GetCell(1).ApplyBackgroundColor("C0C0C0").AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                        .ApplyHorizontalAlignment()
                                        .CreateRun()
                                        .ApplyText(LocalTextHelper.GetLocText("Quorum"))
                                        .ApplyFontFamily("Calibri")
                                        .ApplyFontSize(11)
                                        .ApplyBold();
                table.GetRow(0).GetCell(2).ClearParagraph();
                table.GetRow(0).GetCell(2).ApplyBackgroundColor("C0C0C0").AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                        .ApplyHorizontalAlignment()
                                        .CreateRun()
                                        .ApplyText(LocalTextHelper.GetLocText("NameShort"))
                                        .ApplyFontFamily("Calibri")
                                        .ApplyFontSize(11)
                                        .ApplyBold();
                table.GetRow(0).GetCell(3).ClearParagraph();
                table.GetRow(0).GetCell(3).ApplyBackgroundColor("C0C0C0").AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                        .ApplyHorizontalAlignment()
                                        .CreateRun()
                                        .ApplyText(LocalTextHelper.GetLocText("Group"))
                                        .ApplyFontFamily("Calibri")
                                        .ApplyFontSize(11)
                                        .ApplyBold();
            }
            else
            {
                table.GetRow(0).GetCell(0).ClearParagraph();
                table.GetRow(0).GetCell(0).ApplyBackgroundColor("C0C0C0").AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                        .ApplyHorizontalAlignment()
                                        .CreateRun()
                                        .ApplyText(LocalTextHelper.GetLocText("NameShort"))
                                        .ApplyFontFamily("Calibri")
                                        .ApplyFontSize(11)
                                        .ApplyBold();
                table.GetRow(0).GetCell(1).ClearParagraph();
                table.GetRow(0).GetCell(1).ApplyBackgroundColor("C0C0C0").AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                        .ApplyHorizontalAlignment()
                                        .CreateRun()
                                        .ApplyText(LocalTextHelper.GetLocText("Group"))
                                        .ApplyFontFamily("Calibri")
                                        .ApplyFontSize(11)
                                        .ApplyBold();
            }
        }

        /// <summary>
        /// Writes the individual vote table of a voting item: a heading one level below the item's
        /// heading and one row per combined vote, with one column per selected individual result
        /// setting. It returns without writing anything when the item's option equals 1, when no
        /// votes can be combined, or when no column is selected.
        /// </summary>
        private static void ExportIndividualVotes(XWPFDocument document, ClientViewModel viewModel,Meeting meeting, VotingAgendaItem voteAgendaItem, StatisticExportSettings exportSetting)
        {
            var individualResultOption = voteAgendaItem.SeeIndividualVoteResultOption;
            // A null option counts as 0 here, so only an explicit value of 1 stops the export.
            if (individualResultOption.GetValueOrDefault() == 1)
            {
                return;
            }

            // Combine VotingDetail with VoteParticipant to export vote info
            List<VoteParticipant> voteParticipantList = viewModel.Voting
                .GetVoteParticipants(viewModel.MeetingData.OpenedMeeting.Id, voteAgendaItem.Id).ToList();

            // TranslateToVotes combines meeting users, the item's voting details and the
            // participants into one record per exported vote; a null or empty result ends the
            // method.
            ICollection<ExportedVote> exportedVotes = exportSetting.TranslateToVotes(meeting.MeetingUsers, voteAgendaItem.VotingDetails, voteParticipantList);

            if (exportedVotes == null || exportedVotes.Count == 0)
            {
                return;
            }

            // Sort combined votes
            List<ExportedVote> sortedVotes = exportSetting.SortIndividualVotingResults(exportedVotes).ToList();

            List<ExportIndividualResultInformation> indivtualResultList = exportSetting.IndividualVotingResultExports.Where(x => x.IsExport).ToList();

            // When no columns for export, there is no need to export
            if (indivtualResultList.Count == 0)
            {
                return;
            }

            // One dot level deeper than the agenda item's own heading, so the table heading nests
            // under it; for example item "3.1" (level 1) gets the level 2 style.
            document.CreateParagraph().ApplyStyle(TranslateAgendaLevelToStyle(voteAgendaItem.SequenceString.Count(s => s.Equals('.')) + 1))
                .CreateRun()
                .ApplyText(LocalTextHelper.GetLocText("IndividualResult"))
                .ApplyFontFamily("Calibri")
                .ApplyFontSize(11);

            // Vote k of the sorted list is written to row k + 1, under the header row.
            XWPFTable table = document.CreateNoBorderTable(sortedVotes.Count + 1, indivtualResultList.Count)
                .ApplyTableColumnWidth(DOCUMENT_WIDTH, indivtualResultList.Count);

            for (var colIndex = 0; colIndex < indivtualResultList.Count; colIndex++)
            {
                table.GetRow(0).GetCell(colIndex).ClearParagraph();
                table.GetRow(0).GetCell(colIndex)
                                         .ApplyBackgroundColor("C0C0C0")
                                         .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                         .ApplyHorizontalAlignment()
                .CreateRun()
                .ApplyText(indivtualResultList[colIndex].DisplayName)
                .ApplyFontFamily("Calibri")
                .ApplyFontSize(11)
                .ApplyBold();
            }
            for (var rowIndex = 1; rowIndex < sortedVotes.Count + 1; rowIndex++)
            {
                ExportedVote vote = sortedVotes[rowIndex - 1];
                for (var colIndex = 0; colIndex < indivtualResultList.Count; colIndex++)
                {
                    switch (indivtualResultList[colIndex].Type)
                    {
                        case IndividualResultExp.SeatNumberExport:
                            table.GetRow(rowIndex).GetCell(colIndex).ClearParagraph();
                            table.GetRow(rowIndex).GetCell(colIndex)
                                .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                       .ApplyHorizontalAlignment()               
                                .CreateRun().ApplyText(vote.SeatNumber.IfNotNull(x => x.Value.ToString(), string.Empty));
                            break;

                        case IndividualResultExp.IndividualResultFirstName:
                            table.GetRow(rowIndex).GetCell(colIndex).ClearParagraph();
                            table.GetRow(rowIndex).GetCell(colIndex)
                                .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                       .ApplyHorizontalAlignment()               
                                .CreateRun().ApplyText(vote.FirstName);
                            break;

                        case IndividualResultExp.IndividualResultGroup:
                            table.GetRow(rowIndex).GetCell(colIndex).ClearParagraph();
                            table.GetRow(rowIndex).GetCell(colIndex)
                                .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                       .ApplyHorizontalAlignment()               
                                .CreateRun().ApplyText(string.Join(" ", vote.Groups));
                            break;

                        case IndividualResultExp.IndividualResultName:
                            table.GetRow(rowIndex).GetCell(colIndex).ClearParagraph();
                            table.GetRow(rowIndex).GetCell(colIndex)
                                .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                       .ApplyHorizontalAlignment()               
                                .CreateRun().ApplyText(vote.IsAuthorityVote ? vote.DelegateName + "[A]" : vote.DelegateName).ApplyBold();
                            break;

                        case IndividualResultExp.IndividualResultVoteResult:
                            table.GetRow(rowIndex).GetCell(colIndex).ClearParagraph();
                            table.GetRow(rowIndex).GetCell(colIndex)
                                .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                       .ApplyHorizontalAlignment()               
                                .CreateRun().ApplyText(vote.Result);
                            break;

                        case IndividualResultExp.AuthorityBy:
                            // The holder's name is looked up among all delegates of the view model
                            // and written as "Name FirstName[A]". When the vote has no such id, or
                            // no delegate matches, the cell is not touched.
                            if (vote.AuthorityByDelegateId.HasValue)
                            {
                                var user = viewModel.Delegate.AllDelegates.SingleOrDefault(x => x.Id == vote.AuthorityByDelegateId);
                                if (user != null)
                                {
                                    table.GetRow(rowIndex).GetCell(colIndex).ClearParagraph();
                                    table.GetRow(rowIndex).GetCell(colIndex)
                                                    .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                    .ApplyHorizontalAlignment()               
                                        .CreateRun().ApplyText(user.Name + " " + user.FirstName + "[A]");
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the per-delegate and per-group speech time tables of an agenda item, fetched
        /// synchronously from the advanced speech timer service. Each table has a shaded header and
        /// one row per timer and is written only when its timer list is non-empty, followed by an
        /// empty paragraph.
        /// </summary>
        private static void ExportAdvancedDelegateTimer(XWPFDocument document, ClientViewModel viewModel, Meeting meeting, AgendaItem agendaItem)
        {
            AgendaItem agendaItemTimers = viewModel.AdvancedSpeechTimer.GetAgendaSpeechTimersSync(agendaItem.Id);

            if (agendaItemTimers.DelegateSpeechTimers.Any())
            {
                XWPFTable delegateSpeechTimer = document.CreateNoBorderTable(agendaItemTimers.DelegateSpeechTimers.Count + 1, ADVANCED_TIMER_COLUMNS)
                             .ApplyTableColumnWidth(DOCUMENT_WIDTH, ADVANCED_TIMER_COLUMNS);

                delegateSpeechTimer.GetRow(0).GetCell(0).ClearParagraph();
                delegateSpeechTimer.GetRow(0).GetCell(0).ApplyBackgroundColor("C0C0C0")
                                        .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                     .ApplyHorizontalAlignment()
                                     .CreateRun()
                                     .ApplyText(LocalTextHelper.GetLocText("Delegate"))
                                     .ApplyFontFamily("Calibri")
                                     .ApplyFontSize(11)
                                     .ApplyBold();

                delegateSpeechTimer.GetRow(0).GetCell(1).ClearParagraph();
                delegateSpeechTimer.GetRow(0).GetCell(1).ApplyBackgroundColor("C0C0C0")
                                        .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                     .ApplyHorizontalAlignment()
                                     .CreateRun()
                                     .ApplyText(LocalTextHelper.GetLocText("TotalSpeechTimeUsed"))
                                     .ApplyFontFamily("Calibri")
                                     .ApplyFontSize(11)
                                     .ApplyBold();

                for (int i = 1; i < agendaItemTimers.DelegateSpeechTimers.Count + 1; i++)
                {
                    // Both cells are cleared before the lookup, so a timer whose meeting user is
                    // not found leaves an empty row.
                    delegateSpeechTimer.GetRow(i).GetCell(0).ClearParagraph();
                    delegateSpeechTimer.GetRow(i).GetCell(1).ClearParagraph();
                    var x = agendaItemTimers.DelegateSpeechTimers[i - 1];

                    MeetingUser delegateUser = meeting.MeetingUsers.SingleOrDefault(z => z.Id == x.MeetingUserId);

                    if (delegateUser != null)
                    {
                        delegateSpeechTimer.GetRow(i).GetCell(0).AddParagraph()
                                    .ApplyVerticalAlignment(TextAlignment.CENTER)
                       .ApplyHorizontalAlignment()               
                                    .CreateRun().ApplyText(delegateUser.FullName).ApplyBold();
                        delegateSpeechTimer.GetRow(i).GetCell(1).AddParagraph()
                                    .ApplyVerticalAlignment(TextAlignment.CENTER)
                        .ApplyHorizontalAlignment()               
                                    .CreateRun().ApplyText(((AgendaSpeechTimer)agendaItemTimers.DelegateSpeechTimers[i - 1]).TotalSpeechTimeUsed.ToDalvatorString()).ApplyBold();
                    }
                }

                document.CreateParagraph();
            }

            if (agendaItemTimers.GroupSpeechTimers.Any())
            {
                XWPFTable groupSpeechTimer = document.CreateNoBorderTable(agendaItemTimers.GroupSpeechTimers.Count + 1, ADVANCED_TIMER_COLUMNS)
                             .ApplyTableColumnWidth(DOCUMENT_WIDTH, ADVANCED_TIMER_COLUMNS);

                groupSpeechTimer.GetRow(0).GetCell(0).ClearParagraph();
                groupSpeechTimer.GetRow(0).GetCell(0).ApplyBackgroundColor("C0C0C0")
                                        .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                     .ApplyHorizontalAlignment()
                                     .CreateRun()
                                     .ApplyText(LocalTextHelper.GetLocText("GroupNameExport"))
                                     .ApplyFontFamily("Calibri")
                                     .ApplyFontSize(11)
                                     .ApplyBold();

                groupSpeechTimer.GetRow(0).GetCell(1).ClearParagraph();
                groupSpeechTimer.GetRow(0).GetCell(1).ApplyBackgroundColor("C0C0C0")
                                        .AddParagraph().ApplyVerticalAlignment(TextAlignment.CENTER)
                                     .ApplyHorizontalAlignment()
                                     .CreateRun()
                                     .ApplyText(LocalTextHelper.GetLocText("TotalSpeechTimeUsed"))
                                     .ApplyFontFamily("Calibri")
                                     .ApplyFontSize(11)
                                     .ApplyBold();

                for (int i = 1; i < agendaItemTimers.GroupSpeechTimers.Count + 1; i++)
                {
                    groupSpeechTimer.GetRow(i).GetCell(0).ClearParagraph();
                    groupSpeechTimer.GetRow(i).GetCell(1).ClearParagraph();
                    var groupTimer = agendaItemTimers.GroupSpeechTimers[i - 1];

                    // Groups are matched by id among the meeting's groups; an unmatched timer
                    // leaves its cleared row empty, as in the delegate table.
                    MeetingGroup delegateGroup = meeting.MeetingGroups.SingleOrDefault(z => z.Id == groupTimer.MeetingGroupId);

                    if (delegateGroup != null)
                    {
                        groupSpeechTimer.GetRow(i).GetCell(0).AddParagraph()
                                    .ApplyVerticalAlignment(TextAlignment.CENTER)
                       .ApplyHorizontalAlignment()               
                                    .CreateRun().ApplyText(delegateGroup.FullName).ApplyBold();
                        groupSpeechTimer.GetRow(i).GetCell(1).AddParagraph()
                                    .ApplyVerticalAlignment(TextAlignment.CENTER)
                       .ApplyHorizontalAlignment()               
                                    .CreateRun().ApplyText(((AgendaSpeechTimer)agendaItemTimers.GroupSpeechTimers[i - 1]).TotalSpeechTimeUsed.ToDalvatorString()).ApplyBold();
                    }

                }

                document.CreateParagraph();
            }
        }

        /// <summary>
        /// Maps a nesting level to a paragraph style id: levels 0 to 8 map to STYLE_AGENDA followed
        /// by level + 1 (level 0 gives suffix 1, level 8 suffix 9), and any deeper level uses
        /// CHeading9.
        /// </summary>
        private static string TranslateAgendaLevelToStyle(int level)
        {
            if (level <= 8)
            {
                return $"{WordShared.STYLE_AGENDA}{level + 1}";
            }
            else
            {
                return "CHeading9";
            }
        }

        /// <summary>
        /// Returns the localized type label shown in the statistics table. A voting item shows
        /// "Voting" or "Voting(template title)" when it has a template title; the voting check runs
        /// first, then the lecturer check, and every other item shows "Discussion".
        /// </summary>
        private static string CreateAgendaItemType(AgendaItem item)
        {
            if (item is VotingAgendaItem)
            {
                string votingTemplateTitle = (item as VotingAgendaItem).VotingTemplateTitle;
                if (string.IsNullOrEmpty(votingTemplateTitle))
                {
                    return LocalTextHelper.GetLocText("Voting");
                }
                else
                {
                    return LocalTextHelper.GetLocText("Voting") + "(" + votingTemplateTitle + ")";
                }
            }

            if (item is LecturerAgendaItem)
            {
                return LocalTextHelper.GetLocText("Lecturer");
            }

            return LocalTextHelper.GetLocText("Discussion");
        }

        #endregion Agenda Item

        /// <summary>
        /// Per-delegate row data for one session table: the name plus up to three text lists, one
        /// per activity column.
        /// </summary>
        private class AgendaSessionDelegateDetail
        {
            public int Id { get; set; }

            public string Name { get; set; }

            /// <summary>
            /// The lists default to empty arrays so that MaxRow and the detail loops work even when
            /// a column's flag is off and the list is never assigned.
            /// </summary>
            public string[] RequestTurns { get; set; } = new string[0];

            public string[] SpeakingDurations { get; set; } = new string[0];

            public string[] PresenceAndAbsence { get; set; } = new string[0];

            /// <summary>
            /// Returns the number of table rows the delegate needs: the longest of the three lists,
            /// but at least 1 so the name always has a row. For example, lengths 2, 0 and 3 give 3,
            /// and all zero gives 1.
            /// </summary>
            public int MaxRow()
            {
                int maxCount = new List<int>() { RequestTurns.Length, SpeakingDurations.Length, PresenceAndAbsence.Length }.Max();

                if (maxCount == 0)
                {
                    return 1;
                }

                return maxCount;
            }
        }
        #endregion Methods
    }
}
