/*
 * Turns named events from the central unit into calls on PluginHoster, or into replies for threads
 * that wait on a request. OnEvent logs the event and normalizes the name and the parameter list. A
 * switch then does one of two things: it parses parameters and calls the host, or it stores the
 * parameter list (or an object deserialized from it) in an entry of _normalPackDic,
 * _audioRoutingPackDic or _micPackDic and sets that entry's Event so the waiter can read Object. A
 * reply is dropped unless its key was registered in the right dictionary before the event arrives.
 * Room add and delete events keep a shared counter under roomsOnCUlock and copy it into
 * _parameters.
 */
using SolnoRia;
using SolnoRia.SystemRouter;
using SolnoRia.SystemRouter.ProcessorToPlugin;
using ServerShared;
using ServerShared.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web.Script.Serialization;
using prideren;
using prideren.src.Common;
using prideren.Data.UniCosData;
using UniCosPlugin.Helper;
using ServerShared.UniCosPlugin.VotingControl;
using static UniCosPlugin.Helper.UnicosConverter;

namespace UniCosPlugin
{
    public partial class UniCosCommunicationProtocol : ICommPlugin,
                                                       ICommPluginConfigurationControl,
                                                       ICommPluginVotingControl,
                                                       ICommPluginMultiCosControl,
                                                       ICommPluginChairmanService,
                                                       ICommPluginIntercomService,
                                                       ICommPluginInteractive,
                                                       ICommPluginNameplateControl,
                                                       ITCCP,
                                                       ITCCP_TCP
    {

        /// <summary>
        /// Returns false for names no case handles and for a room deletion without "rid", and true
        /// otherwise, including names that are only acknowledged. There is no try/catch, so a parse
        /// or cast failure in any case propagates to the caller.
        /// </summary>
        public bool OnEvent(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramList)
        {
            // The log text is built from the parameters as they arrived, before a null list is
            // replaced below.
            string sLogString = "OnEvent: " + name + " with #params: " + PRIDERENParamListToString(paramList);

            if (CanLoggingMessage)
            {
                m_gui.LogCommunication(sLogString, true);
            }

            // An empty list lets every case index the list and call GetValue without its own null
            // check, so a missing key takes the default-value paths.
            if (paramList == null) paramList = new PRIDERENParamList();

            // Trimming lets names with surrounding whitespace still match the case labels.
            name = name.Trim();

            switch (name)
            {
                case CU2PC_EVT_ROOM_ADDED:
                    if (paramList["room"] != null)
                    {
                        var roomObject = paramList["room"].val;

                        // ConvertToType maps the deserialized value onto UnicosRoom, and the null
                        // check below guards against a result that could not be mapped.
                        var roomData = new JavaScriptSerializer().ConvertToType<UnicosRoom>(roomObject);

                        if (roomData != null)
                        {
                            // Only one room is left uncounted: the first one whose description
                            // equals CoConRoomDescription while CreatedRoom1ByCoCon is set. The
                            // flag is then cleared. If a second room with that description
                            // arrives, it is counted, just like any room with another description.
                            var skip = false;
                            if(roomData.rdes == CoConRoomDescription)
                            {
                                if (CreatedRoom1ByCoCon)
                                {
                                    CreatedRoom1ByCoCon = false;
                                    
                                }
                                else
                                {
                                    skip = true;
                                }

                            }
                            else
                            {
                                skip = true;
                            }
                            if (skip)
                            {
                                // The lock keeps the increment and the copy into _parameters
                                // together, so NumberOfRoomsOnCU always mirrors the counter.
                                lock (roomsOnCUlock)
                                {
                                    roomsOnCU++;

                                    _parameters.NumberOfRoomsOnCU = roomsOnCU;
                                }
                            }
                        }


                        // The log runs whenever "room" is present, even if the room was not
                        // counted or could not be deserialized.
                        LogText("Room has been added on CU, current roomsOnCU = " + roomsOnCU.ToString(), NLog.LogLevel.Debug, false);
                    }

                    break;
                case CU2PC_EVT_ROOM_DELETED:
                    // Without "rid" the event is reported as unhandled and the counter is left
                    // alone.
                    if (paramList["rid"] == null)
                    {
                        return false;
                    }

                    int roomId;
                    // The result of TryParse is ignored, and roomId is used only in the log. A
                    // "rid" that is present but not numeric logs as 0.
                    int.TryParse(paramList.GetValue("rid", "-1"), out roomId);

                    // The counter only decreases while it is positive, so a deletion seen at 0
                    // leaves it at 0.
                    if (roomsOnCU > 0)
                    {
                        lock (roomsOnCUlock)
                        {
                            roomsOnCU--;

                            _parameters.NumberOfRoomsOnCU = roomsOnCU;
                        }
                    }

                    LogText("Room " + roomId.ToString() + " has been deleted on CU, current roomsOnCU = " + roomsOnCU.ToString(), NLog.LogLevel.Debug, false);

                    break;
                case CU2PC_EVT_ALL_NetworkDeviceListFromCu:
                    {
                        // The network device list is handed over only if a request registered this
                        // key first: the raw list becomes Object and the Event wakes the waiter.
                        if (_normalPackDic.ContainsKey(CU2PC_EVT_ALL_NetworkDeviceListFromCu))
                        {
                            _normalPackDic[CU2PC_EVT_ALL_NetworkDeviceListFromCu].Object = paramList;
                            _normalPackDic[CU2PC_EVT_ALL_NetworkDeviceListFromCu].Event.Set();
                        }

                    }
                    break;
                case CD2CO_EVT_DELAUTHREQ:
                    {
                        // A missing "authtyp" becomes type 0, while a non-numeric one makes
                        // int.Parse throw before anything is delegated.
                        LoginAuthenticationType authType = (LoginAuthenticationType)int.Parse(paramList.GetValue("authtyp", "0"));
                        AuthenticationData authData;

                        switch (authType)
                        {
                            case LoginAuthenticationType.Fingerprint:
                                // For fingerprints only the fingerprint field is kept from
                                // "authdata". The device id comes from "did" (0 when absent), and
                                // a null deserialization leaves Fingerprint_data null.
                                FingerprintAuthenticationOnlyData fingerprint_data = new JavaScriptSerializer().ConvertToType<FingerprintAuthenticationOnlyData>(paramList["authdata"].val);
                                authData = new FingerprintAuthenticationData()
                                {
                                    Fingerprint_data = fingerprint_data != null ? fingerprint_data.Fingerprint_data : null,
                                    Did = int.Parse(paramList.GetValue("did", "0"))
                                };
                                break;
                            case LoginAuthenticationType.Keypad:
                                authData = new JavaScriptSerializer().ConvertToType<KeypadAuthenticationData>(paramList["authdata"].val);
                                break;
                            default:
                                authData = new JavaScriptSerializer().ConvertToType<AuthenticationData>(paramList["authdata"].val);
                                break;
                        }

                        // "uid" is required: when it is absent, the empty default makes int.Parse
                        // throw, and DelegateAuthenticationRequest is never reached.
                        int seat_id = int.Parse(paramList.GetValue("uid", ""));

                        PluginHoster.DelegateAuthenticationRequest(seat_id, authType, authData);
                    }
                    break;
                case CD2CO_EVT_LOGGEDIN:
                    {
                        string aUnitID = paramList.GetValue("uid", "");
                        int iUnitID = 0;
                        // A unit id that does not parse is ignored without error, in both the
                        // login and the logout case.
                        if (int.TryParse(aUnitID, out iUnitID))
                        {
                            PluginHoster.UnitLoginEvent(iUnitID);
                        }
                    }
                    break;
                case CD2CO_EVT_LOG_OUT:
                    {
                        string aUnitID = paramList.GetValue("uid", "");
                        int iUnitID = 0;
                        if (int.TryParse(aUnitID, out iUnitID))
                        {
                            PluginHoster.LogOut(iUnitID);
                        }
                    }
                    break;

                case CU2PC_EVT_ID_CARD_EVENT:
                    {
                        // Convert.ToInt32 throws on the empty default, so a card event without
                        // "uid" fails here.
                        int iUnitID = Convert.ToInt32(paramList.GetValue("uid", ""));
                        string evt = paramList.GetValue("evt", "");
                        string card_id = paramList.GetValue("cid", "");
                        List<byte> dataBlocks = null;

                        if (paramList["dblocks"] != null)
                        {
                            // Each text block is trimmed at its ends and then joined. For example,
                            // [" 0A1B ", "2C"] becomes "0A1B2C", which goes to ParseHexString as a
                            // single string.
                            List<string> dataBlockTexts = new JavaScriptSerializer().ConvertToType<List<string>>(paramList["dblocks"].val);
                            string hexValue = "";
                            if (dataBlockTexts != null && dataBlockTexts.Count > 0)
                            {
                                foreach (var item in dataBlockTexts)
                                {
                                    hexValue += item.Trim();
                                }
                            }
                            if(hexValue != "")
                            {
                                dataBlocks = ParseHexString(hexValue);
                                // An empty parse result is turned back into null, so the overload
                                // without data blocks is used below.
                                if (dataBlocks.Count == 0)
                                {
                                    dataBlocks = null;
                                }
                            }
                        }
                        

                        // "down" logs a badge in and "up" logs it out by card id. Any other evt
                        // value is ignored, and the case still counts as handled.
                        if (evt == "down")
                        {
                            if(dataBlocks == null || dataBlocks.Count == 0)
                            {
                                PluginHoster.LoginInWithBadgeEvent(iUnitID, card_id);
                            }
                            else
                            {
                                PluginHoster.LoginInWithBadgeEvent(iUnitID, card_id, dataBlocks);
                            }
                            
                        }
                        else if (evt == "up")
                        {
                            PluginHoster.LogOut(iUnitID, card_id);
                        }
                    }
                    break;
                case CU2PC_EVT_CARD_READER_ENABLE_EVENT:
                    {
                        // This reply goes to _audioRoutingPackDic, not _normalPackDic, so the
                        // waiting request has to register its key there.
                        if (_audioRoutingPackDic.ContainsKey(CU2PC_EVT_CARD_READER_ENABLE_EVENT))
                        {
                            _audioRoutingPackDic[CU2PC_EVT_CARD_READER_ENABLE_EVENT].Object = paramList;
                            _audioRoutingPackDic[CU2PC_EVT_CARD_READER_ENABLE_EVENT].Event.Set();
                        }
                    }
                    break;
                case CU2PC_EVT_OPERATING_MODE_CHANGED:
                    break;

                case "aistat":
                    {
                        var aiID = paramList.GetValue("uid", "");
                        var taiid = paramList.GetValue("itid", "");
                        // stat is parsed even though only the item id reaches ActivateAgendaItem,
                        // so a non-numeric stat throws before the item is activated.
                        var istat = int.Parse(paramList["stat"].val.ToString());
                        PluginHoster.ActivateAgendaItem(taiid);
                    }
                    break;

                case CD2CO_EVT_NEXT_AGENDAITEM:
                    {

                        // An empty "uid" makes Convert.ToInt32 throw, which applies to the next
                        // and the previous agenda item alike.
                        int aiID = Convert.ToInt32(paramList.GetValue("uid", ""));

                        PluginHoster.NextAgendaItem(aiID);

                    }

                    break;

                case CD2CO_EVT_PRE_AGENDAITEM:
                    {
                        int aiID = Convert.ToInt32(paramList.GetValue("uid", ""));

                        PluginHoster.PreviousAgendaItem(aiID);
                    }

                    break;
                case CD2CO_EVT_SEND_DOCUMENT_EMAIL:
                    {
                        string aUnitID = paramList.GetValue("uid", "");
                        string aDocID = paramList.GetValue("docid", "");
                    }

                    break;
                case CD2CO_EVT_STREAM_PICKED:
                    {
                        string aUnitID = paramList.GetValue("uid", "");
                        string aStreamID = paramList.GetValue("strid", "");
                    }

                    break;
                case "echo":
                    // val is cast straight to int, so "num" must arrive as a boxed integer and not
                    // as text.
                    int num = (int)paramList["num"].val;
                    string ots = paramList.GetValue("ots", "");
                    string dts = paramList.GetValue("dts", "");

                    break;
                case CD2CO_EVT_SERVICESTATEREQUEST:
                    {
                        // stat is unboxed directly, while uid and id go through ToString and
                        // int.Parse, so those two may arrive as numbers or as numeric text.
                        int stat = (int)paramList["stat"].val;
                        int seatid = int.Parse(paramList["uid"].val.ToString());
                        int defined = int.Parse(paramList["id"].val.ToString());

                        // stat is cast to CoConServiceState without a range check.
                        PluginHoster.SetSeatService(this, seatid, defined, (CoConServiceState)stat);

                    }

                    break;
                case CO28_EVT_MSG:
                    {
                        string target = paramList.GetValue("txtyp", "");

                        // Only direct messages of type "D" are built and delivered. Other values
                        // fall through to the break and still return true.
                        if (target == "D") // Message to designated single user ID
                        {
                            // Each message gets a fresh Guid and the local send time, and its
                            // sender is always typed as a delegate.
                            Message aMessage = new Message()
                            {
                                Content = paramList.GetValue("msg", ""),
                                ID = Guid.NewGuid(),
                                TimeSent = DateTime.Now,
                                Sender = new MessageTarget()
                                {
                                    ID = paramList.GetValue("txid", ""),
                                    Type = MessageTargetType.Delegate,
                                },
                                Receiver = new Collection<MessageTarget>()
                            };
                            // Both "rxdel" and "rxop" must be present as ArrayLists of strings, or
                            // the casts below throw. Delegate receivers are added before operator
                            // receivers.
                            var pcd = paramList["rxdel"].val;
                            var pcg = paramList["rxop"].val;

                            foreach (string cd in (System.Collections.ArrayList)pcd)
                            {
                                aMessage.Receiver.Add(new MessageTarget()
                                {
                                    ID = cd,
                                    Type = MessageTargetType.Delegate
                                });
                            }
                            foreach (string cg in (System.Collections.ArrayList)pcg)
                            {
                                aMessage.Receiver.Add(new MessageTarget()
                                {
                                    ID = cg,
                                    Type = MessageTargetType.Operator
                                });
                            }

                            // The message reaches the host before it is logged, so a failure in
                            // logging cannot keep it from being delivered.
                            PluginHoster.MessageEvent(aMessage);

                            if (CanLoggingMessage)
                            {
                                m_gui.LogCommunication(CO28_EVT_MSG + PRIDERENParamListToString(paramList), true);
                            }
                        }
                        break;
                    }
                case VOTING_BUTTON_BOARD_EVENT:
                    {
                        int uid = Convert.ToInt32(paramList.GetValue("uid", ""));
                        string src = paramList.GetValue("src", "");

                        // The "src" text is mapped to a button index by GetIndexFromButtonOrLed
                        // and narrowed to a byte for VoteButtonPushDown.
                        PluginHoster.VoteButtonPushDown(uid, (byte)GetIndexFromButtonOrLed(src));
                    }
                    break;
                case CU2PC_EVT_VOTESTATUSREQUEST:
                    {
                        // The codes are 0 stop, 1 start, 2 pause and 3 resume. Other numbers are
                        // ignored, and a missing "stat" makes Convert.ToInt32 throw.
                        int stat = Convert.ToInt32(paramList.GetValue("stat", ""));

                        if (stat == 0) // "Stop";
                        {
                            PluginHoster.VotingStopped();
                        }
                        else if (stat == 1) // "Start";
                        {
                            PluginHoster.VotingStarted();
                        }
                        else if (stat == 2) // "Pause";
                        {
                            PluginHoster.VotingPaused();
                        }
                        else if (stat == 3) // "Resume";
                        {
                            PluginHoster.VotingResume();
                        }


                    }

                    break;


                case CU2PC_EVT_INPUT_ROUTING_GROUP_ADDED :
                    {
                        // The "irg" value is read before the registration check, unlike the output
                        // and system cases, so it is evaluated even when nobody waits.
                        var uirg = paramList["irg"].val;
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_EVT_INPUT_ROUTING_GROUP_ADDED))
                            break;

                        // A null group still wakes the waiter, but Object is left as it was, so
                        // the waiter must not assume a fresh value.
                        if (uirg == null)
                        {
                            _audioRoutingPackDic[CU2PC_EVT_INPUT_ROUTING_GROUP_ADDED].Event.Set();
                            break;
                        }
                        // The added-group events hand over typed objects, while the deletion and
                        // update events below pass the raw parameter list.
                        UnicosInputRoutingGroup serializer = new JavaScriptSerializer().ConvertToType<UnicosInputRoutingGroup>(uirg);

                        _audioRoutingPackDic[CU2PC_EVT_INPUT_ROUTING_GROUP_ADDED].Object = serializer;

                        _audioRoutingPackDic[CU2PC_EVT_INPUT_ROUTING_GROUP_ADDED].Event.Set();
                    }
                    break;


                case CU2PC_EVT_OUTPUT_ROUTING_GROUP_ADDED :
                    {
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_EVT_OUTPUT_ROUTING_GROUP_ADDED))
                            break;

                        // As with input groups, a null "org" wakes the waiter without replacing
                        // Object.
                        var oog = paramList["org"].val;
                        if(oog == null)
                        {
                            _audioRoutingPackDic[CU2PC_EVT_OUTPUT_ROUTING_GROUP_ADDED].Event.Set();
                            break;
                        }
                        UnicosOutputRoutingGroup uog = new JavaScriptSerializer().ConvertToType<UnicosOutputRoutingGroup>(oog);

                        _audioRoutingPackDic[CU2PC_EVT_OUTPUT_ROUTING_GROUP_ADDED].Object = uog;

                        _audioRoutingPackDic[CU2PC_EVT_OUTPUT_ROUTING_GROUP_ADDED].Event.Set();
                        

                    }
                    break;
                case CU2PC_EVT_SYSTEM_ROUTING_GROUP_ADDED:
                    {
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_EVT_SYSTEM_ROUTING_GROUP_ADDED))
                            break;

                        // The system group follows the same pattern: a null "srg" releases the
                        // waiter and a present one is deserialized first.
                        var srg = paramList["srg"].val;
                        if (srg == null)
                        {
                            _audioRoutingPackDic[CU2PC_EVT_SYSTEM_ROUTING_GROUP_ADDED].Event.Set();
                            break;
                        }
                        UnicosSystemRoutingGroup usrg = new JavaScriptSerializer().ConvertToType<UnicosSystemRoutingGroup>(srg);

                        _audioRoutingPackDic[CU2PC_EVT_SYSTEM_ROUTING_GROUP_ADDED].Object = usrg;

                        _audioRoutingPackDic[CU2PC_EVT_SYSTEM_ROUTING_GROUP_ADDED].Event.Set();
                    }
                    break;
                case CU2PC_EVT_INPUT_ROUTING_GROUP_DELETED:
                    {
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_EVT_INPUT_ROUTING_GROUP_DELETED))
                            break;
                        // The waiter gets the whole parameter list and must pick out the
                        // identifiers itself.
                        _audioRoutingPackDic[CU2PC_EVT_INPUT_ROUTING_GROUP_DELETED].Object = paramList;
                        _audioRoutingPackDic[CU2PC_EVT_INPUT_ROUTING_GROUP_DELETED].Event.Set();
                    }

                    break;
                case CU2PC_EVT_OUTPUT_ROUTING_GROUP_DELETED :
                    {
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_EVT_OUTPUT_ROUTING_GROUP_DELETED))
                            break;
                        _audioRoutingPackDic[CU2PC_EVT_OUTPUT_ROUTING_GROUP_DELETED].Object = paramList;
                        _audioRoutingPackDic[CU2PC_EVT_OUTPUT_ROUTING_GROUP_DELETED].Event.Set();
                    }

                    break;
                case CU2PC_EVT_SYSTEM_ROUTING_GROUP_DELETED:
                    {
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_EVT_SYSTEM_ROUTING_GROUP_DELETED))
                            break;
                        _audioRoutingPackDic[CU2PC_EVT_SYSTEM_ROUTING_GROUP_DELETED].Object = paramList;
                        _audioRoutingPackDic[CU2PC_EVT_SYSTEM_ROUTING_GROUP_DELETED].Event.Set();
                    }

                    break;
                case CU2PC_EVT_INPUT_DELETED_FROM_ROUTING_GROUP:
                    {
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_EVT_INPUT_DELETED_FROM_ROUTING_GROUP))
                            break;
                        _audioRoutingPackDic[CU2PC_EVT_INPUT_DELETED_FROM_ROUTING_GROUP].Object = paramList;
                        _audioRoutingPackDic[CU2PC_EVT_INPUT_DELETED_FROM_ROUTING_GROUP].Event.Set();
                    }
                    break;

                case CU2PC_EVT_INPUTGROUP_DELETED_FROM_SYSTEM_GROUP:
                    {
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_EVT_INPUTGROUP_DELETED_FROM_SYSTEM_GROUP))
                            break;
                        _audioRoutingPackDic[CU2PC_EVT_INPUTGROUP_DELETED_FROM_SYSTEM_GROUP].Object = paramList;
                        _audioRoutingPackDic[CU2PC_EVT_INPUTGROUP_DELETED_FROM_SYSTEM_GROUP].Event.Set();
                    }
                    break;
                case CU2PC_EVT_SYSTEM_ROUTING_GROUP_UPDATED:
                    {
                        // Like the neighbouring cases, the update only wakes a waiter when a
                        // request has registered this key.
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_EVT_SYSTEM_ROUTING_GROUP_UPDATED))
                            break;
                        _audioRoutingPackDic[CU2PC_EVT_SYSTEM_ROUTING_GROUP_UPDATED].Object = paramList;
                        _audioRoutingPackDic[CU2PC_EVT_SYSTEM_ROUTING_GROUP_UPDATED].Event.Set();
                    }
                    break;
                case CU2PC_REP_ALL_OUTPUT_ROUTING_GROUPS:
                    {
                        // Replies listing all routing groups use the same handoff as events: store
                        // the raw list as Object, then set the Event.
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_REP_ALL_OUTPUT_ROUTING_GROUPS))
                            break;
                        _audioRoutingPackDic[CU2PC_REP_ALL_OUTPUT_ROUTING_GROUPS].Object = paramList;
                        _audioRoutingPackDic[CU2PC_REP_ALL_OUTPUT_ROUTING_GROUPS].Event.Set();
                    }

                    break;
                case CU2PC_REP_ALL_INPUT_ROUTING_GROUPS:
                    {
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_REP_ALL_INPUT_ROUTING_GROUPS))
                            break;
                        _audioRoutingPackDic[CU2PC_REP_ALL_INPUT_ROUTING_GROUPS].Object = paramList;
                        _audioRoutingPackDic[CU2PC_REP_ALL_INPUT_ROUTING_GROUPS].Event.Set();
                    }

                    break;
                case CU2PC_REP_ALL_SYSTEM_ROUTING_GROUPS:
                    {
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_REP_ALL_SYSTEM_ROUTING_GROUPS))
                            break;
                        _audioRoutingPackDic[CU2PC_REP_ALL_SYSTEM_ROUTING_GROUPS].Object = paramList;
                        _audioRoutingPackDic[CU2PC_REP_ALL_SYSTEM_ROUTING_GROUPS].Event.Set();
                    }
                    break;
                case CU2PC_EVT_MICROPHONE_BUTTON_EVENT:
                    {
                        // A missing "uid" defaults to "0" here, so it gives unit 0 instead of
                        // throwing as the cases with an empty default do.
                        int uid = Convert.ToInt32(paramList.GetValue("uid", "0"));

                        // The "evt" and "src" texts become ButtonEvent and ButtonSource values
                        // before they reach the host.
                        ButtonEvent eventData = UnicosConverter.ConvertStringToButtonEvent(paramList.GetValue("evt", ""));

                        ButtonSource src = UnicosConverter.ConvertStringToButtonSource(paramList.GetValue("src", ""));

                        PluginHoster.MicEventButtonEvent(uid, eventData, src);

                    }
                    break;

                case CU2PC_CUSTOM_BUTTON_EVENT:
                    {
                        int uid = Convert.ToInt32(paramList.GetValue("uid", "0"));
                        int buttonId = Convert.ToInt32(paramList.GetValue("bid", "0"));

                        ButtonEvent eventData = UnicosConverter.ConvertStringToButtonEvent(paramList.GetValue("evt", ""));

                        // Custom buttons use the overload that carries a button id, and their
                        // source is always CustomButton.
                        PluginHoster.MicEventButtonEvent(uid, buttonId, eventData, ButtonSource.CustomButton);

                    }
                    break;
                case CU2PC_EVT_BUTTON_BOARD_ENABLED:
                    {
                        int uidFromCu = Convert.ToInt32(paramList.GetValue("uid", "0"));
                        // Microphone waiters are keyed by unit id and reply name, so requests for
                        // several units can wait at once. With duplicate keys, FirstOrDefault
                        // serves only the first.
                        var  micKeyObject = _micPackDic.Keys.FirstOrDefault(y => y.UnitId == uidFromCu && y.MicReplyMessage == CU2PC_EVT_BUTTON_BOARD_ENABLED);
                        if (micKeyObject == null)
                            break;
                        _micPackDic[micKeyObject].Object = paramList;
                        _micPackDic[micKeyObject].Event.Set();

                    }
                    break;
                case CU2PC_EVT_MICROPHONE_MODE_UPDATED:
                    {
                        if (!_audioRoutingPackDic.ContainsKey(CU2PC_EVT_MICROPHONE_MODE_UPDATED))
                            break;
                        _audioRoutingPackDic[CU2PC_EVT_MICROPHONE_MODE_UPDATED].Object = paramList;
                        _audioRoutingPackDic[CU2PC_EVT_MICROPHONE_MODE_UPDATED].Event.Set();
                    }
                    break;
                case PC2CU_SYNCRES:
                    {
                        // The result is kept in documentSuccess before the host is told, and text
                        // other than true or false makes Boolean.Parse throw.
                        documentSuccess = Boolean.Parse(paramList.GetValue("success", "false"));
                        PluginHoster.DocumentSyncStateChange(documentSuccess);
                    }
                    break;
                case CU2PC_EVT_CARD_ID_EVENT:
                    {
                        if (!_normalPackDic.ContainsKey(CU2PC_EVT_CARD_ID_EVENT))
                            break;
                        _normalPackDic[CU2PC_EVT_CARD_ID_EVENT].Object = paramList;
                        _normalPackDic[CU2PC_EVT_CARD_ID_EVENT].Event.Set();
                    }
                    break;
                case CU2CO_EVT_MEETING_STATUS_REQUEST:
                    {
                        // The id defaults to 0. A missing "stat" is read as the text "6" and
                        // converted with MultiCosMeetingState.Stop as the fallback value.
                        PluginHoster.ChangeMeetingStatusRequest(int.Parse(paramList.GetValue("id", "0")), paramList.GetValue("stat", "6").CastEnumerationValue(SolnoRia.MultiCosMeetingState.Stop));
                    }
                    break;
                case CU2CO_EVT_REQUEST_AGENDA_ITEM:
                    // A missing "taiid" asks for agenda item 0.
                    PluginHoster.ChangeActiveAgendaItem(int.Parse(paramList.GetValue("taiid", "0")));
                    break;
                case CU2CO_AUTHORITY_VOTE_EVENT:
                    {
                        // An unknown or missing "voting_button" becomes None before it is
                        // converted to int. The numeric ids default to 0 when absent.
                        PluginHoster.AuthorityVoted(int.Parse(paramList.GetValue("unit_id", "0")),
                                                        (int)paramList.GetValue("voting_button", "").CastEnumerationValue(UnicosVotingButtonLedName.None),
                                                        int.Parse(paramList.GetValue("delegate_id", "0")),
                                                        int.Parse(paramList.GetValue("voting_for_delegate_id", "0")));
                    }
                    break;
                // These names are recognized and acknowledged with true without any action, so
                // they are not reported as unknown.
                case CU2PC_EVT_UNIT_DELETED:
                case CU2PC_EVT_UNIT_ADDED:
                case CU2PC_EVT_ALL_UNITS_INITIALIZED:
                case CU2PC_EVT_CHAIRMAN:
                case CU2PC_EVT_CHAIRMEN:
                case CU2PC_EVT_UNITINFO:
                case "finc":
                case CU2PC_EVT_INPUT_ADDED_TO_ROUTING_GROUP:
                case CU2PC_EVT_OUTPUT_ADDED_TO_ROUTING_GROUP:
                case CU2PC_EVT_OUTPUT_DELETED_FROM_ROUTING_GROUP:
                case CU2PC_EVT_INPUTGROUP_ADDED_TO_SYSTEM_GROUP:
                case CU2PC_EVT_INPUT_ROUTING_GROUP_UPDATED:
                case CU2PC_EVT_OUTPUT_ROUTING_GROUP_UPDATED:
                case CU2PC_EVT_INPUT_STATUS_UPDATED:
                case CU2PC_EVT_INPUTGROUP_MIX_GAIN_UPDATED:
                case CU2PC_EVT_VUMETER_VALUES_UPDATED:
                case CU2PC_EVT_LED_STATUS_UPDATED:
                case CU2PC_EVT_OUTPUT_CHANNEL_LED_UPDATE:
                case "pchie":
                    break;

                default:
                    // Unknown names return false, which tells the caller this plugin did not
                    // handle the event.
                    return false;
            }
            return true;

        }

        /// <summary>
        /// Plain text messages are only logged when logging is enabled, and the method always
        /// reports them as unhandled.
        /// </summary>
        public bool OnMessage(PRIDEREN prideren, PRIDERENPacketHeader header, string text)
        {
            // not handle, but display into debug;
            if (CanLoggingMessage)
            {
                m_gui.Log("OnMessage: " + text);
            }
            return false;
        }


        /// <summary>
        /// Returns true only when the connection check passes and SendFNC reports success, and it
        /// does not wait for any reply from the unit. Because of short-circuit evaluation nothing
        /// is sent while disconnected, and the request carries the group id as "gid" and the entry
        /// as "aire".
        /// </summary>
        public bool AddAudioInputToRoutingGroupAsync(int gid, UnicosAudioInputRoutingEntry entry)
        {
            bool result = false;
            PRIDERENParamList parameters = new PRIDERENParamList("gid", gid, "aire", entry);

            if (CheckConnectionState() && prideren.SendFNC(PC2CU_ADD_INPUT_TO_ROUTING_GROUP, QoS_L, PriderenConstants.AckTypeOblige_O, PriderenConstants.SequenceTypeCheck_C, 0, 0, parameters))
            {
                result = true;
            }
            return result;
        }


    }
}
