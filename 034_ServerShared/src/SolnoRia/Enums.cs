using System;
using System.Runtime.Serialization;

namespace SolnoRia {
	#region MICROPHONE_PRIORITY_LEVEL

	/// <summary>
	/// Defines all 11 priority levels that are possible, from nothing allowed (level 0) to all microphones allowed (level 11).
	/// </summary>
	[DataContract]
	public enum MicrophonePriorityLevel {
		/// <summary>
		/// Numbers rise from 0 (no microphone allowed) to 11 (all allowed), with the chairman at
		/// 10. Keep them as they are, since the number is the view tag.
		/// </summary>
		[EnumMember] NothingAllowed = 0, // do not change to enum string based, is used as Tag for view!
		[EnumMember] DelegateLevel1 = 1, // used as delegate level 1 tag
		[EnumMember] DelegateLevel2 = 2, // used as delegate level 2 tag
		[EnumMember] DelegateLevel3 = 3, // used as delegate level 3 tag
		[EnumMember] DelegateLevel4 = 4, // used as delegate level 4 tag
		[EnumMember] DelegateLevel5 = 5, // used as delegate level 5 tag
		[EnumMember] DelegateLevel6 = 6, // used as delegate level 6 tag
		[EnumMember] DelegateLevel7 = 7, // used as delegate level 7 tag
		[EnumMember] DelegateLevel8 = 8, // used as delegate level 8 tag
		[EnumMember] DelegateLevel9 = 9, // used as delegate level 9 tag
		[EnumMember] Chairman = 10, // used as chairman tag
		[EnumMember] All = 11,
	}

	#endregion

    #region MICROPHONE_STATE

    /// <summary>
    /// The possible state of a microphone.
    /// </summary>
	[DataContract]
    public enum MicrophoneState {
        // from normal c enums
		[EnumMember] On = 0, // see #MicrophoneState.OnMuted
		[EnumMember] OnMuted = 1, // unused, mic and roleman are separeted now
		[EnumMember] Off = 2, // indicates that the microphone is switched off (in the building).
		[EnumMember] Request = 3, // indicates that the microphone issued a request to the Chairman, that could still not being accepted diue to priority levels
		[EnumMember] Broken = 4, // unused
		[EnumMember] Ok = 5, // indicates that the microphone is switched off (in the chairman role).
		[EnumMember] Toggle = 6, // used on chairman toggle.
		[EnumMember] Blinking = 7, // OR Flag, trigger led blinking
		[EnumMember] WithOutBlinking = 8, // AND Flag, inverse AND mask to block led blinking
		[EnumMember] OnWithBlinking = 9, // indicates that the channel is turned on a well as the persone wants toi speak
		[EnumMember] WithOutLed = 10, // invalid LED State
		[EnumMember] RequestWithoutLed = 11, // used to answer a request
		[EnumMember] ReplyRequest = 12, // used to handle toggle request from mobile units
		[EnumMember] ReplyOn = 13, // used to handle toggle request from mobile units
		[EnumMember] ReplyOff = 14, // used to handle toggle request from mobile units
	    [EnumMember] IntercomSession = 15,
		[EnumMember] AudioInputOpenedInOtherComp,
		[EnumMember] DuplexRequest,
		[EnumMember] DuplexWait,
		[EnumMember] Installed,
		[EnumMember] OtherAudioInputOpened,
		[EnumMember] Unknown,
	}

	#endregion

	#region NOTIFICATION_TO_CU_TYPE

	/// <summary>
	/// There are no explicit values: Extention is 0 and GroupTimerExceeded is 11, so inserting a
	/// kind shifts every later number.
	/// </summary>
	public enum NotificationToCuType : int {
		Extention,
		SlowDown,
		VotingQuorumLess,
		HungVotingContinue,
		HungVotingRestart,
		HungVotingChairmen,
		HungVotingChairmanSession,
		HungVotingOperator,
		VotingOutcome,
		PresenceChecking,
		DelegateTimerExceeded,
		GroupTimerExceeded,
	};

	#endregion

	#region PLUGIN_RESULT_STATE

	public enum PluginResult {
		Ok,
		ValidationError,
		ExecutionError,
	}

	#endregion
	
	#region PLUGIN_STATE

	public enum PluginState {
		Loaded,
		Unloaded,
		Connected,
		Connecting,
		Error,
	}

	#endregion
	
	#region PROCESSOR_STATE

	public enum ProcessorState {
		Ok,
		ValidationError,
		TcastFail,
		ExecutionError,
	}

	#endregion

	#region QUORUM_CHECKING_OPTION

	/// <summary>
	/// Numbering starts at 1, so default(QuorumCheckingOption) is 0 and matches no member. Always
	/// assign a value explicitly.
	/// </summary>
	[DataContract]
	public enum QuorumCheckingOption {
		[EnumMember] BadgeIntroduction = 1,
		[EnumMember] PresentChecking = 2,
		[EnumMember] AllocatedOnSeat = 3,
		[EnumMember] ByOperator = 4,
		[EnumMember] NumberOfVotes = 5,
	}

	#endregion

	#region RFID_CARDTYPE
	public enum RFIDCardType {
		MiFare,
		DESFire,
	}
	#endregion
	
	#region SEAT_ROLE_TYPE
	
	public enum SeatRoleType {
		Delegate,
		Vip,
		Chairman,
	}
	
	#endregion

	#region SEAT_STATUS 

	public enum SeatStatus {
		NoDelegatePresent,
		DelegatePresent,
		WrongCredentialsEntered,
		VotingStartedNoBadge,
		VotingStartedAuthorityBadgeIn,
		VotingStartedWrongBadgeIn,
		VotingStopedAuthorityBadgeIn,
		VotingStopedNoBadgeIn,
	}
	#endregion

	#region SEE_VOTING_INDIVIDUAL_RESULTS

	/// <summary>
	/// This also starts at 1, so a default value of 0 names no member.
	/// </summary>
	[DataContract]
	public enum SeeVotingIndividualResults {
		[EnumMember] NoOneNever = 1,
		[EnumMember] NoOneDuringVote = 2,
		[EnumMember] OnlyVoteMaster = 3,
		[EnumMember] AllOperators = 4,
		[EnumMember] All = 5,
	}

	#endregion

	#region SEE_VOTING_OVERALL_RESULTS 

	/// <summary>
	/// This also starts at 1, so a default value of 0 names no member.
	/// </summary>
	[DataContract]
	public enum SeeVotingOverallResults {
		[EnumMember] NoOne = 1,
		[EnumMember] OnlyVoteMaster = 2,
		[EnumMember] AllOperators = 3,
		[EnumMember] All = 4,
	}

	#endregion

	#region SPEECH_TIME_MODE

	/// <summary>
	/// Speech time modes.
	/// </summary>
	[Flags]
	public enum SpeechTimeMode {
		/// <summary>
		/// Each mode owns one bit, so Individual | Group gives 10, and Off (0) means no mode bit is
		/// set.
		/// </summary>
		Off = 0,
		Global = 1, // One timer send to centerUnit and shown on LCS by LCD_SetSpeechtime and LCD_SetSpeechModeCmd
		Individual = 2, // Timer per delegate, means a timer is send to Delegate from Rm role PlaySpeechTimerSound by UM_ExtendSpeechModeCmd
		IndividualWithDifferences = 4, // Timer per delegate, for each one the time limit can be different, means a timer is send to each Delegate by UM_ExtendSpeechModeCmd only
		Group = 8, // One timer per groupdelegates, to all delegates in group send by UM_ExtendSpeechModeCmd
	}

	#endregion

	#region SPEECH_TIME_STATE

	/// <summary>
	/// Each of the possible speech time states.
	/// </summary>
	public enum SpeechTimeState {
		Stopped,
		Started,
		Hold,
		Resumed,
	}

	#endregion

	#region SPEECH_TIME_TYPE
	
	public enum SpeechTimeType {
		Meeting,
		Individual,
		Group,
		AgendaItem,
		Speakers,
		VotingAgendaItem,
		RequestSession,
		Seat,
	}

	#endregion

	#region SYNOPTIC_OPTS

	[DataContract]
	[Flags]
	public enum SynopticOptions {
		[EnumMember] None = 0,
		[EnumMember] IncludeUnits = 1,
		[EnumMember] IncludeSignageGroups = 2,
		[EnumMember] IncludeImages = 4,
		/// <summary>
		/// IncludeAll is 1 | 2 | 4 = 7. A new option needs the next bit (8) and an updated
		/// IncludeAll.
		/// </summary>
		[EnumMember] IncludeAll = 7,
	}

	#endregion

	#region TIME_STAMP_STATE

	[DataContract]
	public enum TimeStampState {
		[EnumMember] Running,
		[EnumMember] Complete,
	}

	#endregion

	#region UNIT_CAPABILITIES

	[DataContract]
	[Flags]
	public enum UnitCapabilities : long {
		/// <summary>
		/// There is one bit per capability, so a unit's value is a sum: microphone plus voting plus
		/// badge is 0x01 | 0x02 | 0x100 = 0x103. Test bits with &amp;, not ==.
		/// </summary>
		[EnumMember] None = 0x00,
		[EnumMember] microphoneCapability         = 0x01,
		[EnumMember] votingCapability             = 0x02,
		[EnumMember] registrationCapability       = 0x04,
		[EnumMember] wirelessCapability           = 0x08,
		[EnumMember] ChannelSelectorCapability    = 0x10,
		[EnumMember] intercommCapability          = 0x20,
		[EnumMember] messageCapability            = 0x40,
		[EnumMember] chairmanCapability           = 0x80,
		[EnumMember] badgeCapability              = 0x100,
		[EnumMember] voting5Capability			  = 0x200,
		[EnumMember] LCDCapability				  = 0x400,
		[EnumMember] LSCapability				  = 0x800,
		[EnumMember] InterpreterDeskCapability    = 0x1000,
		[EnumMember] VideoInputCapability         = 0x2000,
		[EnumMember] VideoOutputCapability        = 0x4000,
		[EnumMember] VideoSelectorCapability      = 0x8000,
		[EnumMember] NameplateCapability      = 0x10000,
		[EnumMember] AllowOnOffSwitching = 0x20000,
		[EnumMember] Diareq = 0x200000,
		[EnumMember] Discussion = 0x400000,
		[EnumMember] HasPushToSpeak = 0x800000,
		[EnumMember] KeyAS = 0x10000000,
		[EnumMember] KeyPF = 0x20000000,
		[EnumMember] Lis = 0x100000000,
		[EnumMember] MicrophoneOn = 0x800000000,
		[EnumMember] MultimediaInterpreter = 0x1000000000,
		[EnumMember] VerifyPersonalData = 0x8000000000,
		[EnumMember] Wap = 0x100000000000,
	}

	#endregion

	#region UNIT_LOGIN_STATE

	[DataContract]
	public enum UnitLoginState {
		[EnumMember] LoginDisabled,
		[EnumMember] UnitLogIn,
		[EnumMember] UnitLogOut,
	}

	#endregion

	#region UNIT_STATE
	
	public enum UnitState {
		ONLINE,
		OFFLINE,
		BROKEN,
	}

	#endregion

	#region UNIT_TYPE

	/// <summary>
	/// Under DataContract, enum members are serialized by name, so renaming one changes the
	/// exchanged form.
	/// </summary>
	[DataContract]
	public enum UnitType {
		[EnumMember] MicUnit,
		[EnumMember] VoteUnit,
		[EnumMember] CentreUnit,
		[EnumMember] LinguaUnit,
		[EnumMember] ChannelSelectorUnit,
		[EnumMember] VideoInBoxUnit,
		[EnumMember] VideoOutBoxUnit,
		[EnumMember] NetworkExtensionUnit,
	}

	#endregion

    #region UNIT_TYPE_INFO
    /// <summary>
    /// Definition of name substrings assigned to specific unit types.
    /// </summary>
    public static class UnitTypeInfo
    {
        /// <summary>
        /// Some names contain others: "Plixus NEXT" holds "Plixus NE", and "uniCOS F/MM 10\"" holds
        /// both "uniCOS F/MM" and "uniCOS". A substring search must try the longer name first.
        /// </summary>
        public const string
            Plixus_MME  = "Plixus MME",//substring used if Mme is present in the unit name
            Plixus_AE   = "Plixus AE",//substring used if AE is present in the unit name
            Plixus_NE   = "Plixus NE",//substring used if NE is present in the unit name
            Plixus_NEXT = "Plixus NEXT",//substring used if NEXT is present in the unit name
            UniCOSFMM   = "uniCOS F/MM",//substring for UniCOSFMM
            UniCOSFMM_V10 = "uniCOS F/MM 10\"",//substring for UniCOSFMM 10" - FusionDW3
            Lingua      = "Lingua ID",//substring for the lingIdDesk
            Confidea_WCAP          = "Confidea WCAP G3",//substring for the CfdWCap
            Confidea_Delegate_Unit = "Confidea Delegate Unit G3",
            ConfideaT            = "Confidea T Delegate Unit",
            ConfideaF            = "Confidea F Delegate Unit",
            ConfideaFWebCam      = "Confidea F-DIVC",
            ConfideaCS           = "Confidea F-CS",
            VideoInBox           = "Plixus V-IN",
            VideoOutBox          = "Plixus V-OUT",
            Nameplate            = "Nameplate",
            ConfideaF2D          = "Confidea F-2D",
            UniCOS               = "uniCOS",
            UniBOX               = "uniBOX",
            Other                = "Other";

    }
    #endregion

	#region VOICEUNIT_TYPE

	public enum VoiceUnitType {
		MicUnit,
		IDeskUnit,
		AudioPartUnit,
	}

	#endregion
	
	#region VOTE_BUTTON_LED_OPTION

    /// <summary>
    /// Bit N-1 lights button N. Combined names list their buttons in order, e.g. Option135 = 1 | 4
    /// | 16 = 21.
    /// </summary>
    [Flags]
	public enum VoteButtonLedOption {
		Invalid   = 0,
		Option1   = 1 << 0,
		Option2   = 1 << 1,
		Option3   = 1 << 2,
		Option4   = 1 << 3,
		Option5   = 1 << 4,
		Option6   = 1 << 5,
		Option7   = 1 << 6,
		Option8   = 1 << 7,
		Option9   = 1 << 8,
		Option10  = 1 << 9,
		
		Option13   = Option1 | Option3,
		Option14   = Option1 | Option4,
		Option15   = Option1 | Option5,
		
		Option23   = Option2 | Option3,
		Option24   = Option2 | Option4,
		Option25   = Option2 | Option5,
		
		Option34   = Option3 | Option4,
		Option35   = Option3 | Option5,
		Option45   = Option4 | Option5,
		
		Option124   = Option1 | Option2 | Option4,
		Option125   = Option1 | Option2 | Option5,
		Option134   = Option1 | Option3 | Option4,
		Option135   = Option1 | Option3 | Option5,
		Option145   = Option1 | Option4 | Option5,
		
		Option234   = Option2 | Option3 | Option4,
		Option235   = Option2 | Option3 | Option5,
		Option245   = Option2 | Option4 | Option5,
		
		Option345   = Option3 | Option4 | Option5,
		
		Option1234  = Option1 | Option2 | Option3 | Option4,
		Option1235  = Option1 | Option2 | Option3 | Option5,
		Option1245  = Option1 | Option2 | Option4 | Option5,
		
		Option2345  = Option2 | Option3 | Option4 | Option5,
		All5        = Option1 | Option2 | Option3 | Option4 | Option5,
		
		/// <summary>
		/// UpToN sets buttons 1 to N. Several names share a value (UpTo2 = 3, UpTo5 = All5 = 31),
		/// so ToString of such a value may return any of them.
		/// </summary>
		UpTo2       = (1 << 2) - 1,// 2^2 - 1 = 3
		UpTo3       = (1 << 3) - 1, 
		UpTo4       = (1 << 4) - 1, 
		UpTo5       = (1 << 5) - 1, 
		UpTo6       = (1 << 6) - 1, 
		UpTo7       = (1 << 7) - 1, 
		UpTo8       = (1 << 8) - 1, 
		UpTo9       = (1 << 9) - 1, 
		UpTo10      = (1 << 10) - 1, // 2^10 - 1 = 1023
		All = UpTo10,
		ButtonOnly = Invalid,
		None = Invalid,
	}

	#endregion

	#region VOTE_BUTTON_STATE

	public enum VoteButtonState {
		Off,
		On,
	}

	#endregion

	#region VOTE_LED_STATE

	/// <summary>
	/// The Blinking bit (2) is set in both lit states, and On adds bit 0 to give 3, so state &amp;
	/// Blinking is nonzero whenever the LED is lit.
	/// </summary>
	public enum VoteLedState {
		Off      = 0,// 0
		Blinking = 2, // 2
		On       = Blinking | 1, // 3
		None,
	}

	#endregion

	#region VOTING_ACTION 

	[DataContract]
	[Flags]
	public enum VotingAction {
		[EnumMember] Start = 0,
		[EnumMember] Stop = 1,
		[EnumMember] Pause = 2,
		[EnumMember] Resume = 4,
		[EnumMember] Clear = 8,
		[EnumMember] Restart = 16,
	}

	#endregion

	#region VOTING_INDICATION

	public enum VotingIndication { None, Vote, RealChoice }

	#endregion
	
	#region VOTING_STATUS
	[DataContract]
	[Flags]
	public enum VotingStatus {
		/// <summary>
		/// There is one bit per status, so combinations such as VotingStarted | VotingPaused = 24
		/// can be held. VotingIdle is 0, with no bit set.
		/// </summary>
		[EnumMember] VotingIdle = 0,
		[EnumMember] VotingRetrieved = 1,
		[EnumMember] VotingInitialized = 2,
		[EnumMember] VotingPresentChecking = 4,
		[EnumMember] VotingStarted = 8,
		[EnumMember] VotingPaused = 16,
		[EnumMember] VotingStopped = 32,
	}

	#endregion
	
	#region VOTING_STATUS_FOR_CU

	public enum VotingStatusForCu {
		NoVoting,
		Prepared,
		PresenceChecking,
		Running,
		Paused,
		ShowingResults,
		Finished,
	}

	#endregion

	#region WRITE_BADGE_RESULT

	[DataContract]
	[Flags]
	public enum WriteBadgeResult {
		/// <summary>
		/// Values are implicit: Success 0, UserInMeeting 1, UnknowReason 2. A default value reads
		/// as Success.
		/// </summary>
		[EnumMember] Success,
		[EnumMember] UserInMeeting,
		[EnumMember] UnknowReason
	}

	#endregion

	#region VoteButtonLedSpecifier

	/// <summary>
	/// default(VotingButtonLedSpecifier) has ButtonLedOption Invalid (0) and both nullable states
	/// null. Each state can be set without the other.
	/// </summary>
	public struct VotingButtonLedSpecifier {
		public VoteButtonLedOption ButtonLedOption;
		public VoteLedState? LedState;
		public VoteButtonState? ButtonState;
	}

	#endregion

}
