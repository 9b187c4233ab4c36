/*
 * Turns conference state into outgoing events for conference desks, plus one for the central unit,
 * over the shared prideren link. Each public method converts its arguments into a
 * PRIDERENParamList of short keys, sometimes wrapping domain objects in wire data types, and
 * passes it to SendEVT with an event name, a QoS level, source COCON, a target and an address
 * (99999, 0, a desk number or VOTE_ALL_UNITS). Some methods first confirm the link through
 * CheckConnectionState or a null and IsConnected test and skip quietly when it is down. The rest
 * call prideren directly and assume it is set.
 */
using SolnoRia;
using SolnoRia.DataAccess;
using SolnoRia.SystemRouter;
using SolnoRia.SystemRouter.ProcessorToPlugin;
using ServerShared;
using ServerShared.Extensions;
using ServerShared.UniCosPlugin;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using prideren;
using prideren.src.Common;
using prideren.src.Data;
using prideren.src.Data.UniCosData;
using prideren.src.Data.UniCosData.EnumDefine;
using prideren.src.Data.UniCosData.Screen;
using Microsoft.Win32;

namespace UniCosPlugin
{
    public partial class UniCosCommunicationProtocol : ICommPlugin, ICommPluginConfigurationControl, ICommPluginVotingControl, ICommPluginMultiCosControl, ICommPluginChairmanService, ICommPluginIntercomService, ICommPluginInteractive, ICommPluginNameplateControl, ITCCP, ITCCP_TCP
    {
        /// <summary>
        /// Percentages are taken over those who voted, so voted = total - notvoted. For example,
        /// total 10 and notvoted 2 give voted 8, and option key 0 with 6 votes is sent as opt "1",
        /// abs 6, pct 75. When voted is zero or negative nothing is sent, which also keeps the
        /// division below from running with a zero divisor.
        /// </summary>
        public void NotifyVoteResultsToCd(Dictionary<int, int> result, int votingAgendaItemId, double notvoted, double total)
        {
            double voted = total - notvoted;
            if (voted <= 0)
            {
                return;
            }
            string itemId = votingAgendaItemId.ToString();
            VotingResultData resultData = new VotingResultData();
            resultData.it = itemId;
            resultData.det = result.Select(s =>
            {
                var detail = new VotingResultDetailData();
                // Option keys in the dictionary are zero-based and go out one-based.
                detail.opt = (s.Key + 1).ToString();
                detail.abs = s.Value;
                // The int count is divided by the double voted, so this is floating-point division
                // and keeps fractional percentages.
                detail.pct = (s.Value / voted) * 100;
                return detail;
            }).ToList();
            // The item id travels twice, as itid and inside the single result entry, and the
            // results are wrapped in a one-element array.
            this.prideren.SendEVT(CO2CD_EVT_VOTERESULTS, QoS_H, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("itid", itemId, "res", new VotingResultData[] { resultData }));
        }

        public void NotifyOperatorToAll(List<ClientConnection> operators)
        {
            // The whole operator list goes out in one event, each entry built from the
            // connection's Id and ClientName text with an empty third field.
            PRIDERENParamList param = new PRIDERENParamList("oper", operators.Select(s => new OperatorData(s.Id, s.ClientName.ToString(), "")).ToList());
            this.prideren.SendEVT(CO2CD_EVT_OPERS, QoS_M, COCON, CONFERENCEDESK, 0, 99999, param);
        }

        /// <summary>
        /// Sends one add event per operator rather than one batch, so an empty list sends nothing.
        /// </summary>
        public void NotifyOperatorAddedToAll(List<ClientConnection> operators)
        {
            foreach (ClientConnection cc in operators )
            {
                PRIDERENParamList param = new PRIDERENParamList("oper", new OperatorData(cc.Id, cc.ClientName.ToString(), ""));
                this.prideren.SendEVT(CO2CD_EVT_ADDOPER, QoS_M, COCON, CONFERENCEDESK, 0, 99999, param);
            }
        }
        /// <summary>
        /// A removal carries only the connection Id, one event per operator.
        /// </summary>
        public void NotifyOperatorRemovedToAll(List<ClientConnection> operators)
        {
            foreach (ClientConnection cc in operators)
            {
                PRIDERENParamList param = new PRIDERENParamList("id", cc.Id);
                this.prideren.SendEVT(CO2CD_EVT_REMOVE_OPER, QoS_M, COCON, CONFERENCEDESK, 0, 99999, param);
            }
        }


        public void NotifySetScreenToCd(int deskNumber, bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options)
        {
            // Unlike most events here, this one is addressed to the given desk number. The screen
            // enum goes out as its int value, and the options object is both read for seatId (sent
            // as uid) and converted as a whole under opt.
            this.prideren.SendEVT(CO2CD_EVT_GOTOSCREEN, QoS_L, COCON, CONFERENCEDESK, 0, deskNumber,
                new PRIDERENParamList("lck", isLocked, "go", isGoto,"show",isShow, "scr", (int)screen, "uid", options.seatId, "opt", UnicosScreenControlOptions.Converter(options)));
        }

        public void NotifyRemoveScreenLockToCd(int deskNumber)
        {
            // Sends an empty parameter list, so the event name and desk number alone carry the
            // meaning.
            this.prideren.SendEVT(CO2CD_EVT_REMOVE_SCREEN_LOCK, QoS_L, COCON, CONFERENCEDESK, 0, deskNumber, new PRIDERENParamList());
        }

        public void ResetDisplay(int micId)
        {
            // The only event in this class aimed at CENTRALUNIT with address 0, carrying the mic
            // id as uid.
            this.prideren.SendEVT(CO2CD_EVT_RESETDISPLAY, QoS_M, COCON, CENTRALUNIT, 0, 0, new PRIDERENParamList("uid", micId));
        }

        public void TemplatePropertyChanged(string name, string value)
        {
            // Name and value are sent as raw strings, with no check that the property exists.
            this.prideren.SendEVT(CO2CD_EVT_PROPERTY_CHANGED, QoS_L, COCON, CONFERENCEDESK, 0, 99999,
                new PRIDERENParamList("prop", name, "val", value));
        }

        public void NotificationReceived(string unitId, string type, string message)
        {
            // Uses a literal event name, and only the message, not the type or unit id, is wrapped
            // as a MultiLingualString.
            this.prideren.SendEVT("notify", QoS_L, COCON, CONFERENCEDESK, 0, 99999,
                new PRIDERENParamList("uid", unitId, "typ", type, "msg",new MultiLingualString(message)));
        }

        public void TimersChanged(CoConTimer meetingTimer, List<CoConTimer> delegateTimers, List<CoConGroupTimer> groupTimer, List<CoConTimer> agendaItemTimers, List<CoConTimer> votingItemTimer)
        {
            // check is all timer are reset
            if (meetingTimer.SpeechTime.TotalMilliseconds < 1 && delegateTimers.Count == 0 && groupTimer.Count == 0 && agendaItemTimers.Count == 0 && votingItemTimer.Count == 0)
            {
                return;
            }
            // Every timer category below becomes a set of parallel arrays, so index i in del,
            // dremst, dtotst, dwarst, den and ddown all describe the same delegate timer. Any
            // added key must follow the same Select order over the same list.
            PRIDERENParamList param = new PRIDERENParamList();
            // Remaining time is SpeechTime minus the rounded SpeechTimeUsed, in milliseconds. It
            // is clamped to zero unless the timer is allowed to go negative. For example, 60 s
            // allowed and 75 s used gives -15000, sent as 0, or as -15000 when IsNegative is set.
            double mremt = (meetingTimer.SpeechTime - meetingTimer.SpeechTimeUsed.Round()).TotalMilliseconds;
            mremt = mremt > 0 || meetingTimer.IsNegative ? mremt : 0;
            param.Add("mremt", mremt);
            param.Add("mtott", meetingTimer.SpeechTime.TotalMilliseconds);
            param.Add("mwart", meetingTimer.WarningTime.TotalMilliseconds);
            param.Add("men", meetingTimer.IsEnable);
            param.Add("mdown", meetingTimer.CountDown);
            // Each timer's Context is cast to int and used as its id on the wire: delegate, group,
            // agenda item or voting item.
            param.Add("del", delegateTimers.Select(s => (int)s.Context).ToArray());
            param.Add("dremst", delegateTimers.Select(s =>
            {
                double remst = (s.SpeechTime - s.SpeechTimeUsed.Round()).TotalMilliseconds;
                remst = remst > 0 || s.IsNegative ? remst : 0;
                return remst;
            }).ToArray());
            param.Add("dtotst", delegateTimers.Select(s => s.SpeechTime.TotalMilliseconds).ToArray());
            param.Add("dwarst", delegateTimers.Select(s => s.WarningTime.TotalMilliseconds).ToArray());
            // A delegate timer counts as enabled only when that delegate's mic is on according to
            // PluginHoster.IsMicOn, the timer is enabled and it is not paused. The group, agenda
            // and voting categories send IsEnable alone.
            param.Add("den", delegateTimers.Select(s => PluginHoster.IsMicOn((int)s.Context) && s.IsEnable && !s.IsPaused).ToArray());
            param.Add("ddown", delegateTimers.Select(s => s.CountDown).ToArray());
            param.Add("grp", groupTimer.Select(s => (int)s.Context).ToArray());
            param.Add("gremst", groupTimer.Select(s =>
            {
                double remst = (s.SpeechTime - s.SpeechTimeUsed.Round()).TotalMilliseconds;
                remst = remst > 0 || s.IsNegative ? remst : 0;
                return remst;
            }).ToArray());
            param.Add("gtotst", groupTimer.Select(s => s.SpeechTime.TotalMilliseconds).ToArray());
            param.Add("gwarst", groupTimer.Select(s => s.WarningTime.TotalMilliseconds).ToArray());
            param.Add("gen", groupTimer.Select(s => s.IsEnable).ToArray());
            param.Add("gdown", groupTimer.Select(s => s.CountDown).ToArray());
            param.Add("ait", agendaItemTimers.Select(s => (int)s.Context).ToArray());
            param.Add("aremt", agendaItemTimers.Select(s =>
            {
                double remst = (s.SpeechTime - s.SpeechTimeUsed.Round()).TotalMilliseconds;
                remst = remst > 0 || s.IsNegative ? remst : 0;
                return remst;
            }).ToArray());
            param.Add("atott", agendaItemTimers.Select(s => s.SpeechTime.TotalMilliseconds).ToArray());
            param.Add("awart", agendaItemTimers.Select(s => s.WarningTime.TotalMilliseconds).ToArray());
            param.Add("aen", agendaItemTimers.Select(s => s.IsEnable).ToArray());
            param.Add("adown", agendaItemTimers.Select(s => s.CountDown).ToArray());
            param.Add("vit", votingItemTimer.Select(s => (int)s.Context).ToArray());
            param.Add("vremt", votingItemTimer.Select(s =>
            {
                double remst = (s.SpeechTime - s.SpeechTimeUsed.Round()).TotalMilliseconds;
                remst = remst > 0 || s.IsNegative ? remst : 0;
                return remst;
            }).ToArray());
            param.Add("vtott", votingItemTimer.Select(s => s.SpeechTime.TotalMilliseconds).ToArray());
            param.Add("vwart", votingItemTimer.Select(s => s.WarningTime.TotalMilliseconds).ToArray());
            param.Add("ven", votingItemTimer.Select(s => s.IsEnable).ToArray());
            param.Add("vdown", votingItemTimer.Select(s => s.CountDown).ToArray());

            // The whole parameter list is built before the connection check, so that work is done
            // even when the send is skipped.
            if (CheckConnectionState())
                this.prideren.SendEVT("timers", QoS_L, COCON, CONFERENCEDESK, 0, 99999, param);
        }

        public void NotifyAllDelegateInfo(ICollection<UnicosGroupData> groups, ICollection<UnicosDelegateData> delegates, ICollection<UnicosUnitData> units)
        {
            // When the link is down the delegate snapshot is dropped, not queued.
            if (this.prideren != null && this.prideren.IsConnected)
            {
                // Groups, delegates and units are each converted to their wire types and sent
                // together in one event under g, d and u.
                List<GroupData> groupDataList = groups.Select(g => new GroupData(g)).ToList();
                List<DelegateData> delegateDataList = delegates.Select(d => new DelegateData(d)).ToList();
                List<Unit_MultiCosData> unitDataList = units.Select(unit => new Unit_MultiCosData(unit)).ToList();

                this.prideren.SendEVT(CO2CD_EVT_DELEGATEINFO, QoS_L, COCON, CONFERENCEDESK, 0, 99999,
                                                      new PRIDERENParamList("g", groupDataList, "d", delegateDataList, "u", unitDataList));
            }
        }

        public void NotifyMeetingInfoToCd(string title, string description, int authenticationMod, int authenticationType, int loginAuthType)
        {
            if (this.CheckConnectionState())
            {
                // Title and description are wrapped as MultiLingualString. The three
                // authentication values pass through as plain ints without validation.
                this.prideren.SendEVT(CO2CD_EVT_MEETINGINFO, QoS_L, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("ti", new MultiLingualString(title), "des", new MultiLingualString(description),
                                                                                                                  "amod", authenticationMod, "atyp", authenticationType, "authtyp", loginAuthType));
            }
        }

        public void NotifyLanguagesToCd()
        {
            if (this.prideren != null && this.prideren.IsConnected) {
                // The language list is fixed to a single entry, id 1 "English", whatever the
                // arguments or configuration.
                this.prideren.SendEVT(CO2CD_EVT_LANGUAGES, QoS_M, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("lang",
                                                          new List<LanguageData>() { new LanguageData(1, "English", "", "") }));
            }
        }

        public void PatchAgendaItem(int id, string title, string description)
        {
            if (this.prideren != null && this.prideren.IsConnected) {
                // Addressed to VOTE_ALL_UNITS rather than 99999, with the item id sent as text.
                this.prideren.SendEVT(CO2CD_EVT_PATCHAGENDAITEM, QoS_L, COCON, CONFERENCEDESK, 0, VOTE_ALL_UNITS,
                                  new PRIDERENParamList("id", id.ToString(), "title", new MultiLingualString(title), "description", new MultiLingualString(description)));
            }
        }

        public void NotifyAgendaToCd(SolnoRia.DataAccess.Agenda agenda)
        {
            if (this.prideren != null && this.prideren.IsConnected) {
                // The whole agenda is converted through AgendaData and sent under ag, also
                // addressed to VOTE_ALL_UNITS.
                this.prideren.SendEVT(CO2CD_EVT_AGENDA, QoS_L, COCON, CONFERENCEDESK, 0, VOTE_ALL_UNITS, new PRIDERENParamList("ag", new AgendaData(agenda)));
            }
        }
        public void NotifyAgendaItemStateToCd(List<SolnoRia.DataAccess.AgendaItem> changedAgendaItems)
        {
            if (this.CheckConnectionState())
            {
                // Three parallel lists are built in the same order as changedAgendaItems. Ids come
                // from the raw items, while stat and cstat come from the converted AgendaItemData,
                // so any status mapping done by that conversion applies here.
                List<int> itemsIdList = changedAgendaItems.Select(item => item.Id).ToList();
                List<AgendaItemData> itemsDataList = changedAgendaItems.Select(item => new AgendaItemData(item)).ToList();
                List<int> agStatus = itemsDataList.Select(item => item.stat).ToList();
                List<MultiLingualString> agCstatus = itemsDataList.Select(item => item.cstat).ToList();
                this.prideren.SendEVT("aistat", QoS_L, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("it", itemsIdList, "stat", agStatus, "cstat", agCstatus));
            }
        }
        public void NotifySelectAgendaItemToCd(int itemId, bool Lock, bool fullscreen)
        {
            if (this.CheckConnectionState())
            {
                // The item id goes out as text together with the lock and full-screen flags.
                this.prideren.SendEVT(CO2CD_EVT_SELECTAGENDAITEM, QoS_L, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("id", itemId.ToString(), "lck", Lock, "fs", fullscreen));
            }
        }

        public void NotifyDocumentListToCd(List<SolnoRia.DataAccess.Document> documents)
        {
            if (this.prideren != null && this.prideren.IsConnected)
            {
                // The documents are passed as a deferred LINQ sequence without ToList, unlike the
                // other list-based events here.
                this.prideren.SendEVT(CO2CD_EVT_DOCUMENTLIST, QoS_M, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("doc", documents.Select(document => new DocumentData(document))));
            }
        }

        public void NotifyAddDocumentToCd(SolnoRia.DataAccess.Document document)
        {
            // Sends without any connection check, unlike the full document list above.
            this.prideren.SendEVT(CO2CD_EVT_ADDDOCUMENT, QoS_L, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("doc", new DocumentData(document)));
        }

        public void NotifyUpdateDocumentToCd(List<SolnoRia.DataAccess.Document> documents)
        {
            // Each updated document gets its own edit event, so an empty list sends nothing.
            foreach (SolnoRia.DataAccess.Document document in documents)
            {
                this.prideren.SendEVT(CO2CD_EVT_EDITDOCUMENT, QoS_L, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("doc", new DocumentData(document)));
            }
        }

        public void NotifyDeleteDocumentToCd(List<int> docId)
        {
            // One remove event per id, each id sent as text.
            foreach (int id in docId)
            {
                this.prideren.SendEVT(CO2CD_EVT_REMOVEDOCUMENT, QoS_L, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("id", id.ToString()));
            }
        }

        public void NotifyServiceListToCd(List<SolnoRia.DataAccess.ConferenceService> serviceList)
        {
            if (this.prideren != null && this.prideren.IsConnected) {
                // The services are converted to ServiceData and sent as one list.
                List<ServiceData> servData = serviceList.Select(service => new ServiceData(service)).ToList();
                this.prideren.SendEVT(CO2CD_EVT_SERVICELIST, QoS_L, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("serv", servData));
            }
        }

        public void NotifyServiceStateToCd(int unitId, int serviceId, CoConServiceState state)
        {
            int intstate = 0;
            // State codes are Confirmed 0, InProgress 1 and NotActive 2. Any other state falls
            // through as 0 and so reaches the desk as Confirmed.
            switch (state)
            {
                case CoConServiceState.Confirmed:
                    intstate = 0;
                    break;
                case CoConServiceState.InProgress:
                    intstate = 1;
                    break;
                case CoConServiceState.NotActive:
                    intstate = 2;
                    break;
                default:
                    break;
            }
            // Unit id and service id go out as ints, alongside the mapped state code.
            this.prideren.SendEVT(CO2CD_EVT_SERVICESTATECHANGED, QoS_L, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("uid", unitId, "id", serviceId, "stat", intstate));
        }

        public void NotifySelectDocumentToCd(int documentId, bool Lock, bool fullscreen)
        {
            // Same parameter shape as the agenda item and website selection events, with only the
            // event name differing.
            this.prideren.SendEVT(CO2CD_EVT_SELECTDOCUMENT, QoS_L, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("id", documentId.ToString(), "lck", Lock, "fs", fullscreen));
        }

        public void NotifySelectWebsiteToCd(int webId, bool Lock, bool fullscreen)
        {
            // The website id is sent as text with the same lock and full-screen flags.
            this.prideren.SendEVT(CO2CD_EVT_SELECTWEBSITE, QoS_L, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("id", webId.ToString(), "lck", Lock, "fs", fullscreen));
        }

        public void NotifyMicStateChangedToCd(int unitId, int state)
        {
            // Address 0 is used here, and both unit id and state are sent as strings rather than
            // ints.
            this.prideren.SendEVT(CO2CD_EVT_MICSTATECHANGED, QoS_L, COCON, CONFERENCEDESK, 0, 0, new PRIDERENParamList("uid", unitId.ToString(), "stat", state.ToString()));
        }

        public void NotifyMicStatesChanged(List<int> speakers, List<int> requests, List<int> reply = null)
        {

            // Speakers and requests are always included, even when empty.
            PRIDERENParamList param = new PRIDERENParamList("on", speakers, "req", requests);
            // The reply key is added only for a non-null, non-empty list, so the desk sees no
            // reply entry rather than an empty one.
            if (reply != null && reply.Count > 0)
            {
                param.Add("reply",reply);
            }
            this.prideren.SendEVT(CO2CD_EVT_MICSTATESCHANGED, QoS_L, COCON, CONFERENCEDESK, 0, 0, param);
        }
        public void AddStreamToCd(StreamData stream)
        {
            // The StreamData object is passed as-is under str, without conversion to another wire
            // type.
            this.prideren.SendEVT(CO2CD_EVT_AddSTREAM, QoS_L, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("str", stream));
        }
    }
}
