/*
 * Turns requests from the host into prideren messages for UniCos units: nameplate bitmaps and
 * empty or shown nameplates, the startup screen, custom buttons, labels and screens, vote LEDs and
 * buttons, external conversation alerts, video selector routing, delegate fingerprints, and voting
 * rights and indications, with unit-scoped and room-scoped variants where both exist. Each sender
 * fills a PRIDERENParamList and sends it with SendEVT, SendSET or SendFNC at QoS_L from COCON to
 * CENTRALUNIT or CONFERENCEDESK_SOFTWARE. When prideren is null nothing is sent, and many methods
 * also skip sending when it is not connected. Test helpers simulate mic and vote button presses,
 * either as JSON echo commands or as binary packets built by UnitExtensionEvent and Echo_packet
 * and sent with NcerMessage. Configuration and service calls are forwarded to
 * _unicosConfigurationClient, and the ERS connection state is written under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UniCosPlugin {
    public partial class UniCosCommunicationProtocol : SolnoRia.SystemRouter.ICommPlugin, SolnoRia.SystemRouter.ICommPluginConfigurationControl, SolnoRia.SystemRouter.ICommPluginVotingControl, SolnoRia.SystemRouter.ICommPluginMultiCosControl, SolnoRia.SystemRouter.ICommPluginChairmanService, SolnoRia.SystemRouter.ICommPluginIntercomService, SolnoRia.SystemRouter.ICommPluginInteractive, SolnoRia.SystemRouter.ProcessorToPlugin.ICommPluginNameplateControl, prideren.ITCCP, prideren.ITCCP_TCP {
        #region Private Constants

        /// <summary>
        /// Static, so a single logger is shared by every instance of the class.
        /// </summary>
        protected static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        public static string CoConRoomDescription = "Room 1, created by CoCon";

        #endregion

        /// <summary>
        /// Puts a zero word and the unit iterator, masked to its low 16 bits, in front of the event
        /// parameters. For unit_iterator 0 and parameters [p1, p2] the result is [0, 0, p1, p2];
        /// the callers then hand it to Echo_packet.
        /// </summary>
        private List<int> UnitExtensionEvent(int unit_iterator, List<int> event_parameters) {
            return new List<int> { 0, 0xffff & unit_iterator }.Concat(event_parameters).ToList();
        }

        /// <summary>
        /// Joins header and extension event into one word list, then rewrites the first word so
        /// that it also carries the packet size.
        /// </summary>
        private List<int> Echo_packet(List<int> header, List<int> ext_event) {
            List<int> packet = header.Concat(ext_event).ToList();

            // The size is the element count times four bytes, shifted into the upper 16 bits and
            // ORed with the original first header word. Example: a 7-element packet gives 28 << 16
            // = 0x001C0000 combined with that word. The count covers header and event together, so
            // both must be joined before this step.
            Int32 packet_length_ext_evt = (packet.Count() * 4 << 16) | packet.ElementAt(0);
            // Replacing the first element in place keeps the remaining header words and the event
            // at their positions.
            packet.RemoveAt(0);
            packet.Insert(0, packet_length_ext_evt);
            return packet;
        }

        //For testing
        public virtual void EchoPushMicButton(int uid) {
            // Builds a simulated mic-button press as a JSON echo command; the event is always
            // down, the source is always mic, and the uid is written unquoted as a number.
            string echo_json_string = "{\"nam\":\"echo\", \"command\":{" +
                     "\"nam\":\"mcbe\"" +
                     ",\"evt\":\"down\"" +
                     ",\"src\":\"mic\"" +
                     ",\"uid\":" + uid.ToString() + "}}";

            SendJsonMessage(echo_json_string, prideren);
        }

        /// <summary>
        /// Binary counterpart of EchoPushMicButton: header, mic parameters for a "down" event, a
        /// unit extension event with iterator 0, then Echo_packet to set the size word, sent with
        /// NcerMessage to the uid as remote id. The source string decides which source word the
        /// packet carries.
        /// </summary>
        public void NcerPushMicButton(int uid, string source) {
            int remoteId = uid;
            List<int> header = UnicosPacketHeader();
            List<int> buttonEventPar = MicButtonEventParameters("down", source);
            List<int> buttonEvent = UnitExtensionEvent(0, buttonEventPar);
            List<int> echo_packet = Echo_packet(header, buttonEvent);

            NcerMessage(remoteId, 0, echo_packet);
        }

        /// <summary>
        /// Returns the state word followed by at most one source word; the list feeds
        /// UnitExtensionEvent.
        /// </summary>
        private List<int> MicButtonEventParameters(string micEvent, string source) {
            int board_extension_type = 16;
            List<int> EventParameters = new List<int>();

            // Any micEvent other than "up", including "down", null or unknown text, leaves the
            // state at 0.
            int evt_state_par = 0;
            if (micEvent == "down") {
                evt_state_par = 0;
            } else if (micEvent == "up") {
                evt_state_par = 1;
            }
            // Board extension type goes in the upper 16 bits and the state in the low byte: down
            // gives 0x00100000, up gives 0x00100001.
            EventParameters.Add(((0xffff & board_extension_type) << 16) + (0xff & evt_state_par));

            // The source literals are distinct, so at most one word is added: vox sets bit 31
            // (negative as an int), next is 4, prior is 2, mic is 1. An unknown source leaves a
            // one-word list.
            if (source == "vox") {
                EventParameters.Add(1 << 31);
            }
            if (source == "next") {
                EventParameters.Add(1 << 2);
            }
            if (source == "prior") {
                EventParameters.Add(1 << 1);
            }
            if (source == "mic") {
                EventParameters.Add(1 << 0);
            }

            return EventParameters;
        }

        //For testing
        public virtual void EchoPushVoteButton(int uid, int voteButton) {
            // Same echo path as the mic test, but with a vcbe command whose source is "vote"
            // followed by the number, e.g. voteButton 3 gives "vote3".
            string echo_json_string = "{\"nam\":\"echo\", \"command\":{" +
            "\"nam\":\"vcbe\"" +
            ",\"evt\":\"down\"" +
            ",\"src\":\"vote" + voteButton.ToString() + "\"" +
            ",\"uid\":" + uid.ToString() + "}}";

            SendJsonMessage(echo_json_string, prideren);
        }

        /// <summary>
        /// Binary counterpart of EchoPushVoteButton, built the same way as NcerPushMicButton but
        /// with the voting parameters; always a "down" event on unit iterator 0.
        /// </summary>
        public void NcerPushVoteButton(int uid, int voteOption) {
            int remoteId = uid;
            List<int> header = UnicosPacketHeader();
            List<int> buttonEventPar = VotingButtonEventParameters("down", voteOption);
            List<int> buttonEvent = UnitExtensionEvent(0, buttonEventPar);
            List<int> echo_packet = Echo_packet(header, buttonEvent);

            NcerMessage(remoteId, 0, echo_packet);
        }

        /// <summary>
        /// Voting button parameters that are sent in push voting button
        /// </summary>
        /// <param name="voteEvent"></param>
        /// <param name="voteButton"></param>
        private List<int> VotingButtonEventParameters(string voteEvent, int voteButton) {
            // Board extension type comes from VOTING_BUTTON_BOARD_EXTENSION_TYPE instead of the 16
            // used for mic buttons.
            int board_extension_type = VOTING_BUTTON_BOARD_EXTENSION_TYPE;
            List<int> EventParameters = new List<int>();

            // As with mic events, anything but "up" yields state 0.
            int evt_state_par = 0;
            if (voteEvent == "down") {
                evt_state_par = 0;
            } else if (voteEvent == "up") {
                evt_state_par = 1;
            }
            // Same layout as the mic state word; OR and addition give the same value here because
            // the two fields do not overlap.
            EventParameters.Add(((0xffff & board_extension_type) << 16) | (0xff & evt_state_par));

            // The button bitmap spans two words after the state word; for higher buttons the first
            // of them is added as 0 before the bit is inserted.
            if (voteButton >= 33) {
                EventParameters.Add(0);
            }
            // The bit goes into word (voteButton / 33) + 1 at position (voteButton % 33) - 1. For
            // 3: list [state], insert 1 << 2 = 4 at index 1, then the next step appends 0, giving
            // [state, 4, 0]. For 34: the earlier step made [state, 0], index 2 gets 1 << 0 = 1,
            // giving [state, 0, 1]. From 66 the index is past the end and Insert throws
            // ArgumentOutOfRangeException.
            EventParameters.Insert((voteButton / 33) + 1, (1 << ((voteButton % 33) - 1)));
            if (voteButton < 33) {
                EventParameters.Add(0);
            }

            return EventParameters;
        }

        public void TestMicEvent(int systemUnitId) {
        }

        /// <summary>
        /// Writes ErsState under _ersStateChangeLock, so the write cannot overlap any other block
        /// that locks on the same object.
        /// </summary>
        private void ErsConnectionStateChanged(SolnoRia.CommunicationState state) {
            lock (_ersStateChangeLock) {
                ErsState = state;
            }
        }

        #region ICommPluginNameplateControl Members

        /// <summary>
        /// Room-wide empty nameplate; sent only when prideren exists and reports a connection,
        /// otherwise the call does nothing and reports nothing. The SendEVT result is not used.
        /// </summary>
        public void SetAllEmptyNameplate(bool black) {
            if (prideren != null && prideren.IsConnected) {
                //send command
                var cmd = prideren.SendEVT(UniCosCommunicationProtocol.PC2CU_SET_ALL_EMPTY_NAMEPLATE, QoS_L, COCON, CENTRALUNIT, 0, 99999,
                    new prideren.PRIDERENParamList(
                                "black", black
                                )
                            );
            }
        }

        /// <summary>
        /// Same bitmap pair for every nameplate in the room. Only the pixel data of each bitmap is
        /// sent, as Base64.
        /// </summary>
        public void SetAllNameplateBitmaps(bool show, bool bothSide, byte[] bmpFront, byte[] bmpBack) {
            if (prideren != null && prideren.IsConnected) {
                // Nothing is sent if both sides are null; if one side is null it is sent as an
                // empty string, because BitmapToBase64String maps null to string.Empty.
                if (bmpFront == null && bmpBack == null)
                    return;

                //send command
                var cmd = prideren.SendEVT(UniCosCommunicationProtocol.PC2CU_SET_ALL_NAMEPLATE_BITMAPS, QoS_L, COCON, CENTRALUNIT, 0, 99999,
                    new prideren.PRIDERENParamList(
                                "show", show,
                                "both", bothSide,
                                "front", BitmapToBase64String(bmpFront),  //front side
                                "back", BitmapToBase64String(bmpBack) //back side
                                )
                            );
            }
        }

        /// <summary>
        /// Per-unit form of SetAllNameplateBitmaps: same null rule and encoding, plus the uid in
        /// the parameter list.
        /// </summary>
        public void SetNameplateBitmaps(int unitId, bool show, bool bothSide, byte[] bmpFront, byte[] bmpBack) {
            if (prideren != null && prideren.IsConnected) {
                if (bmpFront == null && bmpBack == null)
                    return;

                string bmpFront_base64 = BitmapToBase64String(bmpFront);
                string bmpBack_base64 = BitmapToBase64String(bmpBack);

                prideren.PRIDERENParamList sendlist = new prideren.PRIDERENParamList(
                                "uid", unitId,
                                "show", show,
                                "both", bothSide,
                                "front", bmpFront_base64,  //front side
                                "back", bmpBack_base64 //back side
                                );

                //send command
                var cmd = prideren.SendEVT(UniCosCommunicationProtocol.PC2CU_SET_NAMEPLATE_BITMAPS, QoS_L, COCON, CENTRALUNIT, 0, 99999, sendlist);
            }
        }

        /// <summary>
        /// Values are forwarded without any check; colors and font size go as plain ints and the
        /// logo path as given.
        /// </summary>
        public void SetUnicosStartupScreen(int backgrouondColor, int fontColor, int fontSize, string logoPosition, string logoPath) {
            if (prideren != null && prideren.IsConnected) {
                prideren.PRIDERENParamList sendlist = new prideren.PRIDERENParamList(
                                "bg_color", backgrouondColor,
                                "font_color", fontColor,
                                "font_size", fontSize,
                                "img_pos", logoPosition,
                                "img_path", logoPath
                                );

                //send command
                var cmd = prideren.SendEVT(PC2CU_SET_UNICOS_STARTUP_SCREEN, QoS_L, COCON, CENTRALUNIT, 0, 99999, sendlist);
            }
        }

        /// <summary>
        /// Reads the bfOffBits field of the BMP file header, a little-endian 32-bit offset to the
        /// pixel array, and Base64-encodes only the bytes from that offset to the end. Null or
        /// empty input gives string.Empty; a non-empty array too short to hold the field throws
        /// IndexOutOfRangeException.
        /// </summary>
        private string BitmapToBase64String(byte[] bmpBinary) {
            string ret = string.Empty;
            if (bmpBinary == null || bmpBinary.Length == 0)
                return ret;

            var bmpOff_Start = bmpBinary[BFOFFBITS_OF_BITMAPFILEHEADER];
            var bmpOff_1 = bmpBinary[BFOFFBITS_OF_BITMAPFILEHEADER + 1];
            var bmpOff_2 = bmpBinary[BFOFFBITS_OF_BITMAPFILEHEADER + 2];
            var bmpOff_3 = bmpBinary[BFOFFBITS_OF_BITMAPFILEHEADER + 3];
            // Assembles the four bytes least significant first. Example: 0x36, 0x00, 0x00, 0x00
            // gives 54, so a 1078-byte file yields 1024 encoded bytes.
            int fileoff = (bmpOff_Start) + (bmpOff_1 << 8) + (bmpOff_2 << 16) + (bmpOff_3 << 24);
            ret = Convert.ToBase64String(bmpBinary, fileoff, bmpBinary.Length - fileoff);

            return ret;
        }

        /// <summary>
        /// Per-unit form of SetAllEmptyNameplate, with the uid added to the parameters.
        /// </summary>
        public void SetEmptyNameplate(int unitId, bool black) {
            if (prideren != null && prideren.IsConnected) {
                prideren.PRIDERENParamList sendlist = new prideren.PRIDERENParamList(
                                "uid", unitId,
                                "black", black
                                );

                //send command
                var cmd = prideren.SendEVT(UniCosCommunicationProtocol.PC2CU_SET_EMPATY_NAMEPLATE, QoS_L, COCON, CENTRALUNIT, 0, 99999, sendlist);
            }
        }

        public void ShowNameplateForRoom() {
            if (prideren != null && prideren.IsConnected) {
                //send command
                var cmd = prideren.SendEVT(UniCosCommunicationProtocol.PC2CU_SHOW_NAMEPLATE_ROOM, QoS_L, COCON, CENTRALUNIT, 0, 99999, null);
            }
        }

        public void ShowNameplateForUnit(int unitId) {
            if (prideren != null && prideren.IsConnected) {
                // Only the uid is sent; the message type selects the show-for-unit behaviour.
                prideren.PRIDERENParamList sendlist = new prideren.PRIDERENParamList(
                                "uid", unitId
                                );

                //send command
                var cmd = prideren.SendEVT(UniCosCommunicationProtocol.PC2CU_SHOW_NAMEPLATE_UNIT, QoS_L, COCON, CENTRALUNIT, 0, 99999, sendlist);
            }
        }

        public void EnableCardReader(SolnoRia.RFIDCardType cardType, List<int> dataBlocks) {
            // The card type and data blocks are passed on unchanged; the reader is enabled
            // room-wide, not for a single unit.
            EnableAllBadgeReadersInRoom(cardType, dataBlocks);
        }

        public void DisableCardReader() {
            // Disables badge readers for the whole room.
            DisableAllBadgeReadersInRoom();
        }

        #endregion ICommPluginNameplateControl Members

        #region Custom Button, Label and Screen Methods

        /// <summary>
        /// sends a custom button to be set on a specific unit
        /// </summary>
        /// <param name="uid">the target unit id</param>
        /// <param name="customButton">the button to be set</param>
        /// <returns>true on success, otherwise false</returns>
        public bool SetCustomButtonOnUnit(int uid, SolnoRia.UnicosCustomButton customButton) {
            // Stays false when prideren is missing or not connected; otherwise it takes the
            // SendFNC result.
            bool success = false;
            if (prideren != null && prideren.IsConnected) {
                prideren.PRIDERENParamList sendlist = new prideren.PRIDERENParamList(
                        "uid", uid);

                sendlist.Add("text", customButton.Text);
                sendlist.Add("fgcolor", customButton.FgColor);
                sendlist.Add("bgcolor", customButton.BgColor);
                sendlist.Add("visible", customButton.Visible);
                sendlist.Add("bid", customButton.ButtonId);

                // Enabled events are sent as a list of lowercase enum names; an empty
                // EnabledEvents gives an empty list.
                var tmp = new List<string>();
                foreach (SolnoRia.ButtonEvent btnEvt in customButton.EnabledEvents) {
                    tmp.Add(btnEvt.ToString().ToLower());
                }
                sendlist.Add("enabled_events", tmp);

                //send command
                success = prideren.SendFNC(PC2CU_SET_CUSTOM_BUTTON_ON_UNIT, QoS_L, COCON, CONFERENCEDESK_SOFTWARE, 0, 0, sendlist);
            }

            return success;
        }

        /// <summary>
        /// sends a custom button to be set on all units of the room
        /// </summary>
        /// <param name="customButton">the button to be set</param>
        /// <returns>true on success, otherwise false</returns>
        public bool SetCustomButtonOnRoom(SolnoRia.UnicosCustomButton customButton) {
            bool success = false;
            if (prideren != null && prideren.IsConnected) {
                // No uid is added; apart from that the parameters match SetCustomButtonOnUnit, but
                // this path uses SendSET instead of SendFNC.
                prideren.PRIDERENParamList sendlist = new prideren.PRIDERENParamList();

                sendlist.Add("text", customButton.Text);
                sendlist.Add("fgcolor", customButton.FgColor);
                sendlist.Add("bgcolor", customButton.BgColor);
                sendlist.Add("visible", customButton.Visible);
                sendlist.Add("bid", customButton.ButtonId);

                // Same lowercase conversion of enabled events as in the unit variant.
                var tmp = new List<string>();
                foreach (SolnoRia.ButtonEvent btnEvt in customButton.EnabledEvents) {
                    tmp.Add(btnEvt.ToString().ToLower());
                }
                sendlist.Add("enabled_events", tmp);

                //send command
                success = prideren.SendSET(PC2CU_SET_CUSTOM_BUTTON_ON_ROOM, QoS_L, COCON, CONFERENCEDESK_SOFTWARE, 0, 99999, sendlist);
            }

            // False when not connected, otherwise the SendSET result.
            return success;
        }

        /// <summary>
        /// sends a custom label to be set on a specific unit
        /// </summary>
        /// <param name="uid">the target unit id</param>
        /// <param name="customLabel">the label to be set</param>
        /// <returns>true on success, otherwise false</returns>
        public bool SetCustomLabelOnUnit(int uid, SolnoRia.UnicosCustomLabel customLabel) {
            bool success = false;
            if (prideren != null && prideren.IsConnected) {
                // The label carries lid instead of bid and has no enabled events; the unit form is
                // sent with SendSET.
                prideren.PRIDERENParamList sendlist = new prideren.PRIDERENParamList(
                        "uid", uid);

                sendlist.Add("text", customLabel.Text);
                sendlist.Add("fgcolor", customLabel.FgColor);
                sendlist.Add("bgcolor", customLabel.BgColor);
                sendlist.Add("visible", customLabel.Visible);
                sendlist.Add("lid", customLabel.LabelId);

                //send command
                success = prideren.SendSET(PC2CU_SET_CUSTOM_LABEL_ON_UNIT, QoS_L, COCON, CONFERENCEDESK_SOFTWARE, 0, 0, sendlist);
            }

            return success;
        }

        /// <summary>
        /// sends a custom label to be set on all units of the room
        /// </summary>
        /// <param name="customLabel">the label to be set</param>
        /// <returns>true on success, otherwise false</returns>
        public bool SetCustomLabelOnRoom(SolnoRia.UnicosCustomLabel customLabel) {
            bool success = false;
            if (prideren != null && prideren.IsConnected) {
                // Room form of the label; unlike the unit form it goes out with SendEVT.
                prideren.PRIDERENParamList sendlist = new prideren.PRIDERENParamList();

                sendlist.Add("text", customLabel.Text);
                sendlist.Add("fgcolor", customLabel.FgColor);
                sendlist.Add("bgcolor", customLabel.BgColor);
                sendlist.Add("visible", customLabel.Visible);
                sendlist.Add("lid", customLabel.LabelId);

                //send command
                success = prideren.SendEVT(PC2CU_SET_CUSTOM_LABEL_ON_ROOM, QoS_L, COCON, CONFERENCEDESK_SOFTWARE, 0, 99999, sendlist);
            }

            return success;
        }

        /// <summary>
        /// sends a custom screen to be set on a specific unit
        /// </summary>
        /// <param name="uid">the target unit id</param>
        /// <param name="customScreen">the screen to be set</param>
        /// <returns>true on success, otherwise false</returns>
        public bool SetCustomScreenOnUnit(int uid, SolnoRia.CustomScreen customScreen) {
            // Screens carry id, title, content and the show, go, lck and fullscreen settings,
            // copied from the CustomScreen as they are.
            bool success = false;
            if (prideren != null && prideren.IsConnected) {
                prideren.PRIDERENParamList sendlist = new prideren.PRIDERENParamList(
                    "uid", uid);

                sendlist.Add("id", customScreen.Id);
                sendlist.Add("title", customScreen.Title);
                sendlist.Add("content", customScreen.Content);
                sendlist.Add("show", customScreen.Show);
                sendlist.Add("go", customScreen.Go);
                sendlist.Add("lck", customScreen.Lck);
                sendlist.Add("fullscreen", customScreen.Fullscreen);

                //send command
                success = prideren.SendEVT(PC2CU_SET_CUSTOM_SCREEN_ON_UNIT, QoS_L, COCON, CONFERENCEDESK_SOFTWARE, 0, 0, sendlist);
            }

            return success;
        }

        /// <summary>
        ///  sends a custom screen to be set on all units of the room
        /// </summary>
        /// <param name="customScreen">the screen to be set</param>
        /// <returns>true on success, otherwise false</returns>
        public bool SetCustomScreenOnRoom(SolnoRia.CustomScreen customScreen) {
            bool success = false;
            if (prideren != null && prideren.IsConnected) {
                // Same fields as SetCustomScreenOnUnit without the uid; both screen variants use
                // SendEVT.
                prideren.PRIDERENParamList sendlist = new prideren.PRIDERENParamList();

                sendlist.Add("id", customScreen.Id);
                sendlist.Add("title", customScreen.Title);
                sendlist.Add("content", customScreen.Content);
                sendlist.Add("show", customScreen.Show);
                sendlist.Add("go", customScreen.Go);
                sendlist.Add("lck", customScreen.Lck);
                sendlist.Add("fullscreen", customScreen.Fullscreen);

                //send command
                success = prideren.SendEVT(PC2CU_SET_CUSTOM_SCREEN_ON_ROOM, QoS_L, COCON, CONFERENCEDESK_SOFTWARE, 0, 99999, sendlist);
            }

            return success;
        }

        #endregion Custom Button, Label and Screen Methods

        #region Vote LED and Button Methods

        /// <summary>
        /// Only a null prideren stops this method; there is no connection check here, unlike the
        /// nameplate methods.
        /// </summary>
        public void SetVoteLedStatus(int mask, ServerShared.VotePanelSharedNs.VoteLedStatus voteLedStatus) {
            if (prideren == null)
                return;

            var ledsStatus = new List<prideren.Data.UniCosData.UnicosLED>();
            // Bit i of mask selects vote LED i + 1. Example: mask 0b101 selects LEDs 1 and 3, read
            // from LedsBlink[0], LedsColor[0] and LedsBlink[2], LedsColor[2]; the arrays must hold
            // at least as many entries as the highest set bit plus one.
            for (var i = 0; i < MAXINUM_OF_VOTES; i++) {
                //check if it is enabled
                if ((((mask >> i) & 1) == 1)) {
                    var voteLed = new prideren.Data.UniCosData.UnicosLED();
                    // Blink and color are sent as lowercase enum names, and the LED name comes
                    // from its 1-based index.
                    voteLed.name = GetButtonOrLedFromIndex(i + 1, false);
                    voteLed.blink = voteLedStatus.LedsBlink[i].ToString().ToLower();
                    voteLed.color = voteLedStatus.LedsColor[i].ToString().ToLower();
                    ledsStatus.Add(voteLed);
                }
            }

            // A mask with no set bits in range sends nothing; VOTE_ALL_UNITS as uid selects the
            // room-wide call.
            if (ledsStatus.Count > 0) {
                if (voteLedStatus.uid == VOTE_ALL_UNITS) {
                    SetVotingLEDsEnabledForRoom(ledsStatus);
                } else {
                    SetVotingLEDsEnabledForUnit(voteLedStatus.uid, ledsStatus);
                }
            }
        }

        public void SetVoteButtonStatus(int mask, ServerShared.VotePanelSharedNs.VoteButtonStatus voteBtnStatus) {
            if (prideren == null)
                return;

            var buttonsStatus = new List<prideren.Data.UniCosData.UnicosButton>();
            // Bit i of mask selects button i + 1; the same bit in EnabledButtons decides whether
            // it may send "down".
            for (var i = 0; i < MAXINUM_OF_VOTES; i++) {
                //check if it is enabled
                if ((((mask >> i) & 1) == 1)) {
                    var votingButton = new prideren.Data.UniCosData.UnicosButton();
                    votingButton.name = GetButtonOrLedFromIndex(i + 1, true);
                    votingButton.enev = new List<string>();

                    // Example: mask 0b11 and EnabledButtons 0b01 give button 1 with ["down"] and
                    // button 2 with an empty event list.
                    if ((((int)voteBtnStatus.EnabledButtons >> i) & 1) == 1) {
                        //this button is enabled
                        votingButton.enev.Add("down");
                    }
                    buttonsStatus.Add(votingButton);
                }
            }

            // Same routing as the LED method: nothing without selected buttons, room-wide for
            // VOTE_ALL_UNITS, otherwise per unit.
            if (buttonsStatus.Count > 0) {
                if (voteBtnStatus.uid == VOTE_ALL_UNITS) {
                    SetVotingButtonsEnabledForRoom(buttonsStatus);
                } else {
                    SetVotingButtonsEnabledForUnit(voteBtnStatus.uid, buttonsStatus);
                }
            }
        }

        #endregion Vote LED and Button Methods

        #region External conversation

        /// <summary>
        /// sets all units for external conversation
        /// </summary>
        /// <param name="unitIds">a list of unit ids to be set for external conversation</param>
        /// <param name="isBeep">if true, the units will receive external conversation alert</param>
        /// <returns>true on success, otherwise false</returns>
        public bool ExternalConversationInitiated(ICollection<int> unitIds, bool isBeep) {
            bool success = false;
            // Sends the unit ids and the beep flag as a single conv object to CENTRALUNIT; only a
            // null prideren is checked.
            if (prideren != null) {
                var data = new prideren.src.Data.UniCosData.UnicosExternalConversation { to = unitIds, beep = isBeep };
                var sendlist = new prideren.PRIDERENParamList("conv", data);

                success = prideren.SendFNC(
                    PC2CU_EVT_EXTERNAL_CONVERSATION_INITIATED,
                    QoS_L,
                    COCON,
                    CENTRALUNIT,
                    0,
                    0,
                    sendlist);
            }
            // False if prideren is null, otherwise the SendFNC result.
            return success;
        }

        #endregion External conversation

        #region UnicosConfigurationClient

        public void RestartErs() {
            // Forwarded unchanged; no prideren connection is involved in this region.
            _unicosConfigurationClient.RestartErs();
        }

        /// <summary>
        /// Return UnitDetails from database
        /// </summary>
        /// <returns></returns>
        public List<SolnoRia.UnitDetail> GetUnits() {
            // Unit details are requested for the room in _parameters.RoomId.
            return _unicosConfigurationClient.GetUnits(_parameters.RoomId);
        }

        /// <summary>
        /// Check the state of the restapi service
        /// </summary>
        public bool GetRestApiServiceState() {
            // Asks the configuration client for the state of the "restapi" service.
            return _unicosConfigurationClient.GetServiceState("restapi");
        }

        public void StartRestApiService() {
            // Starts the "restapi" service through the configuration client without waiting for or
            // returning a state.
            _unicosConfigurationClient.StartService("restapi");
        }

        public void SynchronizeDocumentWithIDC() {
            // Uses the overload with "." as its argument.
            SynchronizeDocumentWithIDC(".");
        }

        #endregion

        #region Video Management

        public void ForceVideoStream(List<SolnoRia.DataAccess.MicrophoneUnit> units, int streamId) {
            // Each unit gets its own routing object for the same stream on selector 0; the send
            // results are ignored, and an empty list sends nothing.
            foreach (var unit in units) {
                var routing = new prideren.src.Data.UniCosData.Video.UnicosVideoSelectorRouting(streamId);
                SetVideoSelectorRoutingAsync(unit.SystemUnitId, 0, routing);
            }
        }

        public bool SetVideoSelectorRoutingAsync(int systemUnitId, prideren.src.Data.UniCosData.Video.UnicosVideoSelectorID selectorID, prideren.src.Data.UniCosData.Video.UnicosVideoSelectorRouting routing) {

            // Returns the SendFNC result directly; it is false when prideren is null, and no
            // connection check is made.
            bool response = false;
            var sendlist = new prideren.PRIDERENParamList("uid", systemUnitId,
                                                        "vsid", selectorID,
                                                        "vsr", routing);

            const int mptyp = QoS_L;
            const string msrc = COCON;
            const string mdest = CENTRALUNIT;
            bool answer = false;

            if (prideren != null) {
                answer = prideren.SendFNC(
                                PC2CU_SET_VIDEO_SELECTORROUTING,
                                mptyp, msrc, mdest,
                                0, 0, //mnum, mseqn,
                                sendlist);

                if (answer)
                    response = true;
            }
            return response;
        }

        #endregion

        #region Delegate Management

        public void SendDelegateFingerprints(IEnumerable<ServerShared.DelegateFingerprint> delegateFingerprints) {
            // The null-conditional call sends nothing when prideren is null. Each delegate becomes
            // an id plus its fingerprint data sorted by Index, e.g. entries with Index 2, 0, 1 go
            // out in the order 0, 1, 2.
            prideren?.SendEVT(CO2CD_EVT_FINGERPRINTS,
                                QoS_L,
                                COCON,
                                CONFERENCEDESK_SOFTWARE,
                                0,
                                99999,
                                new prideren.PRIDERENParamList("del", delegateFingerprints.Select(data => new prideren.src.Data.UniCosData.UnicosDelegateFingerprint {
                                    id = data.DelegateId,
                                    fp = data.Fingerprints.OrderBy(o => o.Index).Select(o => o.Data)
                                }))
                            );
        }

        public void DisableDelegateScreen(bool isDisabled) {
            // Sends the disable flag for the delegate screen to CENTRALUNIT; nothing is sent when
            // prideren is null.
            prideren?.SendEVT(CO2CU_SET_DISABLE_UNICOS_SCREEN,
                                QoS_L,
                                COCON,
                                CENTRALUNIT,
                                0, 99999,
                                new prideren.PRIDERENParamList("disable", isDisabled)
                            );
        }

        #endregion

        #region Voting Management

        public void SetVotingRights(IEnumerable<ServerShared.UniCosPlugin.VotingControl.UnicosDelegateVotingRight> authorityVotingRights) {
            // The rights collection is passed as one parameter, with VOTE_ALL_UNITS in the last
            // numeric argument like the other voting messages here.
            prideren?.SendSET(CO2CU_SET_VOTING_RIGHTS,
                                        QoS_L,
                                        COCON,
                                        CENTRALUNIT,
                                        0, VOTE_ALL_UNITS,
                                        new prideren.PRIDERENParamList("delegate_voting_rights", authorityVotingRights)
                                    );
        }

        public void ClearVotingIndicationsForAllSeatsAndDelegates() {
            // The message type alone clears all indications, so the parameter list is empty.
            prideren?.SendSET(CO2CU_CLEAR_ALL_VOTING_INDICATIONS,
                                        QoS_L,
                                        COCON,
                                        CENTRALUNIT,
                                        0, VOTE_ALL_UNITS,
                                        new prideren.PRIDERENParamList()
                                    );
        }

        public void SetVotingIndications(ICollection<ServerShared.UniCosPlugin.VotingControl.UnicosDelegateVotingIndications> votingIndications) {
            // Sends every delegate's indications in one message; nothing is sent when prideren is
            // null.
            prideren?.SendSET(CO2CU_SET_VOTING_INDICATIONS,
                                        QoS_L,
                                        COCON,
                                        CENTRALUNIT,
                                        0, VOTE_ALL_UNITS,
                                        new prideren.PRIDERENParamList("delegate_indications", votingIndications)
                                );
        }

        public void SetVotingIndicationsForDelegate(ServerShared.UniCosPlugin.VotingControl.UnicosDelegateVotingIndications delegateVotingIndications) {
            // Unlike SetVotingIndications, this flattens one delegate into three parameters and
            // turns the highlighted buttons into lowercase enum names.
            prideren?.SendSET(CO2CU_SET_VOTING_INDICATIONS_FOR_DELEGATE,
                                        QoS_L,
                                        COCON,
                                        CENTRALUNIT,
                                        0, VOTE_ALL_UNITS,
                                        new prideren.PRIDERENParamList(
                                        "delegate_id", delegateVotingIndications.delegate_id,
                                        "can_vote", delegateVotingIndications.can_vote,
                                        "highlighted_voting_buttons", delegateVotingIndications.highlighted_voting_buttons.Select(x => x.ToString().ToLower())
                                        )
                                    );
        }

        #endregion Voting Management


    }
}
