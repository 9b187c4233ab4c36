/*
 * Keeps the seat and agenda state of the opened meeting in step with the conference service and
 * the user's edits. Service requests from ICoCoSService are matched to seats and interpreter
 * services and recorded on each seat, and meeting, agenda-item and group speech timers are paused
 * when the room is not in the activated state. Delegates are put on or taken off seats either by
 * server calls on background tasks in operator mode or by editing the local model directly
 * otherwise. Agenda items form a tree linked by Children and Parent, where Sequence is the
 * position among siblings counting from 1 and SequenceString is the dotted path such as "2.3". The
 * moves re-derive these numbers and then call ParentSequenceChanged to rebuild the strings below
 * them.
 */
using AutoMapper;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Services.EventPublisher;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using SolnoRia.ClientFramework.Extensions;

namespace SolnoRia.ClientFramework.ViewModel
{
    using ProcessorState = SolnoRia.ProcessorState;
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingDataVm: ViewModelBase, IHandle<SeatPriorityTemporaryChanged>, IHandle<SeatMicrophoneStateChanged>, IHandle<SeatPriorityChanged>
    {
        #region 会议室arena 的预留座位

        /// <summary>
        /// Fetches every service request and records each one on the matching seat's SeatServicer.
        /// A seat matches when one of its Units has the request's SystemUnitId, and a service
        /// matches by ServiceId. Requests that match no seat or no service are skipped.
        /// </summary>
        void LoadServiceRequests()
        {
            // The collection returned by the service call is walked through an explicit enumerator
            // inside a using block, so the enumerator is disposed when the loop ends.
            using (var requests = Service<ICoCoSService>.Use<ObservableCollection<ServiceRequest>>(service => service.GetServiceRequests()).GetEnumerator())
            {
                while (requests.MoveNext())
                {
                    var request = requests.Current;

                    //(1) The seat. With this seat the requesting receiver is registered.
                    var seat = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(s => s.Units.Any(x => x.SystemUnitId == request.SystemUnitId));

                    // (2) The interpreter. 用于表示同声传译厅的 ConferenceService
                    var service = ViewModel.CoConService.AllServices.FirstOrDefault(s => s.Id.Equals(request.ServiceId));

                    if (seat == null || service == null)
                        continue;

                    var seatService = seat.SeatServicer.FirstOrDefault(s => s.CoConService.Id == request.ServiceId);

                    // The raw status is cast to CoConServiceState. Only these three states are
                    // handled, and any other value leaves the seat unchanged.
                    switch ((CoConServiceState)request.Status)
                    {
                        case CoConServiceState.NotActive:

                            // Inside the switch, continue applies to the while loop, so it moves
                            // straight on to the next request.
                            if (seatService == null)
                                continue;

                            seat.SeatServicer.Remove(seatService);

                            break;

                        case CoConServiceState.Requested:

                            // An existing entry for this service only has its state updated.
                            // Without one, a new entry is appended, so a seat can hold requested
                            // entries for several services at once.
                            if (seatService != null)
                            {
                                seatService.ServiceState = (CoConServiceState)request.Status;
                                continue;
                            }

                            // Set the seat service for this interpreter.
                            seat.SeatServicer.Add(new SeatService(request.SystemUnitId, service, (CoConServiceState)request.Status));

                            break;

                        case CoConServiceState.Confirmed:

                            // Confirmed: an existing entry is kept and marked confirmed only when
                            // it is the seat's sole entry, and it is removed when other entries
                            // exist. With no entry, a confirmed one is added only to a seat that
                            // has no entries at all. Example: a seat with requested A and B gets
                            // "A confirmed", so A is removed and B stays.
                            if (seatService != null)
                            {
                                if (seat.SeatServicer.Count == 1)
                                    seatService.ServiceState = (CoConServiceState)request.Status;
                                else
                                {
                                    seat.SeatServicer.Remove(seatService);
                                }
                            }
                            else
                            {
                                if (!seat.SeatServicer.Any())
                                    seat.SeatServicer.Add(new SeatService(request.SystemUnitId, service, (CoConServiceState)request.Status));
                            }

                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Pauses timers only while ConferenceInRoomState is not MeetingActivated. Each level is
        /// null-checked, and exceptions are logged and swallowed, so callers never see a failure.
        /// </summary>
        void StopAllTimer()
        {
            try
            {
                if (ConferenceInRoomState != ConferenceStatus.MeetingActivated)
                {
                    // 会议计时器
                    if (OpenedMeeting != null && OpenedMeeting.SpeechTimer != null)
                    {
                        OpenedMeeting.SpeechTimer.IsPaused = true;
                    }

                    //会议的当前议题计时器
                    if (OpenedMeeting != null && OpenedMeeting.Agenda != null && OpenedMeeting.Agenda.ActiveAgendaItem != null && OpenedMeeting.Agenda.ActiveAgendaItem.SpeechTimer != null)
                    {
                        OpenedMeeting.Agenda.ActiveAgendaItem.SpeechTimer.IsPaused = true;
                    }

                    // 会议分组计时器
                    if (OpenedMeeting != null && OpenedMeeting.MeetingGroups != null)
                    {
                        foreach (var g in OpenedMeeting.MeetingGroups)
                        {

                            if (g.SpeechTimer != null)
                                g.SpeechTimer.IsPaused = true;
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        #endregion



        #region MyRegion


        /// <summary>
        /// Assigns a delegate without a seat to the given seat.
        /// </summary>
        /// <param name="seat"></param>
        /// <param name="meetingUser"></param>
        /// <returns></returns>
        public bool AssignMeetingUserToSeatNode_Local(Seat seat, MeetingUser meetingUser)
        {
            // Works only for a delegate without a seat and returns false otherwise, with no
            // changes. In operator mode the true result means the server calls were queued, not
            // that they succeeded.
            if (null == meetingUser.Seat)  //  the delegate has no seat yet
            {
                if (ViewModel.AppMod.Equals(ApplicationMode.OperatorApp))
                {
                    // Operator mode leaves the local model alone and sends the change to the
                    // server on a background task.
                    Task.Factory.StartNew(() =>
                    {
                        Service<ICoCoSService>.Use(service =>
                        {
                            // 判断此座位是否存在当前会议代表 可有多个, 并且需要判断数量,怕后台回传的时候误判为其他代表.
                            // 判断是否是原会议代表，如果是则不需移除，相当于更换座位
                            if (seat.MeetingUsers != null && seat.MeetingUsers.Count > 0)
                            {
                                // 此情况有两种可能：1、为原会议代表（更改座位） 2、座位已坐满（原代表先离开，然后由他替补）
                                if (seat.Number != null)
                                {
                                    // An occupied, numbered seat is cleared on the server first.
                                    // If that removal does not return Ok, the allocation is not
                                    // sent. A seat without a Number triggers no server call.
                                    var info = service.RemoveMeetingUserFromSeat(OpenedMeeting.Id, (int)seat.Number);
                                    if (info.State != ProcessorState.Ok)
                                        return;
                                }
                            }

                            if (seat.Number != null) service.AllocateMeetingUserToSeat(OpenedMeeting.Id, meetingUser.UserId, (int)seat.Number);
                        });
                    });
                }
                else
                {
                    // delegate 有限的情况下会有此情况,需移除之前的代表
                    if (seat.MeetingUsers != null)
                    {
                        // Outside operator mode the seat's previous users lose both their Seat and
                        // SeatId links, so the seat ends up holding only the new delegate.
                        foreach (var u in seat.MeetingUsers)
                        {
                            u.Seat = null;
                            u.SeatId = null;
                        }

                        seat.MeetingUsers.Clear();
                    }
                    else
                    {
                        // Creates the collection when it is missing, so the Add below always has a
                        // target.
                        seat.MeetingUsers = new ObservableCollection<MeetingUser>();
                    }

                    seat.MeetingUsers.Add(meetingUser);
                    meetingUser.Seat = seat;

                    // Raises the drag-assignment notification only on the local path. The click
                    // notification below runs in both modes.
                    OnAssginDelegateByDrag();
                } // End IF - operator app & else
                // Runs in both modes whenever click seating is enabled, after the drag handling
                // above.
                if (ViewModel.RoomData.MakeSeatsByClick)
                {
                    OnAssginDelegateByClick();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// 清除 会议室 的所有 delegate
        /// </summary>
        public void RemoveAllSeatUsers()
        {
            if (ViewModel.RoomData.CurrentRoomSynoptic != null && ViewModel.RoomData.CurrentRoomSynoptic.RoomNodes != null)
            {
                // Takes only non-hidden synoptic nodes that are seats. ToList snapshots them
                // before each seat's users are cleared.
                foreach (var node in ViewModel.RoomData.CurrentRoomSynopticNodes.Where(o => !o.IsHidden).Select(o => o.RoomNode).OfType<Seat>().ToList())
                {
                    RemoveAllUsersFromSeatNode(node);
                }
            }
        }

        /// <summary>
        /// Unlinks each user from the seat (Seat and SeatId) and then empties the collection. A
        /// null collection makes this a no-op.
        /// </summary>
        public void RemoveAllUsersFromSeatNode(Seat seat)
        {
            if (seat.MeetingUsers != null)
            {
                foreach (var meetingUser in seat.MeetingUsers)
                {
                    meetingUser.Seat = null;
                    meetingUser.SeatId = null;
                }
            }
            seat.MeetingUsers?.Clear();
        }

        public void RemoveSelectedSeatUsers()
        {
            if (ViewModel.RoomData.CurrentRoomSynoptic != null && ViewModel.RoomData.CurrentRoomSynoptic.RoomNodes != null)
            {
                // Acts on the currently selected seat nodes, snapshotted with ToList.
                foreach (var node in ViewModel.RoomData.CurrentRoomSynopticNodes.Where(x => x.IsSelected).Select(o => o.RoomNode).OfType<Seat>().ToList())
                {
                    if (node == null)
                        continue;

                    // 2016-09-22 修改只有在点击席位或者拖动且有座位的标示后才可清除代表
                    if (ViewModel.AppMod == ApplicationMode.OperatorApp)
                    {
                        // In operator mode only numbered seats are cleared, each by its own
                        // background server call.
                        if (node.Number != null)
                        {
                            // The node is captured in a local for the lambda that runs on the
                            // background task.
                            var copyNode = node;
                            Task.Factory.StartNew(() =>
                            {
                                //1.--- 获取 ICoCoSService 实例
                                //2.--- 调用传入的 委托
                                Service<ICoCoSService>.Use(service => service.RemoveMeetingUserFromSeat(OpenedMeeting.Id, (int)copyNode.Number));
                            });
                        }
                    }
                    else
                    {
                        RemoveAllUsersFromSeatNode(node);

                        OnAssginDelegateByDrag();
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the id among the items of this level first and only then recurses into each
        /// item's Children in order. It returns the first match, or null for a null list or no
        /// match.
        /// </summary>
        public AgendaItem GetAgendaItem(int id, IList<AgendaItem> items)
        {
            if (items == null)
                return null;

            foreach (var item in items)
            {
                if (item.Id == id)
                    return item;
            }

            foreach (var item in items)
            {
                var child = GetAgendaItem(id, item.Children);

                if (child != null)
                    return child;
            }

            return null;
        }

        public AgendaItem GetAgendaItem(int id, Agenda agenda)
        {
            // A non-positive id, or a missing agenda or item list, gives null. The active voting
            // item and then the active item are checked before the full tree search.
            if (id <= 0 || agenda == null || agenda.AgendaItems == null)
                return null;
            if (agenda.ActiveVotingAgendaItem != null && agenda.ActiveVotingAgendaItem.Id == id)
                return agenda.ActiveVotingAgendaItem;
            if (agenda.ActiveAgendaItem != null && agenda.ActiveAgendaItem.Id == id)
                return agenda.ActiveAgendaItem;
            return GetAgendaItem(id, agenda.AgendaItems);
        }



        /// <summary>
        /// Finds the sibling collection of the selected item and keeps the siblings whose Sequence
        /// is at least the selected one's, the item itself included. Each kept sibling is followed
        /// by all its descendants. Siblings keep the collection's order, while descendants are
        /// sorted by Sequence.
        /// </summary>
        public List<AgendaItem> GetBelowNeighbourAndChildren(AgendaItem selecteditem, ObservableCollection<AgendaItem> items)
        {
            var NBList = GetNeighbourItems(selecteditem.Id, items);
            List<AgendaItem> ReList = new List<AgendaItem>();

            var nbList2 = NBList.Where(x => x.Sequence >= selecteditem.Sequence).ToList();

            for (int i = 0; i < nbList2.Count; i++)
            {
                ReList.Add(nbList2[i]);
                GetDescendants(nbList2[i], ReList);
            }

            return ReList;
        }

        /// <summary>
        /// Appends descendants depth-first in pre-order, sorting each level by Sequence. Example:
        /// children 1.2 and 1.1 (which has child 1.1.1) are added as 1.1, 1.1.1, 1.2.
        /// </summary>
        private void GetDescendants(AgendaItem item, List<AgendaItem> Descendants)
        {
            if (item.Children != null && item.Children.Count > 0)
            {
                foreach (var child in item.Children.OrderBy(y => y.Sequence).ToList())
                {
                    Descendants.Add(child);
                    GetDescendants(child, Descendants);
                }
            }
            else
                return;
        }

        /// <summary>
        /// Fills the passed list with the flattened tree of the opened meeting's agenda, clearing
        /// it first. Example: top items 1 (children 1.1, 1.2) and 2 give 1, 1.1, 1.2, 2.
        /// </summary>
        public void GetAllAgendaItems(List<AgendaItem> AllItems)
        {
            if (AllItems == null)
                AllItems = new List<AgendaItem>();
            else
                AllItems.Clear();

            foreach (var child in OpenedMeeting.Agenda.AgendaItems.OrderBy(y => y.Sequence).ToList())
            {
                AllItems.Add(child);
                GetDescendants(child, AllItems);
            }
        }

        /// <summary>
        /// Same flattening over the given collection. A null or empty collection yields an empty
        /// list.
        /// </summary>
        public List<AgendaItem> GetAllAgendaItems(ObservableCollection<AgendaItem> items)
        {
            List<AgendaItem> AllItems = new List<AgendaItem>();

            if (items != null && items.Count > 0)
            {
                foreach (var child in items.OrderBy(y => y.Sequence).ToList())
                {
                    AllItems.Add(child);
                    GetDescendants(child, AllItems);
                }
            }

            return AllItems;
        }

        /// <summary>
        /// Defaults to the opened meeting. A missing meeting, agenda or item list yields an empty
        /// list, and an exception is logged and returns whatever was collected so far.
        /// </summary>
        public List<AgendaItem> GetAllAgendaItems(Meeting meeting = null)
        {
            if (meeting == null)
                meeting = OpenedMeeting;

            List<AgendaItem> AllItems = new List<AgendaItem>();

            try
            {
                if (meeting == null || meeting.Agenda == null || meeting.Agenda.AgendaItems == null)
                    return AllItems;

                foreach (var child in meeting.Agenda.AgendaItems.OrderBy(y => y.Sequence).ToList())
                {
                    AllItems.Add(child);
                    GetDescendants(child, AllItems);
                }

                return AllItems;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);

                return AllItems;
            }
        }

        /// <summary>
        /// 根据 ID 查询 AgendaItem 所在的同级集合
        /// </summary>
        /// <param name="id"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public ObservableCollection<AgendaItem> GetNeighbourItems(int id, ObservableCollection<AgendaItem> items)
        {
            // Returns the sibling collection that directly contains the item with this id, using
            // the same level-first search order as GetAgendaItem. It returns null when the id is
            // not found.
            if (items == null)
                return null;

            foreach (var item in items)
            {
                if (item.Id == id)
                    return items;
            }

            foreach (var item in items)
            {
                var child = GetNeighbourItems(id, item.Children);

                if (child != null)
                    return child;
            }

            return null;
        }

        /// <summary>
        /// Makes the item the last child of its preceding sibling. Sequence greater than 1
        /// guarantees a preceding sibling exists. Example: with siblings 1 (children 1.1, 1.2), 2
        /// and 3, leveling down 2 makes it 1.3, and the old 3 becomes 2.
        /// </summary>
        public void LevelDownAgendaItem(AgendaItem selecteditem)
        {
            if (OpenedMeeting != null && OpenedMeeting.Agenda != null && selecteditem.Sequence > 1)
            {
                var NList = GetNeighbourItems(selecteditem.Id, OpenedMeeting.Agenda.AgendaItems);
                // Sorted ascending, so the last element is the nearest preceding sibling, which
                // becomes the new parent.
                var SeqList1 = NList.Where(x => x.Sequence < selecteditem.Sequence)
                               .OrderBy(x => x.Sequence)
                               .ToList();

                var NextParentItem = SeqList1[SeqList1.Count - 1];

                // Later siblings are captured before the item is removed, so they can be
                // renumbered afterwards.
                var SeqList2 = NList.Where(x => x.Sequence > selecteditem.Sequence).ToList();

                //移动元素
                //更改基本信息

                if (selecteditem.Parent != null)
                    selecteditem.Parent.Children.Remove(selecteditem);
                else
                    OpenedMeeting.Agenda.AgendaItems.Remove(selecteditem);

                NextParentItem.Children.Add(selecteditem);

                selecteditem.Parent = NextParentItem;

                // The item was just appended, so the child count is its 1-based position.
                selecteditem.Sequence = NextParentItem.Children.Count;
                selecteditem.SequenceString = NextParentItem.SequenceString + "." + selecteditem.Sequence.ToString();

                // The item's own children stay at the same depth by becoming siblings after it
                // under the new parent. Example: if 2 had child 2.1, that child becomes 1.4 and
                // the moved item ends with no children.
                foreach (var child in selecteditem.Children)
                {
                    NextParentItem.Children.Add(child);
                    child.Parent = NextParentItem;
                    child.Sequence = NextParentItem.Children.Count;
                    child.SequenceString = NextParentItem.SequenceString + "." + child.Sequence.ToString();
                }
                selecteditem.Children.Clear();

                // Rebuilds the dotted strings of everything under the new parent, including the
                // children just moved.
                ParentSequenceChanged(NextParentItem);

                // Each later sibling closes the gap by dropping one position. Its string is the
                // plain number at top level or the parent's path plus the number, and then its
                // subtree strings are rebuilt.
                foreach (var item in SeqList2)
                {
                    item.Sequence--;
                    item.SequenceString = item.Sequence + "";

                    if (item.Parent != null)
                        item.SequenceString = item.Parent.SequenceString + "." + item.Sequence;

                    ParentSequenceChanged(item);
                }
            }
        }

        /// <summary>
        /// 将议题 根据 ID 降级
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool LevelDownAgendaItemInOpp(int id)
        {
            bool blRet = false;

            // The server performs the move and its bool result is returned. This runs on the
            // calling thread.
            blRet = Service<ICoCoSService>.Use<bool>(service => service.LevelDownAgendaItem(id));

            return blRet;
        }

        /// <summary>
        /// Moves the item out to its parent's level, placed directly after the former parent. Its
        /// later siblings become its children. Items without a parent are left in place, but the
        /// meeting is still marked unsaved.
        /// </summary>
        public void LevelUpAgendaItem(AgendaItem selecteditem)
        {
            if (OpenedMeeting != null && OpenedMeeting.Agenda != null)
            {
                // Voting property-change handlers are detached for the restructuring and
                // reattached at the end.
                RemoveVotingAgendaItemPropertyChangeHandler(OpenedMeeting.Agenda.AgendaItems);

                if (selecteditem.Parent != null)
                {
                    // The later siblings are removed from the old parent here and re-added below
                    // as the item's children.
                    var SeqList = GetNeighbourItems(selecteditem.Id, OpenedMeeting.Agenda.AgendaItems)
                                  .Where(x => x.Sequence > selecteditem.Sequence)
                                  .ToList();

                    foreach (var x in SeqList)
                        selecteditem.Parent.Children.Remove(x);

                    // The former parent's 1-based Sequence, used both as the insertion index (the
                    // slot right after the parent) and, plus one, as the item's new Sequence.
                    // Example: with 1 (children 1.1, 1.2, 1.3) and 2, leveling up 1.2 makes it 2
                    // with child 2.1 (formerly 1.3), and the old 2 becomes 3.
                    var olevel = selecteditem.Parent.Sequence;

                    if (selecteditem.Parent.Parent != null)
                    {
                        selecteditem.Parent.Parent.Children.Insert((int)(selecteditem.Parent.Sequence), selecteditem);
                        selecteditem.Parent.Children.Remove(selecteditem);
                        selecteditem.Parent = selecteditem.Parent.Parent;
                    }
                    else
                    {
                        selecteditem.Parent.Children.Remove(selecteditem);
                        var LastParent = selecteditem.Parent;
                        selecteditem.Parent = null;
                        OpenedMeeting.Agenda.AgendaItems.Insert((int)LastParent.Sequence, selecteditem);
                    }

                    selecteditem.Sequence = olevel + 1;
                    selecteditem.SequenceString = selecteditem.Sequence + "";
                    if (selecteditem.Parent != null)
                        selecteditem.SequenceString = selecteditem.Parent.SequenceString + "." + selecteditem.Sequence;

                    // Each adopted sibling is renumbered from 1 by append order under the moved
                    // item.
                    foreach (var ai in SeqList)
                    {
                        selecteditem.Children.Add(ai);
                        ai.Parent = selecteditem;
                        ai.Sequence = selecteditem.Children.Count;
                        ai.SequenceString = selecteditem.SequenceString + "." + ai.Sequence;
                    }

                    ParentSequenceChanged(selecteditem);

                    // Re-reads the item's new sibling level and shifts every other sibling at or
                    // after its position up by one to make room.
                    SeqList = GetNeighbourItems(selecteditem.Id, OpenedMeeting.Agenda.AgendaItems)
                            .Where(x => x.Sequence >= selecteditem.Sequence && x.Id != selecteditem.Id).ToList();

                    foreach (var item in SeqList)
                    {
                        item.Sequence += 1;

                        item.SequenceString = item.Sequence + "";

                        if (item.Parent != null)
                            item.SequenceString = item.Parent.SequenceString + "." + item.Sequence;

                        ParentSequenceChanged(item);
                    }
                }

                AddVotingAgendaItemPropertyChangeHandler(OpenedMeeting.Agenda.AgendaItems);
                OpenedMeeting.HasBeenSaved = false;
            }
        }

        /// <summary>
        /// 将某个议题 根据 ID提升到上级目录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool LevelUpAgendaItemInOpp(int id)
        {
            bool blRet = false;

            //调用会议室操作接口
            blRet = Service<ICoCoSService>.Use<bool>(service => service.LevelUpAgendaItem(id));

            return blRet;
        }

        /// <summary>
        /// 将某个议题 根据 ID 移动到上方
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool MoveAgendaItemUpInOpp(int id)
        {
            bool blRet = false;

            // Asks the server to move the item up among its siblings and returns its result.
            blRet = Service<ICoCoSService>.Use<bool>(service => service.MoveAgendaItemUp(id));

            return blRet;
        }

        /// <summary>
        /// 将某个议题 根据 ID 移动到下方
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool MoveAgendaItemDownInOpp(int id)
        {
            bool blRet = false;
            // Asks the server to move the item down among its siblings and returns its result.
            blRet = Service<ICoCoSService>.Use<bool>(service => service.MoveAgendaItemDown(id));

            return blRet;
        }

        /// <summary>
        /// 重新生成子议题的序号字符串。
        /// </summary>
        /// <param name="item"></param>
        public void ParentSequenceChanged(AgendaItem item)
        {
            // Recursively rewrites each descendant's SequenceString from child.Parent's string and
            // its own Sequence. This relies on each child's Parent already pointing at the item
            // being walked.
            if (item == null)
                return;

            if (item.Children != null)
            {
                foreach (var child in item.Children)
                {
                    child.SequenceString = child.Parent.SequenceString + "." + child.Sequence;
                    ParentSequenceChanged(child);
                }
            }
        }

        /// <summary>
        /// Searches this level for the id. On a hit it detaches the item from its documents and
        /// removes it. Otherwise it recurses into every item's Children, and the recursion
        /// continues across branches even after a deeper removal.
        /// </summary>
        private void RemoveAgendaItem(int id, ObservableCollection<AgendaItem> items)
        {
            if (items == null)
                return;

            //查找  items中，该ID的AgendaItem
            var item = items.Where(x => x.Id == id).FirstOrDefault();
            if (item != null)
            {
                //--- item != null
                //--- 查询 该Item中的 Documents属性，若数量大于零，执行查询
                if (item.Documents != null && item.Documents.Any())
                {
                    // Drops the back-reference from each linked document before the item's own
                    // document list is cleared.
                    foreach (var doc in item.Documents)
                    {
                        doc.AgendaItems.Remove(item);
                    }

                    item.Documents.Clear();
                }

                //将item从ObservableCollection<AgendaItem> items序列中删除
                items.Remove(item);

                //返回
                return;
            }

            foreach (var item2 in items)
            {
                RemoveAgendaItem(id, item2.Children);
            }
        }

        // 删除 agendaItem(递归删除)
        public void RemoveAgendaItem(int id)
        {
            // Assumes OpenedMeeting and its Agenda are present, since both are dereferenced
            // without checks.
            RemoveAgendaItem(id, OpenedMeeting.Agenda.AgendaItems);
        }

        /// <summary>
        /// Marks the remote change as begun, then deletes the item on the server in a background
        /// task. Failures are logged at trace level only, and the local tree is not changed here.
        /// </summary>
        public void RemoveAgendaItemInOpp(int id)
        {
            //变更 MeetingData 的远程数据状态
            OnAgendaItemChangeBegin();

            Task.Factory.StartNew(() =>
            {
                try
                {
                    logger.Trace(string.Format("=== RemoveAgendaItem AgendaItem Id = {0} ===", id));

                    //调用 Server(服务器端) 的 ICoCoSService 接口实现 
                    //    void RemoveAgendaItem(int id); 
                    Service<ICoCoSService>.Use(service => service.RemoveAgendaItem(id));
                }
                catch (Exception ex)
                {
                    logger.Trace(ex, string.Format("=== RemoveAgendaItem Error, AgendaItem Id = {0} ===", id));
                }
            });
        }
        #endregion
    }
}
