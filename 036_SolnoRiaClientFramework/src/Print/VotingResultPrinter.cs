/*
 * Builds a PDF report for one voting agenda item: its settings, the quorum, vote totals, the
 * outcome, and a table of each participant's vote. The constructor creates a layout config from
 * the opened meeting's title and the current culture, then creates the PDF generator from that
 * config. CreatePdf runs on a worker task and draws rows into that generator strictly from top to
 * bottom. It then calls DrawIndividualVotes, adds the footer and saves to the given path. The
 * Convert* helpers turn the agenda item's settings and the view model's current voting state into
 * localized text. GenerateUserInfoList merges the vote participants with the item's voting details
 * into one flat list, which is then sorted and split into present and absent tables.
 */
using SolnoRia.ClientFramework.Model.Voting;
using SolnoRia.ClientFramework.Print.Models;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace SolnoRia.ClientFramework.Print
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Keeps the view model, agenda item and sort order given at construction, and owns the PDF
    /// generator that every draw call writes into; Dispose releases that generator.
    /// </summary>
    public class VotingResultPrinter : IPrint, IDisposable
    {
        /// <summary>
        /// The three fixed x positions set the settings rows in three columns. CreateFirstCell
        /// spans 20 up to 130 minus ColumnMargin, CreateSecondCell spans 130 up to 300 minus
        /// ColumnMargin, and CreateThirdCell runs from 300 to AvailableWidth.
        /// </summary>
        private const double X_FirstColumn = 20;
        private const double X_SecondColumn = 130;
        private const double X_ThirdColumn = 300;
        private readonly ClientViewModel _ViewModel;
        private readonly VotingAgendaItem _AgendaItem;
        private readonly ResultSortType _SortType;

        /// <summary>
        /// Every DrawARow, DrawALine and DrawTable call appends to this one generator, so the order
        /// of calls in CreatePdf is the order of content in the document.
        /// </summary>
        private readonly PDFGenerator _PdfGenerator;
        /// <summary>
        /// Provides LeftMargin and ColumnMargin, which the row and cell helpers read to place
        /// content.
        /// </summary>
        private readonly PdfLayoutConfig _PdfLayoutConfig;

        /// <summary>
        /// Reads viewModel.MeetingData.OpenedMeeting.Title, so a meeting must already be opened
        /// when a printer is created.
        /// </summary>
        public VotingResultPrinter(ClientViewModel viewModel,
            ResultSortType sort,
            VotingAgendaItem votingAgendaItem)
        {
            _ViewModel = viewModel;
            _AgendaItem = votingAgendaItem;
            _SortType = sort;
            // The layout config must exist before the generator, because the generator is built
            // from it on the next line.
            _PdfLayoutConfig = new PdfLayoutConfig(viewModel.MeetingData.OpenedMeeting.Title, viewModel.CurrentCultureString);
            _PdfGenerator = new PDFGenerator(_PdfLayoutConfig);
        }

        /// <summary>
        /// Returns true once the whole document has been drawn and saved. An exception thrown
        /// inside the task comes out through the awaited Task instead of a false result.
        /// </summary>
        public async Task<bool> CreatePdf(string filePath)
        {
            return await Task.Run(() =>
            {
                // A missing VotingStartTime becomes DateTime.MinValue through GetValueOrDefault,
                // so the date and begin rows still print a value. Dates use the short date pattern
                // and times the long time pattern of the current culture.
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Date"), _AgendaItem.VotingStartTime.GetValueOrDefault().ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern)));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Begin"), _AgendaItem.VotingStartTime.GetValueOrDefault().ToString(CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern)));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("End"), _AgendaItem.VotingEndTime.GetValueOrDefault().ToString(CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern)));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("VoteType"), ConvertVotingType()));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("VotingParticipateOption"), ConvertVotingOption()));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("SecretOptions"), ConvertSeeOverallVoteResultOption()));
                // The label is left empty so this line reads as a continuation of the
                // SecretOptions row above it.
                _PdfGenerator.DrawARow(CreateRow(string.Empty, string.Empty, ConvertSeeIndividualVoteResultOption()));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("HungVote"), ConvertHungVote()));
                // The agenda value joins the localized "VoteItem" word, the sequence string and
                // the title, each separated by one space.
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("AgendaItem"), LocalTextHelper.GetLocText("VoteItem") + " " + _AgendaItem.SequenceString + " " + _AgendaItem.Title));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Description"), _AgendaItem.Description));
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("MultipleVotingSelection"), _AgendaItem.PrintMultipleVotingSelection));
                // The re-login flag is printed through ToString, so it appears as raw boolean text
                // rather than a localized word.
                _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("ReLoginRequiredForVote"), _AgendaItem.IsReLoginBeforeVote.ToString()));

                //Quorum
                _PdfGenerator.DrawALine();
                // The quorum block, with its closing line, is drawn only when quorum is enabled
                // (null counts as disabled) and a QuorumResult exists; otherwise the report goes
                // straight to the result heading.
                if (_AgendaItem.IsQuorumEnable.GetValueOrDefault() && _AgendaItem.QuorumResult != null)
                {
                    // These defaults are overwritten from QuorumResult, so the presence count and
                    // reached flag shown below come straight from that result.
                    var totalPresent = 0;
                    var quorumReached = false;
                    if (_AgendaItem.IsQuorumEnable.GetValueOrDefault() && _AgendaItem.QuorumResult != null)
                    {
                        quorumReached = _AgendaItem.QuorumResult.IsReached;
                        totalPresent = _AgendaItem.QuorumResult.Presence;
                    }
                    _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("Quorum"), string.Empty, string.Empty));
                    var isQuorumAbsolute = _AgendaItem.IsQuorumAbsolute;
                    var quorumValue = _AgendaItem.QuorumValue;
                    // When IsQuorumAbsolute is null the definition row is left out completely.
                    if (isQuorumAbsolute != null)
                    {
                        // An absolute quorum prints the value with "#", and a relative one with
                        // "%". For example, a relative QuorumValue of 50 gives the localized
                        // "Relative" followed by " (50 %)".
                        _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Define"), isQuorumAbsolute.GetValueOrDefault() ? $"{LocalTextHelper.GetLocText("Absolute")}({quorumValue} #)" : $"{LocalTextHelper.GetLocText("Relative")} ({quorumValue} %)"));
                    }
                    // The localization key is built from the QuorumDeterminedBy value, so each
                    // value it can take needs a matching "PresenceDeterminedByOption_" entry.
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("PresenceDeterminedBy"), LocalTextHelper.GetLocText($"PresenceDeterminedByOption_{_AgendaItem.QuorumDeterminedBy}")));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("PresenceCount"), totalPresent.ToString()));
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("Result"), quorumReached ? LocalTextHelper.GetLocText("IsReached") : LocalTextHelper.GetLocText("IsNotReached")));
                    _PdfGenerator.DrawALine();
                }

                _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("Result"), string.Empty, string.Empty));

                // Symbols for the option count are indexed by each option's OptionChoice below.
                // NrOfVotingOption.Value throws InvalidOperationException when the count is null.
                var votingOptionSymbols =
                    VotingOptionFactory.GetAvailableOptionDescs(
                        _AgendaItem.NrOfVotingOption.Value).Select(o =>
                        {
                            return o.OptionDesc;
                        }).ToList();

                // Per-option rows are drawn only when the agenda item has a result with a
                // non-empty VotingOptionVoteDetails collection; otherwise the totals rows follow
                // the heading directly.
                if (_AgendaItem?.VotingAgendaItemResult != null)
                {
                    if (_AgendaItem.VotingAgendaItemResult != null)
                    {
                        var result = _AgendaItem.VotingAgendaItemResult.VotingOptionVoteDetails;

                        if (result != null && result.Count != 0)
                        {
                            for (int i = 0; i < result.Count; i++)
                            {
                                var votingOption = result.ElementAt(i).VotingOption;
                                // Options with no choice or a negative choice get no row. Any
                                // other choice must be below the number of symbols, or the list
                                // index throws.
                                if (votingOption.OptionChoice.HasValue && votingOption.OptionChoice.Value >= 0)
                                {
                                    int optionChoice = votingOption.OptionChoice.GetValueOrDefault();
                                    var votingOptionSymbol = votingOptionSymbols[optionChoice];
                                    // Each option row reads "[symbol] description" in the second
                                    // column, trimmed so an empty symbol or description leaves no
                                    // outer spaces, and "count/weight" in the third, e.g. 12 votes
                                    // carrying weight 15 print "12/15".
                                    _PdfGenerator.DrawARow(CreateRow(string.Empty,
                                        ("[" + votingOptionSymbol + "] " + votingOption.Description).Trim(),
                                        $"{result.ElementAt(i).VotingWeight.Count}/{result.ElementAt(i).VotingWeight.Weight}"));
                                }
                            }
                        }
                    }
                }

                // The three totals rows are always drawn, even without a result, because their
                // Convert helpers supply fallback text.
                _PdfGenerator.DrawARow(CreateRow(string.Empty,
                    LocalTextHelper.GetLocText("Totalvoted"),
                    ConvertVotingResultsVoted()));

                _PdfGenerator.DrawARow(CreateRow(string.Empty,
                    LocalTextHelper.GetLocText("Totalnotvoted"),
                    ConvertVotingResultsNotvoted()));

                _PdfGenerator.DrawARow(CreateRow(string.Empty,
                    LocalTextHelper.GetLocText("Entitiedtovote"),
                    ConvertVotingResultEntitledvoted()));

                // Authority figures default to zero when missing, and the three rows appear only
                // when at least one authority is registered.
                if (_AgendaItem.VotingAgendaItemResult?.AuthorityAssigned != null)
                {
                    var registered = _AgendaItem.VotingAgendaItemResult.AuthorityAssigned?.Register ?? default;
                    var present = _AgendaItem.VotingAgendaItemResult.AuthorityAssigned?.Present ?? default;
                    var voted = _AgendaItem.VotingAgendaItemResult.AuthorityAssigned?.voted ?? default;

                    if (registered > 0)
                    {
                        _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("AuthorityRegistered"), registered.ToString()));
                        _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("AuthorityPresent"), present.ToString()));
                        _PdfGenerator.DrawARow(CreateRow(string.Empty, LocalTextHelper.GetLocText("AuthorityVoted"), voted.ToString()));
                    }
                }

                // The outcome text sits in the second column, next to the bold, underlined
                // "VotingOutcome" label.
                _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("VotingOutcome"),
                    ConvertVotingOutcome(),
                    string.Empty));

                // The option choice and description come from the view model's current voting
                // state, not from the agenda item being printed.
                var optionChoiceText = ConvertVotingOptionChoice();
                var optionDescriptionText = ConvertVotingOptionDescription();
                // The row is drawn when either part has text. The parts are joined with one space,
                // so a missing part leaves a leading or trailing space.
                if (!string.IsNullOrEmpty(optionChoiceText) || !string.IsNullOrEmpty(optionDescriptionText))
                {
                    _PdfGenerator.DrawARow(CreateRow(string.Empty, optionChoiceText+" "+optionDescriptionText,
                        string.Empty));
                }

                // The unanimity flag is printed through ToString, not localized.
                _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("UnanimousVoting"),
                    _AgendaItem.IsUnanimous.ToString(),
                    string.Empty));

                _PdfGenerator.DrawALine();

                // The individual vote tables come after the closing line, and the footer is drawn
                // before saving so that it is part of the saved file.
                DrawIndividualVotes();

                _PdfGenerator.DrawFooter();
                _PdfGenerator.SaveDocument(filePath);

                return true;
            });
        }

        /// <summary>
        /// Builds a single-cell row spanning the full available width, indented 10 past the left
        /// margin. DrawIndividualVotes uses it for its section headings.
        /// </summary>
        private RowModel CreateRow(string content, bool isBold, bool isUnderline)
        {
            return
                new RowModel(_PdfGenerator.AvailableWidth , _PdfLayoutConfig.LeftMargin + 10,
                    new CellModel(content, isBold, isUnderline,10));
        }

        /// <summary>
        /// Builds a settings row from three strings. Each string goes into the matching fixed
        /// column, so an empty string simply leaves that column blank.
        /// </summary>
        private RowModel CreateRow(string firstCell, string secondCell, string thirdCell)
        {
            return
                new RowModel(
                        CreateFirstCell(firstCell),
                        CreateSecondCell(secondCell),
                        CreateThirdCell(thirdCell)
                    );
        }

        /// <summary>
        /// First-column cells are bold and underlined and are used for section headings such as
        /// Quorum and Result. With a ColumnMargin of 10 the width is 100, ending at 120, before the
        /// second column starts at 130.
        /// </summary>
        private CellModel CreateFirstCell(string content)
        {
            return
                new CellModel(content, true, true, (int)(110d - _PdfLayoutConfig.ColumnMargin),X_FirstColumn,10);
        }

        /// <summary>
        /// Second-column cells are bold labels. They are 170 minus ColumnMargin wide, so they end
        /// before the third column at 300.
        /// </summary>
        private CellModel CreateSecondCell(string content)
        {
            return
                new CellModel(content, true, false, (int)(170d - _PdfLayoutConfig.ColumnMargin), X_SecondColumn,10);
        }

        /// <summary>
        /// Third-column cells are plain values that fill the rest of the available width; the
        /// double width is truncated to int.
        /// </summary>
        private CellModel CreateThirdCell(string content)
        {
            return
                new CellModel(content, false, false, (int)(_PdfGenerator.AvailableWidth - X_ThirdColumn), X_ThirdColumn, 10);
        }

        /// <summary>
        /// Draws two tables: present participants with their vote, then absent participants with
        /// their name and group.
        /// </summary>
        private void DrawIndividualVotes()
        {
            // The condition matches the quorum block in CreatePdf, so the Quorum column appears
            // only when the report also shows a quorum section.
            var hasQuorum = _AgendaItem.IsQuorumEnable.GetValueOrDefault() && _AgendaItem.QuorumResult != null;

            // Participants are fetched for the opened meeting and this agenda item. Their
            // IsPresent flags also give the head counts printed above each table.
            var voteParticipants =
                _ViewModel.Voting.GetVoteParticipants(_ViewModel.MeetingData.OpenedMeeting.Id, _AgendaItem.Id);

            var userInfoList = GenerateUserInfoList(voteParticipants);
            // Each ResultSortType maps to the matching SortVoteParticipantInfo mode. Any other
            // value leaves the list in the order GenerateUserInfoList built it.
            switch (_SortType)
            {
                case ResultSortType.Id:
                    userInfoList.Sort(new SortVoteParticipantInfo(SortType.Number));
                    break;
                case ResultSortType.Name:
                    userInfoList.Sort(new SortVoteParticipantInfo(SortType.Name));
                    break;
                case ResultSortType.Group:
                    userInfoList.Sort(new SortVoteParticipantInfo(SortType.Group));
                    break;
                case ResultSortType.VoteChoice:
                    userInfoList.Sort(new SortVoteParticipantInfo(SortType.VoteChoice));
                    break;
            }

            // The header has 6 cells, or 7 when the Quorum column is inserted after SeatID. The
            // data rows below add cells in the same order, so columns line up.
            var headerCells = new List<CellModel>
                {
                    new CellModel(LocalTextHelper.GetLocText("SeatID"), true, false, 10)
                };
            if (hasQuorum)
            {
                headerCells.Add(new CellModel(LocalTextHelper.GetLocText("Quorum"), true, false, 10));
            }
            headerCells.AddRange(new CellModel[]
                {
                    new CellModel(LocalTextHelper.GetLocText("NameShort"), true, false, 10),
                    new CellModel(LocalTextHelper.GetLocText("Group"), true, false, 10),
                    new CellModel(LocalTextHelper.GetLocText("AuthorityBy"), true, false, 10),
                    new CellModel(LocalTextHelper.GetLocText("VoteChoice"), true, false, 10),
                    new CellModel(LocalTextHelper.GetLocText("Weight"), true, false, 10)
                });

            var voteHeaderRow = new RowModel(
                _PdfGenerator.AvailableWidth,
                _PdfLayoutConfig.LeftMargin + 10,
                headerCells.ToArray()
            );

            // The absence table is 200 narrower than the vote table and has only name and group
            // columns.
            var absenceRow = new RowModel(
                _PdfGenerator.AvailableWidth - 200,
                _PdfLayoutConfig.LeftMargin + 10,
                new CellModel(LocalTextHelper.GetLocText("NameShort"), true, false, 10),
                new CellModel(LocalTextHelper.GetLocText("Group"), true, false, 10)
            );

            // Holds the absent participants' rows, which are drawn in their own table after the
            // vote table.
            var absenceCells = new List<RowModel>();

            // Holds one row for each present entry in userInfoList, in the sorted order.
            var voteRow = new List<RowModel>();

            foreach (var userInfo in userInfoList)
            {
                var seatNumber = string.Empty;
                // The seat column prefers the seat's own number. If the seat is not found or has
                // no number, the system unit id is shown instead, and a unit id of 0 leaves the
                // cell blank.
                if (userInfo.SystemUnitId != 0)
                {
                    var seat = _ViewModel.RoomData.GetSeatBySystemUnitId(userInfo.SystemUnitId);
                    if (seat != null && seat.Number.HasValue)
                    {
                        seatNumber = seat.Number.Value.ToString();
                    }
                    else
                    {
                        seatNumber = userInfo.SystemUnitId.ToString();
                    }
                }

                var authorityName = string.Empty;

                // For authority votes the Delegate column shows the delegate whose Id equals
                // AuthorizedUserId, as "Name FirstName". It stays blank if no such delegate
                // exists.
                if (userInfo.IsAuthorityVote)
                {
                    var authoritUser =
                        _ViewModel.Delegate.AllDelegates.FirstOrDefault(x => x.Id == userInfo.AuthorizedUserId);
                    if (authoritUser != null)
                    {
                        authorityName = authoritUser.Name + " " + authoritUser.FirstName;
                    }
                }



                // Absent entries go into the absence table and present entries into the vote
                // table. A participant with several voting details adds one row per detail, while
                // the head counts printed above each table count each participant once.
                if (userInfo.IsPresent is false)
                {
                    absenceCells.Add(
                        new RowModel(
                            _PdfGenerator.AvailableWidth - 200,
                            _PdfLayoutConfig.LeftMargin + 10,
                            new CellModel(userInfo.Name, false, false, 10),
                            new CellModel(userInfo.Groups, false, false, 10)
                            ));
                }
                else
                {
                    // Cells are added in header order: seat, optional quorum mark, name, group,
                    // delegate, vote choice, weight.
                    var rowCells = new List<CellModel> { new CellModel(seatNumber, false, false, 10) };
                    if (hasQuorum)
                    {
                        // Participants present for the quorum get an "X"; all others get an empty
                        // cell.
                        rowCells.Add(new CellModel(userInfo.Quorum ? "X" : string.Empty, false, false, 10));
                    }
                    rowCells.AddRange(new CellModel[] 
                            {
                                new CellModel(userInfo.Name, false, false, 10),
                                new CellModel(userInfo.Groups, false, false, 10),
                                new CellModel(authorityName, false, false, 10),
                                new CellModel(userInfo.VoteChoiceString, false, false, 10),
                                new CellModel(userInfo.Weight.ToString(), false, false, 10)
                                });

                    voteRow.Add(
                        new RowModel(
                            _PdfGenerator.AvailableWidth,
                            _PdfLayoutConfig.LeftMargin + 10,
                            rowCells.ToArray()));
                }
            }

            //Present and seat
            _PdfGenerator.DrawARow(CreateRow($"{LocalTextHelper.GetLocText("Presence")} - {voteParticipants.Count(x => x.IsPresent)}", true, false));
            // The vote table is drawn under the Presence heading, with the header row built above.
            _PdfGenerator.DrawTable(new TableModel(voteHeaderRow, voteRow));

            //Absence row
            _PdfGenerator.DrawEmptyRow(1);
            // One empty row separates the absence section from the vote table.
            _PdfGenerator.DrawARow(CreateRow($"{LocalTextHelper.GetLocText("Absence")} - {voteParticipants.Count(x => !x.IsPresent)}", true, false));
            _PdfGenerator.DrawTable(new TableModel(absenceRow, absenceCells));
        }

        /// <summary>
        /// Builds one VoteParticipantInfo per matching voting detail of each participant. A
        /// participant with no matching detail gets one entry with weight 1 and no choice.
        /// </summary>
        private List<VoteParticipantInfo> GenerateUserInfoList(ICollection<VoteParticipant> voteParticipants)
        {
            // The same symbol list as in CreatePdf; VotedOption.OptionChoice indexes into it
            // below.
            var votingOptionSymbols =
                VotingOptionFactory.GetAvailableOptionDescs(
                    _AgendaItem.NrOfVotingOption.Value).Select(x =>
                    {
                        return x.OptionDesc;
                    }).ToList();

            var userInfoList = new List<VoteParticipantInfo>();
            // The details are copied into a list once, so every participant's Where query below
            // filters the same snapshot.
            var votingDetails = _AgendaItem.VotingDetails.ToList();

            foreach (var voteParticipant in voteParticipants)
            {
                // Participants without a meeting user are matched by seat. Their voting details
                // are those whose SystemUnitId equals the seat's VoteUnit id, or 0 when the seat
                // or its VoteUnit is missing. Their name and group stay empty.
                if (!voteParticipant.MeetingUserId.HasValue)
                {
                    var seat = _ViewModel.RoomData.GetSeatByNumber(voteParticipant.SeatNumber.GetValueOrDefault());
                    var votingDetailsOfSeat = votingDetails.Where(x => x.SystemUnitId == (seat?.VoteUnit != null ? seat.VoteUnit.SystemUnitId : 0));
                 
                    // The Where query is deferred, so Count() and the foreach below each run the
                    // filter.
                    if (votingDetailsOfSeat.Count() > 0)
                    {
                        foreach (var votingDetail in votingDetailsOfSeat)
                        {
                            var voteInfo = new VoteParticipantInfo()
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
                            
                            // A choice string is set only for a non-null, non-negative
                            // OptionChoice. Otherwise VotingChoiceSymbol and VoteChoiceString stay
                            // empty.
                            if (votingDetail?.VotedOption != null)
                            {
                                if (votingDetail.VotedOption.OptionChoice.HasValue)
                                {
                                    if (votingDetail.VotedOption.OptionChoice >= 0)
                                    {
                                        voteInfo.VotingChoiceSymbol =
                                            votingOptionSymbols[votingDetail.VotedOption.OptionChoice.Value];

                                        // The choice text puts the symbol in brackets after the
                                        // description, e.g. description "D" and symbol "S" give
                                        // "D[S]".
                                        voteInfo.VoteChoiceString = votingDetail.VotedOption.Description + "[" +
                                                                    voteInfo.VotingChoiceSymbol + "]";
                                    }
                                }
                            }

                            userInfoList.Add(voteInfo);
                        }
                    }
                    else
                    {
                        var voteInfo = new VoteParticipantInfo()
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
                        userInfoList.Add(voteInfo);
                    }
                }
                else
                {
                    // Participants with a meeting user are matched to details by the voting user's
                    // id. A detail with no VoteUser never matches.
                    var votingDetailsOfUser =
                        votingDetails.Where(a => a.VoteUser?.Id == voteParticipant.MeetingUserId);

                    // SingleOrDefault throws InvalidOperationException if two meeting users share
                    // this id. The entries below read meetingUser.User directly.
                    var meetingUser = _ViewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(x => x.Id == voteParticipant.MeetingUserId);

                    var seat = _ViewModel.RoomData.GetSeatByNumber(voteParticipant.SeatNumber.GetValueOrDefault());
                    
                    if (votingDetailsOfUser.Count() > 0)
                    {
                        foreach (var votingDetail in votingDetailsOfUser)
                        {
                            var voteInfo = new VoteParticipantInfo()
                            {
                                SystemUnitId = seat != null ? seat?.VoteUnit?.SystemUnitId ?? seat.Units.FirstOrDefault().SystemUnitId : 0,
                                VotingChoiceSymbol = string.Empty,
                                VoteChoiceString = string.Empty,
                                IsPresent = voteParticipant.IsPresent,
                                Quorum = voteParticipant.IsQuorumPresent,
                                Weight = 1,
                                Name = meetingUser.User.FullName,
                                Groups = meetingUser.MeetingGroupsToString()
                            };

                            if (votingDetail != null)
                            {
                                // A found detail overrides the defaults: its own SystemUnitId and
                                // Weight, the authority name for authority votes, and the
                                // authority flag with its delegate id. DrawIndividualVotes uses
                                // these to show the Delegate column.
                                voteInfo.SystemUnitId = votingDetail.SystemUnitId;
                                voteInfo.Name = votingDetail.IsAuthorityVote.GetValueOrDefault() ? meetingUser.User.AuthorityFullName : meetingUser.User.FullName;
                                voteInfo.Groups = meetingUser.MeetingGroupsToString();
                                voteInfo.Weight = votingDetail.Weight;
                                voteInfo.IsAuthorityVote = votingDetail.IsAuthorityVote.GetValueOrDefault();
                                voteInfo.AuthorizedUserId = votingDetail.AuthorityByUserId.GetValueOrDefault();
                            }
                            
                            // Same choice rule as the seat branch: only a non-negative
                            // OptionChoice fills the symbol and the "description[symbol]" text.
                            if (votingDetail?.VotedOption != null)
                            {
                                if (votingDetail.VotedOption.OptionChoice.HasValue)
                                {
                                    if (votingDetail.VotedOption.OptionChoice >= 0)
                                    {
                                        voteInfo.VotingChoiceSymbol =
                                            votingOptionSymbols[votingDetail.VotedOption.OptionChoice.Value];

                                        voteInfo.VoteChoiceString = votingDetail.VotedOption.Description + "[" +
                                                                    voteInfo.VotingChoiceSymbol + "]";
                                    }
                                }
                            }

                            userInfoList.Add(voteInfo);
                        }
                    }
                    else
                    {
                        // A user with no voting detail still gets an entry with the seat's unit,
                        // weight 1 and no choice. That way the user still appears in the vote or
                        // absence table.
                        var voteInfo = new VoteParticipantInfo()
                        {
                            SystemUnitId = seat != null ? seat?.VoteUnit?.SystemUnitId ?? seat.Units.FirstOrDefault().SystemUnitId : 0,
                            VotingChoiceSymbol = string.Empty,
                            VoteChoiceString = string.Empty,
                            IsPresent = voteParticipant.IsPresent,
                            Quorum = voteParticipant.IsQuorumPresent,
                            Weight = 1,
                            Name = meetingUser.User.FullName,
                            Groups = meetingUser.MeetingGroupsToString()
                        };
                        userInfoList.Add(voteInfo);
                    }
                }

            }

            return userInfoList;
        }

        /// <summary>
        /// Returns the view model's current outcome message, or an empty string when there is none,
        /// so the outcome row never receives null.
        /// </summary>
        private string ConvertVotingOutcome()
        {
            if (_ViewModel.Voting.OutComeMsg == null)
            {
                return string.Empty;
            }

            return _ViewModel.Voting.OutComeMsg;
        }

        /// <summary>
        /// Returns the symbol of the view model's current VotingOption. The symbol list is taken
        /// from the active voting agenda item's option count, which may belong to a different item
        /// than the one being printed.
        /// </summary>
        private string ConvertVotingOptionChoice()
        {
            var votingOptionSymbol = "";

            if (_ViewModel.Voting.VotingOption?.OptionChoice != null)
            {
                var currentSubject = _ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem;

                var votingOptionSymbols =
                    VotingOptionFactory.GetAvailableOptionDescs(
                        currentSubject.NrOfVotingOption.Value).Select(o =>
                        {
                            return o.OptionDesc;
                        }).ToList();

                // The choice is cast to int and used as a list index; unlike the per-option rows,
                // a negative choice is not filtered out first.
                var optionChoice = (int)_ViewModel.Voting.VotingOption.OptionChoice;

                votingOptionSymbol = votingOptionSymbols[optionChoice];
            }

            return votingOptionSymbol;
        }

        /// <summary>
        /// Returns the current VotingOption's description, or an empty string when no option is
        /// selected.
        /// </summary>
        private string ConvertVotingOptionDescription()
        {
            if (_ViewModel.Voting.VotingOption == null)
            {
                return string.Empty;
            }

            return _ViewModel.Voting.VotingOption.Description;
        }

        /// <summary>
        /// Formats the voted total as "count/weight", e.g. 30 votes with weight 42 give "30/42". It
        /// falls back to "0/0" when the result or its Voted entry is missing.
        /// </summary>
        private string ConvertVotingResultsVoted()
        {
            if (_AgendaItem.VotingAgendaItemResult != null)
            {
                if (_AgendaItem.VotingAgendaItemResult.Voted != null)
                {
                    return $"{_AgendaItem.VotingAgendaItemResult.Voted.Count}/{_AgendaItem.VotingAgendaItemResult.Voted.Weight}";
                }
                else
                {
                    return "0/0";
                }
            }
            else
            {
                return "0/0";
            }

        }

        /// <summary>
        /// Formats the not-voted total as "count/weight". Without a result or NotVoted entry, the
        /// number of entries in AllVoteUserInfo fills both positions, e.g. 8 entries give "8/8".
        /// </summary>
        private string ConvertVotingResultsNotvoted()
        {
            if (_AgendaItem.VotingAgendaItemResult != null)
            {
                if (_AgendaItem.VotingAgendaItemResult.NotVoted != null)
                {
                    return $"{_AgendaItem.VotingAgendaItemResult.NotVoted.Count}/{_AgendaItem.VotingAgendaItemResult.NotVoted.Weight}";
                }
                else
                {
                    return $"{_ViewModel.Voting.AllVoteUserInfo.Count}/{_ViewModel.Voting.AllVoteUserInfo.Count}";
                }
            }
            else
            {
                return $"{_ViewModel.Voting.AllVoteUserInfo.Count}/{_ViewModel.Voting.AllVoteUserInfo.Count}";
            }

        }

        /// <summary>
        /// Formats the entitled total like the not-voted one, from Total when present. Otherwise it
        /// uses the AllVoteUserInfo count in both positions.
        /// </summary>
        private string ConvertVotingResultEntitledvoted()
        {
            if (_AgendaItem.VotingAgendaItemResult != null)
            {
                if (_AgendaItem.VotingAgendaItemResult.Total != null)
                {
                    return $"{_AgendaItem.VotingAgendaItemResult.Total.Count}/{_AgendaItem.VotingAgendaItemResult.Total.Weight}";
                }
                else
                {
                    return $"{_ViewModel.Voting.AllVoteUserInfo.Count}/{_ViewModel.Voting.AllVoteUserInfo.Count}";
                }
            }
            else
            {
                return $"{_ViewModel.Voting.AllVoteUserInfo.Count}/{_ViewModel.Voting.AllVoteUserInfo.Count}";
            }
        }

        /// <summary>
        /// Maps the number of configured voting options to a localized type name. Counts 2 to 5 use
        /// keys "V1o2" to "V1o5"; a null list or any other count gives an empty string.
        /// </summary>
        private string ConvertVotingType()
        {
            if (_AgendaItem.VotingOptions is null)
            {
                return "";
            }

            if (_AgendaItem.VotingOptions.Count == 2)
            {
                return LocalTextHelper.GetLocText("V1o2");
            }
            else if (_AgendaItem.VotingOptions.Count == 3)
            {
                return LocalTextHelper.GetLocText("V1o3");
            }
            else if (_AgendaItem.VotingOptions.Count == 4)
            {
                return LocalTextHelper.GetLocText("V1o4");
            }
            else if (_AgendaItem.VotingOptions.Count == 5)
            {
                return LocalTextHelper.GetLocText("V1o5");
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Maps BadgeOption values 1 to 4 to their localized participation text. A null BadgeOption
        /// reads as 0 and, like any other value, gives an empty string. The result is also empty
        /// whenever VotingOptions is null, even if BadgeOption is set.
        /// </summary>
        private string ConvertVotingOption()
        {
            if (_AgendaItem.VotingOptions is null)
            {
                return "";
            }

            if (_AgendaItem.BadgeOption.GetValueOrDefault() == 1)
            {
                return LocalTextHelper.GetLocText("OnlyBadge");
            }
            else if (_AgendaItem.BadgeOption.GetValueOrDefault() == 2)
            {
                return LocalTextHelper.GetLocText("OnlyAllocatedSeats");
            }
            else if (_AgendaItem.BadgeOption.GetValueOrDefault() == 3)
            {
                return LocalTextHelper.GetLocText("WithBadgeAndAllocatedSeats");
            }
            else if (_AgendaItem.BadgeOption.GetValueOrDefault() == 4)
            {
                return LocalTextHelper.GetLocText("AllVotingUnits");
            }

            return "";
        }

        /// <summary>
        /// Maps SeeOverallVoteResultOption values 1 to 4 to "OverallResultLevel", three spaces,
        /// then the matching title. Null or other values give an empty string.
        /// </summary>
        private string ConvertSeeOverallVoteResultOption()
        {
            if (_AgendaItem.SeeOverallVoteResultOption.GetValueOrDefault() == 1)
            {
                return LocalTextHelper.GetLocText("OverallResultLevel") + "   " + LocalTextHelper.GetLocText("OverallVotingResultSettingTitle1");
            }
            if (_AgendaItem.SeeOverallVoteResultOption.GetValueOrDefault() == 2)
            {
                return LocalTextHelper.GetLocText("OverallResultLevel") + "   " + LocalTextHelper.GetLocText("OverallVotingResultSettingTitle2");
            }
            if (_AgendaItem.SeeOverallVoteResultOption.GetValueOrDefault() == 3)
            {
                return LocalTextHelper.GetLocText("OverallResultLevel") + "   " + LocalTextHelper.GetLocText("OverallVotingResultSettingTitle3");
            }
            if (_AgendaItem.SeeOverallVoteResultOption.GetValueOrDefault() == 4)
            {
                return LocalTextHelper.GetLocText("OverallResultLevel") + "   " + LocalTextHelper.GetLocText("OverallVotingResultSettingTitle4");
            }

            return string.Empty;
        }

        /// <summary>
        /// Option values 1 to 3 add ", OperatorIndication" and then ", SignageIndication" when
        /// those flags are set. Value 4 can add only the signage part, value 5 adds neither, and
        /// other values give an empty string. For example, option 2 with both flags gives level,
        /// title 2, operator and signage joined by ", ".
        /// </summary>
        private string ConvertSeeIndividualVoteResultOption()
        {

            if (_AgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() == 1)
            {
                string option = LocalTextHelper.GetLocText("IndividualResultLevel") + " " + LocalTextHelper.GetLocText("IndividualVotingResultSettingTitle1");
                if (_AgendaItem.IsOperatorIndicate.GetValueOrDefault())
                {
                    option += ", " + LocalTextHelper.GetLocText("OperatorIndication");
                }

                if (_AgendaItem.IsSignageIndicate.GetValueOrDefault())
                {
                    option += ", " + LocalTextHelper.GetLocText("SignageIndication");
                }

                return option;
            }

            if (_AgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() == 2)
            {
                string option = LocalTextHelper.GetLocText("IndividualResultLevel") + " " + LocalTextHelper.GetLocText("IndividualVotingResultSettingTitle2");
                if (_AgendaItem.IsOperatorIndicate.GetValueOrDefault())
                {
                    option += ", " + LocalTextHelper.GetLocText("OperatorIndication");
                }

                if (_AgendaItem.IsSignageIndicate.GetValueOrDefault())
                {
                    option += ", " + LocalTextHelper.GetLocText("SignageIndication");
                }
                return option;
            }
            if (_AgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() == 3)
            {
                string option = LocalTextHelper.GetLocText("IndividualResultLevel") + " " + LocalTextHelper.GetLocText("IndividualVotingResultSettingTitle3");
                if (_AgendaItem.IsOperatorIndicate.GetValueOrDefault())
                {
                    option += ", " + LocalTextHelper.GetLocText("OperatorIndication");
                }

                if (_AgendaItem.IsSignageIndicate.GetValueOrDefault())
                {
                    option += ", " + LocalTextHelper.GetLocText("SignageIndication");
                }
                return option;
            }
            if (_AgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() == 4)
            {
                string option = LocalTextHelper.GetLocText("IndividualResultLevel") + " " + LocalTextHelper.GetLocText("IndividualVotingResultSettingTitle4");

                if (_AgendaItem.IsSignageIndicate.GetValueOrDefault())
                {
                    option += ", " + LocalTextHelper.GetLocText("SignageIndication");
                }
                return option;
            }

            if (_AgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() == 5)
            {
                return LocalTextHelper.GetLocText("IndividualResultLevel") + " " + LocalTextHelper.GetLocText("IndividualVotingResultSettingTitle5");
            }

            return string.Empty;
        }

        /// <summary>
        /// Formats the quorum value: a plain number when IsQuorumAbsolute is true, and the number
        /// followed by "%" when it is false or null.
        /// </summary>
        private string ConvertQuorum()
        {
            if (_AgendaItem is null)
            {
                return "";
            }

            if (_AgendaItem.IsQuorumAbsolute.HasValue)
            {
                if (_AgendaItem.IsQuorumAbsolute.Value)
                {
                    return _AgendaItem.QuorumValue.ToString();
                }
                else
                    return _AgendaItem.QuorumValue.ToString() + "%";
            }
            else
                return _AgendaItem.QuorumValue.ToString() + "%";
        }

        /// <summary>
        /// Builds a localization key from the hung vote setting, e.g. a setting value of V looks up
        /// "HungVotesolutionOption_V". A null setting returns an empty string without a lookup.
        /// </summary>
        private string ConvertHungVote()
        {
            if (_AgendaItem.HungVoteSetting.HasValue)
            {
                return LocalTextHelper.GetLocText($"HungVotesolutionOption_{_AgendaItem.HungVoteSetting}");
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Releases the owned generator. The null-conditional call does nothing when the generator
        /// was never created.
        /// </summary>
        public void Dispose()
        {
            _PdfGenerator?.Dispose();
        }
    }
}
