/*
 * Declares the shared state and the fixed wire vocabulary of a partial plugin class that MEF
 * exports under the contract name "CentralUnitCommunicationPlugin" as ICommPlugin, and that also
 * implements the other ICommPlugin interfaces and ITCCP/ITCCP_TCP. Most of this part is constant
 * command and event codes, grouped by direction prefixes such as PC2CU, CU2PC, CO2CD and CD2CO,
 * followed by numeric extension-type codes and button and LED names. The state held here is the
 * PRIDEREN transport and its identification, the ERS and configuration clients, separate state
 * values for the plugin and for each of its two links, and three dictionaries of ManualResetObject
 * entries. No methods appear here, so this part sets no call order, and every field starts at its
 * initialiser or its language default when an instance is built.
 */
#region Using Directives

using System.ComponentModel.Composition;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Collections.Concurrent;

using prideren;

using SolnoRia;

using SolnoRia.SystemRouter;
using SolnoRia.SystemRouter.ProcessorToPlugin;

using UniCosPlugin.Helper;
using UniCosPlugin.AudioHelper;
using UniCosPlugin.Ers;

#endregion

namespace UniCosPlugin
{
    [Export("CentralUnitCommunicationPlugin", typeof(ICommPlugin))]
    public partial class UniCosCommunicationProtocol :
    ICommPlugin,
    ICommPluginConfigurationControl,
    ICommPluginVotingControl,
    ICommPluginMultiCosControl,
    ICommPluginChairmanService,
    ICommPluginIntercomService,
    ICommPluginInteractive,
    ICommPluginNameplateControl,
    ITCCP, ITCCP_TCP
    {
        /// <summary>
        /// Neither settingsHelper nor m_gui has an initialiser, so each is null until something
        /// assigns it, and any member access before that throws a NullReferenceException.
        /// </summary>
        protected SettingsHelper settingsHelper;
        protected UniCosTestGUI m_gui;
        /// <summary>
        /// The connected flag reflects the PRIDEREN link only. The ERS link has its own state in
        /// _ersState.
        /// </summary>
        protected bool connected;
        /// <summary>
        /// This field has the same name as the prideren namespace imported above. Inside this
        /// class, simple-name lookup finds the member before any namespace, so in instance code
        /// prideren.X binds to this field. Reaching the namespace by that name here needs
        /// global::prideren.
        /// </summary>
        protected PRIDEREN_TCP prideren;
        protected PRIDERENIdentification prideRenIdentification;
        /// <summary>
        /// Counts rooms and starts at zero, which is also the int default, so the initialiser only
        /// makes the start value explicit.
        /// </summary>
        private int roomsOnCU = 0;
        /// <summary>
        /// Both fields are public and have no initialiser, so outside code can replace them or set
        /// them to null at any time. _chairmanList is null until assigned, and calling Add on it
        /// earlier throws.
        /// </summary>
        public SystemRouterPluginParameters _parameters;
        public List<uint> _chairmanList;

        /// <summary>
        /// The constructor arguments set a concurrency level of 3 and an initial capacity of 50.
        /// The capacity only sizes the first table, and a 51st entry makes it grow rather than
        /// fail. The level only sets the starting lock count, so more writers still work but may
        /// contend. Duplicates are decided by MicEventKeyObject's equality: TryAdd with an equal
        /// key returns false and leaves the stored value unchanged.
        /// </summary>
        private ConcurrentDictionary<MicEventKeyObject, ManualResetObject> _micPackDic = new ConcurrentDictionary<MicEventKeyObject, ManualResetObject>(3, 50);
        /// <summary>
        /// Unlike _micPackDic, this and _audioRoutingPackDic are plain Dictionary instances. Add
        /// with an existing key throws ArgumentException, while the indexer overwrites the entry.
        /// Dictionary supports only one writer at a time, so any use from several threads needs
        /// outside locking.
        /// </summary>
        private Dictionary<string, ManualResetObject> _normalPackDic = new Dictionary<string, ManualResetObject>();
        /// <summary>
        /// With the default string comparer, keys match ordinally and case-sensitively, so "araig"
        /// and "ARAIG" would be two separate entries.
        /// </summary>
        private Dictionary<string, ManualResetObject> _audioRoutingPackDic = new Dictionary<string, ManualResetObject>();

        /// <summary>
        /// Both clients start null, and nothing in this part creates them, so code using them must
        /// tolerate the null state until they are set.
        /// </summary>
        private ErsCommunication _ersClient = null;
        private UnicosConfigurationCommunication _unicosConfigurationClient = null;

        #region PRIDEREN protocol constants

        /// <summary>
        /// The three levels are ordered ints, so a comparison such as level &gt;= QoS_M covers
        /// medium and high: QoS_H (2) &gt;= QoS_M (1) is true, and QoS_L (0) &gt;= QoS_M is false.
        /// </summary>
        protected const int QoS_L = 0;
        protected const int QoS_M = 1;
        protected const int QoS_H = 2;
        /// <summary>
        /// This is the protocol identifier passed to the PRIDEREN layer for central unit traffic.
        /// </summary>
        protected const int CUProtocolId = 3;

        /// <summary>
        /// These device-type codes are single characters and some differ only by case: "C"/"c",
        /// "D"/"d", "I"/"i" and "E"/"e". Any comparison must therefore be ordinal and
        /// case-sensitive. A case-insensitive match would treat CENTRALUNIT and CENTRALUNIT_WEBSITE
        /// as the same, and likewise ERS and ECS.
        /// </summary>
        protected const string CENTRALUNIT = "C";
        protected const string CENTRALUNIT_WEBSITE = "c";
        protected const string CONFERENCEDESK = "D";
        protected const string CONFERENCEDESK_SOFTWARE = "Q";
        protected const string INTERPRETERDESK = "I";
        protected const string INTERPRETERDESK_SOFTWARE = "i";
        protected const string COCON = "O";
        protected const string DELU_SOFTWARE = "d";
        protected const string WDU_SOFTWARE = "W";
        protected const string ALL_SOFTWARE = "A";
        protected const string NIOS = "N";
        protected const string ERS = "E";
        protected const string ECS = "e";

        //PC2AP => PC to Application
        protected const string PC2AP_PRO_START_STOP_BRF_INTERVAL = "pro_brf";
        /// <summary>
        /// The application-directed codes use a lowercase prefix, an underscore and a name
        /// ("pro_brf", "cal_cgu"), unlike the unpunctuated PC2CU codes below.
        /// </summary>
        protected const string PC2AP_CAL_ALL_UNIT_INFO = "cal_cgu";

        // PC2CU: PC to Central Unit

        // Initialization, configuration and status commands/events
        protected const string PC2CU_CAL_GET_UNITS = "getUnits";
        protected const string PC2CU_FUN_ADD_NEW_ROOM = "frma";
        protected const string PC2CU_FUN_MOVE_UNIT_TO_ROOM = "frmm";
        protected const string PC2CU_FUN_DELETE_DEVICE = "find";
        protected const string PC2CU_SET_MANUAL_UNIT_ID = "insm";
        protected const string PC2CU_SET_UNIT_SERIAL = "umsus";
        protected const string PC2CU_FUN_OPEN_INIT = "fino";
        protected const string PC2CU_FUN_CLOSE_INIT = "finc";
        protected const string PC2CU_FUN_RESERVER_DEVICE = "finr";
        protected const string PC2CU_FUN_RETRIEVE = "ginl";
        protected const string PC2CU_SAVE_CONFIGURATION = "fcs";
        protected const string PC2CU_SET_OPERATING_MODE = "somo";
        protected const string PC2CU_SET_DEFAULT_OPERATING_MODE = "sdomo";
        protected const string PC2CU_SET_INITFILE = "sinf";

        /// <summary>
        /// Settings come in set/get/event triples that share a tail. The set form adds "s" and the
        /// get form adds "g". For example, max active microphones is "smam" to set, "gmam" to get
        /// and "mam" as the event, and loudspeaker volume is "slsvol", "glsvol" and "lsvol".
        /// Requested microphones break the pattern: set "smrq", get "gmrm", event "mrq".
        /// </summary>
        protected const string PC2CU_SET_MAX_ACTIVEMIC = "smam";
        protected const string PC2CU_SET_MAX_REQUESTMIC = "smrq";
        protected const string PC2CU_SET_UNIT_HP_VOLUME = "suhpvol";
        protected const string PC2CU_SET_LS_VOLUME = "slsvol";
        protected const string PC2CU_SET_HP_VOLUME = "shpvol";
        protected const string PC2CU_SET_UNIT_STATUS = "set_ust";
        protected const string PC2CU_SET_CHAIRMAN = "schm";
        protected const string PC2CU_SET_MICROPHONE_GAIN = "sumgn";
        protected const string PC2CU_SET_GAIN = "sgn";
        protected const string PC2CU_SET_AUX_SETTINGS = "saux";

        protected const string PC2CD_SET_VOTE_PROPERTIES = "vprop";
        protected const string PC2CU_SET_DYNAMICS = "sdpd";

        /// <summary>
        /// Each getter here drops the leading "g" to give its CU2PC event: "ghpvol" becomes
        /// "hpvol", "guhpvol" becomes "uhpvol", "ggn" becomes "gn", "gumgn" becomes "umgn", and
        /// "gchm" relates to "chm"/"chml".
        /// </summary>
        protected const string PC2CU_GET_MAX_ACTIVE_MICROPHONES = "gmam";
        protected const string PC2CU_GET_MAX_REQUEST_MICROPHONES = "gmrm";
        protected const string PC2CU_GET_LS_VOLUME = "glsvol";
        protected const string PC2CU_GET_HP_VOLUME = "ghpvol";
        protected const string PC2CU_GET_UNIT_HP_VOLUME = "guhpvol";
        protected const string PC2CU_GET_GAIN = "ggn";
        protected const string PC2CU_GET_UNIT_GAIN = "gumgn";
        protected const string PC2CU_GET_CHAIRMEN = "gchm";
        protected const string PC2CU_GET_INITFILELIST = "ginfl";
        protected const string PC2CU_GET_INITFILE = "ginf";
        protected const string PC2CU_GET_AUX_SETTINGS = "get_aux";
        protected const string PC2CU_GET_UNIT_STATUS = "gusi";
        protected const string PC2CU_GET_UNIT_INFO = "guin";
        protected const string PC2CU_GET_ERS_CONNECTION_STATE = "scgstat";
        protected const string PC2CU_GET_OPERATING_MODE = "gomo";

        // CU2PC: Central Unit to PC

        // Initialization, configuration and status commands/events
        protected const string CU2PC_EVT_ALL_NetworkDeviceListFromCu = "ncndl";
        protected const string CU2PC_EVT_ROOM_ADDED = "rma";
        protected const string CU2PC_EVT_UNIT_ADDED = "ina";
        protected const string CU2PC_EVT_UNIT_DELETED = "ind";
        protected const string CU2PC_EVT_ROOM_DELETED = "rmd";
        protected const string CU2PC_EVT_OPERATING_MODE_CHANGED = "omo";
        protected const string CU2PC_EVT_ALL_UNITS_INITIALIZED = "aui";
        protected const string CU2PC_EVT_CONNECT_SUCCESS = "constat";
        protected const string CU2PC_EVT_UNIT_STATUS = "evt_uts";
        protected const string CU2PC_EVT_AUX_SETTINGS = "evt_aux";

        /// <summary>
        /// Each event here is its set command without the leading "s": "smam" becomes "mam" and
        /// "smrq" becomes "mrq".
        /// </summary>
        protected const string CU2PC_EVT_MAX_ACTIVEMIC = "mam";
        protected const string CU2PC_EVT_MAX_REQUESTMIC = "mrq";
        protected const string CU2PC_EVT_MICROPHONE_GAIN = "evt_mgn";
        protected const string CU2PC_EVT_GAIN = "gn";
        protected const string CU2PC_EVT_MICROPHONE_GAIN_REDUCTION = "evt_mgr";

        protected const string CU2PC_EVT_VOTESTATUSREQUEST = "vstatreq";

        protected const string CU2PC_EVT_LS_VOLUME = "lsvol";
        protected const string CU2PC_EVT_HP_VOLUME = "hpvol";
        protected const string CU2PC_EVT_UNIT_MIC_GAIN = "umgn";
        protected const string CU2PC_EVT_UNIT_HP_VOLUME = "uhpvol";
        protected const string CU2PC_EVT_CHAIRMAN = "chm";
        protected const string CU2PC_EVT_CHAIRMEN = "chml";
        protected const string CU2PC_EVT_UNITINFO = "uin";
        /// <summary>
        /// This has the same value, "finc", as PC2CU_FUN_CLOSE_INIT. C# rejects two constants with
        /// equal values as case labels in one switch, so incoming and outgoing handling of this
        /// code cannot share a switch on the string alone.
        /// </summary>
        protected const string CU2PC_EVT_CLOSEINIT = "finc";

        /// <summary>
        /// Follows the s/e pairing used for dynamics: "sdpd" sets and "edpd" reports.
        /// </summary>
        protected const string CU2PC_EVT_DYNAMIC = "edpd";

        // Events to control CoCoS UI
        protected const string CO2CD_EVT_RESETDISPLAY = "resetproc";
        protected const string CO2CD_EVT_GOTOSCREEN = "screen";
        protected const string CO2CD_EVT_REMOVE_SCREEN_LOCK = "rmvlck";
        protected const string CO2CD_EVT_PROPERTY_CHANGED = "tpropchg";
        protected const string CO2CD_EVT_NOTIFICATION_RECEIVED = "notify";
        /// <summary>
        /// "timers" is also the value of CO2CD_EVT_TIMER, and "notify" is shared by
        /// CO2CD_EVT_NOTIFICATION_RECEIVED and CO2CD_EVT_NOTIFICATION. Each pair sends the same
        /// bytes, and they cannot both appear as labels in one switch.
        /// </summary>
        protected const string CO2CD_EVT_TIMESCHANGED = "timers";
        protected const string CO2CD_EVT_DELEGATEINFO = "delinfo";
        protected const string CO2CD_EVT_MEETINGINFO = "meeting";
        protected const string CO2CD_EVT_LANGUAGES = "langs";
        protected const string CO2CD_EVT_AGENDA = "agenda";
        protected const string CO2CD_EVT_PATCHAGENDAITEM = "patchagendaitem";
        protected const string CO2CD_EVT_AGENDAITEMSTATE = "aistat";
        protected const string CO2CD_EVT_SELECTAGENDAITEM = "selai";
        protected const string CO2CD_EVT_DOCUMENTLIST = "docs";
        protected const string CO2CD_EVT_ADDDOCUMENT = "adddoc";
        protected const string CO2CD_EVT_EDITDOCUMENT = "editdoc";
        protected const string CO2CD_EVT_REMOVEDOCUMENT = "rmvdoc";
        protected const string CO2CD_EVT_SERVICELIST = "servs";
        protected const string CO2CD_EVT_SERVICESTATECHANGED = "servstat";
        protected const string CO2CD_EVT_SELECTDOCUMENT = "seldoc";
        protected const string CO2CD_EVT_WEBSITES = "webs";
        protected const string CO2CD_EVT_SELECTWEBSITE = "selweb";
        protected const string CO2CD_EVT_MICSTATECHANGED = "micstat";
        protected const string CO2CD_EVT_MICSTATESCHANGED = "micstats";
        protected const string CO2CD_EVT_AddSTREAM = "addstr";
        protected const string CO2CD_EVT_EDITSTREAM = "editstr";
        protected const string CO2CD_EVT_REMOVESTREAM = "rmvstr";
        protected const string CO2CD_EVT_STREAM_PREVIEW_CHANGED = "strpic";
        protected const string CO2CD_EVT_SELECTSTREAM = "selstr";
        protected const string CO2CD_EVT_ECHO = "echo";
        protected const string CO2CD_EVT_COMMAND = "command";
        protected const string CO2CD_EVT_FINGERPRINTS = "delfpsall";
        protected const string CO2CD_EVT_VOTERESULTS = "vres";
        protected const string CO28_EVT_MSG = "newmsg";
        protected const string CO2CD_EVT_OPERS = "opers";
        protected const string CO2CD_EVT_ADDOPER = "addoper";
        protected const string CO2CD_EVT_REMOVE_OPER = "rmvoper";
        /// <summary>
        /// Same string as CO2CD_EVT_TIMESCHANGED above, so on the wire the two are
        /// indistinguishable.
        /// </summary>
        protected const string CO2CD_EVT_TIMER = "timers";
        protected const string CO2CD_EVT_ADD_DELEGATE = "adddel";
        protected const string CO2CD_EVT_DELEGATE_ON_SEAT_STATUS = "dos";
        protected const string CO2CD_EVT_EDIT_DELEGATE = "editdel";
        protected const string CO2CD_EVT_NOTIFICATION = "notify";
        protected const string CO2CD_EVT_ADD_GROUP = "addgrp";
        protected const string CO2CD_EVT_CHANGE_DELEGATE = "chgdel";
        protected const string CO2CD_EVT_CHANGE_GROUP = "chggrp";

        // Events from CoCoS UI to CoCon
        protected const string CD2CO_EVT_DELAUTHREQ = "delauthreq";
        /// <summary>
        /// Login and logout ("lin"/"lot") and badge in and out ("badgein"/"badgeout") are paired
        /// codes in the UI-to-CoCon direction.
        /// </summary>
        protected const string CD2CO_EVT_LOGGEDIN = "lin";
        protected const string CD2CO_EVT_LOG_OUT = "lot";
        protected const string CD2CO_EVT_BADGEIN = "badgein";
        protected const string CD2CO_EVT_BADGEOUT = "badgeout";
        /// <summary>
        /// "aistat" is used in both directions: it is also CO2CD_EVT_AGENDAITEMSTATE.
        /// CD2CO_EVT_ECHO_FRAME likewise equals CO2CD_EVT_ECHO ("echo"), so these codes say nothing
        /// about direction by themselves.
        /// </summary>
        protected const string CD2CO_EVT_ITEMSTATE_REQUEST = "aistat";
        protected const string CD2CO_EVT_NEXT_AGENDAITEM = "nextai";
        protected const string CD2CO_EVT_PRE_AGENDAITEM = "prevai";
        protected const string CD2CO_EVT_SEND_DOCUMENT_EMAIL = "docmail";
        protected const string CD2CO_EVT_STREAM_PICKED = "setvid";
        protected const string CD2CO_EVT_ECHO_FRAME = "echo";
        protected const string CD2CO_EVT_SERVICESTATEREQUEST = "servstatreq";
        /// <summary>
        /// Several request codes are their status code plus "req": "meetstat" and "meetstatreq",
        /// "vstat" and "vstatreq", "servstat" and "servstatreq".
        /// </summary>
        protected const string PC2DU_EVT_MEETINGSTATUS = "meetstat";
        protected const string PC2CU_EVT_VOTESTATUS = "vstat";

        #endregion

        #region Plugin specific constants

        protected const string PLUGIN_DEVICETYPE = "CPU";

        /// <summary>
        /// Subcomponent identifiers are full words rather than the short codes used on the wire.
        /// </summary>
        protected const string PLUGIN_SUBCOMPONENT_LSGAIN = "GeneralLoudspeakerGain";
        protected const string PLUGIN_SUBCOMPONENT_HPGAIN = "GeneralHeadphoneGain";

        #endregion
        #region .X8
        //CUSTOM BUTTON BOARD

        protected const string PC2CU_SET_CUSTOM_BUTTON_ON_UNIT = "ccsbu";
        /// <summary>
        /// Custom board commands come in unit/room pairs that differ only in the last letter: "u"
        /// for one unit ("ccsbu", "ccslu", "cccsu") and "r" for the whole room ("ccsbr", "ccslr",
        /// "cccsr").
        /// </summary>
        protected const string PC2CU_SET_CUSTOM_BUTTON_ON_ROOM = "ccsbr";
        /// <summary>
        /// Button-press events in this file end in "be" after a board prefix: "ccbe" here, "mcbe"
        /// for the microphone board, "vcbe" for voting, "vmbe" for the video request button and
        /// "icbbe" for the card reader.
        /// </summary>
        protected const string CU2PC_CUSTOM_BUTTON_EVENT = "ccbe"; // Button pressed

        protected const string PC2CU_SET_CUSTOM_LABEL_ON_UNIT = "ccslu";
        protected const string PC2CU_SET_CUSTOM_LABEL_ON_ROOM = "ccslr";

        protected const string PC2CU_SET_CUSTOM_SCREEN_ON_UNIT = "cccsu";
        protected const string PC2CU_SET_CUSTOM_SCREEN_ON_ROOM = "cccsr";

        // C_UNICOS 
        protected const string PC2CU_SET_UNICOS_STARTUP_SCREEN = "scmds";
        protected const string CO2CU_SET_DISABLE_UNICOS_SCREEN = "scds";

        #endregion
       
        #region D_ConferenceUnit
        // AUDIO
        // PC to CU
        protected const string PC2CU_GET_AUDIOHDCONF = "gahc";
        /// <summary>
        /// Codes in this group form get/set/event triples. "g" starts the get, "s" the set and "e"
        /// the event, with a shared tail: "geq"/"seq"/"eeq", "gamn"/"samn"/"eamn",
        /// "gvi"/"svi"/"evi". There are exceptions: the audio-group set is "dag" with no "s", and
        /// the vox and ambiance events are plain "vox" and "ambi".
        /// </summary>
        protected const string PC2CU_GET_AUDIOSFCONF = "gasc";
        protected const string PC2CU_GET_AUDIOGROUPS = "gdag";
        protected const string PC2CU_GET_VIDEOSETTING = "gvi";
        protected const string PC2CU_GET_DEVICEINFO = "gslv";

        protected const string PC2CU_GET_EQUALIZER = "geq";
        protected const string PC2CU_GET_MATRIXNODE = "gamn";

        protected const string PC2CU_GET_VOXSETTING = "gvox";
        protected const string PC2CU_GET_AMBIANCESETTING = "gambi";
        protected const string PC2CU_SET_AMBIANCESETTING = "sambi";
        protected const string PC2CU_SET_VOXSETTING = "svox";
        protected const string PC2CU_SET_MATRIXNODE = "samn";
        protected const string PC2CU_SET_EQUALIZER = "seq";

        protected const string PC2CU_SET_DEVICEINFO = "sslv";
        protected const string PC2CU_SET_VIDEOSETTING = "svi";

        protected const string PC2CU_SET_AUDIOGROUPS = "dag";
        protected const string PC2CU_SET_AUDIOSFCONF = "sasc";

        protected const string CU2PC_EVT_AUDIOHDCONF = "eahc";
        protected const string CU2PC_EVT_AUDIOSFCONF = "easc";
        protected const string CU2PC_EVT_AUDIOGROUP = "edag";
        protected const string CU2PC_EVT_VIDEOSETTING = "evi";
        protected const string CU2PC_EVT_DEVICEINFO = "eslv";

        protected const string CU2PC_EVT_EQUALIZER = "eeq";
        protected const string CU2PC_EVT_MATRIXNODE = "eamn";

        /// <summary>
        /// No get or set for these two events sits in this group. The VU meter is switched with
        /// "pvum" in the routing group, which shares the "vum" tail.
        /// </summary>
        protected const string CU2PC_EVT_VUMETER = "evum";
        protected const string CU2PC_EVT_NROFCHANNELS = "enoca";

        protected const string CU2PC_EVT_VOXSETTING = "vox";
        protected const string CU2PC_EVT_AMBIANCESETTING = "ambi";

        protected const string CU2PC_EVT_GAINREDUCTION = "agn";
        protected const string CU2PC_EVT_LIMTERGAIN = "ign";

        #endregion

        #region E_ConferenceRoutingAndVUMeter 
        /// <summary>
        /// Uses the "p" form for a start/stop style control, similar in spirit to "pro_brf".
        /// </summary>
        protected const string PC2CU_PRO_VUMETER = "pvum";


        //PC to CU
        //Get routing group		
        protected const string PC2CU_GET_ALL_INPUT_ROUTING_GROUPS = "garaig";
        /// <summary>
        /// Routing codes are built from an "ara" core plus "ig", "og" or "sg" for input, output or
        /// system groups. Getters add "g" ("garaig"), adds add "f" ("faraig") and deletes use
        /// "fard" ("fardig"). The CU reply drops the "g": "garaig" is answered by "araig".
        /// </summary>
        protected const string PC2CU_GET_ALL_OUTPUT_ROUTING_GROUPS = "garaog";
        protected const string PC2CU_GET_ALL_SYSTEM_ROUTING_GROUPS = "garasg";
        //Add routing group
        protected const string PC2CU_ADD_INPUT_ROUTING_GROUP = "faraig";
        protected const string PC2CU_ADD_OUTPUT_ROUTING_GROUP = "faraog";
        protected const string PC2CU_ADD_SYSTEM_ROUTING_GROUP = "farasg";
        //Add input/output
        protected const string PC2CU_ADD_INPUT_TO_ROUTING_GROUP = "faraai";
        protected const string PC2CU_ADD_INPUTGROUP_TO_SYSTEM_GROUP = "faraigsg";
        //Delete routing group
        protected const string PC2CU_DELETE_INPUT_ROUTING_GROUP = "fardig";
        protected const string PC2CU_DELETE_OUTPUT_ROUTING_GROUP = "fardog";
        protected const string PC2CU_DELETE_SYSTEM_ROUTING_GROUP = "fardsg";
        //Delete input/output
        protected const string PC2CU_DELETE_INPUT_FROM_ROUTING_GROUP = "fardai";
        protected const string PC2CU_DELETE_OUTPUT_FROM_ROUTING_GROUP = "";
        protected const string PC2CU_DELETE_INPUTGROUP_FROM_SYSTEM_GROUP = "fardigsg";
        //Move ouput routing group
        protected const string PC2CU_MOVE_OUTPUT_ROUTING_GROUP = "farmo";
        //Move input routing group
        protected const string PC2CU_MOVE_INPUT_ROUTING_GROUP = "farmig";
        //Set connection dialogue
        protected const string PC2CU_SET_INPUT_ROUTING_GROUP = "arsig";
        /// <summary>
        /// Connection settings use "ars" plus the group tail: "arsig", "arsog" and "arssg".
        /// </summary>
        protected const string PC2CU_SET_OUTPUT_ROUTING_GROUP = "arsog";
        protected const string PC2CU_SET_SYSTEM_ROUTING_GROUP = "arssg";
        //Set input group level
        protected const string PC2CU_SET_INPUTGROUP_MIXGAIN = "arsipmg";

        // CU2PC: Central Unit to PC
        //Reply on get all routing groups		
        protected const string CU2PC_REP_ALL_INPUT_ROUTING_GROUPS = "araig";
        protected const string CU2PC_REP_ALL_OUTPUT_ROUTING_GROUPS = "araog";
        protected const string CU2PC_REP_ALL_SYSTEM_ROUTING_GROUPS = "arasg";
        //Event on add routing group
        protected const string CU2PC_EVT_INPUT_ROUTING_GROUP_ADDED = "ariga";
        /// <summary>
        /// Routing events end in "a" for added ("ariga", "aroga", "arsga"), "d" for deleted
        /// ("arigd") and "u" for updated ("arigu"), which keeps the three outcomes for one group
        /// kind apart.
        /// </summary>
        protected const string CU2PC_EVT_OUTPUT_ROUTING_GROUP_ADDED = "aroga";
        protected const string CU2PC_EVT_SYSTEM_ROUTING_GROUP_ADDED = "arsga";
        protected const string CU2PC_EVT_INPUT_ADDED_TO_ROUTING_GROUP = "araia";
        protected const string CU2PC_EVT_OUTPUT_ADDED_TO_ROUTING_GROUP = "araoa";
        protected const string CU2PC_EVT_INPUTGROUP_ADDED_TO_SYSTEM_GROUP = "arigasg";
        //Event on delete routing group
        protected const string CU2PC_EVT_INPUT_ROUTING_GROUP_DELETED = "arigd";
        protected const string CU2PC_EVT_OUTPUT_ROUTING_GROUP_DELETED = "arogd";
        protected const string CU2PC_EVT_SYSTEM_ROUTING_GROUP_DELETED = "arsgd";
        //Event on delete input/output from routing group
        protected const string CU2PC_EVT_INPUT_DELETED_FROM_ROUTING_GROUP = "araid";
        protected const string CU2PC_EVT_OUTPUT_DELETED_FROM_ROUTING_GROUP = "araod";
        protected const string CU2PC_EVT_INPUTGROUP_DELETED_FROM_SYSTEM_GROUP = "arigdsg";
        //Event oninput routing group update	
        protected const string CU2PC_EVT_INPUT_ROUTING_GROUP_UPDATED = "arigu";
        //Event on output routing group update		
        protected const string CU2PC_EVT_OUTPUT_ROUTING_GROUP_UPDATED = "arogu";
        //Event on system routing group update or add
        protected const string CU2PC_EVT_SYSTEM_ROUTING_GROUP_UPDATED = "arsgu";
        //Event on input level update				
        protected const string CU2PC_EVT_INPUTGROUP_MIX_GAIN_UPDATED = "arigmgu";

        #endregion 

        #region F_ButtonBoardHandling
        /// <summary>
        /// The "mc" prefix marks microphone-board codes throughout the following block.
        /// </summary>
        protected const string CU2PC_EVT_MICROPHONE_BUTTON_EVENT = "mcbe";

        // VU meter 
        // Function
        protected const string PC2CU_GET_VUMETER_PARAMETERS = "adgalmp";
        /// <summary>
        /// VU meter parameters use an "ad" prefix: "adgalmp" gets, "adsalmp" sets and "adalmpu"
        /// reports an update, while "adalmvu" carries the values.
        /// </summary>
        protected const string PC2CU_SET_VUMETER_PARAMETERS = "adsalmp";
        //Event	
        protected const string CU2PC_EVT_VUMETER_PARAMETERS_UPDATED = "adalmpu";
        protected const string CU2PC_EVT_VUMETER_VALUES_UPDATED = "adalmvu";

        //Misc 
        //Function
        protected const string PC2CU_SET_LED_ONE_UNIT = "mcslsu";
        /// <summary>
        /// Enable codes mirror the set/get/event tails: "mcsebu" sets, "mcgebu" gets and "mcebu"
        /// reports. The voting ("vcsebu"), card ("icsebu") and video ("vmsebu") boards use the same
        /// "sebu" tail.
        /// </summary>
        protected const string PC2CU_SET_BUTTON_ENABLE = "mcsebu";
        protected const string PC2CU_SET_VOX_PARAMETERS = "mcsvp";
        protected const string PC2CU_SET_AUDIO_INPUT_STATUS = "arsais";
        protected const string PC2CU_SET_MICROPHONE_MODE = "mcsmm";
        /// <summary>
        /// This getter puts "g" before the board prefix ("gmcmm"), whereas its setter puts "s"
        /// after it ("mcsmm"), so the pairs in this block are not built uniformly.
        /// </summary>
        protected const string PC2CU_GET_MICROPHONE_MODE = "gmcmm";
        protected const string PC2CU_GET_ENABLED_BUTTON = "mcgebu";
        //Event
        protected const string CU2PC_EVT_LED_STATUS_UPDATED = "mclsu";
        protected const string CU2PC_EVT_BUTTON_BOARD_ENABLED = "mcebu";
        protected const string CU2PC_EVT_VOX_PARAMETERS_UPDATED = "mcvpu";
        protected const string CU2PC_EVT_INPUT_STATUS_UPDATED = "araisu";
        protected const string CU2PC_EVT_MICROPHONE_MODE_UPDATED = "mcmmu";

        //General
        //Button
        protected const string MICROPHONE_BUTTON_NAME = "mic";
        protected const string PRIORITY_BUTTON_NAME = "prior";
        protected const string NEXT_BUTTON_NAME = "next";
        protected const string VOX_BUTTON_NAME = "vox";

        //LED
        protected const string MICROPHONE_LED_NAME = "mic";
        protected const string RING_LED_NAME = "ring";
        protected const string MUTE_BUTTON_NAME = "mute";
        protected const string OUTPUT_CHANNEL_LED = "oc1";

        //Video
        #region VideoButton
        protected const string VIDEO_REQUEST_BUTTON_NAME = "vreq";
        protected const string VIDEO_IOX_BUTTON_NAME = "viox";
        #endregion

        //Voting Button
        #region VotingButton
        protected const string VOTING_BUTTON_1_NAME = "vote1";
        protected const string VOTING_BUTTON_2_NAME = "vote2";
        protected const string VOTING_BUTTON_3_NAME = "vote3";
        protected const string VOTING_BUTTON_4_NAME = "vote4";
        protected const string VOTING_BUTTON_5_NAME = "vote5";
        protected const string VOTING_BUTTON_6_NAME = "vote6";
        protected const string VOTING_BUTTON_7_NAME = "vote7";
        protected const string VOTING_BUTTON_8_NAME = "vote8";
        protected const string VOTING_BUTTON_9_NAME = "vote9";
        protected const string VOTING_BUTTON_10_NAME = "vote10";
        protected const string VOTING_BUTTON_11_NAME = "vote11";
        protected const string VOTING_BUTTON_12_NAME = "vote12";
        protected const string VOTING_BUTTON_13_NAME = "vote13";
        protected const string VOTING_BUTTON_14_NAME = "vote14";
        protected const string VOTING_BUTTON_15_NAME = "vote15";
        protected const string VOTING_BUTTON_16_NAME = "vote16";
        #endregion

        //Voting LED
        #region VotingLED
        protected const string VOTING_LED_1_NAME = "vote1";
        protected const string VOTING_LED_2_NAME = "vote2";
        protected const string VOTING_LED_3_NAME = "vote3";
        protected const string VOTING_LED_4_NAME = "vote4";
        protected const string VOTING_LED_5_NAME = "vote5";
        protected const string VOTING_LED_6_NAME = "vote6";
        protected const string VOTING_LED_7_NAME = "vote7";
        protected const string VOTING_LED_8_NAME = "vote8";
        protected const string VOTING_LED_9_NAME = "vote9";
        protected const string VOTING_LED_10_NAME = "vote10";
        protected const string VOTING_LED_11_NAME = "vote11";
        protected const string VOTING_LED_12_NAME = "vote12";
        protected const string VOTING_LED_13_NAME = "vote13";
        protected const string VOTING_LED_14_NAME = "vote14";
        protected const string VOTING_LED_15_NAME = "vote15";
        protected const string VOTING_LED_16_NAME = "vote16";
        #endregion

        //Command
        #region Vote
        private const string SET_ENABLED_BUTTON_EVENTS_FOR_THE_VOTING_BUTTON_BOARD_IN_A_UNIT = "vcsebu";
        private const string SET_ENABLED_BUTTON_EVENTS_FOR_ALL_VOTING_BUTTON_BOARDS_IN_THE_ROOM = "vcsebr";
        private const string GET_ENABLED_BUTTON_EVENTS_FOR_THE_VOTING_BUTTON_BOARD_IN_A_UNIT = "vcgebu";

        private const string SET_LED_STATUS_FOR_THE_VOTING_BUTTON_BOARD_IN_A_UNIT = "vcslsu";
        private const string SET_LED_STATUS_FOR_ALL_VOTING_BUTTON_BOARDS_IN_THE_ROOM = "vcslsr";
        private const string GET_LED_STATUS_FOR_THE_VOTING_BUTTON_BOARD_IN_A_UNIT = "vcglsu";
        #endregion
        //Event
        #region Vote
        private const string VOTING_BUTTON_BOARD_ENABLED_BUTTON_EVENTS_UPDATE = "vcebu";
        private const string VOTING_BUTTON_BOARD_LED_STATUS_UPDATE = "vclsu";
        private const string VOTING_BUTTON_BOARD_EVENT = "vcbe";
        #endregion


        /// <summary>
        /// The document commands pair a sync ("syncdoc", "syncres") with single-document and
        /// all-document deletes ("deldoc", "delall").
        /// </summary>
        private const string PC2CU_SYNCDOC = "syncdoc";
        private const string PC2CU_SYNCRES = "syncres";
        private const string PC2CD_DELETE_DOCUMENT = "deldoc";
        private const string PC2CD_DELETE_ALL_DOCUMENT = "delall";
        //Card Reader Button
        private const string CARD_BUTTON_NAME = "carddetect";
        private const string CARD_LED_NAME = "carddetect";

        /// <summary>
        /// The card-reader set command has unit and room forms ("icsebu"/"icsebr"). The card-ID
        /// getter "icgcid" drops its "g" in the matching event "iccid".
        /// </summary>
        private const string PC2CU_SET_CARD_READER_ENABLED = "icsebu";
        private const string PC2CU_GET_CARD_READER_ENABLE_STATUS = "icgebu";
        private const string PC2CU_SET_ALL_CARD_READER_ENABLED = "icsebr";
        private const string PC2CU_GET_CARD_ID = "icgcid";

        private const string CU2PC_EVT_CARD_READER_ENABLE_EVENT = "icebu";
        private const string CU2PC_EVT_ID_CARD_EVENT = "icbbe";
        private const string CU2PC_EVT_CARD_ID_EVENT = "iccid";
        #endregion

        #region G_ProcessorAndExtenisonType

        #region ProcessorExtensionType

        //Base unit extension types
        public const int PLIXUS_MULTI_MEDIA_ENGINE_EXTENSION_TYPE = 0x0100;
        /// <summary>
        /// Related entries share a high byte: 0x0100, 0x0101 and 0x0102 all have 0x01, and 0x0300,
        /// 0x0301 and 0x0302 all have 0x03. The value 0x0100 also equals
        /// MICROPHONE_INPUT_EXTENSION_TYPE further down, so the two cannot be told apart by value
        /// and cannot both be case labels in one switch. Because these are public const, C# copies
        /// the values into any assembly that references them, so changing one requires rebuilding
        /// those assemblies.
        /// </summary>
        public const int PLIXUS_MULTI_MEDIA_ENGINE_V2_EXTENSION_TYPE = 0x0101;
        public const int PLIXUS_AUDIO_ONLY_ENGINE_EXTENSION_TYPE = 0x0102;
        public const int PLIXUS_NETWORK_EXTENSION_TYPE = 0x0200;
        public const int PLIXUS_NETWORK_V2_EXTENSION_TYPE = 0x0201;

        public const int UNICOS_F_MM_UNIT_EXTENSION_TYPE = 0x0300;
        public const int UNICOS_F_MM_V2_UNIT_EXTENSION_TYPE = 0x0301;
        public const int UNICOS_F_MM_V10_UNIT_EXTENSION_TYPE = 0x0302;
        /// <summary>
        /// Written without the leading zero, 0x310 is the same value as 0x0310 (784 decimal). It
        /// sits in the 0x03xx family next to 0x0300 to 0x0302, and UNIBOX follows at 0x311.
        /// </summary>
        public const int UNICOS_UNIT_EXTENSION_TYPE = 0x310;
        public const int UNIBOX_UNIT_EXTENSION_TYPE = 0x311;

        public const int LINGUA_INTERPRETER_DESK_UNIT_EXTENSION_TYPE = 0x0400;

        public const int CONFIDEA_WCAP_UNIT_EXTENSION_TYPE = 0x0500;
        /// <summary>
        /// The CONFIDEA codes step by 0x0100, from 0x0500 to 0x0900, and later 0x0C00 and 0x0F00,
        /// so each takes its own high byte.
        /// </summary>
        public const int CONFIDEA_DELEGATE_UNIT_EXTENSION_TYPE = 0x0600;
        public const int CONFIDEA_T_UNIT_EXTENSION_TYPE = 0x0700;
        public const int CONFIDEA_F_UNIT_EXTENSION_TYPE = 0x0800;
        public const int CONFIDEA_F_CS_UNIT_EXTENSION_TYPE = 0x0900;

        public const int VIDEO_IN_BOX_UNIT_EXTENSION_TYPE = 0x0A00;
        public const int VIDEO_OUT_BOX_UNIT_EXTENSION_TYPE = 0x0B00;

        public const int CONFIDEA_F_WEBCAM_UNIT_EXTENSION_TYPE = 0x0C00;

        public const int NAMEPLATE_STANDALONE_EXTENSION_TYPE = 0x0E00;
        public const int CONFIDEA_F_2D_EXTENSION_TYPE = 0x0F00;

        //Extension boxes extension types
        // Processor address block
        public const int PROCESSOR_ADDRESS_EXTENSION_TYPE = 0x0001;

        //Microphone button board
        public const int MICROPHONE_BUTTON_BOARD_EXTENSION_TYPE = 0x0010;

        //Voting button board
        public const int VOTING_BUTTON_BOARD_EXTENSION_TYPE = 0x0011;

        //RFID and custom button board
        public const int RFID_BUTTON_BOARD_EXTENSION_TYPE = 0x0012;

        //DANTE extension boxes
        public const int DANTE_INPUT_FIRST_EXTENSION_TYPE = 0x0040;
        /// <summary>
        /// Dante inputs form an inclusive range from 0x0040 to 0x007F, which is 0x7F - 0x40 + 1 =
        /// 64 codes. A membership test is first &lt;= t &amp;&amp; t &lt;= last: 0x0050 passes, and
        /// 0x0080, the next value (BALANCED_AUDIO_1_INPUT), fails.
        /// </summary>
        public const int DANTE_INPUT_LAST_EXTENSION_TYPE = 0x007F;

        //General Audio Boxes
        //Balanced
        public const int BALANCED_AUDIO_1_INPUT_EXTENSION_TYPE = 0x0080;

        //Unbalanced
        public const int UNBALANCED_AUDIO_1_INPUT_EXTENSION_TYPE = 0x0090;
        public const int UNBALANCED_AUDIO_2_INPUT_EXTENSION_TYPE = 0x0091;

        //"Conference" Audio Boxes
        //Microphone
        public const int MICROPHONE_INPUT_EXTENSION_TYPE = 0x0100;
        /// <summary>
        /// This low value, 0x0008, is separate from NAMEPLATE_STANDALONE_EXTENSION_TYPE (0x0E00) in
        /// the base-unit list.
        /// </summary>
        public const int NAMEPLATE_EXTENSION_TYPE = 0x0008;
        //Multimedia Interpreter Desk Extension Box
        public const int DANTE_OUTPUT_FIRST_EXTENSION_TYPE = 0x0110;
        /// <summary>
        /// Dante outputs span 0x0110 to 0x014F inclusive, also 64 codes. The output codes here are
        /// their input counterparts plus 0xD0: 0x0040 becomes 0x0110, 0x0080 becomes 0x0150, 0x0090
        /// becomes 0x0160 and 0x0091 becomes 0x0161.
        /// </summary>
        public const int DANTE_OUTPUT_LAST_EXTENSION_TYPE = 0x014F;

        //General Audio Boxes
        //Balanced
        public const int BALANCED_AUDIO_1_OUTPUT_EXTENSION_TYPE = 0x0150;

        //Unbalanced
        public const int UNBALANCED_AUDIO_1_OUTPUT_EXTENSION_TYPE = 0x0160;
        public const int UNBALANCED_AUDIO_2_OUTPUT_EXTENSION_TYPE = 0x0161;

        //Loudspeaker
        public const int SPEAKER_OUTPUT_EXTENSION_TYPE = 0x0172;

        //Conference Audio Channel Extension Box
        public const int CONFERENCE_AUDIO_CHANNEL_EXTENSION_TYPE = 0x04;
        /// <summary>
        /// Together with 0x05 and 0x07 below, these channel codes occupy 0x04 to 0x07. That is
        /// above PROCESSOR_ADDRESS (0x0001) and below NAMEPLATE (0x0008), so they collide with no
        /// other extension value in this list.
        /// </summary>
        public const int CONFERENCE_AUDIO_OUTPUT_CHANNEL_ROUTING_EXTENSION_TYPE = 0x06;

        //Interpreter Desk Extension Box
        public const int MULTIMEDIA_INTERPRETER_DESK_HEADPHONE_LEFT_EXTENSION_TYPE = 0x0013;
        /// <summary>
        /// The interpreter headphone and monitor codes 0x0013 to 0x0015 continue the board sequence
        /// 0x0010 to 0x0012 without overlap.
        /// </summary>
        public const int MULTIMEDIA_INTERPRETER_DESK_HEADPHONE_RIGHT_EXTENSION_TYPE = 0x0014;
        public const int MULTIMEDIA_INTERPRETER_DESK_MONITOR_EXTENSION_TYPE = 0x0015;

        public const int MULTIMEDIA_INTERPRETER_DESK_EXTENSION_TYPE = 0x07;

        public const int CONFERENCE_VIDEO_CHANNEL_EXTENSION_TYPE = 0x05;

        //Video boxes
        public const int VIDEO_INPUT_EXTENSION_TYPE = 0x0180;
        /// <summary>
        /// All four video codes have the high byte 0x01, like the 0x0100 base-unit family, so they
        /// overlap with it only when compared by high byte and not by full value.
        /// </summary>
        public const int VIDEO_OUTPUT_EXTENSION_TYPE = 0x0190;
        public const int VIDEO_SELECTOR_EXTENSION_TYPE = 0x01A0;
        public const int VIDEO_MIXER_EXTENSION_TYPE = 0x01E0;
        #endregion
        #endregion

        #region .X2
        /// <summary>
        /// Interface-language and regional-settings changes share the "cif" prefix.
        /// </summary>
        protected const string CHANGE_INTERFACE_LANGUAGE = "cifl";
        protected const string CHANGE_REGIONAL_SETTINGS = "cifrs";

        #endregion

        #region X3  

        /// <summary>
        /// These codes are public const rather than protected, so their values are compiled into
        /// any referencing assembly. Getters use "lcg", setters use "lcs", and most update events
        /// end in "u" ("lccacu", "lccsru").
        /// </summary>
        public const string PC2CU_GET_SELECTOR_ROUTING = "lcgcsr";
        public const string PC2CU_GET_LISTENER_PERCHANNEL = "lcglpc";

        public const string PC2CU_SET_CONFERENCE_AUDIO_CHANNELS = "lcscac";
        public const string PC2CU_SET_SELECTOR_ROUTING = "lcscsr";
        public const string PC2CU_SET_SELECTABLE_OUTPUT_CHANNELS = "lcssoc";
        public const string PC2CU_SET_OUTPUT_CHANNEL_ROUTING = "lcsocr";
        public const string PC2CU_SET_OUTPUT_CHANNEL_LED = "lcsocl";
        public const string PC2CU_SET_LISTENER_ENABLE = "lcslpce";
        public const string PC2CU_SET_LISTENER_INTERVAL = "lcslpcui";

        //Event
        public const string CU2PC_EVT_CONFERENCE_AUDIO_CHANNELS_UPDATE = "lccacu";
        public const string CU2PC_EVT_SELECTOR_ROUTING_UPDATE = "lccsru";
        public const string CU2PC_EVT_SELECTABLE_OUTPUT_CHANNELS_UPDATE = "lcsocu";
        public const string CU2PC_EVT_OUTPUT_CHANNEL_ROUTING_UPDATE = "lcocru";
        public const string CU2PC_EVT_OUTPUT_CHANNEL_LED_UPDATE = "lcoclu";
        public const string CU2PC_EVT_LISTENER_PERCHANNEL_UPDATE = "lclpcr";
        public const string CU2PC_EVT_LISTENER_PERCHANNEL_INTERVAL_UPDATE = "lclpcui";
        public const string CU2PC_EVT_LISTENER_PERCHANNEL_ENABLE_UPDATE = "lclpce";

        #endregion

        #region F_Intercom
        /// Commands from PC
        protected const string PC2CU_EVT_INTERCOM_UPDATE_GLOBAL_INTERCOM_STATE = "icugis";
        /// <summary>
        /// Intercom codes carry the PC2CU_EVT prefix even though they are grouped as commands from
        /// the PC. The "ic" prefix is shared with the card-reader codes, which differ in their
        /// tails.
        /// </summary>
        protected const string PC2CU_EVT_INTERCOM_UPDATE_INVIVIDUAL_INTERCOM_STATE = "icuiis";

        protected const string PC2CU_EVT_INTERCOM_SET_CALLER_LIST = "icclist";
        protected const string PC2CU_EVT_INTERCOM_ADD_CALLER = "icac";
        protected const string PC2CU_EVT_INTERCOM_UPDATE_CALLER = "icuc";
        protected const string PC2CU_EVT_INTERCOM_REMOVE_CALLER = "icrc";

        protected const string PC2CU_EVT_INTERCOM_UPDATE_CALLER_STATE = "icucs";

        /// <summary>
        /// The PC-side conversation codes put the action after "icco" ("iccoreq", "iccoacc",
        /// "iccoend"). The CU-side codes put it before "co" ("icreqco", "icaccco", "icendco"), so
        /// the two directions never produce the same string.
        /// </summary>
        protected const string PC2CU_EVT_INTERCOM_CONVERSATION_REQUESTED = "iccoreq";
        protected const string PC2CU_EVT_INTERCOM_CONVERSATION_ACCEPTED = "iccoacc";
        protected const string PC2CU_EVT_INTERCOM_CONVERSATION_ENDED = "iccoend";
        protected const string PC2CU_EVT_INTERCOM_CONVERSATION_ABORTED = "iccoab";
        protected const string PC2CU_EVT_EXTERNAL_CONVERSATION_INITIATED = "icextc";

        protected const string CU2PC_EVT_INTERCOM_REQUEST_CONVERSATION = "icreqco";
        protected const string CU2PC_EVT_INTERCOM_ACCEPT_CONVERSATION = "icaccco";
        protected const string CU2PC_EVT_INTERCOM_END_CONVERSATION = "icendco";
        #endregion

        #region G_NameplateControl
        /// <summary>
        /// Nameplate codes come as per-unit and all-unit pairs ("npsbmps"/"npsallbmps",
        /// "npsempty"/"npsallempty"), and show has room and unit forms ending in "r" and "u".
        /// </summary>
        protected const string PC2CU_SET_NAMEPLATE_BITMAPS = "npsbmps";
        protected const string PC2CU_SET_EMPATY_NAMEPLATE = "npsempty";
        protected const string PC2CU_SHOW_NAMEPLATE_ROOM = "npsshowr";
        protected const string PC2CU_SHOW_NAMEPLATE_UNIT = "npsshowu";
        protected const string PC2CU_SET_ALL_NAMEPLATE_BITMAPS = "npsallbmps";
        protected const string PC2CU_SET_ALL_EMPTY_NAMEPLATE = "npsallempty";
        #endregion

        #region .X1
        //Get setting
        protected const string PC2CU_GET_VIDEO_ALLSYSTEMGROUPS = "vmgavsg";
        //Delete system group
        protected const string PC2CU_DEL_VIDEO_SYSTEMGROUP = "vmdvsg";
        //Delete input/output
        protected const string PC2CU_DEL_VIDEO_INPUT_FROM_SYSTEMGROUP = "vmdvisg";
        //Add system rouing group
        protected const string PC2CU_ADD_VIDEO_SYSTEMGROUP = "vmavsg";
        //Add input/output
        protected const string PC2CU_ADD_VIDEO_INPUT_TO_SYSTEMGROUP = "vmavisg";
        //Set connection dialogue
        protected const string PC2CU_SET_VIDEO_CONFERENCECHANNELS = "vmscvc";
        /// <summary>
        /// Video setters use "vms" plus a tail, and each matching update event swaps "s" for the
        /// tail plus "u": "vmsvsr" becomes "vmvsru" and "vmsvsg" becomes "vmvsgu". The get-all
        /// request "vmgavsg" is answered by "vmavsgr".
        /// </summary>
        protected const string PC2CU_SET_VIDEO_SELECTORROUTING = "vmsvsr";
        protected const string PC2CU_SET_VIDEO_INPUTSTATUS = "vmsvis";
        protected const string PC2CU_SET_VIDEO_SYSTEMGROUP = "vmsvsg";
        //Video request button
        protected const string PC2CU_VIDEO_SET_BUTTON_ENABLE = "vmsebu";
        /// <summary>
        /// Video button enable and LED state use the same "sebu"/"slsu" tails as the microphone and
        /// voting boards, with a "vm" prefix.
        /// </summary>
        protected const string PC2CU_SET_VIDEO_LED_STATE = "vmslsu";


        //Reply on get all system groups
        protected const string CU2PC_EVT_VIDEO_ALLSYSTEMGROUPS = "vmavsgr";
        //Event on delete system group
        protected const string CU2PC_EVT_VIDEO_SYSTEMGROUP_DELETED = "vmvsgd";
        //Event on delete video input
        protected const string CU2PC_EVT_VIDEO_INPUT_FROM_SYSTEMGROUP_DELETED = "vmvid";
        //Event on add system rou0ting group
        protected const string CU2PC_EVT_VIDEO_SYSTEMGROUP_ADDED = "vmvsga";
        //Event on add new input to routing group
        protected const string CU2PC_EVT_VIDEO_INPUT_TO_SYSTEMGROUP_ADDED = "vmvia";
        //Event on update conference channels
        protected const string CU2PC_EVT_VIDEO_CONFERENCECHANNELS_UPDATED = "vmcvcu";
        //Event on update video selector routing 
        protected const string CU2PC_EVT_VIDEO_SELECTORROUTING_UPDATED = "vmvsru";
        //Event video input update  
        protected const string CU2PC_EVT_VIDEO_INPUTSTATUS_UPDATED = "vmvisu";
        //Event on update system group            
        protected const string CU2PC_EVT_VIDEO_SYSTEMGROUP_UPDATED = "vmvsgu";
        //Event on video button
        protected const string CU2PC_EVT_VIDEO_REQUEST_BUTTON_EVENT = "vmbe";


        #endregion

        #region .X4
        //Send user message
        protected const string PC2CU_EVT_SEND_USERMESSAGE = "msgum";
        //Change speech speed to slowdown in unit.
        protected const string PC2CU_EVT_ENABLE_SLOWDOWN_INUNIT = "idcssdeu";
        //Change speech speed to slowdown in room.
        protected const string PC2CU_EVT_ENABLE_SLOWDOWN_INROOM = "idcssder";

        /// <summary>
        /// Follows the "req" suffix pattern: the meeting status request is "meetstat" plus "req".
        /// </summary>
        protected const string CU2CO_EVT_MEETING_STATUS_REQUEST = "meetstatreq";

        protected const string CU2CO_EVT_REQUEST_AGENDA_ITEM = "aisetr";

        #region Vote
        // Voting related events/functions 
        // PC to Applications events
        protected const string CO2CU_SET_VOTING_RIGHTS = "vcsvr";

        /// <summary>
        /// Voting-indication commands use "vc", like the voting board. "vccvia" clears all
        /// indications.
        /// </summary>
        protected const string CO2CU_CLEAR_ALL_VOTING_INDICATIONS = "vccvia";

        // Applications to PC events
        protected const string CU2CO_AUTHORITY_VOTE_EVENT = "vcave";

        protected const string CO2CU_SET_VOTING_INDICATIONS = "vcsvi";
        /// <summary>
        /// The delegate-specific form is the plain form plus "d": "vcsvi" becomes "vcsvid".
        /// </summary>
        protected const string CO2CU_SET_VOTING_INDICATIONS_FOR_DELEGATE = "vcsvid";

        #endregion

        #endregion

        #region Local members

        /// <summary>
        /// The plugin state is tracked apart from the two link states, so the PRIDEREN and ERS
        /// connections can each be up or down on their own.
        /// </summary>
        private PluginState _pluginState;
        private CommunicationState _ersState;
        private CommunicationState _priderenState;
        /// <summary>
        /// Both flags start false; CreatedRoom1ByCoCon is set explicitly, and documentSuccess gets
        /// the same value from its initialiser.
        /// </summary>
        private bool CreatedRoom1ByCoCon;
        private bool documentSuccess = false;

        /// <summary>
        /// In a BMP file's BITMAPFILEHEADER, bfType (2 bytes), bfSize (4) and the two reserved
        /// words (2 + 2) come first, so the 4-byte little-endian bfOffBits field starts at byte 2 +
        /// 4 + 2 + 2 = 10. It gives where the pixel data begins.
        /// </summary>
        private const int BFOFFBITS_OF_BITMAPFILEHEADER = 10;

        // general constants
        private const int MAXINUM_OF_VOTES = 16;
        private const int VOTE_ALL_UNITS = 9999;

        #endregion

    }
}
