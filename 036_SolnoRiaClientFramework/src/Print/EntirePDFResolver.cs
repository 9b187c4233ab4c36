/*
 * Builds one PDF report of the currently opened meeting by drawing rows, lines and tables in
 * sequence into a PDFGenerator and then saving it. CreatePdf drives the order: meeting times and
 * description, the delegate table, the authority table, two agenda overview tables, then one
 * detail section per agenda item. Each item is sent by type to the voting, lecturer or discussion
 * drawer. ItemList is shared state: GetAgendaItemsOverview fills it by flattening the agenda tree,
 * and the later per-item loop in CreatePdf reads it, so the overview has to be built first.
 */
using CoConServiceApiClient.Model;
using SolnoRia.ClientFramework.Model.PrintEntire;
using SolnoRia.ClientFramework.Model.Voting;
using SolnoRia.ClientFramework.Print.Models;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.ViewModel;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using AgendaItemSession = SolnoRia.DataAccess.AgendaItemSession;
using VotingAgendaItem = SolnoRia.ClientFramework.Service.VotingAgendaItem;

namespace SolnoRia.ClientFramework.Print
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Content is drawn through successive calls on one PDFGenerator created in the constructor, so
    /// the call order in CreatePdf and in the section methods sets the order of the report.
    /// Disposing the resolver disposes that generator.
    /// </summary>
    public class EntirePDFResolver : IPrint, IDisposable
    {
        /// <summary>
        /// Source of all report data: the opened meeting, authorities, delegates, voting
        /// participants and room seats are read through this view model at drawing time, not cached
        /// here.
        /// </summary>
        private readonly ClientViewModel _ViewModel;
        /// <summary>
        /// Receives every drawing call; its AvailableWidth sizes the rows, and SaveDocument at the
        /// end of CreatePdf writes the file.
        /// </summary>
        private readonly PDFGenerator _PdfGenerator;
        private readonly PdfLayoutConfig _PdfLayoutConfig;
        /// <summary>
        /// Sort order applied both to the delegate table and to the voting participant rows built
        /// in GenerateUserInfoList.
        /// </summary>
        private readonly ResultSortType _SortType;
        /// <summary>
        /// Flat, depth-first list of agenda items, filled by GetAgendaItemsOverview and read by the
        /// per-item loop in CreatePdf. Nothing clears it, so each fill appends to what is already
        /// there.
        /// </summary>
        private readonly List<AgendaItem> ItemList = new List<AgendaItem>();
        /// <summary>
        /// X offsets of the three columns used by the label/value rows from CreateRow(string,
        /// string, string). They pair with the widths in CreateFirstCell and CreateSecondCell: 20 +
        /// 110 = 130 and 130 + 170 = 300, so each column ends where the next begins, less the
        /// column margin.
        /// </summary>
        private const double X_FirstColumn = 20;
        private const double X_SecondColumn = 130;
        private const double X_ThirdColumn = 300;

        /// <summary>
        /// The layout config takes the opened meeting's title and the given culture name, so
        /// MeetingData.OpenedMeeting must already be set when the resolver is created; the
        /// generator is built from that same config.
        /// </summary>
        public EntirePDFResolver(ClientViewModel viewModel, ResultSortType sort, string cultureInfo)
        {
            _ViewModel = viewModel;
            _PdfLayoutConfig = new PdfLayoutConfig(_ViewModel.MeetingData.OpenedMeeting.Title, cultureInfo);
            _PdfGenerator = new PDFGenerator(_PdfLayoutConfig);
            _SortType = sort;
        }

        /// <summary>
        /// Builds the delegate table as a header row plus one row per meeting user, in the
        /// requested sort order; the seven header cells and the seven cells of each data row share
        /// one column order.
        /// </summary>
        public Tuple<RowModel, List<RowModel>> GetDelegates(ResultSortType sortType)
        {
            var headerRow = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10D, new[]
            {
                new CellModel(LocalTextHelper.GetLocText("UserID"), isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("Title"), isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("NameShort"), isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("FirstName"), isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("Group"), isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("Seat"), isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("BadgeNumber"), isBold: true, isUnderline: false , 10)
            });
            var tableRows = new List<RowModel>();
            // ToList copies the collection, so the sort below reorders this list only; the
            // MeetingUser objects themselves are still the ones held by the view model.
            var meetingUsers = _ViewModel.MeetingData.OpenedMeeting.MeetingUsers.ToList();
            // Must run before the rows are built because it sets GroupString on each meeting user,
            // which the fifth column prints; the value is written onto the shared MeetingUser
            // objects.
            GenerateGroupString(meetingUsers);
            // A sort type not listed here keeps the order in which the meeting holds its users.
            switch (sortType)
            {
                case ResultSortType.Id:
                    meetingUsers.Sort(new SortMeetingUser(SortType.Number));
                    break;
                case ResultSortType.Name:
                    meetingUsers.Sort(new SortMeetingUser(SortType.Name));
                    break;
                case ResultSortType.Group:
                    meetingUsers.Sort(new SortMeetingUser(SortType.Group));
                    break;
                case ResultSortType.VoteChoice:
                    meetingUsers.Sort(new SortMeetingUser(SortType.VoteChoice));
                    break;
                default:
                    break;
            }

            foreach (var meetingUser in meetingUsers)
            {
                // Data rows use the same width and left offset as the header so the cells line up
                // under it; a user without a seat passes a null seat name.
                tableRows.Add(new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10D, new[]
                {
                    new CellModel(meetingUser.UserId.ToString()           , isBold: false, isUnderline: false, 10),
                    new CellModel(meetingUser.User.Title                  , isBold: false, isUnderline: false, 10),
                    new CellModel(meetingUser.User.Name                   , isBold: false, isUnderline: false, 10),
                    new CellModel(meetingUser.User.FirstName              , isBold: false, isUnderline: false, 10),
                    new CellModel(meetingUser.GroupString                 , isBold: false, isUnderline: false, 10),
                    new CellModel(meetingUser.Seat?.Name                  , isBold: false, isUnderline: false, 10),
                    new CellModel(meetingUser.User.BadgeNumber            , isBold: false, isUnderline: false, 10)
                }));
            }

            return new Tuple<RowModel, List<RowModel>>(headerRow, tableRows);
        }

        /// <summary>
        /// Collects the authorities that apply to the opened meeting and turns them into a
        /// four-column table: from delegate, to delegate, start and end.
        /// </summary>
        public Tuple<RowModel, List<RowModel>> GetAuthorities()
        {
            var currentMeeting = _ViewModel.MeetingData.OpenedMeeting;
            var meetingAuthority = _ViewModel.Authority.GetMeetingAuthorities(currentMeeting.Id);
            var relatedAuthority = _ViewModel.Authority.GetRelatedAuthorities();
            var expiredAuthority = _ViewModel.Authority.GetExpiredAuthorities();

            // Related and expired authorities are kept only when they are time-period authorities
            // whose DelegateToId matches the string form of some meeting user's UserId, and whose
            // period covers the meeting.
            var list = relatedAuthority.Concat(expiredAuthority).Where(x =>
            {
                if (x.IsTimePeriod.GetValueOrDefault() && currentMeeting.MeetingUsers.Any(md => md.UserId.ToString() == x.DelegateToId))
                {
                    // The start bound is inclusive and the end bound strict: for a meeting from
                    // 09:00 to 12:00, a period 08:00 to 13:00 is kept, but 08:00 to 12:00 is
                    // dropped because 12:00 is not later than 12:00. If the meeting's Start or End
                    // is null, the lifted comparison is false and the authority is dropped.
                    if (x.StartTime <= currentMeeting.Start && x.EndTime > currentMeeting.End)
                    {
                        return true;
                    }
                }

                return false;
            }).Concat(meetingAuthority);

            // Deferred query: the GetDelegate look-ups and the ordering by the from delegate's
            // name run when the foreach below enumerates it, not here.
            var authoritiesInfo = list.Select(x => new AuthorityModel
            {
                UserFrom = new DelegateModel(_ViewModel.Delegate.GetDelegate(x.DelegateFromId)),
                UserTo = new DelegateModel(_ViewModel.Delegate.GetDelegate(x.DelegateToId)),
                StartTime = x.StartTime,
                EndTime = x.EndTime
            }).OrderBy(x => x.UserFrom.Name);

            var headerRow = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10D, new[]
            {
                new CellModel(LocalTextHelper.GetLocText("AuthorityPassFrom")           , isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("AuthorityPassTo")             , isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("Start")                       , isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("End")                         , isBold: true, isUnderline: false, 10)
            });
            var tableRows = new List<RowModel>();

            foreach (var authorityModel in authoritiesInfo)
            {
                // Empty text when a time is null, otherwise the current culture's full date and
                // time pattern.
                var startTime = ConvertDateTime(authorityModel.StartTime);
                var endTime = ConvertDateTime(authorityModel.EndTime);

                var tableRow = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10D, new[]
                {
                    new CellModel(authorityModel.UserFrom?.Name+ " "+ authorityModel.UserFrom.FirstName, isBold: false, isUnderline: false, 10),
                    new CellModel(authorityModel.UserTo?.Name + " "+ authorityModel.UserTo.FirstName      , isBold: false, isUnderline: false, 10),
                    new CellModel(startTime , isBold: false, isUnderline: false, 10),
                    new CellModel(endTime   , isBold: false, isUnderline: false, 10)
                });

                tableRows.Add(tableRow);
            }

            return new Tuple<RowModel, List<RowModel>>(headerRow, tableRows);
        }

        /// <summary>
        /// Returns two tables built from the same flattened agenda: Item1 and Item2 are the
        /// overview (sequence, type, title, description, sessions), Item3 and Item4 the speech time
        /// statistics (sequence, type, title, enabled, arranged and used time). CreatePdf draws
        /// both from one call.
        /// </summary>
        public Tuple<RowModel, List<RowModel>, RowModel, List<RowModel>> GetAgendaItemsOverview()
        {
            // Fills the shared ItemList that CreatePdf walks afterwards for the detail sections;
            // items are appended, not replaced.
            GetAllAgendaItems(ItemList);

            var discussLabel = LocalTextHelper.GetLocText("DiscussItem");
            var lectureLabel = LocalTextHelper.GetLocText("LectureItem");
            var votingLabel = LocalTextHelper.GetLocText("VoteItem");

            // Overview tables are 10 units narrower than the other tables, start at LeftMargin +
            // 20 instead of LeftMargin + 10, and use a 50-wide first column for the sequence
            // string; the data rows below repeat the same three values so the columns line up.
            var headerRow1 = new RowModel(_PdfGenerator.AvailableWidth - 10, _PdfLayoutConfig.LeftMargin + X_FirstColumn, firstColumnWidth: 50, new[]
            {
                new CellModel(LocalTextHelper.GetLocText("SequenceString"), isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("Type")          , isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("Title")         , isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("Description")   , isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("Sessions")      , isBold: true, isUnderline: false, 10)
            });

            var headerRow2 = new RowModel(_PdfGenerator.AvailableWidth - 10, _PdfLayoutConfig.LeftMargin + X_FirstColumn, firstColumnWidth: 50, new[]
            {
                new CellModel(LocalTextHelper.GetLocText("SequenceString"), isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("Type")          , isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("Title")         , isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("IsEnable")      , isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("ArrangedTime")  , isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("UsedTime")      , isBold: true, isUnderline: false, 10)
            });

            var tableRows1 = new List<RowModel>();
            var tableRows2 = new List<RowModel>();

            foreach (var item in ItemList)
            {
                var type = "";
                // The voting check comes first, then lecturer; any other item type is labelled as
                // a discussion, matching the dispatch order in CreatePdf.
                if (item is VotingAgendaItem)
                    type = votingLabel;
                else if (item is LecturerAgendaItem)
                    type = lectureLabel;
                else
                    type = discussLabel;

                // The sessions cell lists each session as start-end on its own line, joined with
                // Environment.NewLine; an item with no sessions gets an empty cell.
                tableRows1.Add(new RowModel(_PdfGenerator.AvailableWidth - 10, _PdfLayoutConfig.LeftMargin + X_FirstColumn, firstColumnWidth: 50, new[]
                {
                    new CellModel(item.SequenceString.ToString()            , isBold: false , isUnderline: false, 10),
                    new CellModel(type                                      , isBold: false , isUnderline: false, 10),
                    new CellModel(item.Title                                , isBold: false , isUnderline: false, 10),
                    new CellModel(item.Description                          , isBold: false , isUnderline: false, 10),
                    new CellModel(string.Join(Environment.NewLine, item.Sessions.Select(ConvertAgendaItemSession)), isBold: false , isUnderline: false, 10)
                }));

                // The enabled column shows the localized Yes or No from the speech time settings;
                // both time columns use hh:mm:ss with escaped colons, which print as literal
                // separators, so 1 hour 5 minutes 3 seconds prints as 01:05:03.
                tableRows2.Add(new RowModel(_PdfGenerator.AvailableWidth - 10, _PdfLayoutConfig.LeftMargin + X_FirstColumn, firstColumnWidth: 50, new[]
                {
                    new CellModel( item.SequenceString.ToString()                                       ,isBold: false , isUnderline: false, 10),
                    new CellModel(type                                                                  , isBold: false , isUnderline: false, 10),
                    new CellModel( item.Title                                                           ,isBold: false , isUnderline: false, 10),
                    new CellModel( item.AgendaItemSpeechTimeSettings.IsEnabled ? LocalTextHelper.GetLocText("Yes") : LocalTextHelper.GetLocText("No") ,isBold: false , isUnderline: false, 10),
                    new CellModel( item.SpeechTimer.SpeechTime.ToString(@"hh\:mm\:ss")                  ,isBold: false , isUnderline: false, 10),
                    new CellModel( item.SpeechTimer.SpeechTimeUsed.ToString(@"hh\:mm\:ss")              ,isBold: false , isUnderline: false, 10),
                }));
            }

            return new Tuple<RowModel, List<RowModel>, RowModel, List<RowModel>>(headerRow1, tableRows1, headerRow2, tableRows2);
        }

        /// <summary>
        /// Formats one session as "start-end" on a 12-hour clock with the AM/PM designator and the
        /// culture's time separator, so a session from 14:05:09 with no end prints "02:05:09 PM-"
        /// in an English culture; a missing EndTime leaves the part after the dash empty.
        /// </summary>
        private string ConvertAgendaItemSession(AgendaItemSession session)
        {
            return (session.StartTime.ToString(@"hh:mm:ss tt") ?? string.Empty)
                                                              + "-"
                                                              + (session.EndTime?.ToString(@"hh:mm:ss tt") ?? string.Empty);
        }

        //Voting Agenda Print
        public void GetVotingAgenda(AgendaItem _votingAgenda)
        {
            // The item is cast without a type check; CreatePdf calls this only for items that pass
            // an is VotingAgendaItem test.
            var VoteAgenda = _votingAgenda as VotingAgendaItem;

            var voteLabel = LocalTextHelper.GetLocText("VoteItem");

            // The quorum column and section appear only when quorum is enabled and a quorum result
            // exists. The same flag drives this header, the presence rows and
            // GenerateQuorumSection, which keeps header and row cell counts equal: seven with
            // quorum, six without.
            var enableQuorum = VoteAgenda.IsQuorumEnable.GetValueOrDefault() && VoteAgenda.QuorumResult != null;
            var headerCells = new List<CellModel>
            {
                new CellModel(LocalTextHelper.GetLocText("SeatID"), isBold: true, isUnderline: false, 10),
            };

            if (enableQuorum)
                headerCells.Add(new CellModel(LocalTextHelper.GetLocText("Quorum"), isBold: true, isUnderline: false, 10));

            headerCells.Add(new CellModel(LocalTextHelper.GetLocText("NameShort"), isBold: true, isUnderline: false, 10));
            headerCells.Add(new CellModel(LocalTextHelper.GetLocText("Group"), isBold: true, isUnderline: false, 10));
            headerCells.Add(new CellModel(LocalTextHelper.GetLocText("AuthorityBy"), isBold: true, isUnderline: false, 10));
            headerCells.Add(new CellModel(LocalTextHelper.GetLocText("VoteChoice"), isBold: true, isUnderline: false, 10));
            headerCells.Add(new CellModel(LocalTextHelper.GetLocText("Weight"), isBold: true, isUnderline: false, 10));

            var headerRow = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10D, headerCells.ToArray());
            // Absent participants get a narrower two-column table (name and group), 200 units less
            // wide than the presence table.
            var headerRowAbsence = new RowModel(_PdfGenerator.AvailableWidth - 200, _PdfLayoutConfig.LeftMargin + 10D, new[]
            {
                new CellModel(LocalTextHelper.GetLocText("NameShort"), isBold: true, isUnderline: false, 10),
                new CellModel(LocalTextHelper.GetLocText("Group"), isBold: true, isUnderline: false, 10),
            });

            var voteItem = VoteAgenda;
            // Property patterns: the first case matches an item whose VoteState is "New"; the
            // empty pattern { } matches any other non-null item, so an item in any other state
            // takes the second branch.
            switch (voteItem)
            {
                // A not-yet-voted item prints its settings and the full list of voting options,
                // with status DidNotVote and no results.
                case { VoteState: "New" }:
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, voteLabel + voteItem.SequenceString, string.Empty));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Title"), voteItem.Title));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Description"), voteItem.Description));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("VotingParticipateOption"), ConvertBoc(voteItem)));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("SecretOptions"), ConvertSoc(voteItem)));

                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("VotingOptions"), ConvertOP(voteItem)));

                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Status"), LocalTextHelper.GetLocText("DidNotVote")));
                    // These flags print as plain text rather than localized words.
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("UnanimousVoting"), voteItem.IsUnanimous ? "true" : "False"));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("MultipleVotingSelection"), voteItem.IsMultipleSelectionEnabled ? "true" : "False"));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("ReLoginRequiredForVote"), voteItem.IsReLoginBeforeVote ? "true" : "False"));

                    // In this branch the quorum section follows the line directly, without the
                    // blank row used in the voted branch.
                    _PdfGenerator.DrawALine();
                    GenerateQuorumSection(voteItem, enableQuorum, headerRow, headerRowAbsence);
                    break;

                // Items past the New state print status Voted, then per-option counts and totals
                // when a result exists, then the flags and any result message.
                case { }:
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, voteLabel + voteItem.SequenceString, string.Empty));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Title"), voteItem.Title));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Description"), voteItem.Description));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("VotingParticipateOption"), ConvertBoc(voteItem)));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("SecretOptions"), ConvertSoc(voteItem)));

                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Status"), LocalTextHelper.GetLocText("Voted")));

                    if (voteItem.VotingAgendaItemResult != null)
                    {
                        // OptionShow returns ten slots indexed by option choice; only slots that a
                        // configured option marked as shown are drawn, in choice order, each as
                        // label and count/weight.
                        var opshows = OptionShow(voteItem);
                        for (int i = 0; i < opshows.Count; i++)
                        {
                            if (opshows[i].OptionShow == true)
                            {
                                _PdfGenerator.DrawARow(CreateRow(string.Empty, opshows[i].OptionText, opshows[i].OptionCount));
                            }
                        }

                        // Each total is "count/weight", so 12 participants carrying a weight of
                        // 15.5 print as 12/15.5.
                        var voted = voteItem.VotingAgendaItemResult.Voted.Count.ToString() + "/" + voteItem.VotingAgendaItemResult.Voted.Weight.ToString();
                        var notVoted = voteItem.VotingAgendaItemResult.NotVoted.Count.ToString() + "/" + voteItem.VotingAgendaItemResult.NotVoted.Weight.ToString();
                        var total = voteItem.VotingAgendaItemResult.Total.Count.ToString() + "/" + voteItem.VotingAgendaItemResult.Total.Weight.ToString();

                        _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Totalvoted"), voted));
                        _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Totalnotvoted"), notVoted));
                        _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Entitiedtovote"), total));

                        // 투표권한자투표
                        if (voteItem.VotingAgendaItemResult.AuthorityAssigned != null)
                        {
                            // The three authority rows appear only when at least one registered
                            // authority is reported; a missing count prints as 0.
                            var register = voteItem.VotingAgendaItemResult.AuthorityAssigned?.Register ?? 0;
                            var presence = voteItem.VotingAgendaItemResult.AuthorityAssigned?.Present ?? 0;
                            var voted2 = voteItem.VotingAgendaItemResult.AuthorityAssigned?.voted ?? 0;
                            if (register > 0)
                            {
                                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("AuthorityRegistered"), register.ToString()));
                                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("AuthorityPresent"), presence.ToString()));
                                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("AuthorityVoted"), voted2.ToString()));
                            }
                        }

                        // GetOutCome reads VotingAgendaItemResult, which this block has already
                        // checked for null.
                        _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Outcome"), GetOutCome(voteItem)));
                    }

                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("UnanimousVoting"), voteItem.IsUnanimous ? "True" : "False"));
                    // Unlike the New branch, the multiple-selection row uses the item's own
                    // PrintMultipleVotingSelection text.
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("MultipleVotingSelection"), voteItem.PrintMultipleVotingSelection));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("ReLoginRequiredForVote"), voteItem.IsReLoginBeforeVote ? "True" : "False"));

                    if (voteItem.VotingAgendaItemResult != null)
                    {

                        if (voteItem.VotingAgendaItemResult.Message != null || !string.IsNullOrWhiteSpace(voteItem.VotingAgendaItemResult.Message))
                        {
                            // The result message goes into the first column, which CreateFirstCell
                            // draws bold and underlined.
                            _PdfGenerator.DrawARow(CreateRow(voteItem.VotingAgendaItemResult.Message, string.Empty, string.Empty));
                        }
                    }



                    // A line and a blank row separate the summary from the quorum and participant
                    // tables.
                    _PdfGenerator.DrawALine();
                    _PdfGenerator.DrawEmptyRow(1);

                    GenerateQuorumSection(voteItem, enableQuorum, headerRow, headerRowAbsence);
                    break;
            }
        }

        /// <summary>
        /// Draws the optional quorum summary, then the participant tables: present participants
        /// with seat, optional quorum mark, name, groups, authority giver, choice and weight, and
        /// absent participants with name and groups. The headers come from GetVotingAgenda, so
        /// their columns must match the rows built here.
        /// </summary>
        private void GenerateQuorumSection(VotingAgendaItem voteitem, bool enableQuorum, RowModel headerRow, RowModel headerRowAbsence)
        {
            int presenceCnt = 0;
            bool isQuorumReached = false;

            // Presence count and reached flag stay 0 and false unless quorum is enabled with a
            // result, the same test the caller used for enableQuorum.
            if (voteitem.IsQuorumEnable.GetValueOrDefault() && voteitem.QuorumResult != null)
            {
                var n = voteitem.QuorumResult.Total;
                isQuorumReached = voteitem.QuorumResult.IsReached;
                presenceCnt = voteitem.QuorumResult.Presence;
            }

            if (enableQuorum)
            {
                _PdfGenerator.DrawARow(CreateRow("Quorum", isBold: true, isUnderline: false));

                bool? isQuorumAbsolute = voteitem.IsQuorumAbsolute;
                decimal? quorumValue = voteitem.QuorumValue;
                if (isQuorumAbsolute.HasValue)
                {
                    // Absolute quorums show the value as a count and relative ones as a
                    // percentage: a QuorumValue of 50 prints as the localized Absolute word
                    // followed by "(50 #)", or the localized Relative word followed by " (50 %)".
                    var quorumValueRow = CreateRow(string.Empty, LocalTextHelper.GetLocText("Define"), isQuorumAbsolute.GetValueOrDefault() ? string.Format("{0}({1} #)", LocalTextHelper.GetLocText("Absolute"), quorumValue) : string.Format("{0} ({1} %)", LocalTextHelper.GetLocText("Relative"), quorumValue));

                    _PdfGenerator.DrawARow(quorumValueRow);
                }

                // The text key is built from the QuorumDeterminedBy value, so a value of 2 looks
                // up "PresenceDeterminedByOption_2".
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("PresenceDeterminedBy"), LocalTextHelper.GetLocText(string.Format("PresenceDeterminedByOption_{0}", voteitem.QuorumDeterminedBy))));

                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("PresenceCount"), presenceCnt.ToString()));

                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Result"), isQuorumReached ? LocalTextHelper.GetLocText("IsReached") : LocalTextHelper.GetLocText("IsNotReached")));

                _PdfGenerator.DrawALine();
                _PdfGenerator.DrawEmptyRow(1);
            }

            // Participants are loaded for this meeting and item at drawing time; the same
            // collection feeds the row list and the counts in the two headings below.
            var voteParticipants
                    = _ViewModel.Voting.GetVoteParticipants(_ViewModel.MeetingData.OpenedMeeting.Id, voteitem.Id);
            var userInfolist = GenerateUserInfoList(voteitem, voteParticipants);

            var tableRows = new List<RowModel>();
            var tableRowsAbsence = new List<RowModel>();

            // Individual rows are built unless the individual result option is 1; a null option
            // counts as 0, so rows are built. When no rows are built, both tables are still drawn
            // with headers only.
            if (voteitem.SeeIndividualVoteResultOption.GetValueOrDefault() != 1)
            {
                foreach (var authority in userInfolist)
                {
                    var seat = string.Empty;
                    // A unit id of 0 leaves the seat cell empty; otherwise the seat number is
                    // shown when the room knows a numbered seat for that unit, else the raw system
                    // unit id.
                    if (authority.SystemUnitId != 0)
                    {
                        var theSeat = _ViewModel.RoomData.GetSeatBySystemUnitId(authority.SystemUnitId);
                        if (theSeat != null && theSeat.Number.HasValue)
                            seat = theSeat.Number.GetValueOrDefault().ToString();
                        else
                            seat = authority.SystemUnitId.ToString();
                    }

                    var authorityby = string.Empty;
                    // For an authority vote the cell names the delegate matched by
                    // AuthorizedUserId as "Name FirstName"; it stays empty when no delegate
                    // matches.
                    if (authority.IsAuthorityVote)
                    {
                        var delegatemodel = _ViewModel.Delegate.AllDelegates.FirstOrDefault(x => x.Id == authority.AuthorizedUserId);
                        if (delegatemodel != null)
                        {
                            authorityby = delegatemodel.Name + " " + delegatemodel.FirstName;
                        }
                    }

                    // Absent participants go to the two-column table and skip seat, choice and
                    // weight; present ones get the full row.
                    if (!authority.IsPresent)
                    {
                        // 결석표 행
                        var tableRowAbsence = new RowModel(_PdfGenerator.AvailableWidth - 200, _PdfLayoutConfig.LeftMargin + 10D, new[]
                        {
                            new CellModel(authority.Name          , isBold: false, isUnderline: false, 10),
                            new CellModel(authority.Groups        , isBold: false, isUnderline: false, 10),
                        });
                        tableRowsAbsence.Add(tableRowAbsence);
                    }
                    else
                    {
                        // 세션표 행
                        var cellsPresence = new List<CellModel>
                        {
                            new CellModel(seat                    , isBold: false, isUnderline: false, 10),
                        };
                        // Marks with X the participants counted for the quorum; added only
                        // together with the matching header column.
                        if (enableQuorum)
                            cellsPresence.Add(new CellModel(authority.Quorum ? "X" : string.Empty, isBold: false, isUnderline: false, 10));
                        cellsPresence.AddRange(new[]
                        {
                            new CellModel(authority.Name          , isBold: false, isUnderline: false, 10),
                            new CellModel(authority.Groups        , isBold: false, isUnderline: false, 10),
                            new CellModel(authorityby             , isBold: false, isUnderline: false, 10),
                            new CellModel(authority.VoteChoiceString, isBold: false, isUnderline: false, 10),
                            new CellModel(authority.Weight.ToString(), isBold: false, isUnderline: false, 10),
                        });
                        var tableRowPresence = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10D, cellsPresence.ToArray());
                        tableRows.Add(tableRowPresence);
                    }
                }
            }

            // The heading counts come from the participant list, not from the rows:
            // GenerateUserInfoList can produce several rows for one participant (one per voting
            // detail), and no rows are built when individual results are hidden, so the number and
            // the table length can differ.
            _PdfGenerator.DrawARow(CreateRow($"{LocalTextHelper.GetLocText("Presence")} - {voteParticipants.Count(x => x.IsPresent)}", isBold: true, isUnderline: false));
            _PdfGenerator.DrawTable(new TableModel(headerRow, tableRows));

            _PdfGenerator.DrawEmptyRow(1);
            _PdfGenerator.DrawARow(CreateRow($"{LocalTextHelper.GetLocText("Absence")} - {voteParticipants.Count(x => !x.IsPresent)}", isBold: true, isUnderline: false));

            _PdfGenerator.DrawTable(new TableModel(headerRowAbsence, tableRowsAbsence));
        }

        //Lecturer Item Print
        public void DrawLecturerItems(AgendaItem lecturerItem)
        {
            // An item that is not a LecturerAgendaItem draws nothing.
            var lecturerItemRows = lecturerItem as LecturerAgendaItem;
            if (lecturerItemRows != null)
            {
                string lectureLabel = LocalTextHelper.GetLocText("LectureItem");
                _PdfGenerator.DrawARow(CreateRow(string.Empty, lectureLabel + lecturerItemRows.SequenceString, string.Empty));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Title"), lecturerItemRows.Title));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Description"), lecturerItemRows.Description));
                var leList = ConvertLe(lecturerItemRows);
                // The first lecturer's row carries the LecturersList label in the middle column;
                // later lecturers leave it blank so the names form one list under a single label.
                for (var i = 0; i < leList.Count; i++)
                {
                    if (i == 0) // Fist one
                    {
                        _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("LecturersList"),
                            leList[i].Name));
                    }
                    else
                    {
                        _PdfGenerator.DrawARow(CreateRow(string.Empty, string.Empty, leList[i].Name));
                    }
                }
            }
        }

        //Discussion Item Print
        public void DiscussionItems(AgendaItem discussionItem)
        {
            // A null item draws nothing; otherwise sequence label, title and description, with no
            // session or result data.
            var disItemLabel = LocalTextHelper.GetLocText("DiscussItem");

            if (discussionItem != null)
            {
                _PdfGenerator.DrawARow(CreateRow(string.Empty, disItemLabel + discussionItem.SequenceString, string.Empty));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Title"), discussionItem.Title));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Description"), discussionItem.Description));
            }
        }


        /// <summary>
        /// Builds the whole document on a thread-pool thread and saves it to filePath, returning
        /// true once saved. An exception while drawing or saving is not caught here and surfaces
        /// from the awaited task. GetAgendaItemsOverview must run before the item loop because it
        /// fills ItemList.
        /// </summary>
        public async Task<bool> CreatePdf(string filePath)
        {
            return await Task.Run(() =>
            {
                var openMeeting = _ViewModel.MeetingData.OpenedMeeting;
                var startDate = "";
                var endDate = "";

                // Only a set start time is printed; the end time comes from GetEndTime, which is
                // empty unless the meeting has ended.
                if (openMeeting.Start != null)
                {
                    startDate = openMeeting.Start.Value.ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern);
                }

                endDate = GetEndTime(openMeeting);
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Begin"), startDate));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("End"), endDate));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Description"), openMeeting.Description));



                _PdfGenerator.DrawALine();
                _PdfGenerator.DrawEmptyRow(1);
                _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("Delegates"), isBold: true, isUnderline: false, 12));
                var delegates = GetDelegates(_SortType);
                _PdfGenerator.DrawTable(new TableModel(delegates.Item1, delegates.Item2));
                _PdfGenerator.DrawALine();
                _PdfGenerator.DrawEmptyRow(1);
                _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("AuthorityInMeeting"), isBold: true, isUnderline: false, 12));
                var authorities = GetAuthorities();
                _PdfGenerator.DrawTable(new TableModel(authorities.Item1, authorities.Item2));
                _PdfGenerator.DrawALine();
                _PdfGenerator.DrawEmptyRow(1);
                _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("AgendaItemsOverView"), isBold: true, isUnderline: false, 12));
                // One call returns both overview tables, so ItemList is filled once and both
                // tables describe the same items.
                var agendaItemsOverview = GetAgendaItemsOverview();
                _PdfGenerator.DrawTable(new TableModel(agendaItemsOverview.Item1, agendaItemsOverview.Item2));

                _PdfGenerator.DrawALine();
                _PdfGenerator.DrawEmptyRow(1);

                _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("Speechtimestatistics"), isBold: true, isUnderline: false, 12));
                _PdfGenerator.DrawTable(new TableModel(agendaItemsOverview.Item3, agendaItemsOverview.Item4)); //speech time table

                _PdfGenerator.DrawEmptyRow(1);
                _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("AgendaItems"), isBold: true, isUnderline: false, 12));
                _PdfGenerator.DrawALine();

                // Detail sections follow ItemList order, the depth-first order of the agenda tree,
                // with blank rows and a separating line around each item.
                foreach (var item in ItemList)
                {
                    _PdfGenerator.DrawEmptyRow(1);
                    if (item is VotingAgendaItem)
                    {
                        GetVotingAgenda(item);
                    }
                    else if (item is LecturerAgendaItem)
                    {
                        DrawLecturerItems(item);
                    }
                    else
                    {
                        DiscussionItems(item);
                    }

                    _PdfGenerator.DrawEmptyRow(1);
                    _PdfGenerator.DrawALine();
                }

                // The footer is drawn after all content, then the document is written.
                _PdfGenerator.DrawFooter();
                _PdfGenerator.SaveDocument(filePath);
                return true;
            });
        }


        /// <summary>
        /// Single-cell full-width row at LeftMargin + 10, used for section headings with a chosen
        /// font size; the overload below fixes the size at 10.
        /// </summary>
        private RowModel CreateRow(string content, bool isBold, bool isUnderline, int size)
        {
            var row = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10D, new[]
            {
                new CellModel(content, isBold, isUnderline, size)
            });
            return row;
        }

        private RowModel CreateRow(string content, bool isBold, bool isUnderline)
        {
            var row = new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10D, new[]
            {
                new CellModel(content, isBold, isUnderline, 10)
            });
            return row;
        }

        /// <summary>
        /// Three-cell label/value row: first cell bold and underlined, second bold, third plain,
        /// each at its own fixed x offset. Callers pass string.Empty for unused cells.
        /// </summary>
        private RowModel CreateRow(string firstCell, string secondCell, string thirdCell)
        {
            var row = new RowModel(new[] { CreateFirstCell(firstCell), CreateSecondCell(secondCell), CreateThirdCell(thirdCell) });
            return row;
        }

        /// <summary>
        /// Width is 110 minus the column margin, so with a margin of 5 the cell spans 105 units
        /// from x = 20 and stops short of the second column at 130.
        /// </summary>
        private CellModel CreateFirstCell(string content)
        {
            return new CellModel(content, isBold: true, isUnderline: true, (int)(110 - _PdfLayoutConfig.ColumnMargin), X_FirstColumn, 10);
        }
        private CellModel CreateSecondCell(string content)
        {
            return new CellModel(content, isBold: true, isUnderline: false, (int)(170 - _PdfLayoutConfig.ColumnMargin), X_SecondColumn, 10);
        }
        /// <summary>
        /// The value column takes the remaining width, AvailableWidth minus its 300 offset; an
        /// available width of 815 leaves 515 units.
        /// </summary>
        private CellModel CreateThirdCell(string content)
        {
            return new CellModel(content, isBold: false, isUnderline: false, (int)(_PdfGenerator.AvailableWidth - X_ThirdColumn), X_ThirdColumn, 10);
        }

        /// <summary>
        /// Joins the names of each user's meeting groups with "; ", so groups A and B become "A; B"
        /// and an empty group collection gives an empty string. The result is written back onto the
        /// MeetingUser.
        /// </summary>
        private void GenerateGroupString(List<MeetingUser> meetingUsers)
        {
            foreach (MeetingUser meetingUser in meetingUsers)
            {
                meetingUser.GroupString = string.Join("; ", meetingUser.MeetingGroups.Select(mg => mg.Group.Name));
            }
        }

        /// <summary>
        /// Appends each top-level agenda item followed by all its descendants, giving depth-first
        /// pre-order; the target list is not cleared first.
        /// </summary>
        public void GetAllAgendaItems(List<AgendaItem> AllItems)
        {
            var MIList = _ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems;
            foreach (var item in MIList)
            {
                AllItems.Add(item);
                GetDescendants(item, AllItems);
            }
        }
        /// <summary>
        /// Recursively adds children in order, each followed by its own subtree: for a root R with
        /// children C1 (which has child G) and C2, the list grows R, C1, G, C2. The loop body runs
        /// at most once, returning after the children or breaking when there are none; a null
        /// Children counts as none.
        /// </summary>
        private void GetDescendants(AgendaItem item, List<AgendaItem> Descendants)
        {
            while (true)
            {
                if ((item.Children != null) && (item.Children.Count > 0))
                {
                    foreach (var child in item.Children)
                    {
                        Descendants.Add(child);
                        GetDescendants(child, Descendants);
                    }

                    return;
                }

                break;
            }

        }

        /// <summary>
        /// Empty for a null meeting or any state other than "Ended"; an ended meeting is expected
        /// to have End set, since it is read through .Value.
        /// </summary>
        private string GetEndTime(Meeting meeting)
        {
            if (meeting == null || meeting.State != "Ended")
            {
                return string.Empty;
            }

            return meeting.End.Value.ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern);
        }

        /// <summary>
        /// Maps BadgeOption 1 to 4 to its localized text; any other value, and an item without
        /// voting options, gives an empty string.
        /// </summary>
        public string ConvertBoc(VotingAgendaItem value)
        {
            var votingAgendaItem = value;

            if (votingAgendaItem.VotingOptions == null)
                return "";

            var result = string.Empty;
            switch (votingAgendaItem.BadgeOption)
            {
                case 1:
                    result = LocalTextHelper.GetLocText("OnlyBadge");
                    break;
                case 2:
                    result = LocalTextHelper.GetLocText("OnlyAllocatedSeats");
                    break;
                case 3:
                    result = LocalTextHelper.GetLocText("WithBadgeAndAllocatedSeats");
                    break;
                case 4:
                    result = LocalTextHelper.GetLocText("AllVotingUnits");
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds one line for the overall result option (1 to 4) and one for the individual result
        /// option (1 to 5), each a localized label followed by the chosen setting title. Values
        /// outside these ranges add nothing, and an item without voting options yields an empty
        /// string.
        /// </summary>
        public string ConvertSoc(VotingAgendaItem value)
        {
            var sb = new System.Text.StringBuilder();
            var votingAgendaItem = value;

            if (votingAgendaItem.VotingOptions == null)
                return "";

            if (votingAgendaItem.SeeOverallVoteResultOption.GetValueOrDefault() == 1)
            {
                var overallResultLabel = LocalTextHelper.GetLocText("OverallResultLevel");
                var value1 = LocalTextHelper.GetLocText("OverallVotingResultSettingTitle1");
                sb.AppendLine(overallResultLabel + "   " + value1);
            }

            if (votingAgendaItem.SeeOverallVoteResultOption.GetValueOrDefault() == 2)
            {
                var overallResultLabel = LocalTextHelper.GetLocText("OverallResultLevel");
                var value1 = LocalTextHelper.GetLocText("OverallVotingResultSettingTitle2");
                sb.AppendLine(overallResultLabel + "   " + value1);
            }
            if (votingAgendaItem.SeeOverallVoteResultOption.GetValueOrDefault() == 3)
            {
                var overallResultLabel = LocalTextHelper.GetLocText("OverallResultLevel");
                var value1 = LocalTextHelper.GetLocText("OverallVotingResultSettingTitle3");
                sb.AppendLine(overallResultLabel + "   " + value1);
            }
            if (votingAgendaItem.SeeOverallVoteResultOption.GetValueOrDefault() == 4)
            {
                var overallResultLabel = LocalTextHelper.GetLocText("OverallResultLevel");
                var value1 = LocalTextHelper.GetLocText("OverallVotingResultSettingTitle4");
                sb.AppendLine(overallResultLabel + "   " + value1);
            }

            if (votingAgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() == 1)
            {
                var individualResultLabel = LocalTextHelper.GetLocText("IndividualResultLevel");
                var value2 = LocalTextHelper.GetLocText("IndividualVotingResultSettingTitle1");
                sb.Append(individualResultLabel + " " + value2);
                // Operator indication can be added for individual options 1 to 3 and signage
                // indication for 1 to 4, each after a comma on the same line; option 5 gets
                // neither. The line ends after the extras.
                if (votingAgendaItem.IsOperatorIndicate.GetValueOrDefault())
                {
                    var operatorResult = LocalTextHelper.GetLocText("OperatorIndication");
                    sb.Append(", " + operatorResult);
                }
                if (votingAgendaItem.IsSignageIndicate.GetValueOrDefault())
                {
                    var signageResult = LocalTextHelper.GetLocText("SignageIndication");
                    sb.Append(", " + signageResult);
                }
                sb.AppendLine();
            }

            if (votingAgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() == 2)
            {
                var individualResultLabel = LocalTextHelper.GetLocText("IndividualResultLevel");
                var value2 = LocalTextHelper.GetLocText("IndividualVotingResultSettingTitle2");
                sb.Append(individualResultLabel + " " + value2);
                if (votingAgendaItem.IsOperatorIndicate.GetValueOrDefault())
                {
                    var operatorResult = LocalTextHelper.GetLocText("OperatorIndication");
                    sb.Append(", " + operatorResult);
                }
                if (votingAgendaItem.IsSignageIndicate.GetValueOrDefault())
                {
                    var signageResult = LocalTextHelper.GetLocText("SignageIndication");
                    sb.Append(", " + signageResult);
                }
                sb.AppendLine();
            }
            if (votingAgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() == 3)
            {
                var individualResultLabel = LocalTextHelper.GetLocText("IndividualResultLevel");
                var value2 = LocalTextHelper.GetLocText("IndividualVotingResultSettingTitle3");
                sb.Append(individualResultLabel + " " + value2);
                if (votingAgendaItem.IsOperatorIndicate.GetValueOrDefault())
                {
                    var operatorResult = LocalTextHelper.GetLocText("OperatorIndication");
                    sb.Append(", " + operatorResult);
                }
                if (votingAgendaItem.IsSignageIndicate.GetValueOrDefault())
                {
                    var signageResult = LocalTextHelper.GetLocText("SignageIndication");
                    sb.Append(", " + signageResult);
                }
                sb.AppendLine();
            }
            if (votingAgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() == 4)
            {
                var individualResultLabel = LocalTextHelper.GetLocText("IndividualResultLevel");
                var value2 = LocalTextHelper.GetLocText("IndividualVotingResultSettingTitle4");
                sb.Append(individualResultLabel + " " + value2);
                if (votingAgendaItem.IsSignageIndicate.GetValueOrDefault())
                {
                    var signageResult = LocalTextHelper.GetLocText("SignageIndication");
                    sb.Append(", " + signageResult);
                }
                sb.AppendLine();
            }
            if (votingAgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() == 5)
            {
                var individualResultLabel = LocalTextHelper.GetLocText("IndividualResultLevel");
                var value2 = LocalTextHelper.GetLocText("IndividualVotingResultSettingTitle5");
                sb.AppendLine(individualResultLabel + " " + value2);
            }

            return sb.ToString();
        }
        /// <summary>
        /// Lists the configured options one per line as "[choice]  description", the choice text
        /// taken from the option descriptors for NrOfVotingOption and indexed by the option's
        /// OptionChoice. Options without a choice are skipped.
        /// </summary>
        public string ConvertOP(VotingAgendaItem value)
        {
            var sb = new System.Text.StringBuilder();
            var votingAgendaItem = value;

            if (votingAgendaItem.VotingOptions == null)
                return "";

            // NrOfVotingOption is read through .Value, so an item with voting options must have it
            // set.
            var choiceDescs = VotingOptionFactory.GetAvailableOptionDescs(votingAgendaItem.NrOfVotingOption.Value)
                .Select(o => o.OptionDesc).ToList();

            for (int i = 0; i < votingAgendaItem.VotingOptions.Count; i++)
            {
                var item = votingAgendaItem.VotingOptions[i];
                if (item.OptionChoice.HasValue)
                {
                    var label = "[" + choiceDescs[item.OptionChoice.Value] + "]" +
                                "  " + item.Description;

                    sb.Append(label);

                    // The line break depends on the option's position in the whole list, so none
                    // follows the list's last option.
                    if (i != votingAgendaItem.VotingOptions.Count - 1)
                    {
                        sb.AppendLine();
                    }
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// Formats a nullable date with the current culture's full date and time pattern; null
        /// gives an empty string.
        /// </summary>
        public string ConvertDateTime(DateTime? value)
        {
            if (value != null)
            {
                return value.Value.ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern);
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns the lecturer's users as a new list, or an empty list when the item or its Users
        /// is null.
        /// </summary>
        public List<User> ConvertLe(LecturerAgendaItem value)
        {
            return value?.Users?.ToList() ?? new List<User>();
        }

        /// <summary>
        /// Produces ten result slots indexed by option choice 0 to 9. A slot is marked shown and
        /// labelled "[choice] description" when a configured option has that choice, and each slot
        /// gets a "count/weight" text summed from the result's vote details for that choice.
        /// </summary>
        private List<VotingOptionResult> OptionShow(VotingAgendaItem VoteAgenda)
        {
            var dataList = new List<VotingOptionResult>();
            for (int i = 0; i < 10; i++)
            {
                dataList.Add(new VotingOptionResult
                {
                    OptionText = "",
                    OptionCount = ""
                });
            }
            var choiceDescs = VotingOptionFactory.GetAvailableOptionDescs(VoteAgenda.NrOfVotingOption.Value)
            .Select(o => o.OptionDesc).ToList();

            foreach (var item in VoteAgenda.VotingOptions.ToList())
            {
                if (item.OptionChoice.HasValue)
                {
                    var idx = item.OptionChoice.Value;
                    var label = $"[{choiceDescs[idx]}] {item.Description}";

                    // Choices outside 0 to 9 do not fill a slot.
                    if (idx >= 0 && idx < dataList.Count)
                    {
                        dataList[idx].OptionShow = true;
                        dataList[idx].OptionText = label;
                    }
                }
            }

            // Per-choice totals, accumulated over all vote details whose option carries that
            // choice.
            int[] countTotals = new int[10];
            double[] weightTotals = new double[10];

            foreach (var details in VoteAgenda.VotingAgendaItemResult.VotingOptionVoteDetails)
            {
                if (details.VotingOption is VotingOption option)
                {
                    // A missing choice becomes -1 and is then skipped by the range check.
                    int idx = option.OptionChoice.GetValueOrDefault(-1);
                    if (idx >= 0 && idx < 10)
                    {
                        countTotals[idx] += details.VotingWeight.Count;
                        weightTotals[idx] += details.VotingWeight.Weight;
                    }
                }
            }

            for (int i = 0; i < dataList.Count; i++)
            {
                // Two details for choice 2, one with 3 votes of weight 3 and one with 1 vote of
                // weight 2.5, give "4/5.5"; slots without votes read "0/0".
                dataList[i].OptionCount = $"{countTotals[i]}/{weightTotals[i]}";
            }

            return dataList;
        }

        /// <summary>
        /// Turns the voting participants into report rows. A participant known only by seat is
        /// matched to voting details through the seat's vote unit; a participant tied to a meeting
        /// user is matched through the detail's voting user. Each matching detail yields one row; a
        /// participant without details gets one row of weight 1 and no choice. The rows are then
        /// sorted with the report's sort type.
        /// </summary>
        private List<VoteParticipantInfo> GenerateUserInfoList(VotingAgendaItem VoteAgenda, ICollection<VoteParticipant> voteParticipants)
        {
            var voteChoices = VotingOptionFactory.GetAvailableOptionDescs(VoteAgenda.NrOfVotingOption.Value)
                .Select(o => o.OptionDesc).ToList();
            var voteParticipantInfos = new List<VoteParticipantInfo>();
            // Materialized once, so the per-participant filters below read this list instead of
            // VotingDetails.
            var votingDetails = VoteAgenda.VotingDetails.ToList();
            foreach (var voteParticipant in voteParticipants)
            {
                if (voteParticipant.MeetingUserId == null)
                {
                    // The seat is looked up by number, a missing number looking up seat 0; when no
                    // seat is found, the filter compares detail unit ids against 0.
                    var seat = _ViewModel.RoomData.GetSeatByNumber(voteParticipant.SeatNumber.GetValueOrDefault());
                    var voteDetailBySeat = votingDetails.Where(x => x.SystemUnitId == (seat?.VoteUnit != null ? seat.VoteUnit.SystemUnitId : 0));
                    if (voteDetailBySeat.Count() > 0)
                    {
                        foreach (var voteDetail in voteDetailBySeat)
                        {
                            // Seat-only rows carry no name or groups; the unit id is the seat's
                            // vote unit when it has one, otherwise its first unit, and 0 without a
                            // seat.
                            var user = new VoteParticipantInfo
                            {
                                SystemUnitId = seat != null ? seat?.VoteUnit?.SystemUnitId ?? seat.Units.FirstOrDefault().SystemUnitId : 0,
                                VotingChoiceSymbol = string.Empty,
                                VoteChoiceString = string.Empty,
                                IsPresent = voteParticipant.IsPresent,
                                Quorum = voteParticipant.IsQuorumPresent,
                                Weight = 1,
                                Name = string.Empty,
                                Groups = string.Empty
                            };

                            if (voteDetail?.VotedOption != null)
                            {
                                // A missing or negative choice leaves the choice text empty;
                                // otherwise it reads "description[choice]".
                                if (voteDetail.VotedOption.OptionChoice != null && voteDetail.VotedOption.OptionChoice >= 0)
                                {
                                    user.VotingChoiceSymbol = voteChoices[voteDetail.VotedOption.OptionChoice.Value];
                                    user.VoteChoiceString = voteDetail.VotedOption.Description + "[" + user.VotingChoiceSymbol + "]";
                                }
                            }

                            voteParticipantInfos.Add(user);
                        }
                    }
                    else
                    {
                        // A participant with no matching vote detail still gets one row, weight 1,
                        // no choice.
                        var user = new VoteParticipantInfo
                        {
                            SystemUnitId = seat != null ? seat?.VoteUnit?.SystemUnitId ?? seat.Units.FirstOrDefault().SystemUnitId : 0,
                            VotingChoiceSymbol = string.Empty,
                            VoteChoiceString = string.Empty,
                            IsPresent = voteParticipant.IsPresent,
                            Quorum = voteParticipant.IsQuorumPresent,
                            Weight = 1,
                            Name = string.Empty,
                            Groups = string.Empty
                        };

                        voteParticipantInfos.Add(user);
                    }
                }
                else
                {
                    var votingDetailsByUser = votingDetails.Where(a => a.VoteUser?.Id == voteParticipant.MeetingUserId);

                    // The meeting user is expected to exist, because its User and groups are read
                    // without a null check in both branches below.
                    var loggedInUser = _ViewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(x => x.Id == voteParticipant.MeetingUserId);

                    var seat = _ViewModel.RoomData.GetSeatByNumber(voteParticipant.SeatNumber.GetValueOrDefault());
                    if (votingDetailsByUser.Count() > 0)
                    {
                        foreach (var itemDetails in votingDetailsByUser)
                        {
                            var user = new VoteParticipantInfo
                            {
                                SystemUnitId = seat != null ? seat?.VoteUnit?.SystemUnitId ?? seat.Units.FirstOrDefault().SystemUnitId : 0,
                                VotingChoiceSymbol = string.Empty,
                                VoteChoiceString = string.Empty,
                                IsPresent = voteParticipant.IsPresent,
                                Quorum = voteParticipant.IsQuorumPresent,
                                Weight = 1,
                                Name = loggedInUser.User.FullName,
                                Groups = loggedInUser.MeetingGroupsToString()
                            };

                            if (itemDetails != null)
                            {
                                // The detail's own unit id, weight and authority data replace the
                                // initializer defaults; for an authority vote the name is the
                                // user's AuthorityFullName instead of FullName.
                                user.SystemUnitId = itemDetails.SystemUnitId;
                                user.Name = itemDetails.IsAuthorityVote.GetValueOrDefault() ? loggedInUser.User.AuthorityFullName : loggedInUser.User.FullName;
                                user.Groups = loggedInUser.MeetingGroupsToString();
                                user.Weight = itemDetails.Weight;

                                user.IsAuthorityVote = itemDetails.IsAuthorityVote.GetValueOrDefault();
                                user.AuthorizedUserId = itemDetails.AuthorityByUserId.GetValueOrDefault();
                            }

                            if (itemDetails?.VotedOption != null)
                            {
                                if (itemDetails.VotedOption.OptionChoice != null && itemDetails.VotedOption.OptionChoice >= 0)
                                {
                                    user.VotingChoiceSymbol = voteChoices[itemDetails.VotedOption.OptionChoice.Value];
                                    user.VoteChoiceString = itemDetails.VotedOption.Description + "[" + user.VotingChoiceSymbol + "]";
                                }
                            }
                            voteParticipantInfos.Add(user);
                        }
                    }
                    else
                    {
                        var user = new VoteParticipantInfo
                        {
                            SystemUnitId = seat != null ? seat?.VoteUnit?.SystemUnitId ?? seat.Units.FirstOrDefault().SystemUnitId : 0,
                            VotingChoiceSymbol = string.Empty,
                            VoteChoiceString = string.Empty,
                            IsPresent = voteParticipant.IsPresent,
                            Quorum = voteParticipant.IsQuorumPresent,
                            Weight = 1,
                            Name = loggedInUser.User.FullName,
                            Groups = loggedInUser.MeetingGroupsToString()
                        };
                        voteParticipantInfos.Add(user);
                    }
                }
            }

            // Same sort choice as the delegate table, applied after all rows are collected; other
            // values keep the participant order.
            switch (_SortType)
            {
                case ResultSortType.Id:
                    voteParticipantInfos.Sort(new SortVoteParticipantInfo(SortType.Number));
                    break;
                case ResultSortType.Name:
                    voteParticipantInfos.Sort(new SortVoteParticipantInfo(SortType.Name));
                    break;
                case ResultSortType.Group:
                    voteParticipantInfos.Sort(new SortVoteParticipantInfo(SortType.Group));
                    break;
                case ResultSortType.VoteChoice:
                    voteParticipantInfos.Sort(new SortVoteParticipantInfo(SortType.VoteChoice));
                    break;
                default:
                    break;
            }

            return voteParticipantInfos;
        }

        /// <summary>
        /// Returns the winning option as "[choice] description", an empty string when no result
        /// option is set, or a fixed marker when the vote is hung. Any exception while resolving it
        /// is logged and the result message, or an empty string, is returned instead.
        /// </summary>
        private string GetOutCome(VotingAgendaItem item)
        {
            var result = "";
            var selectedChoice = "";
            var selectedChoiceLetter = "";
            try
            {

                // A null IsHungVoting counts as not hung.
                if (item.VotingAgendaItemResult.IsHungVoting.GetValueOrDefault() == false)
                {
                    if (item.VotingAgendaItemResult.VotingResultOption != null)
                    {
                        var votingOptionId = item.VotingAgendaItemResult.VotingResultOption.Id;

                        var votingOption = item.VotingOptions.FirstOrDefault(y => y.Id == votingOptionId);

                        if (votingOption != null)
                        {
                            selectedChoice = votingOption.Description;
                            var choiceDescs = VotingOptionFactory.GetAvailableOptionDescs(item.NrOfVotingOption.Value)
                                                                 .Select(o => o.OptionDesc).ToList();
                            if (votingOption.OptionChoice != null)
                            {
                                selectedChoiceLetter = choiceDescs[votingOption.OptionChoice.Value];
                            }
                        }
                        // If the result option is not among the item's options, both parts stay
                        // empty and the text is "[] "; with OptionChoice 1 and description "Yes"
                        // it is "[" + choiceDescs[1] + "] Yes".
                        result = "[" + selectedChoiceLetter + "] " + selectedChoice;
                    }
                    else
                    {
                        selectedChoiceLetter = "";
                        result = "";
                    }
                }
                else
                {
                    // A hung vote prints the literal H_U_N_G marker instead of an option.
                    selectedChoiceLetter = "H_U_N_G";
                    result = selectedChoiceLetter;
                }
            }
            catch (Exception ex)
            {
                // The fallback reads VotingAgendaItemResult again, relying on the caller's null
                // check made before GetOutCome is called.
                result = item.VotingAgendaItemResult.Message ?? "";

                _logger.Error(ex, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Disposes the PDFGenerator owned by this resolver.
        /// </summary>
        public void Dispose()
        {
            _PdfGenerator?.Dispose();
        }

        #region Fields

        /// <summary>
        /// One NLog logger shared by the class, used by GetOutCome to record failures.
        /// </summary>
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        #endregion

    }
}
