/*
 * Handles moving the active agenda item backwards or to a chosen item, inserting new agenda items,
 * and promoting an item one level up in the agenda tree. The navigation methods flip item State
 * between "active" and "ended" and call DeactivateAgendaItem or ActivateAgendaItem. They then
 * report each change to clients through Data.Dealer.NotifyToClients, to the event aggregator, and
 * to the Cd side through NotifyToSystem. The two editing methods each open their own CoCoSEntities
 * context, renumber Sequence and SequenceString, save, and only then notify clients. Exceptions
 * are logged and swallowed; callers see failure only as a 0 id or a false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings;
using CodeProject.Data.Entity;
using NLog;


namespace SolnoRia.Processor.Meetings
{
    public partial class MeetingData
    {
        /// <summary>
        /// Logic of INT,
        /// Select the current active agenda item state as "ended"
        /// If  there is an previous item, Activate it.
        /// If there are no previous item, switch to "pause" mode.
        /// </summary>
        public void GoToPreviousAgendaItem(int agendaId)
        {
            try
            {
                var agenda = GetAgenda(agendaId);
                // When the agenda or its item collection is missing, nothing is changed, but
                // control still falls through to UpdateAgendaItemTimers after the try block.
                if (agenda != null)
                {
                    if (agenda.AgendaItems != null)
                    {
                        // The order of this flattened list, built from the root items with an
                        // empty list to collect into, is what "previous" means below.
                        var list = GetSortedItems(agenda.AgendaItems.Where(x => x.Parent == null).ToList(), new List<AgendaItem>());
                        // Only the first item whose State is exactly "active" is treated as
                        // current; the case-insensitive lookup further down is separate.
                        var target = agenda.AgendaItems.FirstOrDefault(x => x.State == "active");
                        AgendaItem nextItem;
                        if (target != null)
                        {
                            AgendaItem previousItem = null;
                            // IndexOf returns -1 when the active item is not in the sorted list,
                            // so it is handled like the first item. For example, with sorted items
                            // [1, 1.1, 2] and 2 active, index 2 gives 1.1 as previous; with 1
                            // active, index 0 gives none.
                            var index = list.IndexOf(target);
                            if (index > 0)
                            {
                                previousItem = list.ElementAt(index - 1);
                            }

                            // The state is set on the entity before DeactivateAgendaItem and the
                            // client notification run.
                            target.State = "ended";

                            // Collects the ended item and, if there is one, the newly activated
                            // item, so the Cd side gets both in one call.
                            List<AgendaItem> targetList =
                                new List<AgendaItem>() { target };
                            DeactivateAgendaItem(target.Id);
                            Data.Dealer.NotifyToClients.AgendaItemsStateChanged(target.Agenda.Meeting.Id, new List<AgendaItem>() { target });
                            EventAggregatorUtility.GetInstance().Publish(new AgendaItemDeactivated());

                            if (previousItem != null)
                            {
                                previousItem.State = "active";
                                targetList.Add(previousItem);
                                ActivateAgendaItem(previousItem.Id);
                                Data.Dealer.NotifyToClients.AgendaItemsStateChanged(previousItem.Agenda.Meeting.Id, new List<AgendaItem>() { previousItem });
                                EventAggregatorUtility.GetInstance().Publish(new AgendaItemActivated { Data = previousItem });
                            }
                            else
                            {
                                // Stepping back from the first item leaves no active item. The
                                // instant speech timer is switched off for meetings that use it,
                                // and the agenda timer is paused and disabled.
                                if (target?.Agenda?.Meeting != null)
                                {
                                    if (target.Agenda.Meeting.UseInstantAdvancedSpeechTimer.GetValueOrDefault())
                                    {
                                        Data.Dealer.MeetingManager.ChangeMeetingInstantSpeechTimer(Data.ActiveRoom,
                                            target.Agenda.Meeting.Id, false);
                                    }
                                }

                                Data.Dealer.TimerManager.AgendaTimer.Pause();
                                Data.Dealer.TimerManager.AgendaTimer.IsEnable = false;
                            }

                            // Sends one item when the first item was left, or two when a previous
                            // item was activated.
                            Data.Dealer.NotifyToSystem.NotifyAgendaItemStateToCd(targetList);
                        }
                        else if (agenda.AgendaItems.Count > 0)
                        {
                            // With no active item, navigation starts from the end: position Count
                            // - 1 of the sorted list, using the count of all agenda items. For
                            // example, with sorted items [1, 1.1, 2] and three items in total,
                            // item 2 becomes active.
                            nextItem = list.ElementAt(agenda.AgendaItems.Count - 1);

                            if (nextItem.State != "active")
                            {
                                nextItem.State = "active";
                                ActivateAgendaItem(nextItem.Id);
                                Data.Dealer.NotifyToClients.AgendaItemsStateChanged(nextItem.Agenda.Meeting.Id, new List<AgendaItem>() { nextItem });
                                EventAggregatorUtility.GetInstance().Publish(new AgendaItemActivated() { Data = nextItem });
                                Data.Dealer.NotifyToSystem.NotifyAgendaItemStateToCd(new List<AgendaItem>() { nextItem });
                            }
                        }


                        // SingleOrDefault matches "active" ignoring case and throws if more than
                        // one item matches. That exception ends in the catch below, which skips
                        // the timer update.
                        var activeItem = agenda.AgendaItems.SingleOrDefault(o => o.State.Equals("active", StringComparison.CurrentCultureIgnoreCase));
                        EventAggregatorUtility.GetInstance().Publish(new AgendaItemChanged() { ActiveItem = activeItem });

                        // When no item is active, clients receive id 0 and sequence "0".
                        Data.Dealer.NotifyToClients.ActiveAgendaItemChanged(activeItem?.Id ?? 0,
                            activeItem?.SequenceString ?? "0");

                        // The agenda item id for the speech timer comes from the timer cache, not
                        // from activeItem.
                        Data.Dealer.NotifyToClients.ActiveAdvancedSpeechTimerChanged(
                            Data.Dealer.TimerManager.CacheFactory.GetAgendaItemId());

                        Data.Dealer.CameraManager.Send2CameraSystem(agenda);
                        SelectAgendaItem();
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while going to previous agenda item");
                // Returning here skips UpdateAgendaItemTimers, so the timers are refreshed only
                // when the navigation finished without an exception.
                return;
            }

            Data.Dealer.TimerToCdMgt.UpdateAgendaItemTimers();
        }

        /// <summary>
        /// Makes the item with the given id the only active item of the active meeting's agenda.
        /// Every currently active item is ended first, then the chosen item is activated and
        /// announced. Unlike GoToPreviousAgendaItem, it does not touch the camera system or the
        /// agenda timer.
        /// </summary>
        public void ActivateSelectedItem(int agendaItemId)
        {
            try
            {
                using var context = new CoCoSEntities();
                // SingleOrDefault throws if the active meeting has more than one agenda; the catch
                // then logs it and nothing changes.
                Agenda agenda = context.AgendaSet.Include(nameof(Agenda.Meeting))
                 .SingleOrDefault(x => x.Meeting.Id == Data.ActiveMeetingId);

                if (agenda is null)
                {
                    return;
                }

                var list = context.AgendaItemSet.Where(x => x.AgendaId == agenda.Id).ToList();


                // The id must belong to this agenda's items; an id from another agenda returns
                // without any change.
                AgendaItem currentItem = list.SingleOrDefault(x => x.Id == agendaItemId);

                if (currentItem is null)
                {
                    return;
                }

                // Voting options are loaded before the item is passed on in the activation events.
                if (currentItem is VotingAgendaItem parts)
                {
                    parts.VotingOptions.LoadWithRetry();
                }

                // If the chosen item is already active, it is included here too, so it is ended
                // and then reactivated below.
                var sortedItemsToDeactivate = list.Where(x => x.State == "active");

                List<AgendaItem> targetList = new List<AgendaItem>();


                foreach (var itemToDeactivate in sortedItemsToDeactivate)
                {
                    itemToDeactivate.State = "ended";
                    targetList.Add(itemToDeactivate);
                    DeactivateAgendaItem(itemToDeactivate.Id);
                    Data.Dealer.NotifyToClients.AgendaItemsStateChanged(itemToDeactivate.Agenda.Meeting.Id, new List<AgendaItem>() { itemToDeactivate });
                    EventAggregatorUtility.GetInstance().Publish(new AgendaItemDeactivated());
                }

                currentItem.State = "active";
                targetList.Add(currentItem);
                ActivateAgendaItem(currentItem.Id);

                Data.Dealer.NotifyToClients.AgendaItemsStateChanged(currentItem.Agenda.Meeting.Id, new List<AgendaItem>() { currentItem });
                EventAggregatorUtility.GetInstance().Publish(new AgendaItemActivated { Data = currentItem });

                if (targetList.Count > 0)
                {
                    Data.Dealer.NotifyToSystem.NotifyAgendaItemStateToCd(targetList);
                }

                // Unlike the previous-item path, the active item is known here and is not looked
                // up again by state.
                EventAggregatorUtility.GetInstance().Publish(new AgendaItemChanged() { ActiveItem = currentItem });

                Data.Dealer.NotifyToClients.ActiveAgendaItemChanged(currentItem.Id,
                    currentItem.SequenceString);

                Data.Dealer.NotifyToClients.ActiveAdvancedSpeechTimerChanged(
                    Data.Dealer.TimerManager.CacheFactory.GetAgendaItemId());

                SelectAgendaItem();
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while going to next agenda item");
            }
        }

        /// <summary>
        /// Save the added item to the database and notify interaction to refresh the data.
        /// </summary>
        /// <param name="item">new agenda item</param>
        /// <param name="relatedItemId">ralated item id</param>
        /// <param name="isChild">ture: the new item is child of the related item</param>
        /// <returns>saved item id</returns>
        public int SaveAddedAgendaItem(AgendaItem item, int relatedItemId, bool isChild, int OpenedMeetingId)
        {
            try
            {
                // Runs before any database work, so it applies even when the meeting lookup fails.
                item.VerifyAdvancedSpeechTimerTemplate();
                using var context = new CoCoSEntities();

                
                var selecteMeeting =
                    context.MeetingSet.Include(nameof(Meeting.Agenda)).SingleOrDefault(y => y.Id == OpenedMeetingId);

                // When the meeting id is not found, the item gets no agenda but is still added and
                // saved below.
                if (selecteMeeting != null)
                {
                    item.Agenda = selecteMeeting.Agenda;
                    item.AgendaId = selecteMeeting.Agenda.Id;
     
                    selecteMeeting.Agenda.AgendaItems.Add(item);
                    // Null titles, descriptions and voting option texts are replaced by empty
                    // strings before saving.
                    item.Title = item.Title ?? string.Empty;
                    item.Description = item.Description ?? string.Empty;

                    if (item is VotingAgendaItem votingAgendaItem)
                        foreach (VotingOption option in (item as VotingAgendaItem).VotingOptions)
                        {
                            option.Name = option.Name ?? string.Empty;
                            option.Description = option.Description ?? string.Empty;
                        }
                }

              

                
                context.AgendaItemSet.AddObject(item);
                
                // A child item is attached under relatedItemId when that item exists. Its Sequence
                // and SequenceString are left as passed in, and no siblings are renumbered.
                if (isChild)
                {
                    if (relatedItemId > 0)
                    {
                        AgendaItem relatedItem =
                            context.AgendaItemSet.FirstOrDefault(y => y.Id == relatedItemId);

                        if (relatedItem != null)
                        {
                            item.Parent = relatedItem;
                            item.ParentId = relatedItem.Id;
                            relatedItem.Children.Add(item);
                        }
                    }
                    else
                    {
                        // A relatedItemId of 0 or less in the child case leaves the new item at
                        // root level.
                        item.Parent = null;
                    }

                    context.SaveChangesWithRetry(3);
                }
                else if (relatedItemId >= 0)
                {
                    // A sibling insert: the new item goes directly after relatedItem under the
                    // same parent. If relatedItem is not found, the item is saved without
                    // renumbering.
                    AgendaItem relatedItem =
                        context.AgendaItemSet.FirstOrDefault(y => y.Id == relatedItemId);

                    if (relatedItem != null)
                    {
                        relatedItem.ParentReference.LoadWithRetry();
                        var parent = relatedItem.Parent;
                        item.Parent = parent;
                        // Example: relatedItem has Sequence 2 under a parent with SequenceString
                        // "3". The new item gets Sequence 3 and "3.3", and the old siblings 3 and
                        // 4 become 4 ("3.4") and 5 ("3.5") in the loop below.
                        item.Sequence = relatedItem.Sequence + 1;
                        item.SequenceString = item.Sequence.ToString() ?? "";
                        if (item.Parent != null)
                            item.SequenceString = item.Parent.SequenceString + "." + item.Sequence;

                        List<AgendaItem> parentItems;
                        if (parent != null)
                        {
                            parent.Children.LoadWithRetry();
                            parentItems = parent.Children.ToList();
                        }
                        else
                        {
                            // At root level, siblings are the parentless items of the same agenda.
                            parentItems = context.AgendaItemSet.Where(y => y.Parent == null && y.AgendaId == item.AgendaId).ToList();
                        }

                        // Maps item id to its new SequenceString and Sequence. It is filled here
                        // and by ParentSequenceChanged, then sent to clients after the save.
                        Dictionary<int, KeyValuePair<string, decimal>> dict = new Dictionary<int, KeyValuePair<string, decimal>>();
                        // sequence increment
                        foreach (AgendaItem sibling in parentItems.Where(y => y.Sequence > relatedItem.Sequence && y != item).ToList())
                        {
                            // Only siblings after relatedItem are shifted. The new item is
                            // excluded because its own Sequence is also above relatedItem's and it
                            // can appear among the loaded siblings.
                            sibling.Sequence += 1;
                            sibling.SequenceString = sibling.Sequence.ToString() ?? "";
                            if (sibling.Parent != null)
                                sibling.SequenceString = sibling.Parent.SequenceString + "." + sibling.Sequence;


                            dict.Add(sibling.Id, new KeyValuePair<string, decimal>(sibling.SequenceString, sibling.Sequence));
                            ParentSequenceChanged(sibling, dict);
                        }

                        context.SaveChangesWithRetry(3);

                        // Clients get the renumbering only after the save succeeded.
                        Data.Dealer.NotifyToClients.RelatedChangesByAgendaItemAction(dict);
                    }
                    else
                    {
                        context.SaveChangesWithRetry(3);
                    }
                }
                else
                {
                    // A negative relatedItemId outside the child case saves the item with the
                    // sequence values it came with.
                    context.SaveChangesWithRetry(3);
                }


                // These references are loaded after the save so that the added item carries its
                // parent, speech settings and voting data when it is published below.
                item.ParentReference.LoadWithRetry();
                item.AgendaItemSpeechTimeSettingsReference.LoadWithRetry();

                if (item is VotingAgendaItem item1)
                {
                    var votingAgendaItem = item1;
                    votingAgendaItem.VotingOptions.LoadWithRetry();
                    votingAgendaItem.VotingAgendaTimeSettingReference.LoadWithRetry();
                }

                Data.Dealer.NotifyToClients.AgendaItemAdded(item.Id);
                NotifyAgendaToCdFromItemChanged();
                

                Data.Dealer.NotifyToClients.MeetingAgendaChanged(OpenedMeetingId);

                EventAggregatorUtility.GetInstance().Publish(new AgendaItemAdded() { Data = item });


                // The database-assigned id is returned on success; the catch path returns 0, so 0
                // signals failure to the caller.
                return item.Id;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return 0;
        }


        public bool LevelUpAgendaItem(int id)
        {
            try
            {
                using var context = new CoCoSEntities();
 
                // With lazy loading off, every navigation property used below must be included or
                // loaded explicitly.
                context.ContextOptions.LazyLoadingEnabled = false;
                AgendaItem itemInDatabase = context.AgendaItemSet.Include(nameof(AgendaItem.Parent)).Include(nameof(AgendaItem.Children)).SingleOrDefault(y => y.Id == id);
                
                // This runs before the null check, so an unknown id throws here and the method
                // returns false through the catch.
                itemInDatabase.AgendaReference.Load();
                itemInDatabase.Agenda.MeetingReference.Load();
                Meeting meeting = itemInDatabase.Agenda.Meeting;

                // An item that is already at root level is left unchanged, and the method still
                // returns true.
                if (itemInDatabase != null && itemInDatabase.Parent != null)
                {
                    itemInDatabase.Parent.Children.Load();
                    List<AgendaItem> brotherItems = itemInDatabase.Parent.Children.ToList();
                    // The siblings that followed the item become its children, so the item keeps
                    // heading the block it headed before.
                    List<AgendaItem> childItems = brotherItems
                        .Where(x => x.Sequence > itemInDatabase.Sequence)
                        .OrderBy(x => x.Sequence).ToList();

                    foreach (AgendaItem childItem in childItems)
                        itemInDatabase.Parent.Children.Remove(childItem);

                    // Taken before the parent link changes; the item is placed directly after its
                    // old parent.
                    decimal parentSequence = itemInDatabase.Parent.Sequence;

                    itemInDatabase.Parent.ParentReference.Load();
                    // With a grandparent, the item moves under it; otherwise it becomes a root
                    // item.
                    if (itemInDatabase.Parent.Parent != null)
                    {
                        var grandParentItem = itemInDatabase.Parent;
                        AgendaItem siblingItems = itemInDatabase.Parent.Parent;
                        siblingItems.Children.Load();
                        siblingItems.Children.Add(itemInDatabase);
                        grandParentItem.Children.Remove(itemInDatabase);
                        itemInDatabase.Parent = siblingItems;
                        itemInDatabase.ParentId = siblingItems.Id;
                    }
                    else
                    {
                        itemInDatabase.Parent.Children.Remove(itemInDatabase);
                        itemInDatabase.Parent = null;
                    }
                    Dictionary<int, KeyValuePair<string, decimal>> dict = new Dictionary<int, KeyValuePair<string, decimal>>();
                    // Example: items 1, 2, 2.1, 2.2, 2.3, 3. Promoting 2.2 makes it root item 3
                    // with 2.3 as its child "3.1", and the old root 3 becomes 4.
                    itemInDatabase.Sequence = parentSequence + 1;
                    itemInDatabase.SequenceString = itemInDatabase.Sequence.ToString() ?? "";
                    if (itemInDatabase.Parent != null)
                        itemInDatabase.SequenceString = itemInDatabase.Parent.SequenceString + "." + itemInDatabase.Sequence;
                    ParentSequenceChanged(itemInDatabase, dict);

                    for (int count = 0; count < childItems.Count; count++)
                    {
                        AgendaItem ai = childItems.ElementAt(count);
                        itemInDatabase.Children.Add(ai);
                        ai.Parent = itemInDatabase;
                        ai.ParentId = itemInDatabase.Id;
                        // Moved siblings are appended after the item's existing children. If the
                        // item already had two children, the first moved sibling gets Sequence 3.
                        ai.Sequence = itemInDatabase.Children.Count;
                        ai.SequenceString = itemInDatabase.SequenceString + "." + ai.Sequence;
                        ParentSequenceChanged(ai, dict);
                        // Saves after every moved child, so each reparenting is persisted before
                        // the next one.
                        context.SaveChanges();
                    }

                    // Reloads the item's new siblings, either its new parent's children or the
                    // agenda's root items, to make room for the item's new Sequence.
                    if (itemInDatabase.Parent != null)
                    {
                        itemInDatabase.Parent.Children.Load();
                        brotherItems = itemInDatabase.Parent.Children.ToList();
                    }
                    else
                    {
                        itemInDatabase.AgendaReference.Load();
                        int AgendId = itemInDatabase.AgendaReference.Value.Id;
                        brotherItems = context.AgendaItemSet.Include(nameof(AgendaItem.Parent)).Include(nameof(AgendaItem.Children)).Where(y => y.Agenda.Id == AgendId).ToList().Where(y => y.Parent == null).ToList();
                    }
                    

                    // Every new sibling at or after the item's new Sequence is shifted by one,
                    // leaving the item alone at that position.
                    childItems = brotherItems.Where(y => y.Sequence >= itemInDatabase.Sequence && y.Id != itemInDatabase.Id).ToList();
                    for (int count = 0; count < childItems.Count; count++)
                    {
                        AgendaItem ai = childItems.ElementAt(count);
                        ai.Sequence += 1;
                        ai.SequenceString = ai.Sequence.ToString() ?? "";
                        if (ai.Parent != null)
                            ai.SequenceString = ai.Parent.SequenceString + "." + ai.Sequence;
                        ParentSequenceChanged(ai, dict);
                    }


                    context.SaveChanges();

                    Data.Dealer.NotifyToClients.AgendaItemLevelUpReturn(id);
                    // The Cd notification runs on a separate task and is not awaited, so its
                    // errors are not caught by this method.
                    Task.Factory.StartNew(NotifyAgendaToCdFromItemChanged);



                    Data.Dealer.NotifyToClients.MeetingAgendaChanged(meeting.Id);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "LevelUpAgendaItem");
                return false;
            }


            // True only means no exception occurred; it is also returned when the item had no
            // parent and nothing changed.
            return true;
        }
    }
}
