/*
 * Declares the enums shared across the server: badge, authentication, meeting, microphone, screen,
 * device and button states. Many carry DataContract with EnumMember on each member so that they
 * can appear in data contracts. Several are bit-flag sets whose combined members are precomputed
 * unions of single bits. A member without an explicit value takes the previous value plus one, so
 * the declaration order fixes the numbers.
 */
using System;
using System.Runtime.Serialization;

namespace SolnoRia
{
	public enum MeetingXMLType
	{
		Generated,
		Readable
	}

	/// <summary>
	/// On an enum marked DataContract, DataContractSerializer serializes only the members marked
	/// EnumMember. The same holds for every DataContract enum in this file.
	/// </summary>
	[DataContract]
	public enum BadgeAction
	{
		[EnumMember] BadgeIn,
		[EnumMember] BadgeOut,
		[EnumMember] Read,
		[EnumMember] Write,
	}

	[DataContract]
	public enum BadgeState
	{
		[EnumMember] NoBadgeInserted,
		[EnumMember] WrongBadge,
		[EnumMember] CorrectBadge,
		[EnumMember] AuthorityBadge,
		[EnumMember] UnitLogout,
	}

	[DataContract]
	public enum BadgeType
	{
		[EnumMember] DATA,
		[EnumMember] IDOnly,
		[EnumMember] RFID,
		[EnumMember] RFIDUIT
	}

	[DataContract]
	public enum BehaviorState
	{
		[EnumMember] Running,
		[EnumMember] Complete
	}

	[DataContract]
	public enum ActiveAgendaItemDirection
	{
		[EnumMember] Next,
		[EnumMember] Previous
	}

	[DataContract]
	public enum DocumentSyncState
	{
		[EnumMember] None,
		[EnumMember] Proceed,
		[EnumMember] Succeed,
		[EnumMember] Failure
	}

	/// <summary>
	/// Numbered from 0 in declaration order, so SeatNumberOnly is 11. Inserting or reordering
	/// members renumbers every later member.
	/// </summary>
	[DataContract]
	public enum MeetingAuthenticationMode
	{
		[EnumMember] FixedSeatAuthenticateSelf = 0,
		[EnumMember] FixedSeatNoAuthentication,
		[EnumMember] FreeSeat,
		[EnumMember] AddMeetingUserUponRegistration,
		[EnumMember] AssignedSeat,
		[EnumMember] AuthenticateMeetingUser,
		[EnumMember] BadgeOnly,
		[EnumMember] Cocon,
		[EnumMember] DeviceAuthorize,
		[EnumMember] InputDevice,
		[EnumMember] RfidCardAndPin,
		[EnumMember] SeatNumberOnly,
	}

	[DataContract]
	public enum MeetingAuthenticationType
	{
		[EnumMember] BadgeAuthentication = 0,
		[EnumMember] ManualAuthentication,
		[EnumMember] AllAuthentication,
		[EnumMember] PublicMeeting,
	}

	[DataContract]
	public enum ConferenceStatus
	{
		[EnumMember] NoMeetingActive = 0,
		[EnumMember] MeetingActivated,
		[EnumMember] MeetingPrepared,
		[EnumMember] Paused,
	}

	/// <summary>
	/// Bit flags that can be combined; for example, Badge | Keypad is 5, and None (0) means no
	/// method at all.
	/// </summary>
	[Flags]
	[DataContract]
	public enum LoginAuthenticationType
	{
		[EnumMember] None = 0,
		[EnumMember] Badge = 1,
		[EnumMember] Fingerprint = 2,
		[EnumMember] Keypad = 4,
	}

	[DataContract]
	public enum DatabaseAuthenticationMode
	{
		[EnumMember] WINDOWS,
		[EnumMember] SQLSERVER,
	}

	[DataContract]
	public enum CoconAuthenticationMethod
	{
		[EnumMember] Internal,
		[EnumMember] External,
		[EnumMember] UseInDefaultFixedMeeting,
	}

	/// <summary>
	/// None is declared last, so its value is 6 rather than 0, and default(MeetingStatus) is New.
	/// </summary>
	[DataContract]
	public enum MeetingStatus
	{
		[EnumMember] New = 0,
		[EnumMember] Prepared,
		[EnumMember] Running,
		[EnumMember] Paused,
		[EnumMember] Ended,
		[EnumMember] Editing,
		[EnumMember]None
	}

	/// <summary>
	/// All is Speakers | Requests | Reply, which is 1 + 2 + 16 = 19, so it leaves out History (4)
	/// and Favorites (8). No member has the value 0.
	/// </summary>
	[DataContract]
	[Flags]
	public enum MicrophoneListType
	{
		[EnumMember] Speakers = 1,
		[EnumMember] Requests = 2,
		[EnumMember] History = 4,
		[EnumMember] Favorites = 8,
		[EnumMember] Reply = 16,
		[EnumMember] SpeakersAndRequests = Speakers | Requests,
		[EnumMember] All = Speakers | Requests | Reply,
	}

	/// <summary>
	/// Values run from None = 0 to All = 13 in declaration order. All is an ordinary value here,
	/// not a bit mask.
	/// </summary>
	[DataContract]
	public enum CoConScreen
	{
		[EnumMember] None = 0,
		[EnumMember] Home,
		[EnumMember] Discussion,
		[EnumMember] Agenda,
		[EnumMember] Delegates,
		[EnumMember] Voting,
		[EnumMember] Documents,
		[EnumMember] Messages,
		[EnumMember] Web,
		[EnumMember] Services,
		[EnumMember] Configuration,
		[EnumMember] Intercom,
		[EnumMember] Video,
		[EnumMember] All,
	}

	public enum MeetingUserInclude
	{
		Nothing,
		User,
		Seat,
		Groups,
		MeetingGroups,
		UserAndSeat,
		Speechtime,
		ChairmenWithSeatAndAuthorities,
		ExceptAuthority,
		ExceptSpeechtime,
		ExceptAuthorityAndSpeechtime,
		All,
	}

	public enum GeneralState
	{
		Ok,
		ValidationError,
		ExecutionError,
	}

	public enum CommunicationState
	{
		Connected,
		Disconnected,
		Error,
	}

	public enum MicMode
	{
		Operator,
		DirectSpeak,
		Request,
		Vox,
		OnlyRequest,
		Unknown,
	}

	public enum MicActionHints
	{
		None,
		TurnOn,
		TurnOnAndOverride,
		Request,
		TurnOff,
		TurnOffAndActiveFirstRequest,
		RequestWithoutLed,
		ReplyOn,
		ReplyOff,
		ReplyRequest,
		Ok,
	}

	/// <summary>
	/// The state of the Logging service to verify the connection to the database
	/// </summary>
	public enum DatabaseState
	{
		OK,
		WRONG_VERSION,
		NOT_EXISTING,
		NO_PERMISSION,
		ERROR
	}

	/// <summary>Represents the updated info regard MicROP
	/// </summary>
	[Flags]
	public enum MicModeUpdatedFlag
	{
		// Summary:
		//     None of the flag is updated
		NONE = 0,

		// Summary:
		//     The MicMode is updated
		MIC_MODE = 1,

		// Summary:
		//     The RequestMaxOpen is updated
		MIC_MAX = 2,

		// Summary:
		//     Then Override setting is updated
		MIC_OVERRIDE = 4,

		// Summary:
		//     The CanCancel setting is updated
		CAN_CANCEL = 8,

		// Summary:
		//     The ActiveType setting is updated
		ACTIVE_TYPE = 16,
	}

	[DataContract]
	public enum FaultType
	{
		[EnumMember] ConferenceSystem,
		[EnumMember] Other
	}

	/// <summary>
	/// IncludeAllMeetings is 1 | 2 | 4 = 7. Test individual bits with HasFlag or a bitwise AND.
	/// </summary>
	[DataContract]
	[Flags]
	public enum MeetingFilter
	{
		[EnumMember] NoMeeting = 0,
		[EnumMember] IncludeAllocatedMeeting = 1 << 0,
		[EnumMember] IncludeUnallocatedMeetings = 1 << 1,
		[EnumMember] IncludeTemplateMeetings = 1 << 2,
		[EnumMember] IncludeAllMeetings = IncludeAllocatedMeeting | IncludeUnallocatedMeetings | IncludeTemplateMeetings
	}

	/// <summary>
	/// Unlike its neighbours, this enum has no DataContract attribute. AllOptions is 1 | 2 | 4 | 8
	/// = 15 and omits Language (16); AllOptionsWithLanguage is 31.
	/// </summary>
	[Flags]
	public enum MeetingOptions
	{
		[EnumMember] NoOptions = 0,
		[EnumMember] Rooms = 1 << 0,
		[EnumMember] Agenda = 1 << 1,
		[EnumMember] MeetingUsers = 1 << 2,
		[EnumMember] MeetingUsersDetails = 1 << 3,
		[EnumMember] Language = 1 << 4,
		[EnumMember] AllOptions = Rooms | Agenda | MeetingUsers | MeetingUsersDetails,
		[EnumMember] AllOptionsWithLanguage = AllOptions | Language
	}

	/// <summary>
	/// Numbered from 0 in declaration order. SeatAuthenticationStatus.Status carries this type.
	/// </summary>
	[DataContract]
	public enum DelegateOnSeatStatus
	{
		[EnumMember] NoDelegatePresent = 0,
		[EnumMember] DelegatePresent,
		[EnumMember] WrongCredentialsEntered,
		[EnumMember] VotingStartedNoBadge,
		[EnumMember] VotingStartedAuthorityBadgeIn,
		[EnumMember] VotingStartedWrongBadgeIn,
		[EnumMember] VotingStopedAuthorityBadgeIn,
		[EnumMember] VotingStopedNoBadgeIn,
		[EnumMember] DelegatePresentViaAuthorityBadge,
	}

	/// <summary>
	/// Combined members without a Flags attribute: ToggleOrPush is 3 and All is 7.
	/// FirstComeFirstServe (8) lies outside All.
	/// </summary>
	[DataContract]
	public enum ActivatedType
	{
		[EnumMember] None = 0,
		[EnumMember] Toggle = 1 << 0,
		[EnumMember] Push = 1 << 1,
		[EnumMember] ToggleOrPush = Toggle | Push,
		[EnumMember] Voice = 1 << 2,
		[EnumMember] All = ToggleOrPush | Voice,
		[EnumMember] FirstComeFirstServe = 1 << 3,
	}

	[DataContract]
	public enum CoConServiceState
	{
		[EnumMember] NotActive = 0,
		[EnumMember] Requested,
		[EnumMember] Confirmed,
		[EnumMember] InProgress,
	}

	[DataContract]
	public enum MessageTargetType
	{
		[EnumMember] Operator,
		[EnumMember] Delegate,
		[EnumMember] Group,
		[EnumMember] Interpreter,
	}

	[DataContract]
	public enum FaultState
	{
		[EnumMember] Active,
		[EnumMember] Resolved,
	}

	/// <summary>
	/// Starts with DANTE_UNIT = 0, and the remaining members follow as 1 to 4.
	/// </summary>
	public enum IntercomUnitType
	{
		DANTE_UNIT = 0,
		IDC, //iDeskControll
		IDeskUnit,
		Operator,
		Interpreter,
	}

	/// <summary>
	/// UnicosFMM is pinned to 0, and the other three follow as 1, 2 and 3.
	/// </summary>
	public enum DeviceType
	{
		UnicosFMM = 0,
		ConfideaT,
		LinguaID,
		PixusMME
	}

	public enum ButtonEvent
	{
		Down = 0,
		Up = 1
	}

	/// <summary>
	/// Unknown has value 5 and is followed by CustomButton, Vreq and Viox, which take 6 to 8.
	/// </summary>
	public enum ButtonSource
	{
		Mic,
		Prior,
		Next,
		Vox,
		Mute,
		Unknown,
		CustomButton,
		Vreq,
		Viox
	}
}
