/*
 * Routes messages to operators, delegates and interpreters, and tells the system side when
 * operator-tool clients appear or go away. The constructor starts a background task that asks the
 * dealer for the client collection once a second and then subscribes to its changes. Until that
 * succeeds _clients stays null, and the operator notification paths return early. SendMessage
 * first fills in missing target names from the client list or a cached meeting user list, then
 * sends on worker tasks: to clients for operator receivers and to the system for delegate or
 * interpreter receivers. Client additions and removals are filtered to operator-tool clients and
 * forwarded only while a meeting runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using SolnoRia.DataAccess;
using CodeProject.Data.Entity;
using NLog;

namespace SolnoRia.Processor.Processors
{
    public class MessageManagement
    {
        // ReSharper disable once SuggestBaseTypeForParameter
        public MessageManagement(DataDealer dealer)
        {
            _dealer = dealer;
            // Runs on a worker task so the constructor returns while the dealer's client notifier
            // may not yet be ready.
            Task.Factory.StartNew(InitializeOperators);
            // On server close, every client still in the list is reported as removed.
            dealer.Closing += ServerClosing;
        }

        private readonly DataDealer _dealer;

        /// <summary>
        /// Written by the background task and read by the public methods; null means the client
        /// list has not been obtained yet.
        /// </summary>
        private ObservableCollection<ClientConnection> _clients;

        public bool SendMessage(Message msg)
        {
            // False means nothing was sent. True only means the send tasks were started, not that
            // delivery succeeded.
            if (msg.Sender == null || msg.Receiver == null || !msg.Receiver.Any()) return false;
            if (string.IsNullOrEmpty(msg.Sender.Name))
            {
                // Names are written into the message's own target objects, so the dispatched
                // message carries them.
                GetMessageTargetName(msg.Sender);
            }
            foreach (var mst in msg.Receiver.Where(s => string.IsNullOrEmpty(s.Name)))
            {
                GetMessageTargetName(mst);
            }
            // The two receiver checks are independent, so a message with both operator and
            // delegate receivers is sent both ways.
            if (msg.Receiver.Any(x => x.Type == MessageTargetType.Operator))
            {
                Task.Factory.StartNew(() =>
                {
                    SendMstToOperator(msg);

                });
            }
            if (msg.Receiver.Any(x => x.Type == MessageTargetType.Delegate || x.Type == MessageTargetType.Interpreter))
            {
                Task.Factory.StartNew(() => SendMsgToDelegate(msg));
            }
            return true;
        }

        public void NotifyAllOperatorsToCd()
        {
            try
            {
                _logger.Trace(@"=== Method: NotifyAllOperatorsToCd ===");
                if (_clients == null)
                    return;
                // This match compares the client type text case-sensitively, while the add and
                // remove handlers ignore case.
                var operators = _clients.Where(s => s.ClientType.ToString() == OpAppName).ToList();
                if (operators.Count > 0)
                {
                    _dealer.NotifyToSystem.NotifyOperatorToAll(operators);
                }
            }
            catch (Exception ex)
            {
                _logger.Trace(ex, @"=== Method: NotifyAllOperatorsToCd Error ===");
            }
        }

        public void NotifyRemoveAllOperatorsToCd()
        {
            if (_clients == null)
                return;
            // Reports the whole current list as removed, through the same filter and meeting check
            // as a real removal.
            ClentsRemoved(_clients);
        }

        private void SendMsgToDelegate(Message msg)
        {
            _dealer.NotifyToSystem.NotifyMsgToAll(msg);
        }

        private void SendMstToOperator(Message msg)
        {
            _dealer.NotifyToClients.MessageSent(msg);
        }

        private void InitializeOperators()
        {
            try
            {
                // Sleeps one second before each attempt. A MemberAccessException with the
                // not-initialized message keeps polling, and one with any other message leaves the
                // loop. Other exception types reach the outer catch and are logged at Info level.
                while (_clients == null)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1000);
                        _clients = _dealer.NotifyToClients.GetClients();
                    }
                    catch (MemberAccessException ex)
                    {
                        if (ex.Message == @"NotifyToClients has not been initialized")
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                // Subscribing only after the list is obtained means clients already in it are
                // never reported as added.
                _clients.CollectionChanged += ClientsCollectionChanged;
            }
            catch (Exception ex)
            {
                _logger.Info(ex, @"Failed to initialize Operators");
            }
        }

        private void ServerClosing()
        {
            if (_clients == null)
                return;
            ClentsRemoved(_clients);
        }

        private void ClientsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Both handlers run for every change. For an Add, OldItems is null and the removal
            // path returns at once; a Replace carries both lists.
            NewClientsAdded(e.NewItems);
            ClentsRemoved(e.OldItems);
        }

        private void NewClientsAdded(System.Collections.IList newItems)
        {
            try
            {
                _logger.Trace(@"===Method: NewClientsAdded ===");
                // Only the first item's type is checked before every item is cast.
                if (newItems == null || newItems.Count <= 0 || !(newItems[0] is ClientConnection))
                    return;
                var newClients = new List<ClientConnection>();
                for (var i = 0; i < newItems.Count; i++)
                {
                    var item = (ClientConnection)newItems[i];
                    if (item.ClientType.ToString().Equals(OpAppName, StringComparison.OrdinalIgnoreCase))
                    {
                        newClients.Add(item);
                    }
                }
                // The filtered list is sent even when no operator-tool client was among the new
                // items.
                if (_dealer.Data.IsMeetingRunning)
                {
                    _dealer.NotifyToSystem.NotifyOperatorAddedToAll(newClients);
                }
            }
            catch (Exception ex)
            {
                _logger.Trace(ex, @"===Method: NewClientsAdded Error ===");
            }
        }

        private void ClentsRemoved(System.Collections.IList oldItems)
        {
            try
            {
                _logger.Trace(@"===Method: ClentsRemoved ===");
                if (oldItems == null || oldItems.Count <= 0 || !(oldItems[0] is ClientConnection))
                    return;
                var oldClients = new List<ClientConnection>();
                for (var i = 0; i < oldItems.Count; i++)
                {
                    var item = (ClientConnection)oldItems[i];
                    if (item.ClientType.ToString().Equals(OpAppName, StringComparison.OrdinalIgnoreCase))
                    {
                        oldClients.Add(item);
                    }
                }
                if (_dealer.Data.IsMeetingRunning)
                {
                    _dealer.NotifyToSystem.NotifyOperatorRemovedToAll(oldClients);
                }
            }
            catch (Exception ex)
            {
                _logger.Trace(ex, @"===Method: ClentsRemoved Error ===");
            }
        }

        private void GetMessageTargetName(MessageTarget target)
        {
            // The name is reset first, so Interpreter targets and IDs with no match end up with an
            // empty name.
            target.Name = string.Empty;
            switch (target.Type)
            {
                case MessageTargetType.Operator:
                    {
                        var c = _clients.FirstOrDefault(s => s.Id.Equals(target.ID, StringComparison.OrdinalIgnoreCase));
                        if (c != null)
                        {
                            target.Name = c.ClientName.ToString();
                        }
                        break;
                    }
                case MessageTargetType.Delegate:
                    {
                        var md = GetMeetingUser(target.ID);
                        if (md != null)
                        {
                            // The name is built as the user's FirstName, a space, then Name.
                            target.Name = string.Format(@"{0} {1}", md.User.FirstName, md.User.Name);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Cache of meeting users loaded with their User data, kept between lookups.
        /// </summary>
        private List<MeetingUser> _meetingUsers = new List<MeetingUser>();
        private MeetingUser GetMeetingUser(string strId)
        {
            int id;
            // A non-numeric ID returns null, leaving the target name empty.
            if (!Int32.TryParse(strId, out id)) return null;
            // The cache reloads when it is empty or lacks the ID. For example, with users 3 and 5
            // cached, a lookup of 7 reloads; if 7 is still absent, null is returned and the next
            // lookup of 7 reloads again.
            if (_meetingUsers == null || _meetingUsers.Count < 1 || _meetingUsers.All(s => s.Id != id))
            {
                _meetingUsers = _dealer.Data.GetMeetingUsers(MeetingUserInclude.User);
            }
            var d = _meetingUsers.FirstOrDefault(s => s.Id == id);
            return d;
        }

        private const string OpAppName = @"OperatorsTool";
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

    }
}
