/*
 * Builds a printable end-of-meeting summary from the agenda items, the meeting users and a sort
 * order passed to the constructor. The constructor first stores that data and resolves three
 * localized type labels. Only after InitializeComponent, which creates the panels, does it walk
 * the agenda tree and add print rows to AgendaItemsPanel and SpeechTimePanel. It then adds one
 * DelegatePrintItem per user to MeetingUsersPanel in the chosen order. GetHeight turns the item
 * counts into a height estimate for laying out the page.
 */
namespace SolnoRia.ClientControls.PrintPages
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using SolnoRia.ClientFramework;
    using SolnoRia.ClientFramework.Service;

    using WPFLocalizeExtension.Extensions;

    public partial class FinishMeetingPrintPage : UserControl
    {
        /// <summary>
        /// Bound agenda collection; InitData sets it, and the constructor walks it to create the
        /// print rows.
        /// </summary>
        public ObservableCollection<AgendaItem> AgendaItems
        {
            get
            {
                return (ObservableCollection<AgendaItem>)this.GetValue(AgendaItemsProperty);
            }
            set
            {
                this.SetValue(AgendaItemsProperty, value);
            }
        }

        /// <summary>
        /// Bound user collection; PrintMeetingUsers copies and sorts it, so the order of this
        /// collection itself is left as it was.
        /// </summary>
        public ObservableCollection<MeetingUser> MeetingUsers
        {
            get
            {
                return (ObservableCollection<MeetingUser>)this.GetValue(MeetingUsersProperty);
            }
            set
            {
                this.SetValue(MeetingUsersProperty, value);
            }
        }

        public static readonly DependencyProperty AgendaItemsProperty =
            DependencyProperty.Register("AgendaItems", typeof(ObservableCollection<AgendaItem>), typeof(FinishMeetingPrintPage));

        public static readonly DependencyProperty MeetingUsersProperty =
            DependencyProperty.Register("MeetingUsers", typeof(ObservableCollection<MeetingUser>), typeof(FinishMeetingPrintPage), new PropertyMetadata(null));
        private ResultSortType _sort;
        private string _discussItemType = "";
        private string _lectureItemType = "";
        private string _voteItemType = "";

        public FinishMeetingPrintPage(ObservableCollection<AgendaItem> agendaItems, ObservableCollection<MeetingUser> meetingUsers, ResultSortType sort)
        {
            // The data and labels must be set before the loops below, and the loops must follow
            // InitializeComponent because the panels they fill only exist after it.
            this.InitData(agendaItems, meetingUsers, sort);

            InitializeComponent();

            foreach (AgendaItem item in this.AgendaItems)
            {
                this.PrintAgendaItems(item);
            }

            this.PrintMeetingUsers();
        }

        private void InitData(ObservableCollection<AgendaItem> agendaItems, ObservableCollection<MeetingUser> meetingUsers, ResultSortType sort)
        {
            this._sort = sort;
            this.AgendaItems = agendaItems;
            this.MeetingUsers = meetingUsers;
            // Each label is resolved once here and reused for every printed row, so
            // PrintAgendaItems does no lookups of its own.
            new LocTextExtension("Localization:Clients:Discussion").ResolveLocalizedValue(out this._discussItemType);
            new LocTextExtension("Localization:Clients:Lecturer").ResolveLocalizedValue(out this._lectureItemType);
            new LocTextExtension("Localization:Clients:Voting").ResolveLocalizedValue(out this._voteItemType);
        }

        public double GetHeight()
        {
            // Each top-level agenda item is counted as two 26-unit rows and each user as one row,
            // plus a fixed 208; for example, 3 agenda items and 10 users give 156 + 260 + 208 =
            // 624.
            return (this.AgendaItems.Count * 26 * 2) + (this.MeetingUsers.Count * 26) + 208;
        }

        /// <summary>
        /// Writes GroupString on each user object by joining its group names with "; ", with no
        /// separator after the last name, so groups A and B give "A; B". A user with no groups gets
        /// an empty string.
        /// </summary>
        private void GenerateGroupString(IEnumerable<MeetingUser> meetingUsers)
        {
            foreach (MeetingUser meetingUser in meetingUsers)
            {
                meetingUser.GroupString = "";
                foreach (MeetingGroup meetingGroup in meetingUser.MeetingGroups)
                {
                    if (meetingGroup != meetingUser.MeetingGroups.Last())
                    {
                        meetingUser.GroupString += (meetingGroup.Group.Name + "; ");
                    }
                    else
                    {
                        meetingUser.GroupString += meetingGroup.Group.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the item to both panels and then recurses into its children, so each child row
        /// appears directly after its parent in depth-first order.
        /// </summary>
        private void PrintAgendaItems(AgendaItem item)
        {
            string type = "";
            // VotingAgendaItem is tested first, then LecturerAgendaItem; any other agenda item is
            // labelled as a discussion.
            if (item is VotingAgendaItem) type = this._voteItemType;
            else if (item is LecturerAgendaItem) type = this._lectureItemType;
            else
            {
                type = this._discussItemType;
            }

            this.AgendaItemsPanel.Children.Add(new AgendaPrintItem()
                                                   {
                                                       AgendaItem = item,
                                                       Type = type
                                                   });
            this.SpeechTimePanel.Children.Add(new SpeechPrintItem()
                                                  {
                                                      AgendaItem = item,
                                                      Type = type
                                                  });
            if (item.Children != null)
            {
                foreach (AgendaItem childItem in item.Children)
                {
                    this.PrintAgendaItems(childItem);
                }
            }
        }

        /// <summary>
        ///     The print meeting users.
        /// </summary>
        private void PrintMeetingUsers()
        {
            // Sorting a List copy leaves the bound MeetingUsers collection in its order, but
            // GenerateGroupString still changes the shared MeetingUser objects.
            List<MeetingUser> list = this.MeetingUsers.ToList();
            this.GenerateGroupString(list);
            // Each ResultSortType value maps to the SortType of the same name; any other value
            // leaves the users in collection order.
            switch (this._sort)
            {
                case ResultSortType.Alphabetical:
                    list.Sort(new SortMeetingUser(SortType.Alphabetical));
                    break;
                case ResultSortType.GroupAlphabetical:
                    list.Sort(new SortMeetingUser(SortType.GroupAlphabetical));
                    break;
                case ResultSortType.SeatAlphabetical:
                    list.Sort(new SortMeetingUser(SortType.SeatAlphabetical));
                    break;
                case ResultSortType.SeatGroupAlphabetical:
                    list.Sort(new SortMeetingUser(SortType.SeatGroupAlphabetical));
                    break;
            }

            foreach (MeetingUser meetingUser in list)
            {
                DelegatePrintItem userDetails = new DelegatePrintItem { MeetingUser = meetingUser };
                this.MeetingUsersPanel.Children.Add(userDetails);
            }
        }
    }
}
