/*
 * Builds a printable report of a whole meeting as a WPF user control, and the constructor fills
 * every panel once from the meeting, view model and sort order passed in. Meeting users get a
 * semicolon-joined group string, are sorted, and become delegate rows. Agenda items are flattened
 * depth-first into ItemList, which then drives the agenda and speech summaries, the per-item
 * detail blocks and the Getheight estimate. Authority loading sits in its own try/catch, so a
 * failure there is logged and the rest of the report is still built.
 */
namespace SolnoRia.ClientControls.PrintPages.PrintEntire
{
    using SolnoRia.ClientFramework;
    using SolnoRia.ClientFramework.Service;
    using CoConServiceApiClient.Model;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public partial class EntireAgendaPrint : UserControl
    {
        /// <summary>
        /// Kept as a field because it is used to sort the delegate rows here and is also handed to
        /// each VotedPrintItem.
        /// </summary>
        private ResultSortType _sort;
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Filled once by GetAllAgendaItems in the constructor, with each parent before its
        /// children; Getheight reads the same list, so its estimate matches what was built.
        /// </summary>
        private readonly List<AgendaItem> ItemList = new List<AgendaItem>();
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(EntireAgendaPrint), new PropertyMetadata(null));

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public Meeting meeting
        {
            get { return (Meeting)GetValue(meetingProperty); }
            set { SetValue(meetingProperty, value); }
        }

        public static readonly DependencyProperty meetingProperty = DependencyProperty.Register("meeting", typeof(Meeting), typeof(EntireAgendaPrint));
        public EntireAgendaPrint(ClientViewModel viewModel, Meeting meeting, ResultSortType sort)
        {
            this._sort = sort;
            // Both properties are assigned before InitializeComponent, so the values are already
            // in place when the XAML content is created.
            this.meeting = meeting;
            ViewModel = viewModel;
            InitializeComponent();
            //生成分组字符串（以; 分隔）
            List<MeetingUser> mus = meeting.MeetingUsers.ToList();
            // ToList copies only references, so the GroupString written here lands on the
            // meeting's own MeetingUser objects; sorting mus afterwards leaves
            // meeting.MeetingUsers in its original order.
            GenerateGroupString(mus);

            // Any sort value not listed here keeps the users in the meeting's own order.
            switch (_sort)
            {
                case ResultSortType.BoardOrder:
                    mus.Sort(new SortMeetingUser(SortType.BoardOrder));
                    break;
                case ResultSortType.SeatNo:
                    mus.Sort(new SortMeetingUser(SortType.SeatNo));
                    break;
                case ResultSortType.Party:
                    mus.Sort(new SortMeetingUser(SortType.Party));
                    break;
                case ResultSortType.IdentityNumber:
                    mus.Sort(new SortMeetingUser(SortType.IdentityNumber));
                    break;
            }

            foreach (MeetingUser item in mus)
            {
                DelegatePrintItem printItem = new DelegatePrintItem();
                printItem.MeetingUser = item;
                this.sp1.Children.Add(printItem);
            }
            // Must run before the agenda loops below, which read ItemList.
            GetAllAgendaItems(ItemList);

            //授权
            try
            {
                // The authorities are read from the view model's opened meeting, not from the
                // meeting passed to the constructor.
                var currentMeeting = ViewModel.MeetingData.OpenedMeeting;
                var meetMa = ViewModel.Authority.GetMeetingAuthorities(currentMeeting.Id);
                var relatedA = ViewModel.Authority.GetRelatedAuthorities();
                var expiredA = ViewModel.Authority.GetExpiredAuthorities();

                // Related and expired authorities are kept only if they are time-period grants to
                // a meeting user whose span covers the meeting, e.g. for a meeting from 9:00 to
                // 11:00 a grant from 8:00 to 12:00 is kept but one from 8:00 to 11:00 is dropped,
                // because EndTime must be strictly later; meeting authorities are then appended
                // without filtering, and all are sorted by the giver's name.
                foreach (var model in relatedA.Concat(expiredA).Where(x => x.IsTimePeriod == true &&
                    currentMeeting.MeetingUsers.Any(md => md.UserId.ToString() ==  x.DelegateToId) &&
                    x.StartTime <= currentMeeting.Start && x.EndTime > currentMeeting.End
                ).Concat(meetMa).Select(x => new AuthorityModel()
                {
                    UserFrom = new DelegateModel(ViewModel.Delegate.GetDelegate(x.DelegateFromId)),
                    UserTo = new DelegateModel(ViewModel.Delegate.GetDelegate(x.DelegateToId)),
                    StartTime = x.StartTime,
                    EndTime = x.EndTime,
                }).OrderBy(x => x.UserFrom.Name))
                {
                    AuthorityItem printItem = new AuthorityItem();
                    printItem.Authority = model;
                    this.authoritySp.Children.Add(printItem);
                }
            }
            catch (Exception ex)
            {
                // Only logged; rows added before the exception stay in authoritySp.
                logger.Error(ex, ex.Message);
            }

            //开头标志
            string Discussionitem = LocalTextHelper.GetLocText("DiscussItem");
            string Lectureitem = LocalTextHelper.GetLocText("LectureItem");
            string VoteItem = LocalTextHelper.GetLocText("VoteItem");
            //发言列表
            foreach (var item in ItemList)
            {
                string str = "";
                // VotingAgendaItem is tested first, so any item that is neither voting nor lecture
                // is labelled as a discussion item.
                if (item is VotingAgendaItem)
                {
                    str = VoteItem;
                }
                else if (item is LecturerAgendaItem)
                {
                    str = Lectureitem;
                }
                else
                {
                    str = Discussionitem;
                }
                // Each item adds one row to both the agenda panel and the speech-time panel, in
                // ItemList order.
                AgendaPrintItem agendaprintitem = new Report.AgendaPrintItem() { AgendaItem = item, Type = str };
                this.AgendaItemsPanel.Children.Add(agendaprintitem);

                SpeechPrintItem speechprintitem = new Report.SpeechPrintItem() { AgendaItem = item, Type = str };
                this.SpeechTimePanel.Children.Add(speechprintitem);
            }

            //投票议程
            foreach (var item in ItemList)
            {
                if (item is VotingAgendaItem)
                {
                    // Only the exact state "New" gets the not-voted block; any other value, null
                    // included, gets the voted block, which also receives the view model and sort
                    // order.
                    if ((item as VotingAgendaItem).VoteState == "New")
                    {
                        NotVotedPrintItem printItem = new NotVotedPrintItem(item as VotingAgendaItem, VoteItem + item.SequenceString);
                        // Each detail block is preceded by a 26-high spacer holding a 1-high black
                        // rule that separates it from the block before.
                        StackPanel pad = new StackPanel() { Height = 26 };
                        StackPanel Line = new StackPanel() { Height = 1 };
                        Line.Background = Brushes.Black;
                        pad.Children.Add(Line);
                        sp2.Children.Add(pad);
                        sp2.Children.Add(printItem);
                    }
                    else
                    {
                        VotedPrintItem due = new VotedPrintItem(item as VotingAgendaItem, VoteItem + item.SequenceString, ViewModel, this._sort);
                        StackPanel p = new StackPanel() { Height = 26 };
                        StackPanel l = new StackPanel() { Height = 1 };
                        l.Background = Brushes.Black;
                        p.Children.Add(l);
                        sp2.Children.Add(p);
                        this.sp2.Children.Add(due);
                    }
                }
                //演讲事项
                else if (item is LecturerAgendaItem)
                {
                    LecturePrintItem printItem = new LecturePrintItem(item as LecturerAgendaItem, Lectureitem + item.SequenceString);
                    StackPanel pad = new StackPanel() { Height = 26 };
                    StackPanel Line = new StackPanel() { Height = 1 };
                    Line.Background = Brushes.Black;
                    pad.Children.Add(Line);
                    sp2.Children.Add(pad);
                    sp2.Children.Add(printItem);
                }
                //讨论事项
                else
                {
                    DiscussionPrintItem printItem = new DiscussionPrintItem(item, Discussionitem + item.SequenceString);
                    StackPanel pad = new StackPanel() { Height = 26 };
                    StackPanel Line = new StackPanel() { Height = 1 };
                    Line.Background = Brushes.Black;
                    pad.Children.Add(Line);
                    sp2.Children.Add(pad);
                    sp2.Children.Add(printItem);
                }
            }
        }
        /// <summary>
        /// Turns an authority record into a display model by resolving both delegate ids through
        /// the view model.
        /// </summary>
        private AuthorityModel ToAuthorityModel(AuthorityInfo x)
        {
            return new AuthorityModel()
            {
                UserFrom = new DelegateModel(ViewModel.Delegate.GetDelegate(x.DelegateFromId)),
                UserTo = new DelegateModel(ViewModel.Delegate.GetDelegate(x.DelegateToId)),
                StartTime = x.StartTime,
                EndTime = x.EndTime,
            };
        }
        /// <summary>
        /// 生成分组字符串（以; 分隔）
        /// </summary>
        private void GenerateGroupString(List<MeetingUser> meetingUsers)
        {
            foreach (MeetingUser mu in meetingUsers)
            {
                mu.GroupString = "";
                foreach (MeetingGroup mg in mu.MeetingGroups)
                {
                    // Last() is compared by reference on every pass, so the separator goes only
                    // between names, e.g. groups A, B, C give "A; B; C"; a user with no groups
                    // keeps "".
                    if (mg != mu.MeetingGroups.Last())
                    {
                        mu.GroupString += mg.Group.Name + "; ";
                    }
                    else
                    {
                        mu.GroupString += mg.Group.Name;
                    }
                }
            }
        }
        /// <summary>
        ///  获取当前子议程的衍生议程
        /// </summary>
        private void GetDescendants(AgendaItem item, List<AgendaItem> Descendants)
        {
            // Pre-order walk: each child is added before its own children, e.g. item 1 with
            // children 1.1 (which holds 1.1.1) and 1.2 yields 1.1, 1.1.1, 1.2.
            if (item.Children != null && item.Children.Count > 0)
            {
                foreach (AgendaItem i in item.Children)
                {
                    Descendants.Add(i);
                    GetDescendants(i, Descendants);
                }
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// 获取当前会议中所有议程（包括子议程）
        /// </summary>
        public void GetAllAgendaItems(List<AgendaItem> AllItems)
        {
            // Top-level items are taken in agenda order, and each is followed by all of its
            // descendants.
            foreach (AgendaItem item in meeting.Agenda.AgendaItems)
            {
                AllItems.Add(item);
                GetDescendants(item, AllItems);
            }
        }
        /// <summary>
        /// 估算打印页面高度
        /// </summary>
        public int Getheight()
        {
            // Each lecture item adds 26 to the estimate.
            int lectureRowsHeight = 26 * ItemList.OfType<LecturerAgendaItem>().Count();
            // Each voting item adds a flat 104, whether or not it has details.
            int votingBlocksHeight = 104 * ItemList.OfType<VotingAgendaItem>().Count();
            int votingDetailsHeight = 0;
            foreach (VotingAgendaItem v in ItemList.OfType<VotingAgendaItem>())
            {
                if (v.VotingDetails != null && v.VotingDetails.Count != 0)
                {
                    // Voting items with details add a further 104 plus 26 per detail row; items
                    // with null or empty details add nothing here.
                    votingDetailsHeight = votingDetailsHeight + 104 + v.VotingDetails.Count * 26;
                }
            }
            // The base is 280 plus 104 for each item; e.g. two discussion items, one lecture and
            // one vote with three details give 280 + 416 + 26 + 104 + 182 = 1008.
            int height = 280 + ItemList.Count * 26 * 4 + lectureRowsHeight + votingBlocksHeight + votingDetailsHeight;
            return height;
        }
    }
}
