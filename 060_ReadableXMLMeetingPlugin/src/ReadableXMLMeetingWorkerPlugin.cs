/*
 * Exports one meeting's settings, agenda tree and delegate list to an XML file, and imports such a
 * file back into the meeting currently open in a view model. SaveMeeting builds a single root
 * element, adds the setting elements in a fixed order, then appends nested Agenda and Delegates
 * sections through recursive helpers. LoadMeeting reads the same tags one by one, and a value that
 * is absent or fails to parse usually leaves the meeting's current value in place. LoadMeeting
 * first stores the view model and the delegate list in fields, which the agenda and delegate
 * parsing helpers then read, so those helpers only work after LoadMeeting has set them. Agenda
 * items are rebuilt depth-first with a running counter for their ids, and delegates are matched
 * against the supplied user list by name and first name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;

using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Service;
using ClientPluginShared;

using System.Xml.Linq;
using NLog;
using SolnoRia;
using ServerShared.Extensions;
using ActivatedType = SolnoRia.ClientFramework.Service.ActivatedType;
using MicMode = SolnoRia.ClientFramework.Service.MicMode;
using ConferenceSettings = SolnoRia.DataAccess.ConferenceSettings;
using ObjectState = SolnoRia.DataAccess.ObjectState;

namespace ReadableXMLMeetingPlugin
{
	#region XML Tag Settings
	// Meeting info
	//<MeetingInformation>

	//  <MeetingTitle>Meeting Title</MeetingTitle>
	//  <MeetingDescription>Some description ...</MeetingDescription>
	//  <MeetingDate>17/04/2015</MeetingDate>

	//  <MeetingStartTime>16:00</MeetingStartTime>

	//  <MeetingLoginMethod>0</MeetingLoginMethod>
	//  <MeetingLoginType>1</MeetingLoginType>
	//  <AuthenticationMode>0</AuthenticationMode>
	//  <AuthenticationType>0</AuthenticationType>

	//  <TitleEditableDuringMeeting>false</TitleEditableDuringMeeting>
	//  <AgendaItemEditOption>0</AgendaItemEditOption>

	//  <SpecifyTheConferenceSettingsUpFront>true</SpecifyTheConferenceSettingsUpFront>
	//  <ConferenceSettingMode>Follow</ConferenceSettingMode>
	//  <NumberOfSpeakers>2</NumberOfSpeakers>
	//  <ActiveType>FirstInFirstOut</ActiveType>
	//  <AllowDelegatesCancelRequest>false</AllowDelegatesCancelRequest>
	//  <AllowDelegatesOverride>false</AllowDelegatesOverride>
	//  <AllowDelegatesSwitchOffMic>false</AllowDelegatesSwitchOffMic>

	//  <IsPrint>true</IsPrint>
	//  <EnableT-CastForMeeting>false</EnableT-CastForMeeting>
	//  <UseEletronicNameplates>true</UseEletronicNameplates>
	//  <FrontBitmap>1</FrontBitmap>
	//  <BackBitmap>2</BackBitmap>

	//</MeetingInformation>
	#endregion

	[Export("ImportExportMeetingPlugin", typeof(IMeetingPlugin))]
	public class ReadableXMLMeetingWorkerPlugin : IMeetingPlugin
	{
		/// <summary>
		/// Shared NLog logger. The catch blocks below log here and carry on, so one failing agenda
		/// item or delegate does not stop the remaining ones from being written or read.
		/// </summary>
		private static Logger logger = LogManager.GetCurrentClassLogger();

		#region Constant variables
		/// <summary>
		/// Root tag
		/// </summary>
		private const string ROOT_Tag = "MeetingInformation";

		/// <summary>
		/// Agenda tag
		/// </summary>
		private const string Agenda_Tag = "Agenda";

		/// <summary>
		/// Agenda Reference tag
		/// </summary>
		private const string AgendaReference_Tag = "Reference";

		/// <summary>
		/// Delegates tag
		/// </summary>
		private const string Delegates_Tag = "Delegates";

		/// <summary>
		/// Meeting title tag
		/// </summary>
		private const string MeetingTitle_Tag = "MeetingTitle";

		/// <summary>
		/// Meeting Description tag
		/// </summary>
		private const string MeetingDescription_Tag = "MeetingDescription";

		/// <summary>
		/// Meeting Login Method tag
		/// </summary>
		private const string MeetingLoginMethod_Tag = "MeetingLoginMethod";

		/// <summary>
		/// Meeting Login Type tag
		/// </summary>
		private const string MeetingLoginType_Tag = "MeetingLoginType";

		/// <summary>
		/// cocown authentication mode tag
		/// </summary>
		private const string CoconAuthenticationMode_Tag = "AuthenticationMode";

		/// <summary>
		/// login authentication type tag
		/// </summary>
		private const string LoginAuthenticationType_Tag = "AuthenticationType";

		/// <summary>
		/// title is editable during meeting tag
		/// </summary>
		private const string TitleEditableDuringMeeting_Tag = "TitleEditableDuringMeeting";

		/// <summary>
		/// tag name for agenda edit option
		/// </summary>
		private const string AgendaItemEditOption_Tag = "AgendaItemEditOption";


		/// <summary>
		/// Meeting Speech Setting defined flag tag
		/// </summary>
		private const string SpecifyTheConferenceSettingsUpFront_Tag = "SpecifyTheConferenceSettingsUpFront";

		/// <summary>
		/// Meeting Speech Mode tag
		/// </summary>
		private const string ConferenceSettingMode_Tag = "ConferenceSettingMode";

		/// <summary>
		/// Meeting Speeches Numbers tag
		/// </summary>
		private const string NumberOfSpeakers_Tag = "NumberOfSpeakers";

		/// <summary>
		/// Meeting Active Selection tag
		/// </summary>
		private const string ActiveType_Tag = "ActiveType";

		/// <summary>
		/// Meeting Allow Delegates to cancel requests tag
		/// </summary>
		private const string AllowDelegatesCancelRequest_Tag = "AllowDelegatesCancelRequest";

		/// <summary>
		/// Meeting Allow Delegates to override speech queue tag
		/// </summary>
		private const string AllowDelegatesOverride_Tag = "AllowDelegatesOverride";

		/// <summary>
		/// Meeting Allow Delegates to switch off own mic tag
		/// </summary>
		private const string AllowDelegatesSwitchOffMic_Tag = "AllowDelegatesSwitchOffMic";


		/// <summary>
		/// Meeting print flag tag
		/// </summary>
		private const string IsPrintMeeting_Tag = "IsPrint";

		/// <summary>
		/// Meeting T Cast flag tag
		/// </summary>
		private const string EnableTCastForMeeting_Tag = "EnableT-CastForMeeting";


		/// <summary>
		/// Meeting use electronic name plate flag tag
		/// </summary>
		private const string UseEletronicNameplates_Tag = "UseEletronicNameplates";

		/// <summary>
		/// Meeting electronic name front image tag
		/// </summary>
		private const string FrontBitmap_Tag = "FrontBitmap";

		/// <summary>
		/// Meeting electronic name back image tag
		/// </summary>
		private const string BackBitmap_Tag = "BackBitmap";

		/// <summary>
		/// Meeting participants mandatory or not
		/// </summary>
		private const string IsParticipantMandatory_Tag = "LoginRequiredForMicrophoneActivation";


		/// <summary>
		/// Returned as a wildcard pattern, not a bare extension.
		/// </summary>
		public string FileExtension
		{
			get
			{
				return "*.xml";
			}
		}

		private const string MeetingDate_Tag = "MeetingDate";
		private const string MeetingStartTime_Tag = "MeetingStartTime";
		// The forms the date and start time are written in, whatever the culture, and read first.
		private const string MeetingDate_Format = "yyyy-MM-dd";
		/// <summary>
		/// HH is the 24-hour clock and the pattern has no seconds. A start at 4:05:30 PM is written
		/// as 16:05 and reloads with zero seconds.
		/// </summary>
		private const string MeetingStartTime_Format = "HH:mm";

		/// <summary>
		/// AgendaItem elements nest inside each other to mirror the Children tree. Both the writer
		/// and the reader recurse on this same tag name.
		/// </summary>
		private const string AgendaItem_Tag = "AgendaItem";
		/// <summary>
		/// "Number" holds the full dotted sequence string, such as "2.3". On load, only the part
		/// after the last dot becomes the numeric Sequence.
		/// </summary>
		private const string AgendaItemSequenceString_Tag = "Number";
		private const string AgendaItemTitle_Tag = "Title";
		private const string AgendaItemDescription_Tag = "Description";
		private const string AgendaItemType_Tag = "Type";
		/// <summary>
		/// Has the same value, "Reference", as AgendaReference_Tag. The writer uses that constant
		/// for item references and the reader uses this one, so both address the same element name.
		/// </summary>
		private const string AgendaItemReference_Tab = "Reference";

		private const string VotingTemplate_Tag = "VotingTemplate";

		private const string Delegate_Tag = "Delegate";
		private const string DelegateId_Tag = "Id";
		private const string DelegateName_Tag = "Name";
		private const string DelegateFirstName_Tag = "FirstName";
		private const string DelegateSeatNumber_Tag = "SeatNumber";
		/// <summary>
		/// These three strings are written into each item's Type element. On load, the switch in
		/// CreateAgendaItemViaXElement matches them exactly and case-sensitively, and a missing
		/// Type element reads as Discussion.
		/// </summary>
		private const string AgendaItem_VotingType = "Voting";
		private const string AgendaItem_LectureType = "Lecture";
		private const string AgendaItem_DiscussType = "Discussion";
		#endregion

		#region Properties
		public PluginType Type
		{
			get
			{
				return PluginType.ImportExport;
			}
		}

		#endregion

		#region IMeetingPlugin methods

		/// <summary>
		/// Elements are added in a fixed order, and some groups are optional. AgendaItemEditOption
		/// is written only when IsTitleEditable is true. The conference block appears only when
		/// settings are defined, the bitmaps only when nameplates are on, and Agenda and Delegates
		/// only when they hold at least one entry.
		/// </summary>
		public void SaveMeeting(Meeting meeting, string filename)
		{
			// A null title or description produces an empty element, which LoadMeeting skips, so
			// the loaded meeting keeps its own value.
			XElement root = new XElement(ROOT_Tag,
				new XElement(MeetingTitle_Tag, meeting.Title),
				new XElement(MeetingDescription_Tag, meeting.Description));

			//Meeting Date
			string meetingDate, meetingStartTime;
			if (!meeting.Start.HasValue)
			{
				// The start is formatted with the current culture's full pattern and parsed back,
				// then written as yyyy-MM-dd and HH:mm whatever the saving machine's culture. When
				// Start is empty, the current local time is written instead.
				string defaultDateTimeStr = DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern);
				meetingDate = Convert.ToDateTime(defaultDateTimeStr).ToString(MeetingDate_Format, CultureInfo.InvariantCulture);
				meetingStartTime = Convert.ToDateTime(defaultDateTimeStr).ToString(MeetingStartTime_Format, CultureInfo.InvariantCulture);
			}
			else
			{
				string meetingDateTimeStr = meeting.Start.Value.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern);
				meetingDate = Convert.ToDateTime(meetingDateTimeStr).ToString(MeetingDate_Format, CultureInfo.InvariantCulture);
				meetingStartTime = Convert.ToDateTime(meetingDateTimeStr).ToString(MeetingStartTime_Format, CultureInfo.InvariantCulture);
			}
			// Both elements are always written, so every saved file carries a date and a time even
			// when the meeting had no start.
			root.Add(new XElement(MeetingDate_Tag, meetingDate));
			root.Add(new XElement(MeetingStartTime_Tag, meetingStartTime));

			//Login Setting

			root.Add(new XElement(MeetingLoginMethod_Tag, meeting.MeetingAuthenticationMod));
			root.Add(new XElement(MeetingLoginType_Tag, meeting.MeetingAuthenticationType));
			root.Add(new XElement(CoconAuthenticationMode_Tag, meeting.CoconAuthenticationMode));
			root.Add(new XElement(LoginAuthenticationType_Tag, meeting.LoginAuthenticationType));

			// A nullable bool with a value is written through bool.ToString as "True" or "False",
			// and null becomes "false". On load, bool.TryParse accepts either casing.
			string titleEditble = meeting.IsTitleEditable.HasValue ? meeting.IsTitleEditable.Value.ToString() : "false";
			root.Add(new XElement(TitleEditableDuringMeeting_Tag, titleEditble));
			// When this element is absent from a file, LoadMeeting leaves the meeting's current
			// AgendaItemEditOption unchanged.
			if (meeting.IsTitleEditable.HasValue)
			{
				if (meeting.IsTitleEditable.Value)
				{
					XElement agendaOption = new XElement(AgendaItemEditOption_Tag, meeting.AgendaItemEditOption);
					root.Add(agendaOption);
				}
			}

			//Conference Setting
			XElement isDefinedElement = new XElement(SpecifyTheConferenceSettingsUpFront_Tag, meeting.IsConferenceSettingsDefined);
			root.Add(isDefinedElement);

			// ActivationType is written as its number and Mode as its string. On load, both go
			// through Enum.TryParse, which accepts a member name or a numeric string, so either
			// form reads back.
			if (meeting.IsConferenceSettingsDefined)
			{
				XElement MeetingConferenceSettingMode = new XElement(ConferenceSettingMode_Tag, meeting.ConferenceSettings.Mode);
				XElement MeetingNumberOfSpeakers = new XElement(NumberOfSpeakers_Tag, meeting.ConferenceSettings.NumberOfSpeakers);

				XElement MeetingActiveSelection = new XElement(ActiveType_Tag, meeting.ConferenceSettings.ActivationType);

				XElement MeetingCancelRequest = new XElement(AllowDelegatesCancelRequest_Tag, meeting.ConferenceSettings.AllowCancelRequest.HasValue ? meeting.ConferenceSettings.AllowCancelRequest.Value.ToString() : "false");

				XElement MeetingAllowOverride = new XElement(AllowDelegatesOverride_Tag, meeting.ConferenceSettings.AllowOverride.HasValue ? meeting.ConferenceSettings.AllowOverride.Value.ToString() : "false");

				XElement MeetingSwitchoffMic = new XElement(AllowDelegatesSwitchOffMic_Tag, meeting.ConferenceSettings.AllowSwitchOffMic);

				root.Add(MeetingConferenceSettingMode,
						 MeetingNumberOfSpeakers,
						 MeetingActiveSelection,
						 MeetingCancelRequest,
						 MeetingAllowOverride,
						 MeetingSwitchoffMic);
			}
			string printFlag = meeting.IsPrint.HasValue ? meeting.IsPrint.Value.ToString() : "false";
			root.Add(new XElement(IsPrintMeeting_Tag, printFlag));

			string tCast = meeting.IsTCasted.HasValue ? meeting.IsTCasted.Value.ToString() : "false";
			root.Add(new XElement(EnableTCastForMeeting_Tag, tCast));

			XElement useElectronicNameplate = new XElement(UseEletronicNameplates_Tag, meeting.NameplateEnabled);
			root.Add(useElectronicNameplate);

			// The bitmap elements are written only alongside an enabled nameplate flag.
			if (meeting.NameplateEnabled)
			{
				XElement frontBitMap = new XElement(FrontBitmap_Tag, meeting.FrontBitmap);
				XElement bankBitMap = new XElement(BackBitmap_Tag, meeting.BackBitmap);
				root.Add(frontBitMap,
						 bankBitMap);
			}
			root.Add(new XElement(IsParticipantMandatory_Tag, meeting.IsParticipantMandatory));

			//Agenda
			if (meeting.Agenda != null && meeting.Agenda.AgendaItems != null && meeting.Agenda.AgendaItems.Count > 0)
			{
				// The Agenda element carries its own Reference first, then the item tree that
				// AddAgendaInformation appends.
				XElement agenda = new XElement(Agenda_Tag, new XElement(AgendaReference_Tag, meeting.Agenda.Reference));
				AddAgendaInformation(agenda, meeting.Agenda.AgendaItems);
				root.Add(agenda);
			}
			//delegates
			if (meeting.MeetingUsers != null && meeting.MeetingUsers.Count > 0)
			{
				// Delegates are written as a flat list of Delegate elements, one for each meeting
				// user.
				XElement delegateNode = new XElement(Delegates_Tag);
				AddDelegatesIntoXML(delegateNode, meeting.MeetingUsers);
				root.Add(delegateNode);
			}

			// The file is written only here, in one step. An exception thrown while the tree is
			// being built therefore leaves any existing file untouched.
			root.Save(filename);
		}

		/// <summary>
		/// Each user becomes one Delegate element holding Name and FirstName, plus Id and
		/// SeatNumber when they apply. A user whose data throws, for example because User is null,
		/// is logged and left out, and the loop goes on with the next user.
		/// </summary>
		private void AddDelegatesIntoXML(XElement delegateNode, ObservableCollection<MeetingUser> meetingUsers)
		{
			if (meetingUsers == null || meetingUsers.Count == 0) return;
			foreach (var user in meetingUsers)
			{
				try
				{
					XElement delegateElement = new XElement(Delegate_Tag);
					// An Id of 0 produces no Id element, so on load the reader finds no Id for
					// that delegate and falls back to an empty string.
					if (user.User.Id != 0)
					{
						delegateElement.Add(new XElement(DelegateId_Tag, user.User.Id));
					}

					delegateElement.Add(new XElement(DelegateName_Tag, user.User.Name));
					delegateElement.Add(new XElement(DelegateFirstName_Tag, user.User.FirstName));
					// SeatNumber is optional. When it is missing, the loader's integer parse of an
					// empty string gives seat 0.
					if (null != user.Seat)
					{
						delegateElement.Add(new XElement(DelegateSeatNumber_Tag, user.Seat.Number));
					}
					delegateNode.Add(delegateElement);
				}
				catch (Exception ex)
				{
					logger.Error(ex, ex.Message);
				}
			}
		}

		/// <summary>
		/// Writes one AgendaItem element per item and recurses into Children, nesting each child
		/// element inside its parent's element, depth-first. If an item throws, it is logged and
		/// skipped together with its subtree, while its siblings are still written.
		/// </summary>
		private void AddAgendaInformation(XElement agenda, ObservableCollection<AgendaItem> agendaItems)
		{
			if (agendaItems == null || agendaItems.Count == 0) return;
			foreach (var agendaItem in agendaItems)
			{
				try
				{
					XElement item = new XElement(AgendaItem_Tag,
					  new XElement(AgendaItemSequenceString_Tag, agendaItem.SequenceString),
						new XElement(AgendaItemTitle_Tag, agendaItem.Title),
						new XElement(AgendaItemDescription_Tag, agendaItem.Description),
						new XElement(AgendaReference_Tag, agendaItem.Reference));

					// VotingAgendaItem is tested first, then LecturerAgendaItem. Every other item
					// type is written as Discussion.
					if (agendaItem is VotingAgendaItem)
					{
						item.Add(new XElement(AgendaItemType_Tag, AgendaItem_VotingType));
						var vai = agendaItem as VotingAgendaItem;
						item.Add(new XElement(VotingTemplate_Tag, vai.VotingTemplateTitle));
					}
					else if (agendaItem is LecturerAgendaItem)
					{
						item.Add(new XElement(AgendaItemType_Tag, AgendaItem_LectureType));
					}
					else
						item.Add(new XElement(AgendaItemType_Tag, AgendaItem_DiscussType));

					// The element is attached to the parent before its children are appended into
					// it. Because XElement is a reference type, children added afterwards still
					// end up inside the written tree.
					agenda.Add(item);

					// check Children
					if (agendaItem.Children != null && agendaItem.Children.Count > 0)
						AddAgendaInformation(item, agendaItem.Children);
				}
				catch (Exception ex)
				{
					logger.Error(ex, ex.Message);
				}
			}
		}

		#endregion

		#region LoadMeeting
		/// <summary>
		/// View Model
		/// </summary>
		private ClientViewModel _viewModel;
		/// <summary>
		/// All delegates
		/// </summary>
		private List<User> _allDelegates;
		/// <summary>
		/// All groups
		/// </summary>
		private List<Group> _allGroups;

		/// <summary>
		/// Applies the file to viewModel.MeetingData.OpenedMeeting in place. It returns null when
		/// the root is wrong or when there are no Delegate elements, and otherwise returns the
		/// delegates matched in allDelegates. missingDelegates and duplicatedDelegates stay null
		/// unless delegate parsing runs. A missing file or malformed XML throws from XElement.Load,
		/// before the meeting is touched.
		/// </summary>
		public ICollection<DelegateInfo> LoadMeeting(string filename,
			ClientViewModel viewModel,
			List<User> allDelegates,
			List<Group> allGroups,
			out  List<DelegateInfo> missingDelegates,
			out  List<DelegateInfo> duplicatedDelegates,
			out  List<GroupInfo> missingGroups)
		{
			// These fields must be set before the helpers run. CreateAgendaItemViaXElement reads
			// _viewModel for voting templates, and ParseDelegatesToMeeting reads _allDelegates.
			_viewModel = viewModel;
			_allDelegates = allDelegates;
			_allGroups = allGroups;
			missingDelegates = null;
			duplicatedDelegates = null;
			missingGroups = null;

			var targetMeeting = _viewModel.MeetingData.OpenedMeeting;

			//Load elements
			XElement meetingInfo = XElement.Load(filename);

			// The root must be named MeetingInformation with no namespace. When it is not, the
			// method returns before any meeting value has been changed.
			if (meetingInfo.Name != ROOT_Tag)
			{
				LocalTextHelper.Alert("WrongXMLFormat");
				return null;
			}
			//get meeting title
			XElement meetingTitleElement = meetingInfo.Element(MeetingTitle_Tag);
			// An empty or missing title leaves the meeting's current title. The description below
			// follows the same rule.
			if (null != meetingTitleElement && !string.IsNullOrEmpty(meetingTitleElement.Value))
			{
				targetMeeting.Title = meetingTitleElement.Value;
			}
			//get meeting description
			XElement meetingDescriptionElement = meetingInfo.Element(MeetingDescription_Tag);
			if (null != meetingDescriptionElement && !string.IsNullOrEmpty(meetingDescriptionElement.Value))
			{
				targetMeeting.Description = meetingDescriptionElement.Value;
			}

			//Language
			targetMeeting.DefaultLanguageId = 1;

			#region Moving date and time
			// A date element that parses sets Start to midnight of that day and End to two hours
			// later. The time element below then moves both values.
			XElement meetingDateElement = meetingInfo.Element(MeetingDate_Tag);
			if (null != meetingDateElement && !string.IsNullOrEmpty(meetingDateElement.Value))
			{
				var date = DateTime.Now;
				try
				{
					// Parsing tries the yyyy-MM-dd the plug-in writes, then the current culture (files
					// written before in the saving machine's culture) and falls back to a day/month/year
					// pattern. For example, "17/04/2015" on a month-first culture fails the first
					// parses and then reads as 17 April 2015.
					if (!DateTime.TryParseExact(meetingDateElement.Value, MeetingDate_Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
						&& !DateTime.TryParse(meetingDateElement.Value, out date))
					{
						// This is the last attempt. If this parse also throws, the catch logs it,
						// and Start and End keep the values they had before the load.
						DateTimeFormatInfo dateConfig = new DateTimeFormatInfo();
						dateConfig.ShortDatePattern = "dd/MM/yyyy";
						date = DateTime.Parse(meetingDateElement.Value, dateConfig);
					}
					targetMeeting.Start = date;
					targetMeeting.End = targetMeeting.Start.Value.AddHours(2);
				}
				catch (Exception ex)
				{
					logger.Error(ex.Message);
				}
			}

			// The start time is combined with whatever date Start holds at this point: the file's
			// date if it parsed, otherwise the meeting's earlier start.
			XElement meetingStartTimeElement = meetingInfo.Element(MeetingStartTime_Tag);
			if (null != meetingStartTimeElement && !string.IsNullOrEmpty(meetingStartTimeElement.Value))
			{
				DateTime meetingStartTime = new DateTime();
				try
				{
					// HH:mm with the invariant culture is tried first. If that fails,
					// Convert.ToDateTime tries the current culture, so "4:00 PM" is read on a
					// culture that uses AM/PM. Only the hour, minute and second of the parsed
					// value are used.
					if (!DateTime.TryParseExact(meetingStartTimeElement.Value, MeetingStartTime_Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out meetingStartTime))
						meetingStartTime = Convert.ToDateTime(meetingStartTimeElement.Value);
					// With date 2015-04-17 and time "16:00", Start becomes 2015-04-17 16:00 and
					// End becomes 18:00. If Start has no value here, .Value throws, the catch logs
					// it, and Start stays unset.
					targetMeeting.Start =
						targetMeeting.Start.Value.Date
						.AddHours(meetingStartTime.Hour)
						.AddMinutes(meetingStartTime.Minute)
						.AddSeconds(meetingStartTime.Second);
					targetMeeting.End = targetMeeting.Start.Value.AddHours(2);
				}
				catch (Exception ex)
				{
					logger.Error(ex);
				}
			}

			#endregion

			#region Parse Login strategy

			targetMeeting.MeetingAuthenticationType = 0;
			// IsPrint, and T-Cast below, change only when their text parses as a bool. Text that
			// does not parse leaves the current flag.
			XElement isPrintElement = meetingInfo.Element(IsPrintMeeting_Tag);
			if (null != isPrintElement && !string.IsNullOrEmpty(isPrintElement.Value))
			{
				bool isPrint = false;
				if (bool.TryParse(isPrintElement.Value, out isPrint))
				{
					targetMeeting.IsPrint = isPrint;
				}
			}

			XElement isTCastElement = meetingInfo.Element(EnableTCastForMeeting_Tag);
			if (null != isTCastElement && !string.IsNullOrEmpty(isTCastElement.Value))
			{
				bool isTCasted = false;
				if (bool.TryParse(isTCastElement.Value, out isTCasted))
				{
					targetMeeting.IsTCasted = isTCasted;
				}
			}

			#region Title Editable

			// Any text that bool.TryParse accepts sets the flag, whether it is true or false.
			XElement isTitleEditableElement = meetingInfo.Element(TitleEditableDuringMeeting_Tag);
			if (null != isTitleEditableElement && !string.IsNullOrEmpty(isTitleEditableElement.Value))
			{
				bool isTitleEditable = false;
				if (bool.TryParse(isTitleEditableElement.Value, out isTitleEditable))
				{
					targetMeeting.IsTitleEditable = isTitleEditable;
				}
			}
			XElement agendaItemEditOptionElement = meetingInfo.Element(AgendaItemEditOption_Tag);
			if (null != agendaItemEditOptionElement && !string.IsNullOrEmpty(agendaItemEditOptionElement.Value))
			{
				int editOption = 0;
				// Only the integers 0 to 2 are accepted. A value such as "3", or text that is not
				// a number, keeps the meeting's current option.
				if (int.TryParse(agendaItemEditOptionElement.Value, out editOption) && 0 <= editOption && 2 >= editOption)
				{
					targetMeeting.AgendaItemEditOption = editOption;
				}
			}
			#endregion

			// isConferenceDefined ends up true only when the element exists and parses to true.
			// With "false", a missing element or unparsable text, the block below is skipped and
			// the meeting's current ConferenceSettings are left in place.
			XElement isDefinedConferenceSetting = meetingInfo.Element(SpecifyTheConferenceSettingsUpFront_Tag);
			bool isConferenceDefined = false;
			if (null != isDefinedConferenceSetting && bool.TryParse(isDefinedConferenceSetting.Value, out isConferenceDefined) && isConferenceDefined)
			{
				isConferenceDefined = true;
				targetMeeting.IsConferenceSettingsDefined = true;
			}

			if (isConferenceDefined)
			{
				// A fresh ConferenceSettings object replaces the old one. Any of the six values
				// that is missing or invalid in the file therefore takes the new object's default,
				// not the meeting's previous value.
				targetMeeting.ConferenceSettings = new ConferenceSettings();
				XElement modeElement = meetingInfo.Element(ConferenceSettingMode_Tag);
				MicMode result;
				// This Enum.TryParse overload is case-sensitive. Text that differs from a member
				// name only in letter case fails, and Mode keeps the new settings object's
				// default.
				if (null != modeElement && !string.IsNullOrEmpty(modeElement.Value) && Enum.TryParse<MicMode>(modeElement.Value, out result))
				{
					targetMeeting.ConferenceSettings.Mode = result.ToString();
				}


				XElement numberElement = meetingInfo.Element(NumberOfSpeakers_Tag);
				int number;
				// Accepted only from 1 to 25 inclusive. "0" or "30" leaves NumberOfSpeakers at the
				// new settings object's default.
				if (null != numberElement && !string.IsNullOrEmpty(numberElement.Value) && int.TryParse(numberElement.Value, out number) && number <= 25 && number >= 1)
				{
					targetMeeting.ConferenceSettings.NumberOfSpeakers = number;
				}


				XElement activationElement = meetingInfo.Element(ActiveType_Tag);
				ActivatedType activatedResult;
				// The enum is parsed by name or number and stored as its integer value. This is
				// the same form SaveMeeting writes back out.
				if (null != activationElement && !string.IsNullOrEmpty(activationElement.Value) && Enum.TryParse<ActivatedType>(activationElement.Value, out activatedResult))
				{
					targetMeeting.ConferenceSettings.ActivationType = (int)activatedResult;
				}


				XElement cancelRequestElement = meetingInfo.Element(AllowDelegatesCancelRequest_Tag);
				bool cancelFlag = false;
				// The three delegate permission flags below each change only when their text
				// parses as a bool.
				if (null != cancelRequestElement && !string.IsNullOrEmpty(cancelRequestElement.Value) && bool.TryParse(cancelRequestElement.Value, out cancelFlag))
				{
					targetMeeting.ConferenceSettings.AllowCancelRequest = cancelFlag;
				}


				XElement allowRequestElement = meetingInfo.Element(AllowDelegatesOverride_Tag);
				bool allowRequestFlag = false;
				if (null != allowRequestElement && !string.IsNullOrEmpty(allowRequestElement.Value) && bool.TryParse(allowRequestElement.Value, out allowRequestFlag))
				{
					targetMeeting.ConferenceSettings.AllowOverride = allowRequestFlag;
				}


				XElement micElement = meetingInfo.Element(AllowDelegatesSwitchOffMic_Tag);
				bool micSwitchFlag = false;
				if (null != micElement && !string.IsNullOrEmpty(micElement.Value) && bool.TryParse(micElement.Value, out micSwitchFlag))
				{
					targetMeeting.ConferenceSettings.AllowSwitchOffMic = micSwitchFlag;
				}
			}

			//Name plate
			XElement useNameplateElement = meetingInfo.Element(UseEletronicNameplates_Tag);
			bool name;
			if (null != useNameplateElement && !string.IsNullOrEmpty(useNameplateElement.Value))
			{
				if (bool.TryParse(useNameplateElement.Value, out name))
				{
					targetMeeting.NameplateEnabled = name;
				}

				if (targetMeeting.NameplateEnabled)
				{
					targetMeeting.FrontBitmap = 1;
					targetMeeting.BackBitmap = 2;
				}
			}

			XElement loginMethodElement = meetingInfo.Element(MeetingLoginMethod_Tag);
			int loginMethodId;
			// Enum.IsDefined checks the number against the declared values of
			// MeetingAuthenticationMode. A number outside that set is ignored, just like text that
			// is not a number.
			if (null != loginMethodElement && !string.IsNullOrEmpty(loginMethodElement.Value) && int.TryParse(loginMethodElement.Value, out loginMethodId) && Enum.IsDefined(typeof(MeetingAuthenticationMode), loginMethodId))
			{
				if (targetMeeting.MeetingLoginMethod != loginMethodId)
				{
					targetMeeting.MeetingLoginMethod = loginMethodId;
				}
			}

			XElement authenticationModeElement = meetingInfo.Element(CoconAuthenticationMode_Tag);
			int authenticationMode;
			// Uses the same check as the login method, but against CoconAuthenticationMethod.
			if (null != authenticationModeElement && !string.IsNullOrEmpty(authenticationModeElement.Value)
				&& int.TryParse(authenticationModeElement.Value, out authenticationMode) && Enum.IsDefined(typeof(CoconAuthenticationMethod), authenticationMode))
			{
				targetMeeting.CoconAuthenticationMode = authenticationMode;
			}

			XElement loginAuthenticationTypeElement = meetingInfo.Element(LoginAuthenticationType_Tag);
			int authentcationType;
			// Only the integers 0 to 7 are accepted. Any other value keeps the current
			// LoginAuthenticationType.
			if (null != loginAuthenticationTypeElement && !string.IsNullOrEmpty(loginAuthenticationTypeElement.Value) && int.TryParse(loginAuthenticationTypeElement.Value, out authentcationType) && authentcationType >= 0 && authentcationType <= 7)
			{
				targetMeeting.LoginAuthenticationType = authentcationType;
			}

			XElement isParticipantMandatoryElement = meetingInfo.Element(IsParticipantMandatory_Tag);
			// A missing or empty element forces the flag to false. Text that is present but not a
			// bool leaves the current value instead.
			if (null != isParticipantMandatoryElement && !string.IsNullOrEmpty(isParticipantMandatoryElement.Value))
			{
				bool isParticipantMandatory = false;
				if (bool.TryParse(isParticipantMandatoryElement.Value, out isParticipantMandatory))
				{
					targetMeeting.IsParticipantMandatory = isParticipantMandatory;
				}
			}
			else
			{
				targetMeeting.IsParticipantMandatory = false;
			}
			// Runs after every setting has been applied and before the agenda items are built,
			// because building them reads MeetingAuthenticationMod.
			targetMeeting.RefreshMeetingSettings();

			#endregion

			#region Parse Agenda and get Back up
			XElement agendaNodeE = meetingInfo.Element(Agenda_Tag);
			if (agendaNodeE != null)
			{
				// "" is passed as the fallback, so an Agenda element without a Reference child
				// sets an empty reference.
				targetMeeting.Agenda.Reference = agendaNodeE.Element(AgendaReference_Tag).IfNotNull((s) => s.Value, "");
				var agendaItemNode = agendaNodeE.Elements(AgendaItem_Tag).ToList();
				// Existing items are cleared only when the file holds at least one top-level item.
				// An empty Agenda element leaves the meeting's current agenda as it is.
				if (agendaItemNode.Count > 0)
				{
					try
					{
						targetMeeting.Agenda.AgendaItems.Clear();
						// importresult is false when at least one top-level item failed. The items
						// that succeeded stay in the agenda, and the user sees an alert.
						var importresult = ParseAgendaItemsToMeeting(targetMeeting, agendaItemNode);
						if (!importresult)
							LocalTextHelper.Alert("SomeAgendaItemNotImportCorrectly");
					}
					catch (Exception ex)
					{
						logger.Error(ex, ex.Message);
					}
				}
			}

			XElement meetingDelegates = meetingInfo.Element(Delegates_Tag);
			if (null != meetingDelegates)
			{
				var delegateNodes = meetingDelegates.Elements(Delegate_Tag).ToList();
				if (delegateNodes.Count > 0)
				{
					// Only this path fills missingDelegates and duplicatedDelegates. Both the
					// missing-Delegates case and the empty-Delegates case fall through to return
					// null.
					return ParseDelegatesToMeeting(delegateNodes, out missingDelegates, out duplicatedDelegates);
				}
			}
			return null;
			#endregion


		}
		#endregion
		#region private method
		/// <summary>
		/// Matches each file entry against _allDelegates by exact, case-sensitive Name and
		/// FirstName, after trimming the file values. One match adds the entry to the returned
		/// list. No match adds it to missingDelegates, and more than one match adds it to
		/// duplicatedDelegates. The returned entries are built from the file's values, not taken
		/// from the User objects.
		/// </summary>
		private ICollection<DelegateInfo> ParseDelegatesToMeeting(List<XElement> delegateNodes, out List<DelegateInfo> missingDelegates, out List<DelegateInfo> duplicatedDelegates)
		{
			missingDelegates = new List<DelegateInfo>();
			duplicatedDelegates = new List<DelegateInfo>();
			List<DelegateInfo> totalDelegate = new List<DelegateInfo>();
			foreach (var de in delegateNodes)
			{
				try
				{
					var id = de.Element(DelegateId_Tag).IfNotNull(y => y.Value, "").Trim();
					var name = de.Element(DelegateName_Tag).IfNotNull(y => y.Value, "").Trim();
					var firstName = de.Element(DelegateFirstName_Tag).IfNotNull(y => y.Value, "").Trim();
					var seatNumber = de.Element(DelegateSeatNumber_Tag).IfNotNull(y => y.Value, "").Trim();
					User findUser = null;
					//compare name and first name
					var findResult = _allDelegates.Where(x => x.Name.Equals(name) && x.FirstName.Equals(firstName));
					// If the list holds two users named Anna Smith, the first file entry for her
					// adds a duplicate record with Count 1, and a second file entry raises that
					// Count to 2.
					if (findResult.Count() > 1)
					{
						var duplicateItem = duplicatedDelegates.SingleOrDefault(x => x.Name.Equals(name) && x.FirstName.Equals(firstName));
						if (null == duplicateItem)
						{
							duplicatedDelegates.Add(new DelegateInfo { FirstName = firstName, Name = name, Count = 1 });
						}
						else
						{
							duplicateItem.Count++;
						}
					}
					else
					{
						findUser = findResult.FirstOrDefault();
						int iseatNumber = 0;
						// A seat text that is missing or not a number leaves iseatNumber at 0.
						int.TryParse(seatNumber, out iseatNumber);
						if (null == findUser)
						{
							// Unlike duplicates, a missing name pair is recorded only once,
							// however often it appears in the file.
							if (null != missingDelegates && !missingDelegates.Any(x => x.Name.Equals(name) && x.FirstName.Equals(firstName)))
								missingDelegates.Add(new DelegateInfo { Name = name, FirstName = firstName, SeatNumber = iseatNumber });
						}
						else
						{
							totalDelegate.Add(new DelegateInfo { Name = name, FirstName = firstName, SeatNumber = iseatNumber });
						}
					}
				}
				catch (Exception ex)
				{
					// An entry that throws, for example because a list user has a null Name, is
					// logged and left out of all three lists.
					logger.Error(ex.Message);
				}
			}
			return totalDelegate;
		}

		/// <summary>
		/// seq counts every item created, in document order and depth-first, including children,
		/// and becomes each item's Id. A top-level item A with children A1 and A2, followed by B,
		/// gets the ids 1, 2, 3 and 4.
		/// </summary>
		private bool ParseAgendaItemsToMeeting(Meeting meeting, List<XElement> agendaItemsElement)
		{
			bool allParsed = true;
			int seq = 0;
			foreach (XElement element in agendaItemsElement)
			{
				try
				{
					seq++;

					AgendaItem agendaItem = CreateAgendaItemViaXElement(seq, element, (MeetingAuthenticationMode)meeting.MeetingAuthenticationMod.Value);
					// The item is added before its children are parsed. If a child throws, this
					// item and the children already attached stay in the agenda, and only the rest
					// of that subtree is lost.
					meeting.Agenda.AgendaItems.Add(agendaItem);
					var children = element.Elements(AgendaItem_Tag).ToList();
					if (children.Any())
					{
						ParseChildrenAgendaItemsToAgendaItem(ref seq, agendaItem, children, (MeetingAuthenticationMode)meeting.MeetingAuthenticationMod.Value);
					}
				}
				catch (Exception ex)
				{
					allParsed = false;
					logger.Error(ex, ex.Message);
				}
			}
			return allParsed;
		}

		/// <summary>
		/// count is passed by ref so numbering continues across nesting levels. Each child gets its
		/// Parent link set here. There is no catch, so an exception rises to
		/// ParseAgendaItemsToMeeting, which marks the import as partial.
		/// </summary>
		private void ParseChildrenAgendaItemsToAgendaItem(ref int count, AgendaItem agendaitem, List<XElement> Elements, MeetingAuthenticationMode meetingAuthenticationMode)
		{

			foreach (XElement childEle in Elements)
			{
				count++;
				AgendaItem childAgendaItem = CreateAgendaItemViaXElement(count, childEle, meetingAuthenticationMode);
				agendaitem.Children.Add(childAgendaItem);
				childAgendaItem.Parent = agendaitem;
				var children = childEle.Elements(AgendaItem_Tag).ToList();
				if (children.Count() > 0)
				{
					ParseChildrenAgendaItemsToAgendaItem(ref count, childAgendaItem, children, meetingAuthenticationMode);
				}

			}
		}

		/// <summary>
		/// Builds one item from an element. The numeric sequence comes from the last dot-separated
		/// part of Number: "2.3" gives 3, "4" gives 4, and a missing Number gives "1". Number text
		/// without a dot that is not a number throws out to the caller. Text with a dot that fails
		/// conversion is logged and keeps 1.
		/// </summary>
		private AgendaItem CreateAgendaItemViaXElement(int id, XElement element, MeetingAuthenticationMode meetingAuthenticationMode)
		{
			var title = element.Element(AgendaItemTitle_Tag).IfNotNull(y => y.Value, "");
			var description = element.Element(AgendaItemDescription_Tag).IfNotNull(y => y.Value, "");
			var type = element.Element(AgendaItemType_Tag).IfNotNull(y => y.Value, AgendaItem_DiscussType);
			var reference = element.Element(AgendaItemReference_Tab).IfNotNull((s) => s.Value, "");

			string sequence = element.Element(AgendaItemSequenceString_Tag).IfNotNull(y => y.Value, "1");
			int sequenceInt = 1;
			int findResult = sequence.LastIndexOf('.');
			if (findResult < 0)
			{
				sequenceInt = Convert.ToInt32(sequence);
			}
			else
			{
				try
				{
					sequenceInt = Convert.ToInt32(sequence.Substring(findResult + 1));
				}
				catch (Exception ex)
				{
					logger.Error(ex, ex.Message);
				}
			}
			// A trailing 0, as in "2.0", becomes 1, so Sequence is never zero here.
			if (0 == sequenceInt) sequenceInt = 1;

			// This placeholder is what the default case returns: it carries only the Id, without
			// the file's title, description or sequence.
			AgendaItem resultAgendaItem = new AgendaItem { Id = id };

			switch (type)
			{
				case AgendaItem_VotingType:
					{
						string votingTemplate = element.Element(VotingTemplate_Tag).IfNotNull(y => y.Value, "");
						// The template is looked up by title, ignoring case. If none matches, the
						// default template with the lowest Id is used.
						VotingTemplate findVotingTemplate = _viewModel.Voting.VotingTemplates.FirstOrDefault(y => y.Title.EqualsIgnoreCase(votingTemplate));

						if (null == findVotingTemplate)
						{
							findVotingTemplate = _viewModel.Voting.VotingTemplates
								.Where(x => x.IsDefault)
								.OrderBy(x => x.Id)
								.FirstOrDefault();
						}

						if (null != findVotingTemplate)
						{
							var vai = new VotingAgendaItem(findVotingTemplate)
							{
								Id = id,
								Title = title,
								Description = description,
								State = "notstarted",
								SequenceString = sequence,
								Sequence = sequenceInt,
								IsShowReference = false,
								Reference = reference,
								CoCoSEditState = ObjectState.Added,
								Children = new ObservableCollection<AgendaItem>()
							};
							//if meeting is other than digital badge, curren no badge
							vai.BadgeOption = VoteSettingsFactory.CreateVoteSettings(meetingAuthenticationMode, vai.BadgeOption.GetValueOrDefault());

							resultAgendaItem = vai;
						}
						else
						{
							// Used when no template matched and there is no default template
							// either. The item is built without a template, with Reference left
							// empty and a fixed BadgeOption.
							resultAgendaItem = new VotingAgendaItem()
							{
								Id = id,
								Title = title,
								Description = description,
								State = "notstarted",
								SequenceString = sequence,
								Sequence = sequenceInt,
								IsShowReference = false,
								Reference = "",
								CoCoSEditState = ObjectState.Added,
								Children = new ObservableCollection<AgendaItem>(),
								BadgeOption = 4
							};
						}
						break;
					}

				// Lecture items carry the same fields as discussion items but are created as
				// LecturerAgendaItem.
				case AgendaItem_LectureType:
					{
						resultAgendaItem = new LecturerAgendaItem()
						{
							Id = id,
							Title = title,
							Description = description,
							State = "notstarted",
							SequenceString = sequence,
							Sequence = sequenceInt,
							IsShowReference = false,
							Reference = reference,
							CoCoSEditState = ObjectState.Added,
							Children = new ObservableCollection<AgendaItem>()
						};
						break;
					}

				case AgendaItem_DiscussType:
					{
						resultAgendaItem = new AgendaItem()
						{
							Id = id,
							Title = title,
							Description = description,
							State = "notstarted",
							SequenceString = sequence,
							Sequence = sequenceInt,
							IsShowReference = false,
							Reference = reference,
							CoCoSEditState = ObjectState.Added,
							Children = new ObservableCollection<AgendaItem>()
						};
						break;
					}

				// Any other Type text, such as "voting" in lower case, falls through to the bare
				// placeholder created above.
				default:
					break;
			}
			return resultAgendaItem;
		}
		#endregion
	}
}
