/*
 * Keeps the client's mailbox: an inbox and a sent list, the message being viewed or composed, and
 * the operator, delegate and group lists a new message can be addressed to. ReceiveMessage keeps
 * only messages with an Operator receiver named like this machine's host name, and puts them at
 * the head of the inbox on the UI dispatcher. Composing sets IsReadOnlyMode to false and points
 * SelectedMessage at a fresh message. SendMessage copies that message, hands it to ICoCoSService,
 * and on success files the copy in SentItems and goes back to read-only mode. Every delete asks
 * first through MessageBoxHandler, and no handler counts as Cancel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using SolnoRia.ClientFramework.Service;
using NLog;
using MessageHandler = SolnoRia.ClientFramework.ViewModel.MeetingDataVm.MessageHandler;

namespace SolnoRia.ClientFramework.ViewModel
{
    using MessageTargetType = SolnoRia.MessageTargetType;
    using SolnoRia.ClientFramework.Service;
    public class MessageVm : ViewModelBase
    {
        /// <summary>
        /// Source of the opened meeting's users and groups, which GetReceivers copies into the
        /// delegate and group lists.
        /// </summary>
        private readonly ClientViewModel _clientVm;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public MessageVm(Dispatcher dispatcher, ClientViewModel cvm)
            : base(dispatcher)
        {
            _clientVm = cvm;
            // Starting in viewing mode enables NewMessageCmd, whose can-execute is IsReadOnlyMode,
            // and keeps ClearReciver from emptying the shown message's receivers.
            IsReadOnlyMode = true;
        }

        #region MVPM

        #region Property


        /// <summary>
        /// Latest operator list from the service. GetOperators replaces it and uses it to find
        /// Localhost and to rebuild AvailableOperators.
        /// </summary>
        private ObservableCollection<ClientConnection> _clientOpts;

        private ObservableCollection<Message> _inBoxItems;
        /// <summary>
        /// The getter creates the list on first read, so bindings never see null. The other
        /// collection properties below follow the same pattern.
        /// </summary>
        public ObservableCollection<Message> InBoxItems
        {
            get
            {
                if (_inBoxItems == null)
                    _inBoxItems = new ObservableCollection<Message>();
                return _inBoxItems;
            }
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check.
                // Assigning the same instance does nothing, while a different collection with
                // equal items still replaces the field and raises a notification.
                if (_inBoxItems != null && _inBoxItems.Equals(value)) return;
                _inBoxItems = value;
                RaisePropertyChanged();
            }
        }

        private ObservableCollection<Message> _sentItems;
        public ObservableCollection<Message> SentItems
        {
            get
            {
                if (_sentItems == null)
                    _sentItems = new ObservableCollection<Message>();
                return _sentItems;
            }
            set
            {
                if (_sentItems != null && _sentItems.Equals(value)) return;
                _sentItems = value;
                RaisePropertyChanged();
            }
        }

        private Message _selectedMessage;
        /// <summary>
        /// The getter never returns null. A null field, for example after CancelSend, is replaced
        /// by a new empty Message on the next read.
        /// </summary>
        public Message SelectedMessage
        {
            get
            {
                return _selectedMessage ?? (_selectedMessage = new Message());
            }
            set
            {
                if (_selectedMessage != null && _selectedMessage.Equals(value))
                    return;
                _selectedMessage = value;

                // A null value skips this block, so the two flags keep their earlier values.
                if (value != null) 
                {
                    // The flags come from ID membership. Selecting a message whose ID is in
                    // SentItems but not in the inbox gives inbox false and sent true.
                    IsCanOperateInbox = InBoxItems.Any() && InBoxItems.Any(s => s.ID == value.ID);
                    IsCanOperateSentItem = SentItems.Any() && SentItems.Any(s => s.ID == value.ID);

                    // Viewing a message counts as reading it.
                    if (!value.IsReaded)
                        value.IsReaded = true;
                }

                RaisePropertyChanged();
            }
        }

        private Message _draftMessage;
        public Message DraftMessage
        {
            get
            {
                if (_draftMessage == null)
                {
                    _draftMessage = new Message();
                    // ClearReciver unticks every contact. Outside read-only mode it also empties
                    // SelectedMessage's receivers, not this draft's.
                    ClearReciver();
                }
                return _draftMessage;
            }
            set
            {
                if (_draftMessage != null && _draftMessage.Equals(value))
                    return;

                _draftMessage = value;
                // Clearing the draft also unticks every contact. The next read of the property
                // creates a new empty draft.
                if (value == null)
                    ClearReciver();

                RaisePropertyChanged();
            }
        }
        private ObservableCollection<Message> _selectedInboxItems;
        /// <summary>
        /// Multi-selection in the inbox view. DeleteInBoxItemCmd removes these items and shows
        /// their count in its prompt.
        /// </summary>
        public ObservableCollection<Message> SelectedInboxItems
        {
            get
            {
                if (_selectedInboxItems == null)
                    _selectedInboxItems = new ObservableCollection<Message>();
                return _selectedInboxItems;
            }
            set
            {
                if (_selectedInboxItems != null && _selectedInboxItems.Equals(value))
                    return;
                _selectedInboxItems = value;
                RaisePropertyChanged();
            }
        }

        private ObservableCollection<Message> _selectedSentItems;
        public ObservableCollection<Message> SelectedSentItems
        {
            get
            {
                if (_selectedSentItems == null)
                    _selectedSentItems = new ObservableCollection<Message>();
                return _selectedSentItems;
            }
            set
            {
                if (_selectedSentItems != null && _selectedSentItems.Equals(value))
                    return;
                _selectedSentItems = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Rebuilt by GetOperators from the service list, without this machine's own entry. Ticks
        /// are carried across a rebuild by ContactID.
        /// </summary>
        private ObservableCollection<IMessageContact> _availableOperators;
        public ObservableCollection<IMessageContact> AvailableOperators
        {
            get
            {
                if (_availableOperators == null)
                    _availableOperators = new ObservableCollection<IMessageContact>();
                return _availableOperators;
            }
            set
            {
                if (_availableOperators != null && _availableOperators.Equals(value))
                    return;
                _availableOperators = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Filled by GetReceivers with the opened meeting's users, added as they are.
        /// </summary>
        private ObservableCollection<IMessageContact> _availableDelegates;
        public ObservableCollection<IMessageContact> AvailableDelegates
        {
            get
            {
                if (_availableDelegates == null)
                    _availableDelegates = new ObservableCollection<IMessageContact>();
                return _availableDelegates;
            }
            set
            {
                if (_availableDelegates != null && _availableDelegates.Equals(value))
                    return;
                _availableDelegates = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Filled by GetReceivers with the opened meeting's groups.
        /// </summary>
        private ObservableCollection<IMessageContact> _availableGroups;
        public ObservableCollection<IMessageContact> AvailableGroups
        {
            get
            {
                if (_availableGroups == null)
                    _availableGroups = new ObservableCollection<IMessageContact>();
                return _availableGroups;
            }
            set
            {
                if (_availableGroups != null && _availableGroups.Equals(value))
                    return;
                _availableGroups = value;
                RaisePropertyChanged();
            }
        }

        private ClientConnection _localhost;
        /// <summary>
        /// Has no default. It stays null until GetOperators finds an entry matching this host name.
        /// ReceiveMessage treats null as a reason to fetch operators, and SendMessage builds the
        /// sender from this entry.
        /// </summary>
        public ClientConnection Localhost
        {
            get
            {
                return _localhost;
            }
            set
            {
                if (_localhost != null && _localhost.Equals(value))
                    return;
                _localhost = value;
                RaisePropertyChanged("Localhost");
            }
        }

        private bool _isReadOnlyMode;
        /// <summary>
        /// True while viewing a message, false while composing one. It decides whether
        /// NewMessageCmd is enabled and whether ClearReciver empties the receivers.
        /// </summary>
        public bool IsReadOnlyMode
        {
            get
            {
                return _isReadOnlyMode;
            }
            set
            {
                if (_isReadOnlyMode.Equals(value))
                    return;
                _isReadOnlyMode = value;
                RaisePropertyChanged();
            }
        }

        private bool _isCanOperateInbox;
        /// <summary>
        /// Set by the SelectedMessage setter from inbox membership, and reset to false by
        /// NewMessage.
        /// </summary>
        public bool IsCanOperateInbox
        {
            get
            {
                return _isCanOperateInbox;
            }
            set
            {
                if (_isCanOperateInbox.Equals(value))
                    return;
                _isCanOperateInbox = value;
                RaisePropertyChanged();
            }
        }

        private bool _isCanOperateSentItem;
        public bool IsCanOperateSentItem
        {
            get
            {
                return _isCanOperateSentItem;
            }
            set
            {
                if (_isCanOperateSentItem.Equals(value))
                    return;
                _isCanOperateSentItem = value;
                RaisePropertyChanged();
            }
        }
        private bool _isMsgCtrlTabSelected;
        public bool IsMsgCtrlTabSelected
        {
            get
            {
                return _isMsgCtrlTabSelected;
            }
            set
            {
                if (_isMsgCtrlTabSelected.Equals(value))
                    return;
                _isMsgCtrlTabSelected = value;
                RaisePropertyChanged();
            }
        }

        #endregion Property

        #region Cmd

        private RelayCommand _newMessageCmd;
        public ICommand NewMessageCmd
        {
            // Enabled only in read-only mode, so a new message cannot be started while another is
            // being composed.
            get { return _newMessageCmd ?? (_newMessageCmd = new RelayCommand(param => NewMessage(), param => CanNewMessage())); }
        }

        private void NewMessage()
        {
            logger.Debug("request new message.");
            // Runs while still read-only, so it only unticks contacts and leaves the viewed
            // message's receivers alone. The new message then arrives with its own list.
            ClearReciver();

            // While composing, no inbox or sent entry counts as selected.
            IsCanOperateInbox = IsCanOperateSentItem = false;

            SelectedMessage = new Message() { Content = string.Empty };
            IsReadOnlyMode = false;
        }

        private bool CanNewMessage()
        {
            return IsReadOnlyMode;
        }

        public event MessageHandler MessageBoxHandler;
        /// <summary>
        /// With no subscriber the result is Cancel, so every delete that asks first does nothing
        /// until a view supplies the dialog. With several subscribers, the multicast call returns
        /// the last handler's answer.
        /// </summary>
        protected MessageBoxResult OnMessageBox(string message, string caption, MessageBoxButton buttons, MessageBoxImage icon = MessageBoxImage.None)
        {
            return MessageBoxHandler != null
                ? MessageBoxHandler(message, caption, buttons, icon)
                : MessageBoxResult.Cancel;
        }


        private RelayCommand _clearInBoxCmd;
        public ICommand ClearInBoxCmd
        {
            get { return _clearInBoxCmd ?? (_clearInBoxCmd = new RelayCommand(s => ClearInBox(), s => CanClearInBox())); }
        }
        private void ClearInBox()
        {
            if (InBoxItems.Count == 0)
                return;
            logger.Debug("clear message in box.");
            // The prompt is built from localized pieces plus the count. Three items give
            // "<SureToDelete> 3 <Message>?".
            string msg = LocalTextHelper.GetLocText("SureToDelete") + " " + InBoxItems.Count + " " + LocalTextHelper.GetLocText("Message") + "?";
            if (this.OnMessageBox(msg, LocalTextHelper.GetLocText("ConfirmDelete"), MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                logger.Debug("cancel clear message in box.");
                return;
            }
            // Each message is marked read before the list is emptied.
            foreach (var message in InBoxItems)
            {
                message.IsReaded = true;
            }

            InBoxItems.Clear();
            // The empty list makes the setter compute IsCanOperateInbox as false.
            SelectedMessage = new Message();
        }
        /// <summary>
        /// The getter never yields null, so in practice this tests only for at least one item.
        /// </summary>
        private bool CanClearInBox()
        {
            if (InBoxItems == null || InBoxItems.Count == 0)
                return false;

            return true;
        }

        private RelayCommand _clearSentItemsCmd;
        public ICommand ClearSentItemsCmd
        {
            get { return _clearSentItemsCmd ?? (_clearSentItemsCmd = new RelayCommand(s => ClearSentItems(), s => CanClearSentItems())); }
        }
        private void ClearSentItems()
        {
            if (SentItems.Count == 0)
                return;
            logger.Debug("clear sent items.");
            // Same prompt as the inbox version, counting sent items.
            string msg = LocalTextHelper.GetLocText("SureToDelete") + " " + SentItems.Count + " " + LocalTextHelper.GetLocText("Message") + "?";
            if (this.OnMessageBox(msg, LocalTextHelper.GetLocText("ConfirmDelete"), MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                logger.Debug("cancel clear sent items.");
                return;
            }
            foreach (var message in SentItems)
            {
                message.IsReaded = true;
            }
            SentItems.Clear();
            SelectedMessage = new Message();
        }
        private bool CanClearSentItems()
        {
            if (SentItems == null || SentItems.Count == 0)
                return false;

            return true;
        }

        private RelayCommand _clearAllCmd;
        public ICommand ClearAllCmd
        {
            // The parameter is cast with as bool?, so only a boxed true skips the prompt. Null,
            // false, or a XAML string such as "True" all give a value that is not true, and the
            // dialog is shown.
            get { return _clearAllCmd ?? (_clearAllCmd = new RelayCommand(para => ClearAll(para as bool?), para => CanClear())); }
        }
        private void ClearAll(bool? isSilent)
        {
            // Returns without asking when both lists are already empty, even in silent mode.
            if (InBoxItems.Count == 0 && SentItems.Count == 0)
                return;
            logger.Debug("clear all messages.");
            if (!(isSilent ?? false))
            {
                string msg = LocalTextHelper.GetLocText("SureToDelete") + " " + LocalTextHelper.GetLocText("AllMessages") + "?";
                if (OnMessageBox(msg, LocalTextHelper.GetLocText("ConfirmDelete"), MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
                {
                    logger.Debug("cancel clear all messages.");
                    return;
                }
            }

            // Both lists are emptied only after a single confirmation, and each message is marked
            // read first.
            foreach (var message in InBoxItems)
            {
                message.IsReaded = true;
            }
            InBoxItems.Clear();
            foreach (var message in SentItems)
            {
                message.IsReaded = true;
            }
            SentItems.Clear();
            SelectedMessage = new Message();

        }
        private bool CanClear()
        {
            // Enabled when either list has at least one item.
            return CanClearInBox() || CanClearSentItems();
        }

        private RelayCommand _deleteInBoxItemCmd;
        public ICommand DeleteInBoxItemCmd
        {
            // No can-execute is supplied, so this is always enabled. With nothing selected the
            // prompt shows 0, and OK removes nothing but still resets SelectedMessage.
            get { return _deleteInBoxItemCmd ?? (_deleteInBoxItemCmd = new RelayCommand(s => RemoveInBoxItem())); }
        }
        private void RemoveInBoxItem()
        {
            logger.Debug("remove in box message.");
            string msg = LocalTextHelper.GetLocText("SureToDelete") + " " + SelectedInboxItems.Count + " " + LocalTextHelper.GetLocText("Message") + "?";
            if (this.OnMessageBox(msg, LocalTextHelper.GetLocText("ConfirmDelete"), MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                logger.Debug("cancel remove in box message.");
                return;
            }

            // Loops over a copy, so the selection collection may change as items leave the bound
            // list without breaking the loop. Removing an item the inbox does not hold has no
            // effect.
            SelectedInboxItems.ToList().ForEach(s =>
            {
                s.IsReaded = true;
                InBoxItems.Remove(s);
            });
            SelectedMessage = new Message();
        }

        private RelayCommand _deleteSentItemCmd;
        public ICommand DeleteSentItemCmd
        {
            get { return _deleteSentItemCmd ?? (_deleteSentItemCmd = new RelayCommand(s => RemoveSentItem())); }
        }
        private void RemoveSentItem()
        {
            // Works like RemoveInBoxItem on SentItems, but logs nothing.
            string msg = LocalTextHelper.GetLocText("SureToDelete") + " " + SelectedSentItems.Count + " " + LocalTextHelper.GetLocText("Message") + "?";
            if (this.OnMessageBox(msg, LocalTextHelper.GetLocText("ConfirmDelete"), MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
                return;
            SelectedSentItems.ToList().ForEach(s =>
            {
                s.IsReaded = true;
                SentItems.Remove(s);
            });
            SelectedMessage = new Message();
        }


        private RelayCommand _sendMessageCmd;
        public ICommand SendMessageCmd
        {
            // The bool returned by SendMessage is dropped when it runs through this command.
            get { return _sendMessageCmd ?? (_sendMessageCmd = new RelayCommand(param => SendMessage())); }
        }
        private RelayCommand _cancelSendCmd;
        public ICommand CancelSendCmd
        {
            get { return _cancelSendCmd ?? (_cancelSendCmd = new RelayCommand(param => CancelSend())); }
        }
        private void CancelSend()
        {
            logger.Debug("cancel send message.");
            // Setting null skips the flag recomputation. The getter then hands out a fresh empty
            // message.
            SelectedMessage = null;
            IsReadOnlyMode = true;
        }

        private RelayCommand _replyMessageCmd;
        public ICommand ReplyMessageCmd
        {
            get { return _replyMessageCmd ?? (_replyMessageCmd = new RelayCommand(param => ReplyMessage())); }
        }

        private RelayCommand _forwardMessageCmd;
        public ICommand ForwardMessageCmd
        {
            get { return _forwardMessageCmd ?? (_forwardMessageCmd = new RelayCommand(param => ForwardMessage())); }
        }

        private RelayCommand _clearReciverCmd;
        public ICommand ClearReciverCmd
        {
            get { return _clearReciverCmd ?? (_clearReciverCmd = new RelayCommand(param => ClearReciver())); }
        }

        private RelayCommand _removeSingleContactCmd;
        public ICommand RemoveSingleContactCmd
        {
            get
            {
                if (_removeSingleContactCmd == null)
                {
                    // The command parameter is passed straight through as an object.
                    _removeSingleContactCmd = new RelayCommand(RemoveSingleContact);
                }
                return _removeSingleContactCmd;
            }
        }

        private void RemoveSingleContact(object c)
        {
            logger.Debug("remove single contact.");
            // Only a MessageTarget parameter is handled. Null or any other type is ignored.
            var contact = c as MessageTarget;
            if (contact == null)
                return;
            RemoveSingleContect(contact);
        }

        private bool _IsMessageLicensed;
        public bool IsMessageLicensed
        {
            get { return _IsMessageLicensed; }
            set
            {
                if (_IsMessageLicensed == value) return;
                _IsMessageLicensed = value;
                RaisePropertyChanged("IsMessageLicensed");
            }
        }
        #endregion Cmd

        #endregion MVPM

        #region public method
        public void ReceiveMessage(Message msg)
        {
            // Host names are compared case-insensitively against Operator receivers only. Host
            // "OPS-01" matches a receiver named "ops-01", and delegate or group receivers never
            // match.
            string myName = Dns.GetHostName();
            if (msg.Receiver.Any(s => s.Type == MessageTargetType.Operator && s.Name.Equals(myName, StringComparison.OrdinalIgnoreCase)))
            {
                // The filter runs on the calling thread, but the change to the bound inbox is
                // posted to the UI dispatcher. Inserting at index 0 keeps the newest message
                // first.
                UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        msg.IsReaded = false;
                        InBoxItems.Insert(0, msg);
                    }));
            }

            // GetOperators only posts its work to the UI dispatcher, so the service call itself
            // runs on the UI thread. Localhost stays null until that work runs, and each message
            // that arrives before then queues another fetch.
            if (Localhost == null)
                Task.Factory.StartNew(GetOperators);
        }

        public bool SendMessage()
        {
            // A message with no receivers is not sent. The method returns false without calling
            // the service.
            if (!SelectedMessage.Receiver.Any())
            {
                return false;
            }
            // Sends a copy with its own snapshot of the receivers, so later edits to
            // SelectedMessage do not change what gets filed. Null content becomes empty, and the
            // sender is built from Localhost, which GetOperators must have found.
            Message msg = new Message()
                 {
                     TimeSent = DateTime.Now,
                     Sender = new MessageTarget() { ID = Localhost.Id, Name = Localhost.ClientName.ToString(), Type = MessageTargetType.Operator },
                     Content = SelectedMessage.Content ?? string.Empty,
                     Receiver = new ObservableCollection<MessageTarget>(SelectedMessage.Receiver.ToList()),
                 };

            logger.Debug("request to send message.");
            bool ret = Extensions.Service<ICoCoSService>.Use(service =>
            {
                return service.SendMessage(msg);
            });

            // On failure nothing changes: the user stays in compose mode with the text and
            // receivers intact.
            if (ret)
            {
                // Read-only mode is switched on before ClearReciver runs. That way only the
                // contact ticks are cleared, and the sent copy shown as SelectedMessage keeps its
                // receivers.
                IsReadOnlyMode = msg.IsReaded = true;
                SentItems.Insert(0, msg);
                SelectedMessage = msg;
                ClearReciver();
            }
            return ret;
        }

        public void ReplyMessage()
        {
            // Replies only to a message that is in the inbox, matched by ID. A selected sent item
            // or an empty default message returns without doing anything.
            if (!InBoxItems.Any() || InBoxItems.All(s => s.ID != SelectedMessage.ID))
                return;

            logger.Debug("reply message");
            MessageTarget originalSender = SelectedMessage.Sender;
            // For a sender named "Desk 2" the draft starts with "RE: Desk 2" and a newline.
            Message msg = new Message { Content = string.Format("RE: {0}\n", originalSender.Name) };

            msg.Receiver.Add(originalSender);

            // Ticks the matching contact so the lists show the receiver. Senders of any other type
            // are added without a tick.
            switch (originalSender.Type)
            {
                case MessageTargetType.Operator:
                    var opRestult = AvailableOperators.FirstOrDefault(s => s.ContactID == originalSender.ID);
                    if (opRestult != null)
                        opRestult.IsSelectAsContact = true;
                    break;
                case MessageTargetType.Delegate:
                    var dlgResult = AvailableDelegates.FirstOrDefault(s => s.ContactID == originalSender.ID);
                    if (dlgResult != null)
                        dlgResult.IsSelectAsContact = true;
                    break;
            }
            IsReadOnlyMode = false;
            // Writing the field directly skips the setter. The inbox and sent flags keep the
            // values of the original message, and the draft is not marked read.
            _selectedMessage = msg;
            RaisePropertyChanged("SelectedMessage");
        }

        public void ForwardMessage()
        {
            logger.Debug("forward message.");
            // Does not check where the selected message lives, so it also works on a sent item.
            // The draft carries a blank area for new text above the sender, time, Tos and original
            // content, and it starts with no receivers.
            Message msg = new Message()
            {
                Content = string.Format("FWD:\n\n\n\n\n\n\n Sender: {0}\n Sent Time{1}\n Receivers: {2}\n\n{3}"
                    , SelectedMessage.Sender.Name
                    , SelectedMessage.TimeSent
                    , SelectedMessage.Tos
                    , SelectedMessage.Content)
            };

            IsReadOnlyMode = false;
            // Skips the setter for the same reasons as in ReplyMessage.
            _selectedMessage = msg;
            RaisePropertyChanged("SelectedMessage");
        }

        public void GetReceivers()
        {
            // The operator refresh is only queued on the UI dispatcher, so AvailableOperators
            // updates after this method has returned. Delegates and groups are replaced right
            // away.
            GetOperators();

            AvailableDelegates.Clear();
            var delegates = _clientVm.MeetingData.OpenedMeeting.MeetingUsers;
            delegates.ToList().ForEach(AvailableDelegates.Add);

            AvailableGroups.Clear();
            _clientVm.MeetingData.OpenedMeeting.MeetingGroups.ToList().ForEach(s => AvailableGroups.Add(s));
        }
        /// <summary>
        /// Unticks every contact in all three lists. The receiver list is emptied only while
        /// composing, so a message being viewed keeps its receivers.
        /// </summary>
        public void ClearReciver()
        {
            logger.Debug("clear receiver.");

            foreach (IMessageContact group in AvailableGroups)
            {
                group.IsSelectAsContact = false;
            }
            foreach (IMessageContact d in AvailableDelegates)
            {
                d.IsSelectAsContact = false;
            }
            foreach (IMessageContact op in AvailableOperators)
            {
                op.IsSelectAsContact = false;
            }
            if (!IsReadOnlyMode)
                SelectedMessage.Receiver.Clear();
        }
        #endregion public method

        #region private method

        private void GetOperators()
        {
            // The whole body runs on the UI dispatcher, including the service call.
            UIDispatcher.BeginInvoke(new System.Action(() =>
            {
                _clientOpts = Extensions.Service<ICoCoSService>.Use(service => service.GetOperators());
                string myName = Dns.GetHostName();
                // If no entry matches this host, Localhost becomes null again, and the next
                // ReceiveMessage starts another fetch.
                Localhost = _clientOpts.FirstOrDefault(s => s.ClientName.ToString().Equals(myName, StringComparison.OrdinalIgnoreCase));
                // Ticked IDs are saved before the rebuild and given back to the new contacts. With
                // 5 and 9 ticked and the service now returning 5 and 7, 5 comes back ticked, 7
                // unticked, and 9 is gone.
                var selectedAsContact = AvailableOperators.Where(s => s.IsSelectAsContact).Select(s => s.ContactID).ToList();

                AvailableOperators.Clear();
                // Entries named like this machine are left out of the list.
                _clientOpts.Where(s => s.ClientName.ToString()!= myName).ToList().ForEach(s =>
                {
                    AvailableOperators.Add(new OperatorContact(s) { IsSelectAsContact = selectedAsContact.Any(t => t == s.Id) });
                });
            }));
        }

        private void RemoveSingleContect(MessageTarget contact)
        {
            switch (contact.Type)
            {
                case MessageTargetType.Operator:
                    // A contact that is no longer in the list, for example after a refresh, is
                    // skipped; group receivers only leave the message and have no list entry to
                    // untick.
                    var opContact = AvailableOperators.FirstOrDefault(s => s.ContactID == contact.ID);
                    if (opContact != null)
                        opContact.IsSelectAsContact = false;
                    break;
                case MessageTargetType.Delegate:
                    var dlgContact = AvailableDelegates.FirstOrDefault(s => s.ContactID == contact.ID);
                    if (dlgContact != null)
                        dlgContact.IsSelectAsContact = false;
                    break;
            }
            // The target leaves the selected message's receivers whatever its type.
            SelectedMessage.Receiver.Remove(contact);
        }


        #endregion private method
    }
}
