/*
 * Implements the agenda tree behaviour of the meeting window: load, unload and closing handling,
 * moving the selected agenda item up or down, keyboard-style stepping between sibling items, and
 * adding, renaming, deleting and starting items. Moves work on the model tree (AgendaItem.Parent
 * and NextAgendaItems), and reordering depends on each item's decimal Sequence, which the helpers
 * adjust with rounding. After each move the whole agenda is re-sorted with Agenda.SortAgendaItems,
 * the view model list is rebuilt, and the selection is restored by Id. The fold state is then
 * reapplied when the conference service follows the active item. Starting an item writes its Id
 * into the opened meeting and notifies the agenda view model through DisplayHasChanged.
 */
using SolnoRia.ClientFramework.Helpers;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using SolnoRia.ClientFramework.Event;
using Caliburn.Micro;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Diagnostics;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework;
using System.Collections.Generic;
using SolnoRia.App.MeetingTool.Event;
using Helpers.Common.Helpers;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using System.Globalization;
using NLog;
using ClientPluginShared;
#pragma warning disable 4014

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Fluent.RibbonWindow, INotifyPropertyChanged,
        IHandle<SolnoRia.ClientFramework.Services.EventPublisher.SeatPriorityChanged>,
        IHandle<SolnoRia.ClientFramework.Event.Document.DocumentConverting>,
        IHandle<SolnoRia.ClientFramework.Event.Document.DocumentConverted>,
        IHandle<SolnoRia.ClientFramework.Event.Document.DocumentReplaced>,
        IHandle<SolnoRia.ClientFramework.Event.AdvancedTimer.AdvancedSpeechTimerTemplateUpdated>,
        IHandle<SolnoRia.ClientFramework.Event.PreMeeting.DelegatesRemovedFromGroup>,
        IHandle<SolnoRia.ClientFramework.Event.Health.CoconServiceConnectionChanged>,
        IHandle<SolnoRia.ClientFramework.Event.Meeting.MeetingStateChanged>
    {
        #region [  -- On Load/Unload Window --  ]

        /// <summary>
        /// Runs when the window is loaded. It first shows a pending UAC login, if there is one, and
        /// then runs the fingerprint sign-in once on the first start when autostart is off. Because
        /// the method is async void, the try block is the only place where a failure of the awaited
        /// sign-in is caught and logged.
        /// </summary>
        private async void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The login dialog appears only when a login object exists and is not completed, and
            // only when the plugin connector can supply a "UacService" instance.
            if (uacLogin != null && uacLogin.Completed == false)
            {
                var uacService = (UacService)SolnoRiaClientPluginRouter.Instance.ClientPluginRouter.Connector.GetPluginInstance("UacService");
                if (uacService != null)
                {
                    UacLoginDialog.ShowLoginDialog(uacService, true, uacLogin);
                }
            }

            try
            {

                // Both flags are fields; _isFirstStart is cleared only after the awaited call
                // returns.
                if (_isFirstStart == true && isAutostart == false)
                {
                    await AutostartAgendaFingerprintSignIn();
                    // If AutostartAgendaFingerprintSignIn throws, this line is skipped and
                    // _isFirstStart stays true, so the next Loaded event tries the sign-in again.
                    _isFirstStart = false;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Autostart agenda item fingerprint not found, please check the logs. " + ex.Message);
            }
            return;
        }

        /// <summary>
        /// Reverses the subscriptions the window holds: the seat state handler, the event
        /// aggregator subscription for the IHandle messages listed on the class, and the
        /// connector's ConnectionChanged handler.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            ViewModel.SeatState.PropertyChanged -= OnSeatStateChanged;

            _eventAggregator.Unsubscribe(this);

            // The router or its connector may already be gone at unload, so the handler is
            // detached only when both exist.
            if (SolnoRiaClientPluginRouter.Instance.ClientPluginRouter != null &&
                SolnoRiaClientPluginRouter.Instance.ClientPluginRouter.Connector != null)
            {
                SolnoRiaClientPluginRouter.Instance.ClientPluginRouter.Connector.ConnectionChanged -=
                    CoconService_ConnectionChanged;
            }
        }

        /// <summary>
        /// Vetoes closing the window while a meeting is running; otherwise closing goes ahead.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            if (ViewModel != null && ViewModel.IsMeetingRunning)
                e.Cancel = true;
        }
        #endregion

        #region [  -- Meeting Agenda Items, Send up/back, Collapse/Uncollapse, ctrl-[arrows]  --  ]


        /// <summary>
        /// Forwards the health message unchanged to MainWindowController, passing this window so
        /// the controller can update it.
        /// </summary>
        public void CoconServiceConnectionChanged(SolnoRia.ClientFramework.Event.Health.CoconServiceConnectionChanged message)
        {
            MainWindowController.CoconServiceConnectionChanged(this, message);
        }

        /// <summary>
        /// Returns false when a child's Sequence is below this item's own Sequence, which tells
        /// RecalcRenumber to move the item again. A collapsed item counts as valid without
        /// inspection. Otherwise the first child is checked recursively, and each later child i is
        /// compared with the item only when child i-1 has no Parent or that parent's Id equals the
        /// Id of item.Parent. Example: item Sequence 3, children 4 and 2, and child 0 has no
        /// Parent: child 1 has 2 &lt; 3, so the method returns false.
        /// </summary>
        bool CheckSiblingSequenceNumber(AgendaItem item)
        {
            // check if it's collapsed default return after max of sequence 
            if (item.IsCollapsed) return true;
            if (item.NextAgendaItems != null && item.NextAgendaItems.Count > 0)
            {
                int i;
                AgendaItem relatedItem;
                // Only the first child is validated recursively; the other children are compared
                // against this item but not descended into.
                if (!CheckSiblingSequenceNumber(item.NextAgendaItems.ToArray()[0])) return false;
                for (i = 1; i < item.NextAgendaItems.Count; i++)
                {
                    relatedItem = item.NextAgendaItems.ToArray()[i - 1];
                    // item.Parent is dereferenced here, so the loop expects the item to have a
                    // parent whenever it has two or more children.
                    if ((relatedItem.Parent != null) && (relatedItem.Parent.Id != item.Parent.Id))
                        continue;
                    if (item.NextAgendaItems.ToArray()[i].Sequence < item.Sequence) return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns the pair (next sibling, item) for moving an item below its following sibling, or
        /// an empty sequence when the item is null, has no parent or is already last. Example:
        /// siblings [A, B, C] and item B gives [C, B].
        /// </summary>
        private IEnumerable<AgendaItem> LowerGroup(AgendaItem item)
        {
            if (item != null && item.Parent != null && item.Parent.NextAgendaItems.IndexOf(item) != item.Parent.NextAgendaItems.Count - 1)
            {
                return new List<AgendaItem>() {
                    item.Parent.NextAgendaItems[Math.Min(item.Parent.NextAgendaItems.IndexOf(item) + 1, item.Parent.NextAgendaItems.Count() - 1)],
                    item
                };
            }
            else
            {
                return new AgendaItem[0];
            }
        }

        /// <summary>
        /// Mirror of LowerGroup: returns (previous sibling, item), or an empty sequence when the
        /// item is null, has no parent or is already first. Example: siblings [A, B, C] and item B
        /// gives [A, B].
        /// </summary>
        private IEnumerable<AgendaItem> RaiseGroup(AgendaItem item)
        {
            if (item != null && item.Parent != null && item.Parent.NextAgendaItems.IndexOf(item) != 0)
            {
                return new List<AgendaItem>() {
                    item.Parent.NextAgendaItems[Math.Max(item.Parent.NextAgendaItems.IndexOf(item) - 1, 0)],
                    item
                };
            }
            else
            {
                return new AgendaItem[0];
            }
        }

        /// <summary>
        /// Gives item i a new Sequence that places it after a chosen predecessor. It finds a next
        /// neighbour through the item's top-level ancestor and a predecessor inside i's own
        /// subtree, then sets i.Sequence either one above the predecessor or halfway to the next
        /// neighbour. RecalcRenumber calls it repeatedly until CheckSiblingSequenceNumber accepts
        /// the order.
        /// </summary>
        void _lower(AgendaItem i)
        {


            // When i sits directly under the root, its siblings are re-sorted by Sequence first so
            // the positional look-ups below see ascending order.
            if ((i.Parent != null) && (i.Parent.Parent == null))
                i.Parent.NextAgendaItems = new ObservableCollection<AgendaItem>(i.Parent.NextAgendaItems.OrderBy(x => x.Sequence));
            var relatedItem = i.Parent;
            var countAtParentLevel = 0;
            // Climbs until relatedItem is a child of the root and counts the steps. The count plus
            // one is then used as the index into that ancestor's children to pick nextItem.
            while ((relatedItem.Parent != null) && (relatedItem.Parent.Parent != null))
            {
                countAtParentLevel++;
                relatedItem = relatedItem.Parent;
            }
            var nextItem = relatedItem.NextAgendaItems.ToArray()[countAtParentLevel + 1];
            // A collapsed nextItem is followed down through first children to the first leaf or
            // non-collapsed item, whose Sequence then bounds the new value.
            while (nextItem.IsCollapsed && nextItem.NextAgendaItems.Count > 0)
            {
                nextItem = nextItem.NextAgendaItems.ToArray()[0];
            }
            // A collapsed i is followed down through first children; an expanded i is followed
            // down through last children to its deepest last visible descendant. With no children,
            // prevItem stays i itself.
            var prevItem = i;
            if (prevItem.IsCollapsed)
                while (prevItem.IsCollapsed && prevItem.NextAgendaItems.Count > 0)
                {
                    prevItem = prevItem.NextAgendaItems.ToArray()[0];
                }
            else
                while ((prevItem != null) && (!prevItem.IsCollapsed) && (prevItem.NextAgendaItems != null) && (prevItem.NextAgendaItems.Count > 0))
                {
                    prevItem = prevItem.NextAgendaItems.ToArray()[prevItem.NextAgendaItems.Count - 1];
                }

            if (i.NextAgendaItems != null)
                i.Parent.NextAgendaItems = new ObservableCollection<AgendaItem>(i.Parent.NextAgendaItems.OrderBy(x => x.Sequence));

            // prevMax is the Sequence of the predecessor found above, or i's own Sequence when i
            // has no visible descendants.
            decimal prevMax = prevItem.Sequence;

            // Uses prevMax + 1 when nextItem has a non-zero Id and either i is its own predecessor
            // or the gap to nextItem is under 1; otherwise it uses the midpoint. Both results are
            // rounded to seven significant digits through the "0.000000E+000" format and parsed
            // back in the current culture. Example: prevMax 4, nextItem 7, i.Sequence 3 gives (4 +
            // 7) / 2 = 5.5. Example: i.Sequence 5, nextItem 5.4 and prevItem i gives 6. A value
            // such as 12.3456789 becomes 12.34568 after rounding.
            if (nextItem.Id != 0 && (prevItem.Id == i.Id || (nextItem.Sequence - i.Sequence) < 1))
                decimal.TryParse((prevMax + 1).ToString("0.000000E+000"), NumberStyles.Float, CultureInfo.CurrentCulture, out i.Sequence);
            else
                decimal.TryParse(((prevMax + nextItem.Sequence) / 2).ToString("0.000000E+000"), NumberStyles.Float, CultureInfo.CurrentCulture, out i.Sequence);
        }
        /// <summary>
        /// Repeats _lower until the children of i no longer have Sequences below it, so i.Sequence
        /// can change several times in one call.
        /// </summary>
        void RecalcRenumber(AgendaItem i)
        {
            while (!CheckSiblingSequenceNumber(i))
            {
                _lower(i);
            }
        }
        /// <summary>
        /// Replaces the current voting view model with the one for itm and carries over its voting
        /// document and first voting meeting group. It returns the new view model, which the move
        /// commands keep in temp and restore as CurrentVoting after the tree has been rebuilt.
        /// </summary>
        private ViewModel.VotingAgendaItemViewModel replaceCurVoting(AgendaItem itm)
        {
            Document votingDoc = null;
            VotingMeetingGroup TempUsers = null;

            // The document object is taken directly when it is set; otherwise it is looked up by
            // VotingDocumentId among the meeting documents. SingleOrDefault throws if two
            // documents share that Id.
            if (ViewModel.Voting.CurrentVoting.VotingDocument != null)
            {
                votingDoc = ViewModel.Voting.CurrentVoting.VotingDocument;
            }
            else if (ViewModel != null && ViewModel.MeetingData != null && ViewModel.MeetingData.Documents != null)
            {
                votingDoc = ViewModel.MeetingData.Documents.SingleOrDefault(d => d.Id == ViewModel.Voting.CurrentVoting.VotingDocumentId);
            }

            if (ViewModel.Voting.CurrentVoting.VotingMeetingGroups != null)
            {
                TempUsers = ViewModel.Voting.CurrentVoting.VotingMeetingGroups.FirstOrDefault();
            }

            // The old view model is replaced here, so the document and group have to be read
            // before this line.
            ViewModel.Voting.CurrentVoting = ViewModel.Agenda.GetViewModelForAgendaItem(itm);
            ViewModel.Voting.CurrentVoting.VotingDocument = votingDoc;

            if (TempUsers != null)
            {
                ViewModel.Voting.CurrentVoting.SetVotingMeetingGroups(new List<VotingMeetingGroup>
                    {
                        TempUsers
                    });
            }
            return ViewModel.Voting.CurrentVoting;
        }
        /// <summary>
        /// Moves the selected agenda item one step up. When the item is first among its siblings
        /// below the top level, it leaves its parent, as described inside the method. Afterwards
        /// the agenda is re-sorted and the list is rebuilt. Sequences are then renumbered, the
        /// current voting is restored and the fold state is reapplied. Any exception is logged and
        /// swallowed, so changes already made to the tree before the failure stay in place.
        /// </summary>
        void SendUpInAgenda(object obj)
        {
            try
            {
                ViewModel.VotingAgendaItemViewModel temp = null;
                var item = ViewModel.AgendaItems.SelectedItem.RepresentingObject as AgendaItem;


                if (item == null) return;
                if (item == ViewModel.Voting.CurrentVoting.Related)
                {
                    temp = replaceCurVoting(item);
                }
                // Siblings are re-sorted by Sequence so that the index read next matches the
                // displayed order.
                item.Parent.NextAgendaItems = new ObservableCollection<AgendaItem>(
                    item.Parent.NextAgendaItems.OrderBy(x => x.Sequence));

                var myList = item.Parent.NextAgendaItems;
                int index = myList.IndexOf(item);
                // A zero Sequence cannot be ordered, so every sibling gets a new value counting
                // down in steps of 10 from a base. The base is the first top-level item's Sequence
                // when the parent Id is 0, and the parent's own Sequence otherwise. Example: base
                // 100 gives the siblings 90, 80, 70 in list order.
                if (item.Sequence == 0)
                {
                    decimal old = item.Parent.Id == 0 ? ViewModel.MeetingData.Agenda.RootNode.NextAgendaItems.First().Sequence : item.Parent.Sequence;
                    foreach (var i in item.Parent.NextAgendaItems)
                    {
                        old -= 10;
                        i.Sequence = old;
                    }
                }
                // The view state is saved before the tree is changed so RestoreFoldAndView can
                // reapply it afterwards.
                SaveViewStates();

                var relatedItem = item.Parent;

                // While the item is first among its siblings below the top level, moving up means
                // leaving the parent. The item is reinserted right after its old parent, one level
                // higher, and this repeats as long as it stays first.
                while ((item.Parent != null) && (item.Parent.Parent != null) && (index == 0))
                {
                    item.Parent.NextAgendaItems.Remove(item);

                    var newItemIndex = relatedItem.NextAgendaItems.IndexOf(item.Parent);
                    // Items with children need their following siblings prepared before the move,
                    // so collapsed neighbours are opened and re-sorted one at a time.
                    if (item.NextAgendaItems.Count > 0)
                    {
                        while (relatedItem.NextAgendaItems.IndexOf(item) < relatedItem.NextAgendaItems.Count - 1)
                        {
                            var first = relatedItem.NextAgendaItems.ToArray()[relatedItem.NextAgendaItems.IndexOf(item) + 1];
                            // Descends through collapsed first children and then through items
                            // collapsed once but now open, to reach the leaf whose Sequence is
                            // kept in oldseq.
                            while ((first != null) && (first.NextAgendaItems.Count > 0) && (first.IsCollapsed))
                            {
                                first = first.NextAgendaItems.ToArray()[0];
                            }
                            while ((first != null) && (first.IsCollapsedOnce) && (first.NextAgendaItems.Count > 0) && (!first.IsCollapsed))
                            {
                                first = first.NextAgendaItems.ToArray()[0];
                            }
                            decimal oldseq=first.Sequence;

                            // Each pass rebuilds the view model list, so the selected Id is saved
                            // here and reselected after each rebuild.
                            var saveId = ViewModel.AgendaItems.SelectedItem.RepresentingObject.Id;
                            while ((relatedItem.NextAgendaItems.Count > 0) && (relatedItem.NextAgendaItems.IndexOf(item) < relatedItem.NextAgendaItems.Count - 1))
                            {
                                Console.Write("#_Seq:" + (relatedItem.NextAgendaItems.ToArray()[relatedItem.NextAgendaItems.IndexOf(item) + 1]).Sequence);
                                Console.Write("->");
                                Console.Write("IsCollapsed:" + (relatedItem.NextAgendaItems.ToArray()[relatedItem.NextAgendaItems.IndexOf(item) + 1]).IsCollapsed);
                                (relatedItem.NextAgendaItems.ToArray()[relatedItem.NextAgendaItems.IndexOf(item) + 1]).IsCollapsed = false;
                                Console.Write(" ->" + (relatedItem.NextAgendaItems.ToArray()[relatedItem.NextAgendaItems.IndexOf(item) + 1]).IsCollapsed);
                                Console.WriteLine(" Seq:" + (relatedItem.NextAgendaItems.ToArray()[relatedItem.NextAgendaItems.IndexOf(item) + 1]).Sequence + " curseq:" + item.Sequence);
                                // Re-sorting the whole agenda and rebuilding the list in every
                                // pass keeps the sibling positions that the loop condition reads
                                // up to date.
                                Agenda.SortAgendaItems(ViewModel.MeetingData.Agenda);
                                ViewModel.Agenda.RecreateAgendaItemList();
                                if (relatedItem != null)
                                {
                                    ViewModel.AgendaItems.SelectedItem = relatedItem.GetChildById(saveId);
                                }
                            }
                            // Passes the item's current Sequence and the first leaf's Sequence
                            // from before the expansion to Recalc.
                            Recalc(item.Sequence,oldseq);
                        }
                    }

                    index = relatedItem.NextAgendaItems.IndexOf(item);
                    newItemIndex = newItemIndex >= 0 ? newItemIndex : 0;
                    // Inserts the item into the grandparent's children and re-links its Parent;
                    // relatedItem then moves one level up for the next test.
                    relatedItem.Parent.NextAgendaItems.Insert(newItemIndex + 1, item);
                    item.Parent = relatedItem.Parent;
                    relatedItem = item.Parent;

                }
                // The tree is sorted and the view list rebuilt after all structural changes, so
                // the selection can be found by Id in the new list.
                Agenda.SortAgendaItems(ViewModel.MeetingData.Agenda);
                ViewModel.Agenda.RecreateAgendaItemList();
                if (relatedItem != null)
                {
                    ViewModel.AgendaItems.SelectedItem = relatedItem.GetChildById(item.Id);
                }

                // Renumbering runs after the move, so the item's Sequence ends up above its
                // children's values in the new position.
                RecalcRenumber(item);

                // temp is null unless the moved item was the current voting's related item, so
                // this line assigns null only when the Ids match and no replacement was made.
                if (ViewModel.Voting.CurrentVoting.Id == item.Id)
                    ViewModel.Voting.CurrentVoting = temp;

                RestoreFoldAndView();

            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Reapplies the fold state and scrolls to the active item, but only when the conference
        /// service is set to follow the active agenda item; otherwise the rebuilt list keeps its
        /// default fold state.
        /// </summary>
        private void RestoreFoldAndView()
        {
            if (CoconServiceClient.Instance.ClientConnector.ConferenceService.AutoFollowAgendaItem)
            {
                ChangeAgendaItemState(ViewModel.MeetingData.Agenda);
                ViewModel.Agenda.RecreateAgendaItemList();
                FollowAgendaItem();
            }
        }
        /// <summary>
        /// Shifts the integer part of each Sequence from index start onward by delta. The
        /// fractional part is kept but divided by 1,000,000. Example: 3.5 with delta 2 becomes 5 +
        /// 0.5 / 1,000,000 = 5.0000005.
        /// </summary>
        void NumberReplace(ObservableCollection<AgendaItem> all,int start, int delta)
        {
            int i;
            for (i = start; i < all.Count; i++)
            {
                // The cast to int truncates toward zero, so a Sequence of -2.5 gives -2 before
                // delta is added.
                decimal x = (decimal)(((int)all[i].Sequence) + delta);
                x = ((decimal)((Int32)x)) + ((all[i].Sequence-((int)all[i].Sequence)) / 1000000m);
                all[i].Sequence = x;
            }
        }
        /// <summary>
        /// Same renumbering as the AgendaItem overload, applied to voting options. Example: 1.2
        /// with delta 1 becomes 2.0000002.
        /// </summary>
        void NumberReplace(ObservableCollection<VotingOption> all, int start, int delta)
        {
            int i;
            for (i = start; i < all.Count; i++)
            {
                decimal x = (decimal)(((int)all[i].Sequence) + delta);
                x = ((decimal)((Int32)x)) + ((all[i].Sequence - ((int)all[i].Sequence)) / 1000000m);
                all[i].Sequence = x;
            }
        }

        /// <summary>
        /// Moves the selected agenda item one step down. Only leaves move; an item with children
        /// returns at once. A last child climbs out of its parent to the position after it, level
        /// by level. Any other item swaps places with its next sibling. The agenda is then
        /// re-sorted and rebuilt, the selection and current voting are restored and the fold state
        /// is reapplied. Exceptions are logged and swallowed.
        /// </summary>
        void SendDownInAgenda(object obj)
        {
            try
            {
                ViewModel.VotingAgendaItemViewModel temp = null;
                var item = ViewModel.AgendaItems.SelectedItem.RepresentingObject as AgendaItem;
                // NextAgendaItems is read before the null test on item below, so a selection that
                // is not an AgendaItem reaches the catch block.
                if (item.NextAgendaItems != null && item.NextAgendaItems.Count > 0)
                {
                    return;
                }
                if (item == null) return;
                // When the voting is replaced, the siblings are not re-sorted here; the index
                // below is then read from the existing list order.
                if (item == ViewModel.Voting.CurrentVoting.Related)
                {
                    temp = replaceCurVoting(item);
                }
                else
                {
                    item.Parent.NextAgendaItems = new ObservableCollection<AgendaItem>(
                        item.Parent.NextAgendaItems.OrderBy(x => x.Sequence));
                }
                var myList = item.Parent.NextAgendaItems;
                int index = myList.IndexOf(item);
                // Same zero-Sequence renumbering as SendUpInAgenda: the siblings get values
                // counting down from the base in steps of 10.
                if (item.Sequence == 0)
                {
                    decimal old = item.Parent.Id == 0 ? ViewModel.MeetingData.Agenda.RootNode.NextAgendaItems.First().Sequence : item.Parent.Sequence;
                    foreach (var i in item.Parent.NextAgendaItems)
                    {
                        old -= 10;
                        i.Sequence = old;
                    }
                }

                // Unlike SendUpInAgenda, renumbering and saving the view state happen before the
                // move here.
                RecalcRenumber(item);
                SaveViewStates();

                var relatedItem = item.Parent;
                // The climb applies only to the last sibling of a non-root parent; the last item
                // at the top level does not move.
                if ((index == relatedItem.NextAgendaItems.Count - 1) &&
                    (relatedItem.Parent != null))
                {
                    // Each pass removes the item, inserts it after its old parent in the
                    // grandparent's children and re-links Parent. The stored index is compared
                    // with the last position of the new parent's list.
                    while ((item.Parent != null) && (index == item.Parent.NextAgendaItems.Count - 1))
                    {
                        item.Parent.NextAgendaItems.Remove(item);

                        var newItemIndex = relatedItem.Parent.NextAgendaItems.IndexOf(item.Parent);
                        relatedItem.Parent.NextAgendaItems.Insert(newItemIndex + 1, item);
                        item.Parent = relatedItem.Parent;
                        relatedItem = item.Parent;
                    }
                    index = relatedItem.NextAgendaItems.IndexOf(item);
                }
                else if (index < relatedItem.NextAgendaItems.Count - 1)
                {
                    // Otherwise the item moves one position down among the same siblings; the last
                    // top-level item stays.
                    item.Parent.NextAgendaItems.Remove(item);
                    relatedItem.NextAgendaItems.Insert(index + 1, item);
                }
                // Both branches re-sort relatedItem's children with
                // Agenda.GetSequenceNumberForParent, so the order comes from that key and not from
                // the insertion position alone.
                if (item.Sequence == 0 && relatedItem != null)
                {
                    relatedItem.NextAgendaItems = new ObservableCollection<AgendaItem>(Enumerable.OrderBy<AgendaItem, decimal>(relatedItem.NextAgendaItems, Agenda.GetSequenceNumberForParent));
                }
                else
                {
                    relatedItem.NextAgendaItems = new ObservableCollection<AgendaItem>(Enumerable.OrderBy<AgendaItem, decimal>(relatedItem.NextAgendaItems, Agenda.GetSequenceNumberForParent));
                }
                Agenda.SortAgendaItems(ViewModel.MeetingData.Agenda);
                ViewModel.Agenda.RecreateAgendaItemList();
                if (relatedItem != null)
                {
                    ViewModel.AgendaItems.SelectedItem = relatedItem.GetChildById(item.Id);
                }
                // temp is non-null only when the moved item was the current voting's related item;
                // the replacement is restored after the rebuild.
                if (ViewModel.Voting.CurrentVoting.Id == item.Id)
                    ViewModel.Voting.CurrentVoting = temp;

                RestoreFoldAndView();


            }
            catch(Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Scrolls the selected tree item into view; nothing happens when nothing is selected.
        /// </summary>
        void UncollapseMeeting()
        {
            if (ViewModel.AgendaItems.SelectedItem != null)
                ViewModel.AgendaItems.SelectedItem.BringIntoView();
        }

        /// <summary>
        /// Walks from the selection up through ParentAgenda to the topmost ancestor and scrolls
        /// that ancestor into view.
        /// </summary>
        void CollapseMeeting()
        {
            if (ViewModel.AgendaItems.SelectedItem != null)
            {
                var ai = ViewModel.AgendaItems.SelectedItem;

                while (ai.ParentAgenda != null)
                {
                    ai = (SelectedItemInTreeView)ai.ParentAgenda;
                }
                ai.BringIntoView();
            }
        }


        /// <summary>
        /// Scrolls the selected item into view; the command parameter is not used.
        /// </summary>
        void CollapseToMeetingAndSelect(object obj)
        {
            if (ViewModel.AgendaItems.SelectedItem != null)
                ViewModel.AgendaItems.SelectedItem.BringIntoView();
        }
        /// <summary>
        /// Scroll down to next item on its level
        /// </summary>
        /// <param name="obj"></param>
        void _expandNextAgenda(object obj)
        {
            // Selects the next sibling that has children. The method climbs from the selected item
            // through its parents. At each level it collapses siblings up to the selected one and
            // records the position just after it. In the selected item's parent, it then deselects
            // the old item and selects and expands the first later sibling for which
            // easyCheckIfMoreChildren is true. If none qualifies, it selects the last sibling.
            AgendaItem item = (AgendaItem)(ViewModel.AgendaItems.SelectedItem.RepresentingObject as AgendaItem);
            if (item != null)
            {
                int start_int = 0;
                bool notfound = true;
                var myList = ViewModel.AgendaItems.RootAgendaItem;
                // The climb stops at the root or as soon as the selected item is found among a
                // level's children.
                while ((item.ParentAgenda != null) && notfound)
                {
                    item = (AgendaItem)(item.ParentAgenda as AgendaItem);
                    if (item == null) return;
                    List<AgendaItem> a = item.NextAgendaItems.ToList();
                    int count = item.NextAgendaItems.Count;
                    for (int i = 0; i < count; i++)
                    {
                        var rel = (SelectedItemInTreeView)(item.NextAgendaItems.ElementAt(i));
                        // Only items whose Type value is below 13 take part in collapsing and in
                        // the position search.
                        if ((int)a[i].Type < 13)
                        {
                            if (notfound)
                            {
                                a[i].IsExpanded = false;
                            }
                            // The match is by Id against the current selection, so only a level
                            // that lists the selected item as a direct child sets start_int.
                            if (notfound && rel.Id == ViewModel.AgendaItems.SelectedItem.Id)
                            {
                                notfound = false;
                                start_int = i + 1;
                            }
                        }
                    }
                    {
                        var relatedItem = (SelectedItemInTreeView)((AgendaItem)(item.ParentAgenda as AgendaItem)).ParentAgenda;
                        if (relatedItem != null)
                        {
                            myList = relatedItem.Children;
                        }
                        else
                        {
                            myList = ViewModel.AgendaItems.RootAgendaItem;
                        }

                    }
                }

                // Restarts from the selected item's own parent, whatever level the climb reached
                // above.
                item = ((AgendaItem)(ViewModel.AgendaItems.SelectedItem.RepresentingObject as AgendaItem)).ParentAgenda as AgendaItem;

                if (item != null)
                {
                    bool found = false;
                    int count = item.NextAgendaItems.Count;
                    item.IsExpanded = true;
                    // start_int - 1 is the previously selected sibling; it is deselected and
                    // folded before the new selection is made.
                    var rel = (SelectedItemInTreeView)(item.NextAgendaItems.ElementAt(start_int - 1));
                    rel.IsSelected = false;
                    rel.IsExpanded = false;
                    for (int i = start_int; i < count; i++)
                    {
                        rel = (SelectedItemInTreeView)(item.NextAgendaItems.ElementAt(i));
                        // The first sibling from start_int onward that passes
                        // easyCheckIfMoreChildren becomes selected and expanded, and the loop
                        // stops there.
                        if (!found && easyCheckIfMoreChildren(item.NextAgendaItems[i]))
                        {
                            rel.IsSelected = true;
                            rel.IsExpanded = true;
                            found = true;
                            break;
                        }
                    }

                    // Fallback: selects the last sibling without expanding it.
                    if (found == false)
                    {
                        rel = (SelectedItemInTreeView)(item.NextAgendaItems.ElementAt(item.NextAgendaItems.Count() - 1));
                        rel.IsSelected = true;
                    }
                }
            }
        }
        /// <summary>
        /// Scroll up to previous item that is visible
        /// </summary>
        /// <param name="obj"></param>
        void _collapseAgenda(object obj)
        {
            // Mirror of _expandNextAgenda that moves backwards. Siblings are scanned from the end,
            // the position just before the selected item is recorded, and the search runs down to
            // index 0 for an earlier sibling with children. If none qualifies, the first sibling
            // is selected.
            AgendaItem item = (AgendaItem)(ViewModel.AgendaItems.SelectedItem.RepresentingObject as AgendaItem);
            if (item != null)
            {
                int start_int = 0;
                bool notfound = true;
                var myList = ViewModel.AgendaItems.RootAgendaItem;
                while ((item.ParentAgenda != null) && notfound)
                {
                    item = (AgendaItem)(item.ParentAgenda as AgendaItem);
                    if (item == null) return;
                    List<AgendaItem> a = item.NextAgendaItems.ToList();
                    int count = item.NextAgendaItems.Count;
                    // Scanning backwards means that, at this level, siblings after the selected
                    // item are folded and siblings before it keep their state.
                    for (int i = count - 1; i >= 0; i--)
                    {
                        var rel = (SelectedItemInTreeView)(item.NextAgendaItems.ElementAt(i));
                        if ((int)a[i].Type < 13)
                        {
                            if (notfound)
                            {
                                a[i].IsExpanded = false;
                            }
                            if (notfound && rel.Id == ViewModel.AgendaItems.SelectedItem.Id)
                            {
                                notfound = false;
                                // start_int is one position before the selected item, so start_int
                                // + 1 below addresses the item being left.
                                start_int = i - 1;
                            }
                        }
                    }
                    {
                        var relatedItem = item.ParentAgenda as AgendaItem;
                        if (relatedItem != null)
                        {
                            myList = relatedItem.Children;
                        }
                        else
                        {
                            myList = ViewModel.AgendaItems.RootAgendaItem;
                        }

                    }
                }

                item = ((AgendaItem)(ViewModel.AgendaItems.SelectedItem.RepresentingObject as AgendaItem)).ParentAgenda as AgendaItem;

                if (item != null)
                {
                    bool found = false;
                    int count = item.NextAgendaItems.Count;
                    item.IsExpanded = true;
                    // Deselects and folds the item at the old position before the backward search
                    // starts.
                    var rel = (SelectedItemInTreeView)(item.NextAgendaItems.ElementAt(start_int + 1));
                    rel.IsSelected = false;
                    rel.IsExpanded = false;
                    // The loop counts down to 0 and stops at the first match.
                    for (int i = start_int; i >= 0; i--)
                    {
                        rel = (SelectedItemInTreeView)(item.NextAgendaItems.ElementAt(i));
                        if (!found && easyCheckIfMoreChildren(item.NextAgendaItems[i]))
                        {
                            rel = (SelectedItemInTreeView)(item.NextAgendaItems.ElementAt(i));
                            rel.IsExpanded = true;
                            rel.IsSelected = true;
                            found = true;
                            break;
                        }
                    }

                    // Fallback: selects the first sibling when no earlier sibling has children.
                    if (found == false)
                    {
                        rel = (SelectedItemInTreeView)(item.NextAgendaItems.ElementAt(0));
                        rel.IsSelected = true;
                    }
                }
            }
        }
        #endregion

        #region [  -- Meeting Agenda Items: Adding/Renaming/Deleting/Languages  --  ]
        /// <summary>
        /// Asks for a title in a modal dialog and inserts a new agenda item relative to the
        /// selection. With "at selection" checked, the item goes after the selected item among its
        /// siblings. Otherwise it becomes the selected item's first child. The third branch handles
        /// a missing selection object. A meeting must be open; a cancelled dialog changes nothing.
        /// </summary>
        private void AddAgendaItem(object sender, RoutedEventArgs e)
        {
            if (ViewModel == null || ViewModel.MeetingData.OpenedMeeting == null)
                return;

            var addAgendaItem = new AddAgendaItemDialog
            {
                Owner = this,
                AgendaTitle = string.Empty,
                ViewModel = ViewModel.Agenda
            };
            // The multi-language part of the dialog is kept only when the meeting defines language
            // options; otherwise it is removed before showing.
            if (ViewModel.MeetingData.LanguageUiOptions.Any())
            {
                addAgendaItem.AgendaTitle4 = string.Empty;
            }
            else
            {
                addAgendaItem.RemoveMultiLanguageView();
            }
            _showModalDialog(addAgendaItem);
            if (addAgendaItem.Result)
            {
                var newTitle = addAgendaItem.AgendaTitle;
                // Multi-language titles are stored as a JSON string built from the per-language
                // entries, with the meeting's fallback language.
                if (addAgendaItem.IsMultiLanguage)
                {
                    newTitle = JsonHelper.PackDictionaryToStringOfJson(addAgendaItem.AgendaTitle4, ViewModel.MeetingData.LanguageFallback);
                }

                var selectedItem = ViewModel.AgendaItems.SelectedItem;
                if (selectedItem == null)
                    return;

                var selectedItemAgendaItem = (AgendaItem)selectedItem.RepresentingObject;

                // A missing or root-level selection is replaced with the first item of the root
                // list, so the insert has a real parent to work from.
                if (selectedItemAgendaItem == null || selectedItemAgendaItem != null && selectedItemAgendaItem.Parent == null)
                {
                    selectedItem = ViewModel.AgendaItems.RootAgendaItem.FirstOrDefault();
                    selectedItemAgendaItem = (AgendaItem)selectedItem.RepresentingObject;
                }

                // Both branches make the same call: insert after the selected item's Sequence
                // under its parent.
                if (addAgendaItem.IsAtSelection && selectedItemAgendaItem != null)
                {
                    if (!selectedItemAgendaItem.IsLeaf)
                    {
                        ViewModel.Agenda.AddAgendaItemAfterForSequence(selectedItemAgendaItem.Parent.Id,
                            selectedItemAgendaItem.Sequence, newTitle);
                    }
                    else
                    {
                        ViewModel.Agenda.AddAgendaItemAfterForSequence(selectedItemAgendaItem.Parent.Id,
                            selectedItemAgendaItem.Sequence, newTitle);
                    }
                }
                else if (!addAgendaItem.IsAtSelection && selectedItemAgendaItem != null)
                {
                    // As a child, the new item takes the first child's Sequence plus 0.1, or the
                    // selected item's own Sequence when there are no children. Example: first
                    // child 3 gives 3.1.
                    ViewModel.Agenda.AddAgendaItemAfterForSequence(selectedItemAgendaItem.Id,
                        selectedItemAgendaItem.NextAgendaItems.Count > 0 ? selectedItemAgendaItem.NextAgendaItems[0].Sequence+0.1m : selectedItemAgendaItem.Sequence, newTitle);
                }
                else
                {
                    // When the root list is empty, the item is added straight to the root.
                    bool newTopLevelItem = ViewModel.AgendaItems.RootAgendaItem.Count == 0;
                    if (newTopLevelItem) // the root or filter node is selected move at level 1
                    {
                        ViewModel.Agenda.AddAgendaItemToRoot(newTitle);
                    }
                    else // a level 1 item is selected and current shows level 2 or deeper, and we want a new element at level 1 by inserting after selected level 1 item
                    {
                        // find the parent item in the UI and then its position in children collection
                        var parentTitle = ((AgendaItem)selectedItemAgendaItem.Parent).Title;
                        var idx = -1;
                        for (int i=0; i < ViewModel.AgendaItems.RootAgendaItem.Count; i++)
                        {
                            // The matching is by Title text, so the first root entry with the same
                            // title as the parent wins.
                            if (ViewModel.AgendaItems.RootAgendaItem[i].Title == parentTitle)
                            {
                                idx = i;
                                break;
                            }
                        }
                        if (idx == -1)
                        {
                            this._logger.Error("Can not find a node that is the parent of the currently selected in the showned Agenda in the UI, skipping new element but title is: " + parentTitle);
                        }

                        decimal prevMax = 0;
                        // Starts at the last top-level item and follows first children downward;
                        // prevMax ends as the Sequence of the deepest item on that path.
                        var prevItem = ViewModel.MeetingData.Agenda.RootNode.NextAgendaItems.LastOrDefault();
                        while ((prevItem != null))
                        {
                            prevMax = prevItem.Sequence;
                            if (prevItem.NextAgendaItems.Count > 0)
                                prevItem = prevItem.NextAgendaItems.ToArray()[0];
                            else
                                prevItem = null;
                        }

                        decimal tempseq;

                        tempseq = prevMax + 1;

                        // Rounds to four decimals through a string round trip in the current
                        // culture. Example: prevMax 7.25 gives 8.25.
                        decimal.TryParse(tempseq.ToString("0.0000"), out tempseq);
                        ViewModel.Agenda.AddAgendaItemAfterForSequence(ViewModel.AgendaItems.RootAgendaItem[idx].Id, tempseq, newTitle);
                    }
                }
                // All top-level items are marked not collapsed so the new item is visible after
                // the list changes.
                foreach (var itm in ViewModel.MeetingData.Agenda.RootNode.NextAgendaItems)
                {
                    itm.IsCollapsed = false;
                }
                ViewModel.MeetingData.IsUnsaved = true;
            }
        }
        
        /// <summary>
        /// Asks for a title and adds it as a child next to the selected item. When the selected
        /// item is the last child of its parent, the new item goes one level higher, after that
        /// parent. A meeting must be open, and a cancelled dialog changes nothing.
        /// </summary>
        private void CreateSubAgendaItem(object sender, RoutedEventArgs e)
        {
            if (ViewModel == null || ViewModel.MeetingData.OpenedMeeting == null)
                return;

            var addAgendaItem = new AddAgendaItemDialog
            {
                Owner = this,
                AgendaTitle = string.Empty,
                ViewModel = ViewModel.Agenda
            };

            if (ViewModel.MeetingData.LanguageUiOptions.Any())
            {
                addAgendaItem.AgendaTitle4 = string.Empty;
            }
            else
            {
                addAgendaItem.RemoveMultiLanguageView();
            }
            _showModalDialog(addAgendaItem);
            if (addAgendaItem.Result)
            {
                var newTitle = addAgendaItem.AgendaTitle;
                if (addAgendaItem.IsMultiLanguage)
                {
                    newTitle = JsonHelper.PackDictionaryToStringOfJson(addAgendaItem.AgendaTitle4, ViewModel.MeetingData.LanguageFallback);
                }

                var selectedItem = ViewModel.AgendaItems.SelectedItem;
                if (selectedItem == null)
                    return;

                var selectedItemAgendaItem = (AgendaItem)selectedItem.RepresentingObject;

                if (selectedItemAgendaItem == null || selectedItemAgendaItem != null && selectedItemAgendaItem.Parent == null)
                {
                    selectedItem = ViewModel.AgendaItems.RootAgendaItem.FirstOrDefault();
                    selectedItemAgendaItem = (AgendaItem)selectedItem.RepresentingObject;
                }
                    
                // relatedItem is the parent that receives the new item and i is the item whose
                // Sequence it follows; without a parent, the first root item plays both roles.
                var relatedItem = ViewModel.AgendaItems.SelectedItem.RepresentingObject.Parent;
                var i = ViewModel.AgendaItems.SelectedItem.RepresentingObject;
                if (relatedItem == null)
                {
                    relatedItem = ViewModel.AgendaItems.RootAgendaItem[0].RepresentingObject;
                    i = relatedItem;
                }
                if (true)
                {
                    // The do block runs exactly once, because its loop condition always ends in
                    // false.
                    if (relatedItem.Parent != null)
                    { 
                        var x=relatedItem;
                        do
                        {
                            // When i is the last child of relatedItem, the new item is placed
                            // after relatedItem itself, under relatedItem's parent.
                            if (x.NextAgendaItems[x.NextAgendaItems.Count - 1] == i)
                            {
                                i = x;
                                relatedItem = relatedItem.Parent;
                            }
                        }
                        while ((x != null) && (x.Parent != null) && false);
                    }
                    // The new item gets the Sequence position after i, under the parent with Id
                    // relatedItem.Id.
                    ViewModel.Agenda.AddAgendaItemAfterAsChild(relatedItem.Id, newTitle, i.Sequence);
                }
                ViewModel.MeetingData.IsUnsaved = true;
            }
        }

        /// <summary>
        /// Rename the selected agendaItem 
        /// </summary>
        /// <param name="param">The language to rename in: sv, en, or if null picked to primary presenter language</param>
        void RenameAgendaItem(object param)
        {
            // Edits the translated title of the selected agenda item in a dialog, which can be
            // repeated for following items. The dialog loop runs only when lang2 is set, and lang2
            // is set only by the "translation" parameter. After each OK, the item's Title or Name
            // and FormattedTitle are updated, the elements are sorted and the meeting is marked
            // unsaved. _orgRenameElement tracks the item being edited across dialog rounds and is
            // cleared at the end.
            if (ViewModel == null || ViewModel.MeetingData.OpenedMeeting == null)
            {
                return;
            }

            // lang stays null for a non-string parameter, which also keeps the dialog loop from
            // running.
            string lang = param as string;
            string lang2 = null;

            var ai = ViewModel.AgendaItems.SelectedItem;
            _orgRenameElement = (AgendaItem)ai?.RepresentingObject;
            
            if ( ! string.IsNullOrEmpty(lang))
            {
                // "translation" pairs the meeting's primary presenter language with its primary
                // interpretation language.
                if (lang == "translation")
                {
                    _orgRenameElement = (AgendaItem)ai?.RepresentingObject;
                    lang = ViewModel.MeetingData.PrimaryPresenterLanguage;
                    lang2 = ViewModel.MeetingData.PrimaryInterpretationLanguage;
                }
            }
            
            // Without a selection, the first child of the first view model becomes selected, if
            // one exists.
            if (ai == null)
            {
                if(ViewModel.AgendaItems.ViewModelList.Count()>0 && ViewModel.AgendaItems.ViewModelList[0].Children.Count()>0)
                    ViewModel.AgendaItems.SelectedItem=ViewModel.AgendaItems.ViewModelList[0].Children[0];

                ai = ViewModel.AgendaItems.SelectedItem;
                _orgRenameElement = (AgendaItem)ai?.RepresentingObject;
            }
            
            // The whole edit is skipped while another dialog is showing.
            if (!IsDialogVisible)
            {
                // Each round edits one item. It ends when ai becomes null (the selection did not
                // change during the dialog), when the dialog is cancelled, or when lang becomes
                // empty.
                while ((lang2!=null) && (ai != null) && (!string.IsNullOrEmpty(lang))){
                    string newTitle;
                    // Item1 holds the stored title text or JSON and Item2 names the field it came
                    // from ("Title" or "Name"); both are used after the dialog.
                    var textJson = ViewModel.MeetingData.AgendaItemLanguageFormatRetrieve(ai.RepresentingObject);
                    {
                        var myDict = JsonHelper.FormatTranslationInDictionary(textJson.Item1, lang);
                        var myDict2= JsonHelper.FormatTranslationInDictionary(textJson.Item1, lang2);

                        AgendaItemTitleDialog ovd = new AgendaItemTitleDialog();
                        ovd.Owner = this;
                        
                        if (_files!=null) // Meeting agenda is opened right now, meaning that this is an update of translations
                        {
                            ovd.labelX.Content = "Update translations for: '" + _files.Item1 + "' in '" + lang + "'";
                            
                        }
                        else
                            ovd.labelX.Content = (lang=="en" ? "English" : "Swedish") + "/"+(lang2=="en" ? "English" : "Swedish");

                        // If we cannot find the secondary language we copy the primary to avoid an empty dialog with no text in it
                        if ((myDict2==null) && (myDict!=null))
                            myDict2 = new Dictionary<string, string>(myDict);
                        else if ((myDict == null) && (myDict2 != null))
                            myDict = new Dictionary<string, string>(myDict2);
                        else if ((myDict == null) && (myDict2 == null)) {
                            myDict = new Dictionary<string, string>();
                            myDict[lang] = textJson.Item1;
                            myDict2 = new Dictionary<string, string>(myDict);
                        }
                        // The dialog edits the dictionary for the secondary language.
                        ovd.ViewModel = new AgendaItemTitleViewModel(myDict2);

                        if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.Flags.Contains(MeetingFlag.ShowVotings))
                        {
                            // VoteLanguage is "swe" when the title's spoken language is "en" and
                            // "eng" for any other value; the OpenedMeeting check guards against a
                            // meeting that is no longer open.
                            ovd.VoteLanguage = JsonHelper.GetSpokenLanguageFromTitleJson(textJson.Item1) == "en" ? "swe" : "eng";
                        }
                        bool val = false;
                        // val records whether the lang2 entry holds a real translation, according
                        // to JsonHelper.StringJsonHasTranslation.
                        foreach ( var item in myDict )
                        {
                            if (item.Key.ToString().Equals(lang2))
                                val = JsonHelper.StringJsonHasTranslation(item.Value);
                                
                        }

                        // The secondary field is disabled when there is at most one language entry
                        // or no lang2 translation. Otherwise it depends on whether the meeting's
                        // round-robin flag matches RoundRobinFlowEnabled.
                        if ( myDict.Count <= 1 || val == false )
                        {
                            ovd.popOption.IsChecked=false;
                            ovd.EnableOrDisableSecondary(ovd,false);
                        } else
                        {
                            if ( ViewModel.MeetingData.RoundRobinFlowMeeting.Contains(MeetingFlag.RoundRobinFlow) &&
                                RoundRobinFlowEnabled == false )
                            {
                                ovd.popOption.IsChecked = false;
                                ovd.EnableOrDisableSecondary(ovd, false);
                            } else if (ViewModel.MeetingData.RoundRobinFlowMeeting.Contains(MeetingFlag.RoundRobinFlow) == false && RoundRobinFlowEnabled == true)
                            {
                                // When the meeting has no round-robin flag but the window has it
                                // enabled, the flag is turned off if the dialog's check reports
                                // round robin as active.
                                if(ovd.CheckBoxIfRoundRobinIsActive())
                                    RoundRobinFlowEnabled = false;

                                ovd.popOption.IsChecked = false;
                                ovd.EnableOrDisableSecondary(ovd, false);
                            }
                            else
                            {
                                ovd.popOption.IsChecked = true;
                                ovd.EnableOrDisableSecondary(ovd, true);
                            }
                        }
  
                        // The dialog is modal, so the code below runs only after the user closes
                        // it.
                        _showModalDialog(ovd);

                        if (ovd.Result)
                        {
                            // User clicked OK so update
                            if (ViewModel.MeetingData.RoundRobinFlowMeeting.Contains(MeetingFlag.RoundRobinFlow) == false)
                            {
                                // Exekveras om rullande-ordet-metoden inte ska användas.

                                if ( ovd.popOption.IsChecked == true )
                                {
                                    // With the option checked, only the primary-language text is
                                    // kept as Item1 and the lang2 entry is cleared.
                                    textJson.Item1 = ovd.ViewModel.AgendaTitles.Items.Where(kvp => kvp.Key.Equals(lang)).FirstOrDefault().Value;
                                    myDict[lang2] = null;
                                }
                                else
                                {
                                    foreach (KeyValuePair<string, string> keyValuePair in ovd.ViewModel.AgendaTitles.Items)
                                        myDict[keyValuePair.Key] = keyValuePair.Value;

                                    // The edited entries are merged into myDict and normalised,
                                    // then serialised as an object with a single "lang" property.
                                    // Null values are skipped, so for example
                                    // {"lang":{"en":"Budget","sv":"Budget"}}.
                                    JsonHelper.FixTranslationFormatOfTitle(lang, textJson.Item1, ref myDict, _files != null ? _files.Item1 : null);
                                    dynamic obj = new System.Dynamic.ExpandoObject();

                                    obj.lang = new Dictionary<string, string>();

                                    foreach (KeyValuePair<string, string> keyValue in myDict)
                                    {
                                        if (keyValue.Value != null)
                                            obj.lang.Add(keyValue.Key, keyValue.Value);
                                    }

                                    textJson.Item1 = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
                                }
                            }
                            else
                            {
                                /*
                                 * När rullande-ordet-metoden ska användas, så körs utan checkbox i detalj-dialogen av manöveranelem under ord.
                                 */

                                foreach (KeyValuePair<string, string> keyValuePair in ovd.ViewModel.AgendaTitles.Items)
                                    myDict[keyValuePair.Key] = keyValuePair.Value;

                                JsonHelper.FixTranslationFormatOfTitle(lang, textJson.Item1, ref myDict, _files != null ? _files.Item1 : null);
                                dynamic obj = new System.Dynamic.ExpandoObject();

                                obj.lang = new Dictionary<string, string>();

                                foreach (KeyValuePair<string, string> keyValue in myDict)
                                {
                                    if (keyValue.Value != null)
                                        obj.lang.Add(keyValue.Key, keyValue.Value);
                                }

                                textJson.Item1 = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
                            }

                            // The language for the next round comes from the dialog.
                            lang = ovd.changeToLanguageSecondary;

                            newTitle = JsonHelper.ShortTitleFromJson(textJson.Item1);

                            // Overwrites the short title from the line above; the stored title is
                            // the JSON with its language markup stripped.
                            newTitle = JsonHelper.StripLanguageString(textJson.Item1);
                            // If the user moved the selection while the dialog was open, the next
                            // round edits the newly selected item; otherwise ai becomes null and
                            // the loop ends after this round.
                            if (_orgRenameElement != ViewModel.AgendaItems.SelectedItem.RepresentingObject)
                            {
                                _orgRenameElement = (AgendaItem)ViewModel.AgendaItems.SelectedItem.RepresentingObject;
                                ai = ViewModel.AgendaItems.SelectedItem;
                            }
                            else
                                ai = null;
                            // The title goes to the same field it was read from, and
                            // FormattedTitle keeps the full JSON.
                            if (textJson.Item2 == "Title")
                            {
                                ViewModel.AgendaItems.SelectedItem.Title = newTitle;
                                ViewModel.AgendaItems.SelectedItem.FormattedTitle = textJson.Item1;
                            }
                            else if (textJson.Item2 == "Name")
                            {
                                ViewModel.AgendaItems.SelectedItem.Name = newTitle;
                                ViewModel.AgendaItems.SelectedItem.FormattedTitle = textJson.Item1;
                            }

                            AgendaItem myAgendaItem=(AgendaItem)(ViewModel.AgendaItems.SelectedItem.RepresentingObject);
                            // Re-sorts elements around the edited item so the renamed item is
                            // ordered correctly.
                            SortElements(myAgendaItem);

                            ViewModel.MeetingData.IsUnsaved = true;
                        }
                        else
                        {
                            ai = null;
                            // stop
                            break;
                        }
                    }
                }
                // The item whose rename started is marked not collapsed so it stays visible in the
                // tree.
                if (_orgRenameElement!=null)
                    _orgRenameElement.IsCollapsed = false; // force it to appear if not there
                
                _orgRenameElement = null;
            }
        }
        #endregion

        #region [  -- Meeting Agenda Items, delete (DeleteItemsDialog) -- ]


        /// <summary>
        /// Asks for confirmation and deletes the given agenda items. It returns immediately on null
        /// or empty input. The items are kept in itemsToDelete while the dialog is open, and that
        /// field is always reset to an empty list afterwards, whatever the user chooses.
        /// </summary>
        void DeleteAgendaItems(IEnumerable<AgendaItem> items, string name, bool checkVote = false)
        {
            if ((items == null) || (items.Count() == 0)) return;
            itemsToDelete = items;


            // One item shows the caller-supplied name. Several items append their titles,
            // separated by "; ", to deleteInfoText. Example: "A" and "B" starting from an empty
            // text give "A; B".
            if (itemsToDelete.Count() == 1)
            {
                deleteInfoText = name;
            }
            else
            {
                foreach (AgendaItem item in itemsToDelete)
                {
                    if (deleteInfoText.Count() == 0)
                    {
                        deleteInfoText += item.Title;
                    }
                    else
                    {
                        deleteInfoText += "; " + item.Title;
                    }
                }
            }
            // For voting-related deletes, a warning line is put in front of the item text.
            if (checkVote)
            {
                deleteInfoText = _messages.MeetingAgendaTab_Delete_DeleteWarning + Environment.NewLine + deleteInfoText;
            }

            var deleteWindow = new DeleteItemsDialog
            {
                Owner = this,
                WarningText = Properties.Resources.Meeting_Agenda_DeleteItemWarningText,
                ViewModel = this.ViewModel
            };

            _showModalDialog(deleteWindow);
            if (deleteWindow.Result)
            {
                // The deletion works on the items argument, and the list is rebuilt and the
                // meeting marked unsaved only after a confirmed dialog.
                MeetingManager.DoAgendaItemsDelete(items);
                ViewModel.Agenda.RecreateAgendaItemList();
                ViewModel.MeetingData.IsUnsaved = true;
            }
            itemsToDelete = new BindingList<AgendaItem>();
        }


        /// <summary>
        /// Result handler for a delete dialog: on Cancel it discards the pending items; otherwise
        /// it deletes each pending item by Id through the agenda view model.
        /// </summary>
        void DeleteAgendaItemConfirmed(CoconDialogResult result)
        {

            if (result == CoconDialogResult.Cancel)
            {
                itemsToDelete = new BindingList<AgendaItem>();
                return;
            }
            try
            {

                // The items are deleted one by one; if one throws, the remaining ones are not
                // deleted.
                foreach (var item in itemsToDelete)
                {
                    ViewModel.Agenda.DeleteAgendaItem(item.Id);
                }
                itemsToDelete = new BindingList<AgendaItem>();
            }
            catch (Exception recreateException)
            {
                // The message includes how many items were still pending. itemsToDelete is not
                // cleared on this path.
                System.Windows.MessageBox.Show(
                    _messages.MeetingAgendaTab_Delete_DeleteWarning + itemsToDelete.Count() +
                    Properties.Resources.MeetingAgendaTab_Delete_DeleteTasksNoReorderWarning + recreateException.Message);
                return;
            }
        }
        #endregion

        #region [  -- Meeting Agenda Items, click document to open (DocumentClicked) --  ]

        /// <summary>
        /// IsChecked is a nullable bool, so both the unchecked and the indeterminate state turn
        /// multi-language mode off.
        /// </summary>
        private void MultiLangElementClicked(object sender, RoutedEventArgs e)
        {
            ViewModel.MultiLanguageMode = ((ToggleButton)sender).IsChecked == true;
        }

        #endregion

        #region [  -- Meeting Agenda Items (Start) --  ]
        /// <summary>
        /// Makes the selected agenda item the active one. It needs an agenda root and an existing
        /// active item in the opened meeting. It marks the agenda as started if needed, stores the
        /// selected item's Id and a "Title" display setting in the meeting, scrolls to it and
        /// restarts a matching voting.
        /// </summary>
        private void StartAgendaItem(object sender, RoutedEventArgs e)
        {
            if (ViewModel.MeetingData.Agenda.RootNode == null ||
                ViewModel.MeetingData.OpenedMeeting.ActiveAgendaItem == null)
                return;

            // The started flag is set both on the meeting and in SeatStateSettings, so other parts
            // reading either one see the agenda as running.
            if (ViewModel.MeetingData.OpenedMeeting.MeetingAgendaStarted == false || Equals(ViewModel.MeetingData.Agenda.RootNode, ViewModel.MeetingData.OpenedMeeting.ActiveAgendaItem))
            {
                ViewModel.MeetingData.OpenedMeeting.MeetingAgendaStarted = true;
                SeatStateSettings.AgendaIsStarted = true;
            }

            // The view model's active item is set before Agenda.ActiveAgendaItem is enabled and
            // DisplayHasChanged is called on it.
            ViewModel.ActiveAgendaItem = ViewModel.AgendaItems.SelectedItem;
            ViewModel.Agenda.ActiveAgendaItem.IsEnabled = true;
            ViewModel.Agenda.DisplayHasChanged(ViewModel.Agenda.ActiveAgendaItem.RepresentingObject as AgendaItem);

            Debug.Assert(ViewModel.MeetingData.OpenedMeeting != null, "ViewModel.MeetingData.OpenedMeeting != null");
            // The meeting stores only the Id, taken from the selected item's model object;
            // ActiveAgendaItem4 names the field to display.
            ViewModel.MeetingData.OpenedMeeting.ActiveAgendaItem = ((AgendaItem)(ViewModel.AgendaItems.SelectedItem.RepresentingObject)).Id;
            ViewModel.MeetingData.OpenedMeeting.ActiveAgendaItem4 = "Title";

            ViewModel.AgendaItems.SelectedItem = ViewModel.ActiveAgendaItem;
            ViewModel.AgendaItems.SelectedItem.BringIntoView();

            // Voting restarts only after the active item has changed, because the check reads
            // ActiveOrRelatedAgendaItem.
            StartAgendaItemVoting();
        }

        
        /// <summary>
        /// Restarts the current voting when the active or related agenda item's first voting
        /// (lowest Sequence) has the same voting type and the current voting is not being edited.
        /// Otherwise it does nothing.
        /// </summary>
        void StartAgendaItemVoting()
        {
            if (ViewModel.Voting.CurrentVoting != null && ViewModel.MeetingData.ActiveOrRelatedAgendaItem != null) // <- Prevent listener to call for vote is related to MeetingData.
            {
                var relatedVoting =
                    ViewModel.MeetingData.ActiveOrRelatedAgendaItem.RelatedVotings.OrderBy(x => x.Sequence)
                        .FirstOrDefault();
                if (relatedVoting != null &&
                    ViewModel.Voting.CurrentVoting.VotingType == VotingViewModel.GetVotingTypeFor(relatedVoting) &&
                    false==ViewModel.Voting.CurrentVoting.IsEditMode
                    )
                {
                    ViewModel.Voting.RestartVoting();
                }
            }
        }

        /// <summary>
        /// Start Next or Continue the active agenda item
        /// </summary>
        /// <param name="obj"></param>
        void StartNextAgendaItem(object obj)
        {
            // A separator selection is ignored before any state changes.
            var Items = ViewModel.AgendaItems.SelectedItem.RepresentingObject;
            if (Items is Separator)
                return;

            // Reapplies the agenda item state before the selection is read again below.
            ChangeAgendaItemState();

            // If the selection is a separator at this point, it moves to the sibling after the
            // active item, provided one exists.
            if (ViewModel.AgendaItems.SelectedItem.RepresentingObject is Separator && ViewModel.ActiveAgendaItem != null)
            {
                var index = ViewModel.ActiveAgendaItem.ParentChildren.IndexOf(ViewModel.ActiveAgendaItem);
                if (index < ViewModel.ActiveAgendaItem.ParentChildren.Count - 1)
                {
                    ViewModel.AgendaItems.SelectedItem = ViewModel.ActiveAgendaItem.ParentChildren[index + 1];
                }
            }

            var currentAiVM = ViewModel.AgendaItems.SelectedItem;
            if (ViewModel.MeetingData.OpenedMeeting != null)
            {
                Debug.Assert(currentAiVM != null, "_ViewModel.AgendaItems.SelectedItem != null");
                // The meeting records the Id of the started item; the display field comes from the
                // active meeting flow mode's title setting, and "Title" is used when the mode is
                // not a BaseMeetingFlowInfo.
                ViewModel.MeetingData.OpenedMeeting.ActiveAgendaItem = ((AgendaItem)currentAiVM.RepresentingObject).Id;
                var mfi = SeatStateSettings.ActiveMode as BaseMeetingFlowInfo;
                ViewModel.MeetingData.OpenedMeeting.ActiveAgendaItem4 = mfi != null ? mfi.TitleSetting.Title : "Title";
                CoconLogger.InfoFormat("Starting {0} agenda item", currentAiVM.RepresentingObject.GetType());
            }

            // The active item in the agenda view model is enabled and its display is refreshed
            // last, after the meeting data is updated.
            ViewModel.Agenda.ActiveAgendaItem.IsEnabled = true;
            ViewModel.Agenda.DisplayHasChanged(ViewModel.Agenda.ActiveAgendaItem.RepresentingObject as AgendaItem);
        }

        /// <summary>
        /// Start next agenda item from the current point
        /// </summary>
        /// <param name="item"></param>
        void StartFromAgendaItem(object item)
        {
            // The parameter is optional; when it is a tree item it becomes the selection first.
            // Voting and election entries are never started from here.
            var temp = item as SelectedItemInTreeView;
            if (temp != null)
            {
                if (temp.RepresentingObject is Voting || temp.RepresentingObject is Election)
                    return;
                ViewModel.AgendaItems.SelectedItem = temp;
            }

            // Reapplies the agenda state before the separator handling below reads the selection.
            ChangeAgendaItemState();

            if (ViewModel.AgendaItems.SelectedItem != null && ViewModel.AgendaItems.SelectedItem.RepresentingObject is AgendaItem)
            {
                bool forcepoint = false;
                // Skips separators. The inner loop steps forward through the active item's
                // siblings while the selection is a separator and the following sibling is a
                // separator too. forcepoint records that the inner loop ran. Afterwards the
                // selection steps once more if it is still a separator and not at the end;
                // otherwise the sibling at index becomes active and the loop stops. When the inner
                // loop did not run, the selection becomes the active item.
                while (ViewModel.AgendaItems.SelectedItem.RepresentingObject is Separator && ViewModel.ActiveAgendaItem != null)
                {
                    var index = ViewModel.ActiveAgendaItem.ParentChildren.IndexOf(ViewModel.ActiveAgendaItem);
                    while ((index < ViewModel.ActiveAgendaItem.ParentChildren.Count - 1) &&
                       ((ViewModel.AgendaItems.SelectedItem.RepresentingObject is Separator)))
                    {
                        forcepoint = true;
                        if (!(ViewModel.ActiveAgendaItem?.ParentChildren[index + 1] is Separator))
                        {
                            break;
                        }
                        if (index < ViewModel.ActiveAgendaItem.ParentChildren.Count - 1)
                        {
                            ViewModel.AgendaItems.SelectedItem = ViewModel.ActiveAgendaItem.ParentChildren[index + 1];
                            index = ViewModel.ActiveAgendaItem.ParentChildren.IndexOf(ViewModel.AgendaItems.SelectedItem);
                        }
                    }
                    if (forcepoint)
                    {
                        if (((index < ViewModel.ActiveAgendaItem.ParentChildren.Count - 1) &&
                           ((ViewModel.AgendaItems.SelectedItem.RepresentingObject is Separator))))
                        {
                            ViewModel.AgendaItems.SelectedItem = ViewModel.ActiveAgendaItem.ParentChildren[index + 1];
                        }
                        else
                        {
                            ViewModel.ActiveAgendaItem = ViewModel.ActiveAgendaItem.ParentChildren[index];
                            break;
                        }
                    } else
                        ViewModel.ActiveAgendaItem = ViewModel.AgendaItems.SelectedItem;
                }

                // The started item is enabled before its Id is written into the meeting.
                var currentAiVM = ViewModel.AgendaItems.SelectedItem;
                currentAiVM.IsEnabled = true;

                if (ViewModel.MeetingData.OpenedMeeting != null)
                {
                    Debug.Assert(currentAiVM != null, "_ViewModel.AgendaItems.SelectedItem != null");
                    // As in StartNextAgendaItem, the Id and the display field from the active flow
                    // mode (or "Title") are stored, and the item type is logged.
                    ViewModel.MeetingData.OpenedMeeting.ActiveAgendaItem =
                        ((AgendaItem) currentAiVM.RepresentingObject).Id;
                    var mfi = SeatStateSettings.ActiveMode as BaseMeetingFlowInfo;
                    ViewModel.MeetingData.OpenedMeeting.ActiveAgendaItem4 = mfi != null ? mfi.TitleSetting.Title : "Title";
                    CoconLogger.InfoFormat("Starting {0} agenda item", currentAiVM.RepresentingObject.GetType());
                }

                ViewModel.Agenda.ActiveAgendaItem.IsEnabled = true;
                ViewModel.Agenda.DisplayHasChanged(ViewModel.Agenda.ActiveAgendaItem.RepresentingObject as AgendaItem);
            }
        }
        #endregion
    }
}
