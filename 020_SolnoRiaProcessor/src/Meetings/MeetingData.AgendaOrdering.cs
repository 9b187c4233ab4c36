/*
 * Reorders, re-levels and deletes the items of a meeting's agenda, and looks up items and their
 * vote details. Each operation opens its own CoCoSEntities context and loads the item with its
 * parent, children and agenda. It then takes the sibling set: the parent's children, or the
 * agenda's root items when there is no parent. Sequence is the 1-based position among siblings,
 * and SequenceString is the parent's SequenceString plus "." plus Sequence, or the bare number for
 * root items. After renumbering, ParentSequenceChanged gets each changed item with a change map,
 * the context is saved, and clients are notified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SolnoRia.DataAccess;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using CodeProject.Data.Entity;
using NLog;


namespace SolnoRia.Processor.Meetings
{
    public partial class MeetingData
    {
        /// <summary>
        /// Nests the item under its nearest preceding sibling as that sibling's last child, and
        /// appends the item's own children after it. Later siblings then shift down by one. Returns
        /// false after logging any exception, true otherwise. Example: root items 1, 2 and 3, where
        /// 1 has no children; leveling down 2 makes it "1.1" and turns 3 into 2.
        /// </summary>
        public bool LevelDownAgendaItem(int id)
        {
            try
            {
                using (CoCoSEntities ent = new CoCoSEntities())
                {
                    // With lazy loading off, navigation properties hold data only if they were
                    // eagerly included or explicitly loaded, which is why the Load calls below are
                    // needed.
                    ent.ContextOptions.LazyLoadingEnabled = false;
                    // SingleOrDefault gives null for an unknown id, so the next line throws and
                    // the catch returns false.
                    var itemInDatabase = ent.AgendaItemSet.Include("Parent").Include("Children").SingleOrDefault(y => y.Id == id);

                    itemInDatabase.AgendaReference.Load();
                    itemInDatabase.Agenda.MeetingReference.Load();

                    var m = itemInDatabase.Agenda.Meeting;

                    List<AgendaItem> collection;
                    // Root items are filtered on Parent == null in memory after ToList, which
                    // relies on Parent having been included by the query.
                    if (itemInDatabase.Parent != null)
                    {
                        itemInDatabase.Parent.Children.Load();
                        collection = itemInDatabase.Parent.Children.ToList();
                    }
                    else
                    {
                        itemInDatabase.AgendaReference.Load();
                        var AgendId = itemInDatabase.AgendaReference.Value.Id;

                        collection =
                            ent.AgendaItemSet.Include("Parent").Include("Children").Where(y => y.Agenda.Id == AgendId).ToList()
                            .Where(y => y.Parent == null)
                            .ToList();
                    }

                    // The preceding siblings are sorted ascending, so the last entry is the
                    // sibling directly before the item.
                    var precedingEntities = collection.Where(x => x.Sequence < itemInDatabase.Sequence).OrderBy(x => x.Sequence).ToList();

                    // If the item is first among its siblings, the list is empty, index -1 throws,
                    // and the method returns false through the catch.
                    var newParent = precedingEntities[precedingEntities.Count - 1];
                    newParent.Children.Load();
                    var followingEntities = collection.Where(x => x.Sequence > itemInDatabase.Sequence).OrderBy(x => x.Sequence).ToList();

                    if (itemInDatabase.Parent != null)
                    {
                        itemInDatabase.Parent.Children.Load();
                        // The item is detached from its old parent before it is added to the new
                        // one, so it is not listed under both.
                        itemInDatabase.Parent.Children.Remove(itemInDatabase);
                    }

                    newParent.Children.Add(itemInDatabase);
                    itemInDatabase.Parent = newParent;
                    itemInDatabase.ParentId = newParent.Id;
                    // The count after Add is the item's 1-based position as the new parent's last
                    // child. Example: a parent "1" with two children gives the item Sequence 3 and
                    // "1.3".
                    itemInDatabase.Sequence = newParent.Children.Count;
                    itemInDatabase.SequenceString = newParent.SequenceString + "." + itemInDatabase.Sequence;

                    // The map goes from item id to a pair of the new SequenceString and Sequence,
                    // and it collects the renumbered items.
                    Dictionary<int, KeyValuePair<string, decimal>> changes = new Dictionary<int, KeyValuePair<string, decimal>>();

                    //Load Child into newParent
                    var items = itemInDatabase.Children.OrderBy(x => x.Sequence).ToList();
                    // The former children are appended in their old order, each after the previous
                    // one. Example: if the item became "1.3", its children "2.1" and "2.2" become
                    // "1.4" and "1.5".
                    var count1 = items.Count;
                    for (int i = 0; i < count1; i++)
                    {
                        var item = items.ElementAt(i);
                        newParent.Children.Add(item);
                        item.Parent = newParent;
                        item.ParentId = newParent.Id;
                        item.Sequence = newParent.Children.Count;
                        item.SequenceString = newParent.SequenceString + "." + item.Sequence;
                        ParentSequenceChanged(item, changes);
                    }

                    // The item keeps no children, because all of them were moved to the new
                    // parent. The map is emptied so the sibling loop below starts from no entries.
                    itemInDatabase.Children.Clear();
                    changes.Clear();

                    //Fix seuence of the level items
                    if (followingEntities.Count > 0)
                    {
                        for (int index = 0; index < followingEntities.Count; index++)
                        {
                            var modifiedInstance = followingEntities[index];
                            // Each later sibling moves up one place to fill the gap the item left.
                            // Example: a sibling at 3 becomes 2.
                            modifiedInstance.Sequence -= 1;

                            if (modifiedInstance.Parent != null)
                            {
                                modifiedInstance.SequenceString = modifiedInstance.Parent.SequenceString + "." + modifiedInstance.Sequence;
                            }
                            else
                            {
                                modifiedInstance.SequenceString = modifiedInstance.Sequence + "";
                            }

                            // Dictionary.Add throws on a duplicate id. Sibling ids are distinct,
                            // and the map was just cleared.
                            changes.Add(modifiedInstance.Id, new KeyValuePair<string, decimal>(modifiedInstance.SequenceString, modifiedInstance.Sequence));

                            ParentSequenceChanged(modifiedInstance, changes);
                        }
                    }

                    // The save comes before any notification, so clients are told only about
                    // changes that were written.
                    ent.SaveChanges();
                    Data.Dealer.NotifyToClients.AgendaItemLevelDownReturn(id);
                    // NotifyAgendaToCdFromItemChanged runs on a background task that is not
                    // awaited, so its outcome is not seen here.
                    Task.Factory.StartNew(NotifyAgendaToCdFromItemChanged);
                    Data.Dealer.NotifyToClients.MeetingAgendaChanged(m.Id);
                }
            }
            catch (Exception ex)
            {

                logger.Error(ex, nameof(LevelDownAgendaItem));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Swaps the item with the sibling whose Sequence is exactly one less. If the item already
        /// has the smallest Sequence, or no sibling sits at Sequence - 1, nothing is saved or sent,
        /// but the method still returns true. Example: under parent "4", moving item 3 up makes it
        /// "4.2" and the former 2 becomes "4.3".
        /// </summary>
        public bool MoveAgendaItemUp(int id)
        {
            try
            {
                using (CoCoSEntities ent = new CoCoSEntities())
                {

                    var itemInDatabase = ent.AgendaItemSet.Include("Parent").Include("Children").Where(y => y.Id == id).SingleOrDefault();

                    itemInDatabase.AgendaReference.Load();
                    itemInDatabase.Agenda.MeetingReference.Load();

                    var m = itemInDatabase.Agenda.Meeting;

                    List<AgendaItem> collection;
                    if (itemInDatabase.Parent != null)
                    {
                        itemInDatabase.Parent.Children.LoadWithRetry(3);
                        collection = itemInDatabase.Parent.Children.ToList();
                    }
                    else
                    {
                        itemInDatabase.AgendaReference.LoadWithRetry(3);
                        var AgendId = itemInDatabase.AgendaReference.Value.Id;

                        collection =
                            ent.AgendaItemSet.Include("Parent").Include("Children").Where(y => y.Agenda.Id == AgendId).ToList()
                            .Where(y => y.Parent == null)
                            .ToList();
                    }

                    if (collection != null)
                    {
                        // The sibling set always holds the item itself, so Min has at least one
                        // value to work on.
                        var min = collection.Min(x => x.Sequence);
                        if (itemInDatabase.Sequence > min)
                        {

                            var replacedEntity = collection.Where(x => x.Sequence == itemInDatabase.Sequence - 1).FirstOrDefault();

                            if (replacedEntity != null)
                            {
                                // Both SequenceStrings are first set to the bare number. Because
                                // the two items are siblings, each is rewritten with the shared
                                // parent's prefix below when a parent exists.
                                replacedEntity.Sequence += 1;
                                replacedEntity.SequenceString = replacedEntity.Sequence + "";

                                itemInDatabase.Sequence -= 1;
                                itemInDatabase.SequenceString = itemInDatabase.Sequence + "";

                                if (replacedEntity.Parent != null)
                                {
                                    replacedEntity.SequenceString = replacedEntity.Parent.SequenceString + "." +
                                                                    replacedEntity.Sequence;
                                }

                                if (itemInDatabase.Parent != null)
                                {
                                    itemInDatabase.SequenceString = itemInDatabase.Parent.SequenceString + "." +
                                                                    itemInDatabase.Sequence;
                                }

                                // Both swapped items are recorded. The same map goes to
                                // ParentSequenceChanged for each of them.
                                var changes = new Dictionary<int, KeyValuePair<string, decimal>>()
                                    {
                                        { itemInDatabase.Id, new KeyValuePair<string, decimal>(itemInDatabase.SequenceString, itemInDatabase.Sequence) },
                                        { replacedEntity.Id, new KeyValuePair<string, decimal>(replacedEntity.SequenceString, replacedEntity.Sequence) }
                                    };
                                ParentSequenceChanged(replacedEntity, changes);
                                ParentSequenceChanged(itemInDatabase, changes);

                                // The save and the three notifications happen only inside the swap
                                // branch, so a no-op move informs no one.
                                ent.SaveChangesWithRetry(3);
                                Data.Dealer.NotifyToClients.AgendaItemMoveUpReturn(id);
                                Task.Factory.StartNew(NotifyAgendaToCdFromItemChanged);
                                Data.Dealer.NotifyToClients.MeetingAgendaChanged(m.Id);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                logger.Error(ex, nameof(MoveAgendaItemUp));
                return false;
            }


            return true;
        }

        /// <summary>
        /// Mirrors MoveAgendaItemUp: swaps the item with the sibling at Sequence + 1. When the item
        /// already has the largest Sequence, or no sibling sits at Sequence + 1, it does nothing
        /// and returns true.
        /// </summary>
        public bool MoveAgendaItemDown(int id)
        {
            try
            {
                using (CoCoSEntities ent = new CoCoSEntities())
                {
                    var itemInDatabase = ent.AgendaItemSet.Include("Parent").Include("Children").Where(y => y.Id == id).SingleOrDefault();

                    itemInDatabase.AgendaReference.Load();
                    itemInDatabase.Agenda.MeetingReference.Load();

                    var m = itemInDatabase.Agenda.Meeting;

                    List<AgendaItem> collection;
                    if (itemInDatabase.Parent != null)
                    {
                        itemInDatabase.Parent.Children.LoadWithRetry(3);
                        collection = itemInDatabase.Parent.Children.ToList();
                    }
                    else
                    {
                        itemInDatabase.AgendaReference.LoadWithRetry(3);
                        var AgendId = itemInDatabase.AgendaReference.Value.Id;

                        collection =
                            ent.AgendaItemSet.Include("Parent").Include("Children").Where(y => y.Agenda.Id == AgendId).ToList()
                            .Where(y => y.Parent == null)
                            .ToList();
                    }

                    if (collection != null)
                    {
                        // The sibling set contains the item, so Max is defined. An item at the
                        // maximum stays where it is.
                        var max = collection.Max(x => x.Sequence);
                        if (itemInDatabase.Sequence < max)
                        {

                            var replacedEntity = collection.Where(x => x.Sequence == itemInDatabase.Sequence + 1).FirstOrDefault();

                            if (replacedEntity != null)
                            {
                                // Decrementing the neighbor and incrementing the item exchanges
                                // their positions. Example: items 2 and 3 become 3 and 2.
                                replacedEntity.Sequence -= 1;
                                replacedEntity.SequenceString = replacedEntity.Sequence + "";

                                itemInDatabase.Sequence += 1;
                                itemInDatabase.SequenceString = itemInDatabase.Sequence + "";

                                if (replacedEntity.Parent != null)
                                {
                                    replacedEntity.SequenceString = replacedEntity.Parent.SequenceString + "." +
                                                                    replacedEntity.Sequence;
                                }
                                if (itemInDatabase.Parent != null)
                                {
                                    itemInDatabase.SequenceString = itemInDatabase.Parent.SequenceString + "." +
                                                                    itemInDatabase.Sequence;
                                }

                                var changes = new Dictionary<int, KeyValuePair<string, decimal>>()
                                    {
                                        { itemInDatabase.Id, new KeyValuePair<string, decimal>(itemInDatabase.SequenceString, itemInDatabase.Sequence) },
                                        { replacedEntity.Id, new KeyValuePair<string, decimal>(replacedEntity.SequenceString, replacedEntity.Sequence) }
                                    };
                                ParentSequenceChanged(replacedEntity, changes);
                                ParentSequenceChanged(itemInDatabase, changes);

                                ent.SaveChangesWithRetry(3);
                                Data.Dealer.NotifyToClients.AgendaItemMoveDownReturn(id);
                                Task.Factory.StartNew(NotifyAgendaToCdFromItemChanged);
                                Data.Dealer.NotifyToClients.MeetingAgendaChanged(m.Id);
                            }

                        }
                    }


                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, nameof(MoveAgendaItemDown));
                return false;
            }


            return true;
        }


        /// <summary>
        /// Searches all items of the meeting's agenda, at any nesting level, for the dotted
        /// SequenceString, for example "2.1". Returns -1 when either the meeting or the item is not
        /// found. There is no catch, so exceptions reach the caller, including SingleOrDefault
        /// throwing when two items share the same SequenceString.
        /// </summary>
        public int GetAgendaItemIdBySequence(string seq, int meetingId)
        {
            using (var ent = new CoCoSEntities())
            {
                var meetingdb = ent.MeetingSet.FirstOrDefault(m => m.Id == meetingId);
                if (meetingdb != null)
                {
                    meetingdb.AgendaReference.Load();
                    meetingdb.Agenda.AgendaItems.Load();
                    // The match is an exact string comparison, so "2.1" does not find "2.01".
                    var itemdb = meetingdb.Agenda.AgendaItems.SingleOrDefault(o => o.SequenceString == seq);

                    if (itemdb != null)
                    {
                        return itemdb.Id;
                    }
                }
            }
            return -1;
        }


        /// <summary>
        /// Deletes every item of the meeting's agenda one at a time, then clears the speech-timer
        /// settings, pauses the agenda timer and broadcasts that no item is active. Errors are
        /// logged only, so the caller cannot tell whether the deletion succeeded.
        /// </summary>
        public void RemoveAllAgendaItems(int Id)
        {
            try
            {
                using (CoCoSEntities ent = new CoCoSEntities())
                {
                    ent.ContextOptions.LazyLoadingEnabled = false;
                    // Children and Documents are included because lazy loading is off, and
                    // TryDeleteAgendaItem receives these loaded graphs.
                    Meeting m = ent.MeetingSet.Include("Agenda.AgendaItems.Children").Include("Agenda.AgendaItems.Documents")
                        .FirstOrDefault(y => y.Id == Id);



                    if (m == null)
                    {
                        logger.Warn("Meeting width id " + Id + " does not exist!");
                    }
                    else if (m.Agenda != null && m.Agenda.AgendaItems != null)
                    {
                        // The loop ends only once each TryDeleteAgendaItem call leaves the
                        // collection smaller. Otherwise it keeps passing the same first item.
                        while (m.Agenda.AgendaItems.Count > 0)
                        {
                            TryDeleteAgendaItem(m.Agenda.AgendaItems.FirstOrDefault(), ent);
                        }
                    }
                    // The save, the timer reset and the active-item broadcasts run even when the
                    // meeting does not exist.
                    ent.SaveChanges();
                    Data.Dealer.NotifyToClients.AllAgendaItemDeleted(Id);
                    Data.Dealer.TimerManager.CurrentAgendaItemSpeechTimeSettings = null;
                    Data.Dealer.TimerManager.AgendaTimer.Pause();
                    Processor.Caliburn.Micro.EventAggregatorUtility.GetInstance()
                        .Publish(new AgendaItemChanged() { ActiveItem = null });
                    // An id of 0 with the string "0" is what is sent to clients to mean there is
                    // no active agenda item.
                    Data.Dealer.NotifyToClients.ActiveAgendaItemChanged(0, "0");
                    Data.Dealer.NotifyToClients.ActiveAdvancedSpeechTimerChanged(Data.Dealer.TimerManager.CacheFactory.GetAgendaItemId());

                    // Agenda-change notifications are sent only when a meeting with an agenda was
                    // found.
                    if (m != null && m.Agenda != null)
                    {
                        NotifyAgendaToCdFromItemChanged();
                        Data.Dealer.NotifyToClients.MeetingAgendaChanged(m.Id);
                    }
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex, "Remove All delegate fail");

            }
        }

        /// <summary>
        /// Deletes one item through TryDeleteAgendaItem and moves each later sibling up by one. The
        /// renumbering map is sent to clients before the deletion notice. Exceptions, including one
        /// for an unknown id, are logged and swallowed.
        /// </summary>
        public void RemoveAgendaItem(int Id)
        {
            try
            {
                using (CoCoSEntities ent = new CoCoSEntities())
                {
                    ent.ContextOptions.LazyLoadingEnabled = false;
                    // Documents are included along with the parent and children, because lazy
                    // loading is off and the delete step receives this loaded entity.
                    var itemInDatabase =
                        ent.AgendaItemSet.Include("Parent").Include("Children").Include(s => s.Documents)
                            .SingleOrDefault(y => y.Id == Id);

                    
                    itemInDatabase.AgendaReference.Load();
                    itemInDatabase.Agenda.MeetingReference.Load();

                    var m = itemInDatabase.Agenda.Meeting;

                    List<AgendaItem> collection;
                    if (itemInDatabase.Parent != null)
                    {
                        itemInDatabase.Parent.Children.LoadWithRetry(3);
                        collection = itemInDatabase.Parent.Children.ToList();
                    }
                    else
                    {
                        itemInDatabase.AgendaReference.LoadWithRetry(3);
                        var AgendId = itemInDatabase.AgendaReference.Value.Id;

                        collection =
                            ent.AgendaItemSet.Include("Parent").Include("Children").Where(y => y.Agenda.Id == AgendId).ToList()
                            .Where(y => y.Parent == null)
                            .ToList();
                    }

                    // The following siblings are computed from the item's position before
                    // deletion. The list is not sorted, but each entry only shifts by one, so
                    // order does not matter.
                    var followingEntities = collection.Where(y => y.Sequence > itemInDatabase.Sequence).ToList();
                    Dictionary<int, KeyValuePair<string, decimal>> changes = new Dictionary<int, KeyValuePair<string, decimal>>();

                    if (itemInDatabase != null)
                    {
                        TryDeleteAgendaItem(itemInDatabase, ent);
                    }

                    for (int index = 0; index < followingEntities.Count; index++)
                    {
                        var modifiedAgendaItem = followingEntities[index];
                        // Example: siblings 1 to 4 under "2", with 2 deleted, become 3 -> "2.2"
                        // and 4 -> "2.3".
                        modifiedAgendaItem.Sequence -= 1;
                        if (modifiedAgendaItem.Parent != null)
                        {
                            modifiedAgendaItem.SequenceString = modifiedAgendaItem.Parent.SequenceString + "." +
                                                                modifiedAgendaItem.Sequence;
                        }
                        else
                        {
                            modifiedAgendaItem.SequenceString = modifiedAgendaItem.Sequence + "";
                        }

                        changes.Add(modifiedAgendaItem.Id, new KeyValuePair<string, decimal>(modifiedAgendaItem.SequenceString, modifiedAgendaItem.Sequence));
                        ParentSequenceChanged(modifiedAgendaItem, changes);
                    }

                    ent.SaveChangesWithRetry(3);

                    // Clients get the renumbering map first. The thread then blocks for 100 ms
                    // before the deletion notice and the agenda-change broadcasts, which here run
                    // synchronously.
                    Data.Dealer.NotifyToClients.RelatedChangesByAgendaItemAction(changes);
                    System.Threading.Thread.Sleep(100);
                    Data.Dealer.NotifyToClients.AgendaItemDeleted(Id);
                    NotifyAgendaToCdFromItemChanged();
                    Data.Dealer.NotifyToClients.MeetingAgendaChanged(m.Id);
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex, "Remove AgendaItem error:");
            }
        }

        /// <summary>
        /// Returns every vote detail recorded for the given voting agenda item, or an empty list if
        /// there are none. The item, the voting user and the chosen option are eagerly included,
        /// and ToList materializes the results before the context is disposed, so those properties
        /// can still be read afterward.
        /// </summary>
        public ICollection<VotingDetail> GetIndividualVotes(int votingAgendaItemId)
        {
            using (var ent = new CoCoSEntities())
            
                return ent.VotingDetailSet
                    .Include(v => v.VotingAgendaItem)
                    .Include(v => v.VoteUser)
                    .Include(v => v.VotedOption)
                    .Where(v => v.VotingAgendaItem.Id == votingAgendaItemId)
                    .ToList();
         }

    }
}
