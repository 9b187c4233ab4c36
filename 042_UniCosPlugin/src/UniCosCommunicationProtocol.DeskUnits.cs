/*
 * Drives desk units and the central unit by building small payloads of LED, button, audio and
 * routing settings and sending them through prideren. Most methods only report whether the send
 * succeeded. The request/reply methods register a ManualResetObject under a key for the expected
 * reply in a shared dictionary (_micPackDic, _normalPackDic or _audioRoutingPackDic) before
 * sending. They then wait up to _shortWaitTime for the event to be signalled and read the reply
 * back from that entry. A finally block then removes the entry again. The desk LED helpers all
 * funnel into SetUnitLedStatusAsync, and raw JSON messages go out over a short-lived separate TCP
 * connection.
 */
using SolnoRia;
using SolnoRia.SystemRouter;
using SolnoRia.SystemRouter.ProcessorToPlugin;
using NLog;
using ServerShared;
using ServerShared.UniCosPlugin;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows;
using prideren;
using prideren.Data.UniCosData;
using prideren.src;
using prideren.src.Data;
using prideren.src.Data.UniCosData;
using System.Globalization;
using WebSocket4Net;
using UniCosPlugin.AudioHelper;
using UniCosPlugin.Helper;
using System.Runtime.CompilerServices;

namespace UniCosPlugin
{
    public partial class UniCosCommunicationProtocol : ICommPlugin, ICommPluginConfigurationControl, ICommPluginVotingControl, ICommPluginMultiCosControl, ICommPluginChairmanService, ICommPluginIntercomService, ICommPluginInteractive, ICommPluginNameplateControl, ITCCP, ITCCP_TCP
    {
        /// <summary>
        /// Switches a desk's microphone fully off without checking any reply. The mic and ring LEDs
        /// go dark, the output channel LED is set to steady white and the audio input is switched
        /// off, and the results of all three sends are discarded.
        /// </summary>
        public void TurnOffDeskWithoutCheckReply(int unitId)
        {
            var micLed = new UnicosLED
            {
                name = "mic",
                blink = "off",
                color = "red"
            };

            var ringLed = new UnicosLED
            {
                name = RING_LED_NAME,
                blink = "off",
                color = "red"
            };

            var leds = new List<UnicosLED>
                {
                    micLed,
                    ringLed
                };

            SetUnitLedStatusAsync(unitId, leds);

            SetOutputChannelLedAsync(unitId, "on", "white");
            SetAudioInputStatusAsync(unitId, 256, false, false);
        }

        /// <summary>
        /// Only the mute button LED changes, to white with blink mode "on"; the audio input is not
        /// touched, so muting audio must be done separately. Returns whether the LED message was
        /// sent.
        /// </summary>
        public bool MuteForIDeskUnit(int unitId)
        {
            var muteLed = new UnicosLED
            {
                name = MUTE_BUTTON_NAME,
                blink = "on",
                color = "white"
            };

            var leds = new List<UnicosLED>
                {
                    muteLed
                };

            if (SetUnitLedStatusAsync(unitId, leds))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counterpart of MuteForIDeskUnit: the same mute button LED is sent with blink "off", and
        /// the audio input is again left alone.
        /// </summary>
        public bool UnmuteForIDeskUnit(int unitId)
        {
            var muteLed = new UnicosLED
            {
                name = MUTE_BUTTON_NAME,
                blink = "off",
                color = "white"
            };

            var leds = new List<UnicosLED>
                {
                    muteLed
                };

            if (SetUnitLedStatusAsync(unitId, leds))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Restores the mic LED to the white, blink "on" state that the mute and switch-off paths
        /// also use; the ring LED keeps whatever state it had.
        /// </summary>
        public bool SetIDeskMicLedToDefault(int unitId)
        {
            var micLed = new UnicosLED
            {
                name = "mic",
                blink = "on",
                color = "white"
            };

            var leds = new List<UnicosLED>
                {
                    micLed
                };
            return SetUnitLedStatusAsync(unitId, leds);
        }

        /// <summary>
        /// Marks a speaking desk: mic and ring LEDs red with blink "on" and the audio input
        /// enabled. With isUnmute false the output channel LED also turns red; with isUnmute true
        /// it is left as it was.
        /// </summary>
        public bool TurnOnMicrophoneForIDeskUnit(int unitId, bool isUnmute)
        {
            var micLed = new UnicosLED
            {
                name = "mic",
                blink = "on",
                color = "red"
            };

            var ringLed = new UnicosLED
            {
                name = RING_LED_NAME,
                blink = "on",
                color = "red"
            };

            var leds = new List<UnicosLED>
                {
                    micLed,
                    ringLed
                };

            // Both sends are made before their results are combined, so a failed audio send does
            // not prevent the LED send. Only these two results decide the return value; the result
            // of the output channel LED send is ignored.
            var aResult = SetAudioInputStatusAsync(unitId, 256, true, false);
            var ledResult = SetUnitLedStatusAsync(unitId, leds);

            if (!isUnmute)
            {
                SetOutputChannelLedAsync(unitId, "on", "red");
            }

            if (ledResult && aResult)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Identical to TurnOnMicrophoneForIDeskUnit except that mic and ring LEDs use the "medium"
        /// blink mode instead of "on".
        /// </summary>
        public bool TurnOnMicrophoneForIDeskUnitWithBlinking(int unitId, bool isUnmute)
        {
            var micLed = new UnicosLED
            {
                name = "mic",
                blink = "medium",
                color = "red"
            };

            var ringLed = new UnicosLED
            {
                name = RING_LED_NAME,
                blink = "medium",
                color = "red"
            };

            var leds = new List<UnicosLED>
                {
                    micLed,
                    ringLed
                };

            var aResult = SetAudioInputStatusAsync(unitId, 256, true, false);
            var ledResult = SetUnitLedStatusAsync(unitId, leds);

            if (!isUnmute)
            {
                SetOutputChannelLedAsync(unitId, "on", "red");
            }

            if (ledResult && aResult)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// LED-only form of the blinking switch-on: the audio input is not changed, so this only
        /// alters what the desk shows. The return value reflects just the unit LED send.
        /// </summary>
        public bool SetMicrophoneForIDeskUnitWithBlinking(int unitId, bool isUnmute)
        {
            var micLed = new UnicosLED
            {
                name = "mic",
                blink = "medium",
                color = "red"
            };

            var ringLed = new UnicosLED
            {
                name = RING_LED_NAME,
                blink = "medium",
                color = "red"
            };

            var leds = new List<UnicosLED>
                {
                    micLed,
                    ringLed
                };


            var ledResult = SetUnitLedStatusAsync(unitId, leds);

            if (!isUnmute)
            {
                SetOutputChannelLedAsync(unitId, "on", "red");
            }

            if (ledResult)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// LED-only form of TurnOnMicrophoneForIDeskUnit with blink mode "on"; callers that also
        /// need the audio input on must call SetAudioInputStatusAsync themselves.
        /// </summary>
        public bool SetMicrophoneForIDeskUnitWithoutBlinking(int unitId, bool isUnmute)
        {
            var micLed = new UnicosLED
            {
                name = "mic",
                blink = "on",
                color = "red"
            };

            var ringLed = new UnicosLED
            {
                name = RING_LED_NAME,
                blink = "on",
                color = "red"
            };

            var leds = new List<UnicosLED>
                {
                    micLed,
                    ringLed
                };


            var ledResult = SetUnitLedStatusAsync(unitId, leds);

            if (!isUnmute)
            {
                SetOutputChannelLedAsync(unitId, "on", "red");
            }

            if (ledResult)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Passes true for both audio flags, while the switch-on path passes true, false and the
        /// switch-off path false, false. Only the mic LED is set to white, so the ring LED and the
        /// output channel LED keep their current states.
        /// </summary>
        public bool TurnMuteMicrophoneForIDeskUnit(int unitId)
        {
            var micLed = new UnicosLED
            {
                name = "mic",
                blink = "on",
                color = "white"
            };

            var leds = new List<UnicosLED>
                {
                    micLed
                };

            var aResult = SetAudioInputStatusAsync(unitId, 256, true, true);
            var ledResult = SetUnitLedStatusAsync(unitId, leds);

            if (ledResult && aResult)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reverses TurnOnMicrophoneForIDeskUnit: the ring LED goes dark, the mic LED returns to
        /// white with blink "on", and the audio flags are false, false. With isUnmute false the
        /// output channel LED goes back to white. Returns true only when both the audio send and
        /// the unit LED send succeed.
        /// </summary>
        public bool TurnOffMicrophoneForIDeskUnit(int unitId, bool isUnmute)
        {
            var micLed = new UnicosLED
            {
                name = "mic",
                blink = "on",
                color = "white"
            };

            var ringLed = new UnicosLED
            {
                name = RING_LED_NAME,
                blink = "off",
                color = "red"
            };

            var leds = new List<UnicosLED>
                {
                    micLed,
                    ringLed
                };

            var aResult = SetAudioInputStatusAsync(unitId, 256, false, false);
            var ledResult = SetUnitLedStatusAsync(unitId, leds);

            if (!isUnmute)
            {
                SetOutputChannelLedAsync(unitId, "on", "white");
            }

            if (ledResult && aResult)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Darkens the mic and ring LEDs without touching the audio input. With isUnmute false the
        /// output channel LED is also set to white. The result covers only the unit LED send.
        /// </summary>
        public bool TurnOffLedForIDeskUnit(int unitId, bool isUnmute)
        {
            var micLed = new UnicosLED
            {
                name = "mic",
                blink = "off",
                color = "red"
            };

            var ringLed = new UnicosLED
            {
                name = RING_LED_NAME,
                blink = "off",
                color = "red"
            };

            var leds = new List<UnicosLED>
                {
                    micLed,
                    ringLed
                };

            var ledResult = SetUnitLedStatusAsync(unitId, leds);

            if (!isUnmute)
            {
                SetOutputChannelLedAsync(unitId, "on", "white");
            }

            if (ledResult)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Registers a waiter in _micPackDic and creates the dictionary on first use. TryAdd
        /// returns false when an equal key is already present, so a duplicate is tried three times;
        /// after that the existing entry stays and the new object is not registered. Any exception,
        /// such as one for a null key, ends the attempts silently.
        /// </summary>
        private void AddObjectToMicPackDic(MicEventKeyObject micEventKey, ManualResetObject manualResetObject)
        {
            if (_micPackDic == null)
            {
                _micPackDic = new ConcurrentDictionary<MicEventKeyObject, ManualResetObject>();
            }

            bool isRemoved = false;
            int loopCount = 0;
            while (!isRemoved && loopCount < 3)
            {
                try
                {
                    isRemoved = _micPackDic.TryAdd(micEventKey, manualResetObject);
                    loopCount++;
                }
                catch (Exception)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the waiter for this key with at most three TryRemove attempts; a key that is
        /// absent just yields false three times. If _micPackDic was never created, the resulting
        /// exception is caught and the method returns without doing anything. The removed object is
        /// discarded.
        /// </summary>
        private void RemoveObjectFromMicPackDic(MicEventKeyObject micEventKey)
        {
            ManualResetObject manualResetObject = null;

            bool isRemoved = false;
            int loopCount = 0;
            while (!isRemoved && loopCount < 3)
            {
                try
                {
                    isRemoved = _micPackDic.TryRemove(micEventKey, out manualResetObject);
                    loopCount++;
                }
                catch (Exception)
                {
                    break;
                }
            }
        }

        #region Set Buttons ans LEDs

        /// <summary>
        /// The unit-scoped voting senders put "uid" in the payload and use the per-unit message,
        /// while the room-scoped ones omit it and address every voting board. None of them waits
        /// for a reply.
        /// </summary>
        public void SetVotingButtonsEnabledForUnit(int uid, List<UnicosButton> buttons)
        {
            PRIDERENParamList payload = new PRIDERENParamList("uid", uid, "bttns", buttons);
            prideren.SendSET(SET_ENABLED_BUTTON_EVENTS_FOR_THE_VOTING_BUTTON_BOARD_IN_A_UNIT, QoS_L, payload);
        }

        public void SetVotingButtonsEnabledForRoom(List<UnicosButton> buttons)
        {
            PRIDERENParamList payload = new PRIDERENParamList("bttns", buttons);
            prideren.SendSET(SET_ENABLED_BUTTON_EVENTS_FOR_ALL_VOTING_BUTTON_BOARDS_IN_THE_ROOM, QoS_L, payload);
        }

        public void SetVotingLEDsEnabledForUnit(int uid, List<UnicosLED> LEDs)
        {
            PRIDERENParamList payload = new PRIDERENParamList("uid", uid, "leds", LEDs);
            prideren.SendSET(SET_LED_STATUS_FOR_THE_VOTING_BUTTON_BOARD_IN_A_UNIT, QoS_L, payload);
        }

        public void SetVotingLEDsEnabledForRoom(List<UnicosLED> LEDs)
        {
            PRIDERENParamList payload = new PRIDERENParamList("leds", LEDs);
            prideren.SendSET(SET_LED_STATUS_FOR_ALL_VOTING_BUTTON_BOARDS_IN_THE_ROOM, QoS_L, payload);
        }

        /// <summary>
        /// Buttons and LEDs go out as two separate messages, and each is skipped when its list is
        /// empty, so two empty lists send nothing. A null list throws at its Count() check, after
        /// any earlier send has already gone out.
        /// </summary>
        public void SetVotingButtonsAndLEDsForUnit(int uid, List<UnicosButton> buttons, List<UnicosLED> LEDs)
        {
            if (buttons.Count() > 0)
            {
                PRIDERENParamList payload1 = new PRIDERENParamList("uid", uid, "bttns", buttons);
                prideren.SendSET(SET_ENABLED_BUTTON_EVENTS_FOR_THE_VOTING_BUTTON_BOARD_IN_A_UNIT, QoS_L, payload1);
            }

            if (LEDs.Count() > 0)
            {
                PRIDERENParamList payload2 = new PRIDERENParamList("uid", uid, "leds", LEDs);
                prideren.SendSET(SET_LED_STATUS_FOR_THE_VOTING_BUTTON_BOARD_IN_A_UNIT, QoS_L, payload2);
            }
        }

        /// <summary>
        /// Room-wide form of SetVotingButtonsAndLEDsForUnit with the same skipping of empty lists.
        /// </summary>
        public void SetVotingButtonsAndLEDsForRoom(List<UnicosButton> buttons, List<UnicosLED> LEDs)
        {
            if (buttons.Count() > 0)
            {
                PRIDERENParamList payload1 = new PRIDERENParamList("bttns", buttons);
                prideren.SendSET(SET_ENABLED_BUTTON_EVENTS_FOR_ALL_VOTING_BUTTON_BOARDS_IN_THE_ROOM, QoS_L, payload1);
            }

            if (LEDs.Count() > 0)
            {
                PRIDERENParamList payload2 = new PRIDERENParamList("leds", LEDs);
                prideren.SendSET(SET_LED_STATUS_FOR_ALL_VOTING_BUTTON_BOARDS_IN_THE_ROOM, QoS_L, payload2);
            }
        }

        #region Badge Setting

        /// <summary>
        /// The waiter is registered under the fixed card-id event key in _normalPackDic, so only
        /// one request can be pending at a time. The Synchronized attribute makes callers on this
        /// instance run one at a time. Returns an empty string when the send fails, when no reply
        /// arrives within _shortWaitTime, when the reply is empty, or when the reply names another
        /// unit.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public string GetCardId(int uid)
        {
            var result = string.Empty;

            try
            {
                var payload = new PRIDERENParamList("uid", (object)uid);

                var po = new ManualResetObject();

                _normalPackDic.Add(CU2PC_EVT_CARD_ID_EVENT, po);

                if (prideren.SendSET(PC2CU_GET_CARD_ID, QoS_L, payload))
                {
                    // Once signalled, the event is reset and the reply is read back from the entry
                    // registered under the same key.
                    if (po.Event.WaitOne(_shortWaitTime, true))
                    {
                        po.Event.Reset();

                        var requestPriderenParam = _normalPackDic[CU2PC_EVT_CARD_ID_EVENT].Object as PRIDERENParamList;
                        if (requestPriderenParam != null && requestPriderenParam.Count > 0)
                        {
                            var replyUnitId = Convert.ToInt32(requestPriderenParam["uid"].val);
                            var replyCardId = requestPriderenParam.GetValue("cid", "");

                            // A reply for another desk is discarded. For example, asking for unit
                            // 12 and receiving uid 7 leaves the result empty even though a card id
                            // came back.
                            if (replyUnitId == uid)
                            {
                                result = replyCardId;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Removing the entry in finally frees the fixed key for the next call, even after
                // a timeout or an exception.
                _normalPackDic.Remove(CU2PC_EVT_CARD_ID_EVENT);
            }

            return result;
        }

        /// <summary>
        /// Enables card-reader button events on one unit and waits for the confirming reply,
        /// registered in _audioRoutingPackDic under the card-reader enable event key. Success means
        /// that a reply arrived in time and its uid matches unitId.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool SetEnableCardButtonEvents(int unitId, List<UnicosButton> buttons)
        {
            bool result = false;

            ManualResetObject po = new ManualResetObject();
            _audioRoutingPackDic.Add(CU2PC_EVT_CARD_READER_ENABLE_EVENT, po);
            try
            {

            PRIDERENParamList payload = new PRIDERENParamList("uid", unitId, "bttns", buttons);
            if (prideren.SendSET(PC2CU_SET_CARD_READER_ENABLED, QoS_L, payload))
            {
                if (po.Event.WaitOne(_shortWaitTime, true))
                {
                    po.Event.Reset();

                    PRIDERENParamList reply = _audioRoutingPackDic[CU2PC_EVT_CARD_READER_ENABLE_EVENT].Object as PRIDERENParamList;
                    // A reply without "uid" falls back to "0", so when unitId is 0 such a reply
                    // counts as a match.
                    if (reply != null && Convert.ToInt32(reply.GetValue("uid", "0")) == unitId)
                    {
                        ArrayList enabledUnicosButtons = reply["bttns"].val as ArrayList;
                        JavaScriptSerializer ser = new JavaScriptSerializer();

                        List<UnicosButton> buttonListResult = new List<UnicosButton>();

                        foreach (var item in enabledUnicosButtons)
                        {
                            UnicosButton button = ser.ConvertToType<UnicosButton>(item);
                            if (button != null)
                            {
                                buttonListResult.Add(button);
                            }
                        }

                        result = true;
                    }
                }
            }
            }
            finally
            {
                _audioRoutingPackDic.Remove(CU2PC_EVT_CARD_READER_ENABLE_EVENT);
            }

            return result;
        }

        /// <summary>
        /// Room-wide card-reader enable. No reply is awaited, so nothing confirms that the readers
        /// applied it.
        /// </summary>
        public void SetEnableButtonEventForAllCardReadersInRoom(List<UnicosButton> buttons)
        {
            PRIDERENParamList payload = new PRIDERENParamList("bttns", buttons);

            prideren.SendSET(PC2CU_SET_ALL_CARD_READER_ENABLED, QoS_L, payload);
        }

        /// <summary>
        /// Only DESFire adds "ctype" 1 and the "dblocks" list. For any other card type the payload
        /// is the same as the one-argument overload's.
        /// </summary>
        public void SetEnableButtonEventForAllCardReadersInRoom(List<UnicosButton> buttons, SolnoRia.RFIDCardType cardType, List<int> dataBlock)
        {
            PRIDERENParamList payload = new PRIDERENParamList("bttns", buttons);

            if (cardType == SolnoRia.RFIDCardType.DESFire)
            {
                payload.Add("ctype", 1);
                payload.Add("dblocks", dataBlock);
            }

            prideren.SendSET(PC2CU_SET_ALL_CARD_READER_ENABLED, QoS_L, payload);
        }

        /// <summary>
        /// Enables the "carddetect" button for both its "up" and "down" events on every reader in
        /// the room.
        /// </summary>
        public void EnableAllBadgeReadersInRoom()
        {
            var buttonNames = new List<string>
                {
                    "up",
                    "down"
                };

            var unicosButton = new UnicosButton
            {
                name = "carddetect",
                enev = buttonNames
            };

            var unicosButtons = new List<UnicosButton>
                {
                    unicosButton
                };

            SetEnableButtonEventForAllCardReadersInRoom(unicosButtons);
        }

        /// <summary>
        /// Same button set as EnableAllBadgeReadersInRoom, passed through the card-type overload so
        /// DESFire readers also get the data block list.
        /// </summary>
        public void EnableAllBadgeReadersInRoom(SolnoRia.RFIDCardType cardType, List<int> dataBlock)
        {
            var buttonNames = new List<string>
                {
                    "up",
                    "down"
                };

            var unicosButton = new UnicosButton
            {
                name = "carddetect",
                enev = buttonNames
            };

            var unicosButtons = new List<UnicosButton>
                {
                    unicosButton
                };

            SetEnableButtonEventForAllCardReadersInRoom(unicosButtons, cardType, dataBlock);
        }

        /// <summary>
        /// Sends the same "carddetect" button with an empty event list; that empty list is the only
        /// thing that separates disabling from enabling.
        /// </summary>
        public void DisableAllBadgeReadersInRoom()
        {
            var buttonNames = new List<string>();

            var unicosButton = new UnicosButton
            {
                name = "carddetect",
                enev = buttonNames
            };

            var unicosButtons = new List<UnicosButton>
                {
                    unicosButton
                };

            SetEnableButtonEventForAllCardReadersInRoom(unicosButtons);
        }

        #endregion Badge Setting

        #region Document

        /// <summary>
        /// Sent as an event through SendEVT with default addressing, not as a SET like the delete
        /// below.
        /// </summary>
        private void SynchronizeDocumentWithIDC(string path)
        {
            PRIDERENParamList payload = new PRIDERENParamList();
            payload.Add("path", path);

            prideren.SendEVT(PC2CU_SYNCDOC, QoS_L, payload);
        }

        /// <summary>
        /// Uses explicit addressing to the conference desks with the same trailing arguments as
        /// ChangeDelegateInfo.
        /// </summary>
        public void DeleteDocumentOnIDC(string path)
        {
            PRIDERENParamList payload = new PRIDERENParamList("path", path);

            prideren.SendSET(PC2CD_DELETE_DOCUMENT, QoS_L, COCON, CONFERENCEDESK, 0, 99999, payload);
        }
        
        #endregion Document

        #region Regional Settings

        /// <summary>
        /// The language id travels with "uid" 0 in the payload and zero in both trailing address
        /// arguments.
        /// </summary>
        public void SetUnicosInterfaceLanguage(int id)
        {
            prideren.SendSET(CHANGE_INTERFACE_LANGUAGE, QoS_L, COCON, CONFERENCEDESK, 0, 0, new PRIDERENParamList("uid", 0, "lang", id));
        }
        #endregion Regional Settings

        #region Delegate Profile

        /// <summary>
        /// The data is wrapped in a new DelegateData and sent as an event with QoS_H, while the
        /// other senders in this class use QoS_L.
        /// </summary>
        public void ChangeDelegateInfo(UnicosDelegateData delegateData)
        {
            prideren.SendEVT(CO2CD_EVT_CHANGE_DELEGATE, QoS_H, COCON, CONFERENCEDESK, 0, 99999, new PRIDERENParamList("del", new DelegateData(delegateData)));
        }
        #endregion Delegate Profile

        #region Regional Settings

        /// <summary>
        /// Forwards the stored CD_CHANGE_REGIONAL_SETTINGS value as "keyb". A missing setting, or
        /// text that is not an integer such as "de", returns without sending; a stored "3" sends
        /// keyb 3.
        /// </summary>
        private void SendIDCRegionalSettingsToCU()
        {
            var regionalSettingsId = settingsHelper.GetSetting("CD_CHANGE_REGIONAL_SETTINGS");
            if (regionalSettingsId == null)
            {
                return;
            }

            var regionalSettingId = -1;
            if (!int.TryParse(regionalSettingsId, out regionalSettingId))
            {
                return;
            }

            var payload = new PRIDERENParamList("uid", 0, "keyb", regionalSettingId);
            prideren.SendSET(CHANGE_REGIONAL_SETTINGS, QoS_L, COCON, CONFERENCEDESK, 0, 0, payload);
        }
        #endregion Regional Settings

        /// <summary>
        /// Sent as a function call to the central unit without waiting for a reply.
        /// </summary>
        public void SetConferenceAudioChannels(UnicosConferenceAudioChannel audioChannel)
        {
            PRIDERENParamList payload = new PRIDERENParamList("cac", audioChannel);

            prideren.SendFNC(PC2CU_SET_CONFERENCE_AUDIO_CHANNELS, QoS_L, COCON, CENTRALUNIT, 0, 0, payload);
        }

        /// <summary>
        /// The key records the unit id, the expected reply message and the selector id. The waiter
        /// is registered under that key before the request is sent, so a reply that arrives quickly
        /// still finds it.
        /// </summary>
        public UnicosChannelSelectorRouting GetSelectorRouting(int unitId, UnicosChannelSelectorID selectorId)
        {
            UnicosChannelSelectorRouting result = null;

            if (prideren == null)
            {
                return result;
            }

            //Create a key object for reply message
            MicEventKeyObject replyObject = new MicEventKeyObject()
            {
                UnitId = unitId,
                MicReplyMessage = CU2PC_EVT_SELECTOR_ROUTING_UPDATE,
                ChannelSelectorId = selectorId.ToString(),
            };

            try
            {
                //send a message
                PRIDERENParamList payload = new PRIDERENParamList("uid", unitId, "csid", selectorId.ToString());

                //Create a new ManualResetObject for multithread
                var po = new ManualResetObject();

                AddObjectToMicPackDic(replyObject, po);

                // Returns null when prideren is missing, when the send fails, or when no reply arrives
                // within _shortWaitTime.
                if (prideren.SendFNC(PC2CU_GET_SELECTOR_ROUTING, QoS_L, COCON, CENTRALUNIT, 0, 0, payload))
                {
                    //send message success
                    if (po.Event.WaitOne(_shortWaitTime, true))
                    {
                        //Wait util receiving the reply messages
                        //reset the manual object
                        po.Event.Reset();

                        //get message object from dic to check it is what we need
                        PRIDERENParamList reply = _micPackDic[replyObject].Object as PRIDERENParamList;
                        if (reply != null)
                        {
                            // The "csr" value is converted with JavaScriptSerializer. Unlike
                            // SetSelectorRouting, no uid or content check is made here.
                            result = new JavaScriptSerializer().ConvertToType<UnicosChannelSelectorRouting>(reply["csr"].val);
                        }
                    }
                }
            }
            finally
            {
                //Remove the entry from _micPackDic
                RemoveObjectFromMicPackDic(replyObject);
            }

            return result;
        }

        /// <summary>
        /// Follows the same flow as GetSelectorRouting, but the key also carries the requested
        /// routing and success needs confirmation. The reply must name unitId, with a missing uid
        /// counting as 0, and its routing must Equal the requested one.
        /// </summary>
        public bool SetSelectorRouting(int unitId, UnicosChannelSelectorID channelSelectorId, UnicosChannelSelectorRouting channelSelectorRouting)
        {
            bool result = false;

            //Create a key object for reply message
            MicEventKeyObject replyObject = new MicEventKeyObject()
            {
                UnitId = unitId,
                MicReplyMessage = CU2PC_EVT_SELECTOR_ROUTING_UPDATE,
                ChannelSelectorId = channelSelectorId.ToString(),
                ChannelSelectorRouting = channelSelectorRouting
            };

            try
            {
                //send a message
                PRIDERENParamList payload = new PRIDERENParamList("uid", unitId, "csid", channelSelectorId.ToString(), "csr", channelSelectorRouting);

                //Create a new ManualResetObject for multithread
                var po = new ManualResetObject();

                AddObjectToMicPackDic(replyObject, po);

                if (prideren.SendFNC(PC2CU_SET_SELECTOR_ROUTING, QoS_L, COCON, CENTRALUNIT, 0, 0, payload))
                {
                    //send message success
                    if (po.Event.WaitOne(_shortWaitTime, true))
                    {
                        //Wait util receiving the reply messages
                        //reset the manual object
                        po.Event.Reset();

                        //get message object from dic to check it is what we need
                        PRIDERENParamList reply = _micPackDic[replyObject].Object as PRIDERENParamList;
                        if (reply != null)
                        {
                            var receiveChannelSelectorRouting = new JavaScriptSerializer().ConvertToType<UnicosChannelSelectorRouting>(reply["csr"].val);

                            if (Convert.ToInt32(reply.GetValue("uid", "0")) == unitId && receiveChannelSelectorRouting.Equals(channelSelectorRouting))
                            {
                                result = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                //Remove the entry from _micPackDic
                RemoveObjectFromMicPackDic(replyObject);
            }

            return result;
        }

        /// <summary>
        /// Returns only whether the send succeeded. It does not wait for the routing update reply
        /// that SetSelectorRouting checks.
        /// </summary>
        public bool SetSelectorRoutingAsync(int unitId, UnicosChannelSelectorID channelSelectorId, UnicosChannelSelectorRouting channelSelectorRouting)
        {
            var result = false;

            var payload = new PRIDERENParamList("uid", unitId, "csid", channelSelectorId.ToString(), "csr", channelSelectorRouting);

            // There is no null check on prideren here, unlike the other async senders.
            if (prideren.SendFNC(PC2CU_SET_SELECTOR_ROUTING, QoS_L, COCON, CENTRALUNIT, 0, 0, payload))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Sent without waiting for a reply; returns false when prideren is null or the send fails.
        /// </summary>
        public bool SetSelectableOutputChannelsAsync(int unitId, List<int> selectableOutputChannels)
        {
            bool result = false;

            var payload = new PRIDERENParamList("uid", unitId, "soc", selectableOutputChannels);

            if (prideren != null && prideren.SendFNC(PC2CU_SET_SELECTABLE_OUTPUT_CHANNELS, QoS_L, COCON, CENTRALUNIT, 0, 0, payload))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Each argument goes into the payload under a key of the same name, so the lists are
        /// passed to the central unit exactly as given.
        /// </summary>
        public bool SetOutputChannelRoutingAsync(int unitId, List<bool> socl, List<int> soc, List<bool> acsl, int acs)
        {
            var result = false;

            var payload = new PRIDERENParamList("uid", unitId, "socl", socl, "soc", soc, "acsl", acsl, "acs", acs);
            if (prideren != null && prideren.SendFNC(PC2CU_SET_OUTPUT_CHANNEL_ROUTING, QoS_L, COCON, CENTRALUNIT, 0, 0, payload))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Only blink and color describe the state here; the unit is named by "uid". The desk
        /// methods above use it to show red while a microphone is on and white otherwise.
        /// </summary>
        public bool SetOutputChannelLedAsync(int unitId, string ledBlink, string ledColor)
        {
            var result = false;

            var ledName = new UnicosLED
            {
                name = "",
                blink = ledBlink,
                color = ledColor
            };

            var payload = new PRIDERENParamList("uid", unitId, "ocl", ledName);

            if (prideren != null && prideren.SendFNC(PC2CU_SET_OUTPUT_CHANNEL_LED, QoS_L, COCON, CENTRALUNIT, 0, 0, payload))
            {
                result = true;
            }

            return result;
        }
        /// <summary>
        /// Every desk LED method in this class ends here. It uses SendSET with default addressing,
        /// and true means only that the message was sent, not that the desk applied it.
        /// </summary>
        public bool SetUnitLedStatusAsync(int uid, List<UnicosLED> leds)
        {
            bool result = false;

            var payload = new PRIDERENParamList("uid", uid, "leds", leds);

            if (prideren != null && prideren.SendSET(PC2CU_SET_LED_ONE_UNIT, QoS_L, payload))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// ledStatus becomes the blink field and the colour is always red; the result is whatever
        /// SetUnitLedStatusAsync reports.
        /// </summary>
        public bool ControlNextButtonLed(int unitId, string ledStatus)
        {
            var ledName = new UnicosLED
            {
                name = NEXT_BUTTON_NAME,
                blink = ledStatus,
                color = "red"
            };
            List<UnicosLED> controledButtonLed = new List<UnicosLED>
            {
                ledName
            };

            return SetUnitLedStatusAsync(unitId, controledButtonLed);
        }

        /// <summary>
        /// Same as ControlNextButtonLed, but for the priority button LED.
        /// </summary>
        public bool ControlProButtonLed(int unitId, string ledStatus)
        {
            var ledName = new UnicosLED
            {
                name = PRIORITY_BUTTON_NAME,
                blink = ledStatus,
                color = "red"
            };
            List<UnicosLED> controledButtonLed = new List<UnicosLED>
            {
                ledName
            };

            return SetUnitLedStatusAsync(unitId, controledButtonLed);
        }

        /// <summary>
        /// Reads two characters per byte and drops a trailing odd character. For example, "0A1F"
        /// gives len 2 and the bytes 10 and 31, while "ABC" gives only 171. A pair that does not
        /// parse as hex is skipped, so the list can be shorter than len.
        /// </summary>
        public List<byte> ParseHexString(string hexString)
        {
            var len = hexString.Length >> 1;
            var value = new byte();
            var arr = new List<byte>();
            for (var i = 0; i < len; i++)
            {
                if ((((i << 1) + 2) <= hexString.Length) &&
                byte.TryParse(hexString.Substring(i << 1, 2),
                    NumberStyles.HexNumber, CultureInfo.CurrentCulture, out value))
                {
                    arr.Add(value);
                }
            }

            return arr;
        }

        /// <summary>
        /// Wraps the JSON text in a "con" header with a JSON body type and sends it over the
        /// connection passed in. The caller owns that connection and must close it.
        /// </summary>
        private void SendJsonMessage(string packetToEcho, PRIDEREN_TCP connection)
        {
            var txHeader = new PRIDERENPacketHeader("con", -1, BODY_TYPE.JSON, 0);
            connection.SendJson(txHeader, packetToEcho, null, 3);
        }

        /// <summary>
        /// Returns a new four-element list on each call, so a caller can change it without
        /// affecting other callers.
        /// </summary>
        private List<int> UnicosPacketHeader()
        {
            var packetHeader = new List<int>
            {
                16432,
                0,
                0,
                0
            };

            return packetHeader;
        }

        /// <summary>
        /// Builds the JSON text by hand. For example, serial 5, type 2 and packet [1, 2] give
        /// {"nam":"ncer","ser":5,"typ":2,"pck":[1, 2]}. Each call opens its own connection.
        /// </summary>
        private void NcerMessage(int serial, int type, List<int> packet)
        {
            var jsonEchoMessage = "{\"nam\":\"ncer\",\"ser\":" + serial + ",\"typ\":" + type + ",\"pck\":[";
            var isFirstIntInList = true;
            foreach (var item in packet)
            {
                if (isFirstIntInList)
                {
                    isFirstIntInList = false;
                }
                else
                {
                    jsonEchoMessage += ", ";
                }
                jsonEchoMessage += item;
            }
            jsonEchoMessage += "]}";

            var connection = new PRIDEREN_TCP(this, this, prideRenIdentification, BODY_TYPE.JSON)
            {
                ProtocolID = 3,
                LiveCheckCount = 8
            };
            // Connects to port 5012 on the configured unit IP with UTF-8 encoding.
            connection.OpenClient(_parameters.IP, 5012, System.Text.Encoding.UTF8, false);
            // The short pause gives the connection time to open before the message is sent; the
            // connection is closed once the message is sent.
            System.Threading.Thread.Sleep(100);
            SendJsonMessage(jsonEchoMessage, connection);
            connection.Close();
        }
    }
    #endregion
}
