/*
 * Builds a printable vote-result page for one voting agenda item of the opened meeting. The
 * constructor copies data from the ClientViewModel into dependency properties that the XAML binds
 * to. It then calls SetVoteResult, which adds one row per voting option to the voteresult panel.
 * Unless the item's individual-result option equals 1, it also calls SetSeatAndUser, which adds
 * one row per voter to the seats panel. Counts are shown as "count/weight" strings. The fields
 * _sort and resultSummary are set in the constructor and read by the fill methods, so those
 * methods rely on the constructor having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Model.Voting;
using SolnoRia.ClientFramework.ViewModel;
using NLog;

namespace SolnoRia.ClientControls.PrintPages.Print
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// VoteResultPrintPage.xaml 的交互逻辑
    /// </summary>
    public partial class VoteResultPrintPage : UserControl
    {
        /// <summary>
        /// Shared by the catch blocks of the constructor and SetVoteResult, which log exceptions
        /// instead of rethrowing them, so a failure leaves a partly filled page.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        //当前客户端
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(VoteResultPrintPage), new PropertyMetadata(null));

        //当前参会人
        public static readonly DependencyProperty PresenceCountProperty =
            DependencyProperty.Register("PresenceCount", typeof(string), typeof(VoteResultPrintPage), new PropertyMetadata(null));

        //总数
        public static readonly DependencyProperty TotalCountProperty =
            DependencyProperty.Register("TotalCount", typeof(string), typeof(VoteResultPrintPage), new PropertyMetadata(null));

        //当前会议
        public static readonly DependencyProperty CurrentMeetingProperty =
            DependencyProperty.Register("CurrentMeeting", typeof(Meeting), typeof(VoteResultPrintPage));

        //当前议程
        public static readonly DependencyProperty AgendaItemProperty =
            DependencyProperty.Register("AgendaItem", typeof(VotingAgendaItem), typeof(VoteResultPrintPage), new PropertyMetadata(new VotingAgendaItem()));

        //会议所有用户
        public static readonly DependencyProperty UserlistProperty =
            DependencyProperty.Register("Userliste", typeof(List<UserInfo>), typeof(VoteResultPrintPage), new PropertyMetadata(new List<UserInfo>()));

        //当前会议所有座位
        public static readonly DependencyProperty SeatsProperty =
            DependencyProperty.Register("Seats", typeof(RoomSynoptic), typeof(VoteResultPrintPage));

        //会议组
        public static readonly DependencyProperty GroupsProperty =
            DependencyProperty.Register("Groups", typeof(System.Collections.ObjectModel.ObservableCollection<MeetingGroup>), typeof(VoteResultPrintPage));

        //投票数
        public static readonly DependencyProperty VotedProperty =
            DependencyProperty.Register("Voted", typeof(string), typeof(VoteResultPrintPage), new PropertyMetadata(null));

        //未投票数
        public static readonly DependencyProperty NotVotedProperty =
            DependencyProperty.Register("NotVoted", typeof(string), typeof(VoteResultPrintPage), new PropertyMetadata(null));

        //应投票
        public static readonly DependencyProperty EntiredVotedProperty =
            DependencyProperty.Register("EntiredVoted", typeof(string), typeof(VoteResultPrintPage), new PropertyMetadata(null));

        //每项的高度
        public static readonly DependencyProperty ItemsheightProperty =
            DependencyProperty.Register("Itemsheight", typeof(double), typeof(VoteResultPrintPage));

        //投票标题
        public static readonly DependencyProperty AgendaTextProperty =
            DependencyProperty.Register("AgendaText", typeof(string), typeof(VoteResultPrintPage), new PropertyMetadata(""));

        //表决结果
        public static readonly DependencyProperty OutComeProperty =
            DependencyProperty.Register("OutCome", typeof(string), typeof(VoteResultPrintPage), new PropertyMetadata(null));

        //是否全票通过
        public static readonly DependencyProperty IsUnanimousProperty =
            DependencyProperty.Register("IsUnanimous", typeof(bool), typeof(VoteResultPrintPage), new PropertyMetadata(false));

        //与会用户排序类型
        private ResultSortType _sort;

        //投票结果
        private VotingAgendaItemResult resultSummary;

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public string PresenceCount
        {
            get { return (string)GetValue(PresenceCountProperty); }
            set { SetValue(PresenceCountProperty, value); }
        }

        public string TotalCount
        {
            get { return (string)GetValue(TotalCountProperty); }
            set { SetValue(TotalCountProperty, value); }
        }

        public Meeting CurrentMeeting
        {
            get { return (Meeting)GetValue(CurrentMeetingProperty); }
            set { SetValue(CurrentMeetingProperty, value); }
        }

        public VotingAgendaItem AgendaItem
        {
            get { return (VotingAgendaItem)GetValue(AgendaItemProperty); }
            set { SetValue(AgendaItemProperty, value); }
        }

        public List<UserInfo> Userlist
        {
            get { return (List<UserInfo>)GetValue(UserlistProperty); }
            set { SetValue(UserlistProperty, value); }
        }

        public RoomSynoptic Seats
        {
            get { return (RoomSynoptic)GetValue(SeatsProperty); }
            set { SetValue(SeatsProperty, value); }
        }

        public System.Collections.ObjectModel.ObservableCollection<MeetingGroup> Groups
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<MeetingGroup>)GetValue(GroupsProperty); }
            set { SetValue(GroupsProperty, value); }
        }

        public string Voted
        {
            get { return (string)GetValue(VotedProperty); }
            set { SetValue(VotedProperty, value); }
        }

        public string NotVoted
        {
            get { return (string)GetValue(NotVotedProperty); }
            set { SetValue(NotVotedProperty, value); }
        }

        public string EntiredVoted
        {
            get { return (string)GetValue(EntiredVotedProperty); }
            set { SetValue(EntiredVotedProperty, value); }
        }

        /// <summary>
        /// Row height for the printed lists; the constructor sets it to 26.
        /// </summary>
        public double Itemsheight
        {
            get { return (double)GetValue(ItemsheightProperty); }
            set { SetValue(ItemsheightProperty, value); }
        }

        public string AgendaText
        {
            get { return (string)GetValue(AgendaTextProperty); }
            set { SetValue(AgendaTextProperty, value); }
        }

        public string OutCome
        {
            get { return (string)GetValue(OutComeProperty); }
            set { SetValue(OutComeProperty, value); }
        }

        public bool IsUnanimous
        {
            get { return (bool)GetValue(IsUnanimousProperty); }
            set { SetValue(IsUnanimousProperty, value); }
        }

        /// <summary>
        /// The steps run in a fixed order: inputs are resolved, the control is initialized, then
        /// the panels are filled. The voteresult and seats elements that the fill methods add to
        /// are created by InitializeComponent, so SetVoteResult and SetSeatAndUser must run after
        /// it.
        /// </summary>
        public VoteResultPrintPage(ClientViewModel viewModel, ResultSortType sort, PrintType type)
        {
            try
            {
                ViewModel = viewModel;
                _sort = sort;
                Itemsheight = 26;
                // If no meeting is open, the constructor returns before InitializeComponent, so
                // the page gets no content at all.
                CurrentMeeting = ViewModel.MeetingData.OpenedMeeting;
                if (CurrentMeeting == null)
                    return;

                // For CurrentVoting, the first selected item among all agenda items is used; if it
                // is not a VotingAgendaItem, the as-cast gives null and the check below returns
                // early. For any other PrintType not listed here, AgendaItem keeps its metadata
                // default, a fresh VotingAgendaItem, so the null check does not stop it.
                if (type == PrintType.CurrentVoting)
                {
                    AgendaItem = viewModel.MeetingData.GetAllAgendaItems().FirstOrDefault(y => y.IsSelected) as VotingAgendaItem;
                }
                else if (type == PrintType.VotingResults || type == PrintType.VoteResultMission)
                {
                    AgendaItem = viewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem;
                }

                if (AgendaItem == null)
                    return;

                // resultSummary may be null when no result exists yet; both the counts below and
                // SetVoteResult handle that case separately.
                resultSummary = AgendaItem.VotingAgendaItemResult;
                // Userlist here is a copy of all vote user infos and feeds the fallback counts
                // below; SetSeatAndUser later replaces it with the generated voter list.
                Userlist = ViewModel.Voting.AllVoteUserInfo.ToList();
                // Label, one space, sequence, two spaces, title; for example, a label "Vote item",
                // sequence "3" and title "Budget" give "Vote item 3  Budget".
                AgendaText = LocalTextHelper.GetLocText("VoteItem") + " " + AgendaItem.SequenceString + "  " + AgendaItem.Title;
                Groups = CurrentMeeting.MeetingGroups;
                InitializeComponent();

                if (resultSummary != null)
                {
                    // A missing Voted entry becomes "0/0". A missing NotVoted or Total entry uses
                    // Userlist.Count for both count and weight, so 12 users give "12/12".
                    Voted = resultSummary.Voted == null ? "0/0" : resultSummary.Voted.Count + "/" + resultSummary.Voted.Weight;
                    NotVoted = resultSummary.NotVoted == null ? Userlist.Count + "/" + Userlist.Count : resultSummary.NotVoted.Count + "/" + resultSummary.NotVoted.Weight;
                    EntiredVoted = resultSummary.Total == null ? Userlist.Count + "/" + Userlist.Count : resultSummary.Total.Count + "/" + resultSummary.Total.Weight;
                }
                else
                {
                    // With no result at all, nobody counts as having voted, so both the not-voted
                    // and the expected figures equal every listed user.
                    Voted = "0/0";
                    EntiredVoted = NotVoted = Userlist.Count + "/" + Userlist.Count;
                }

                PresenceCount = ViewModel.Voting.QuorumResult.presenceNum.ToString();
                TotalCount = ViewModel.Voting.QuorumResult.totalNum.ToString();
                // OutCome is the outcome message, followed by a newline and the choice symbol plus
                // the description when either exists. For example, "Adopted" with choice "A" and
                // description "Yes" gives "Adopted\nA Yes". If both are empty, only the message is
                // shown.
                var outcome = ViewModel.Voting.OutComeMsg ?? "";
                var choice = "";
                var descChinese = "";
                if (ViewModel.Voting.VotingOption != null)
                {
                    descChinese = ViewModel.Voting.VotingOption.Description;
                    if (ViewModel.Voting.VotingOption.OptionChoice.HasValue)
                    {
                        // The symbol list is built from the meeting's active voting item, not from
                        // AgendaItem, for every print type.
                        var item = viewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem;
                        // OptionChoice has a value inside this branch, so the 0 fallback is not
                        // reached; the value indexes the list of option descriptions.
                        var index = ViewModel.Voting.VotingOption.OptionChoice ?? 0;
                        choice = VotingOptionFactory.GetAvailableOptionDescs(item.NrOfVotingOption.Value).Select(o => o.OptionDesc).ToList()[index];
                    }
                }
                // The leading space separates the description from the choice symbol in the
                // appended line.
                if (descChinese != "")
                    descChinese = " " + descChinese;
                OutCome = outcome;

                if (string.IsNullOrEmpty(choice) == false || string.IsNullOrEmpty(descChinese) == false)
                {
                    OutCome = OutCome + "\n" + choice + descChinese;
                }

                IsUnanimous = AgendaItem.IsUnanimous;
                SetVoteResult();
                // GetValueOrDefault turns a null option into 0, so per-voter rows are printed
                // unless the option is exactly 1.
                if (!(AgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() == 1))
                {
                    SetSeatAndUser();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Adds one VoteAndResultItem for each option detail whose OptionChoice is zero or more.
        /// The choice picks a symbol from the option descriptions for the item's number of options.
        /// Details with a null or negative choice are skipped. When there is no result, or the
        /// detail list is empty, every configured option is listed instead with zero counts. If an
        /// exception occurs, it is logged and rows already added stay on the page.
        /// </summary>
        public void SetVoteResult()
        {
            try
            {
                var optionlist = VotingOptionFactory.GetAvailableOptionDescs(AgendaItem.NrOfVotingOption.Value).Select(o => o.OptionDesc).ToList();
                if (resultSummary != null)
                {
                    var votingOptionVoteDetails = resultSummary.VotingOptionVoteDetails;
                    // An empty detail list is treated the same as having no result at all.
                    if (votingOptionVoteDetails.Count != 0)
                    {
                        for (int i = 0; i < votingOptionVoteDetails.Count; i++)
                        {
                            var voteItem = new VoteAndResultItem();
                            var votingOption = votingOptionVoteDetails.ElementAt(i).VotingOption;
                            if (votingOption.OptionChoice != null && votingOption.OptionChoice >= 0)
                            {
                                var index = votingOption.OptionChoice ?? 0;
                                var choice = optionlist[index];
                                // Trim drops the trailing space when the description is empty; for
                                // example, symbol "A" with description "Yes" gives "[A] Yes", and
                                // with no description it gives "[A]".
                                voteItem.Column2Text = ("[" + choice + "] " + votingOption.Description).Trim();
                                // Count and weight come from the same detail entry; for example, 5
                                // votes carrying a total weight of 7 print as "5/7".
                                voteItem.Column3Text = votingOptionVoteDetails.ElementAt(i).VotingWeight.Count.ToString() + "/" + votingOptionVoteDetails.ElementAt(i).VotingWeight.Weight;
                                voteresult.Children.Add(voteItem);
                            }
                        }
                    }
                    else
                    {
                        SetVoteResultWhenNoUserVoting();
                    }

                }
                else
                {
                    SetVoteResultWhenNoUserVoting();
                }

            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }

        //未发起投票时按照投票选项打印
        private void SetVoteResultWhenNoUserVoting()
        {
            // Prints every configured option of AgendaItem with "0/0", using each option's own
            // Index to pick its symbol. This method has no try/catch of its own, so its exceptions
            // reach the catch in SetVoteResult.
            var optionlist = VotingOptionFactory.GetAvailableOptionDescs(AgendaItem.NrOfVotingOption.Value).Select(o => o.OptionDesc).ToList();
            foreach (var voteOption in AgendaItem.VotingOptions)
            {
                var voteItem = new VoteAndResultItem();
                var choice = optionlist[voteOption.Index];
                voteItem.Column2Text = ("[" + choice + "] " + voteOption.Description).Trim();
                voteItem.Column3Text = "0/0";
                voteresult.Children.Add(voteItem);
            }
        }

        /// <summary>
        /// 设置席位和与会人相关的信息
        /// </summary>
        private void SetSeatAndUser()
        {
            // The shown list is rebuilt from the voting details and participants, then sorted
            // according to _sort. Any other sort value keeps the generated order: voters from the
            // details first, then the remaining participants.
            Userlist = GenerateUserInfoList();
            switch (_sort)
            {
                case ResultSortType.SeatNumber:
                    Userlist.Sort(new SortUserInfo(SortType.SeatNumber));
                    break;
                case ResultSortType.User:
                    Userlist.Sort(new SortUserInfo(SortType.User));
                    break;
                case ResultSortType.Group:
                    Userlist.Sort(new SortUserInfo(SortType.Group));
                    break;
                case ResultSortType.VoteResults:
                    Userlist.Sort(new SortUserInfo(SortType.VoteResults));
                    break;
            }

            foreach (var userInfo in Userlist)
            {
                var resultItem = new UserAndSeatItem();

                // A SystemUnitId of 0 marks an entry with no voting unit (GenerateUserInfoList
                // sets 0 for such participants), so the seat column stays blank. Otherwise the
                // seat number is looked up, and it is also blank when the seat or its number is
                // missing.
                if (userInfo.SystemUnitId == 0)
                {
                    resultItem.Id = string.Empty;
                }
                else
                {
                    var seat = ViewModel.RoomData.GetSeatBySystemUnitId(userInfo.SystemUnitId);

                    if (seat != null && seat.Number.HasValue)
                        resultItem.Id = seat.Number.Value.ToString();
                    else
                        resultItem.Id = string.Empty;
                }

                resultItem.Title = userInfo.DelegateTitle;
                resultItem.UserName = userInfo.Name;
                resultItem.VoteWeight = userInfo.Weight.ToString();
                resultItem.VoteChoice = userInfo.VoteChoiceString;
                resultItem.Groups = userInfo.Groups;

                // AuthorityBy is filled only when the authorized user is found among all
                // delegates, formatted as "Name FirstName".
                if (userInfo.IsAuthorityVote)
                {
                    User user = ViewModel.Delegate.AllDelegates.FirstOrDefault(y => y.Id == userInfo.AuthorizedUserId);

                    if (user != null)
                    {
                        resultItem.AuthorityBy = user.Name + " " + user.FirstName;
                    }
                }
                // Rows are appended in the sorted order, so the printed order follows _sort.
                seats.Children.Add(resultItem);
            }
        }

        /// <summary>
        /// Builds the voter list in two passes. First it adds one entry per voting detail, then one
        /// per vote participant whose user ID is not already listed. A detail with a VoteUser
        /// resolves its meeting user by UserId and uses the authority full name when the vote was
        /// cast by authority. A detail without one becomes a seat entry such as "Seat 4", with ID 0
        /// and weight 1. For votes with a non-negative choice, VoteChoiceString is
        /// "description[symbol]", for example "Yes[A]".
        /// </summary>
        private List<UserInfo> GenerateUserInfoList()
        {
            var optionDescList =
                VotingOptionFactory.GetAvailableOptionDescs(this.AgendaItem.NrOfVotingOption.Value)
                    .Select(x => x.OptionDesc)
                    .ToList();

            var voteParticipants = ViewModel.Voting.GetVoteParticipants(ViewModel.MeetingData.OpenedMeeting.Id, AgendaItem.Id);
            var userInfoList = new List<UserInfo>();

            foreach (var voteDetail in AgendaItem.VotingDetails)
            {
                if (voteDetail.VoteUser != null)
                {
                    var meetingDelegate = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(
                        x => x.UserId == voteDetail.VoteUser.UserId);
                    var userinfo = new UserInfo
                    {
                        SystemUnitId = voteDetail.SystemUnitId,
                        IsAuthorityVote = false,
                        AuthorizedUserId = null,
                        Name = voteDetail.IsAuthorityVote == true ? meetingDelegate.User.AuthorityFullName : meetingDelegate.User.FullName,
                        ID = meetingDelegate.UserId,
                        Weight = voteDetail.Weight,
                        Groups = meetingDelegate.MeetingGroupsToString()
                    };

                    if (voteDetail.VotedOption != null)
                    {
                        userinfo.VotingColor = voteDetail.VotedOption.Name;

                        if (voteDetail.VotedOption.OptionChoice != null && voteDetail.VotedOption.OptionChoice >= 0)
                        {
                            userinfo.VotingChoiceSymbol = optionDescList[(int)voteDetail.VotedOption.OptionChoice];
                            userinfo.VoteChoiceString = voteDetail.VotedOption.Description + "[" + userinfo.VotingChoiceSymbol + "]";
                        }
                    }
                    userInfoList.Add(userinfo);
                }
                else
                {
                    var userinfo = new UserInfo()
                    {
                        SystemUnitId = voteDetail.SystemUnitId,
                        IsAuthorityVote = false,
                        AuthorizedUserId = null,
                        Name = string.Format("Seat {0}", voteDetail.SeatNumber),
                        ID = 0,
                        Weight = 1,
                        Groups = string.Empty,
                    };

                    if (voteDetail.VotedOption != null)
                    {
                        userinfo.VotingColor = voteDetail.VotedOption.Name;

                        if (voteDetail.VotedOption.OptionChoice != null && voteDetail.VotedOption.OptionChoice >= 0)
                        {
                            userinfo.VotingChoiceSymbol = optionDescList[(int)voteDetail.VotedOption.OptionChoice];
                            userinfo.VoteChoiceString = voteDetail.VotedOption.Description + "[" + userinfo.VotingChoiceSymbol + "]";
                        }
                    }
                    userInfoList.Add(userinfo);
                }
            }

            foreach (var voteParticipant in voteParticipants)
            {
                var meetingDelegate =
                    ViewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(
                        x => x.Id == voteParticipant.MeetingUserId);

                // Skips participants already added from a voting detail, matched by user ID.
                if (userInfoList.Any(x => x.ID == meetingDelegate.UserId)) continue;

                // A participant's SystemUnitId comes from the vote unit of the seat found by its
                // number. No seat number, no matching seat or no vote unit gives 0, which
                // SetSeatAndUser prints as a blank seat.
                var seat = voteParticipant.SeatNumber == null
                    ? null
                    : ViewModel.RoomData.GetSeatByNumber((int)voteParticipant.SeatNumber);

                // Participants without a voting detail get empty vote fields and their user's
                // voting weight, or 0 when that weight is unset.
                var userInfo = new UserInfo()
                {
                    SystemUnitId = seat?.VoteUnit != null ? seat.VoteUnit.SystemUnitId : 0,
                    IsAuthorityVote = false,
                    AuthorizedUserId = null,
                    Name = meetingDelegate.User.FullName,
                    ID = meetingDelegate.UserId,
                    Weight = meetingDelegate.User.VotingWeight.GetValueOrDefault(),
                    Groups = meetingDelegate.MeetingGroupsToString(),
                    VotingColor = string.Empty,
                    VotingChoiceSymbol = string.Empty,
                    VoteChoiceString = string.Empty
                };

                userInfoList.Add(userInfo);
            }

            return userInfoList;
        }
    }
}
