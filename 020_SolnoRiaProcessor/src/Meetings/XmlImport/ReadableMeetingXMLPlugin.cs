/*
 * Reads a meeting description from an XML file and builds a new, unsaved Meeting graph from it.
 * LoadMeeting starts from the defaults of CreateBlankMeeting and keeps the passed delegates,
 * voting templates and seats in fields for the helper methods. It then reads each optional
 * top-level element, falling back to fixed defaults or, for conference settings, to the room
 * defaults from the discussion service. Agenda items are built recursively with one running Id
 * counter. Delegates are matched to known users and attached with their seat and groups, and
 * listed documents are copied under new names. Per-entry agenda and delegate failures are logged
 * and skipped, while several plain Parse calls let an exception leave LoadMeeting.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SolnoRia.DataAccess;
using NLog;
using System.Collections.Generic;
using SolnoRia.ClientFramework.Services.Discussion;
using SolnoRia.Processor;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.Mapping;
using System.Data.Objects.DataClasses;
using ServerShared.Extensions;

namespace SolnoRia.Processor.Meetings.XmlImport
{
    public class ReadableMeetingXMLPlugin : XMLMeetingPlugin
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Element names of the import file. All of them are looked up as direct children of the
        /// root, except the agenda item, delegate and document names, which are read inside their
        /// container elements.
        /// </summary>
        private const string ROOT_Tag ="MeetingInformation";
        private const string Agenda_Tag="Agenda";
        private const string AgendaReference_Tag="Reference";
        private const string Delegates_Tag="Delegates";
        private const string MeetingTitle_Tag = "MeetingTitle";
        private const string MeetingDescription_Tag = "MeetingDescription";
        private const string MeetingLoginMethod_Tag = "MeetingLoginMethod";
        private const string MeetingLoginType_Tag="MeetingLoginType";
        private const string CoconAuthenticationMode_Tag="AuthenticationMode";
        private const string LoginAuthenticationType_Tag="AuthenticationType";
        private const string TitleEditableDuringMeeting_Tag="TitleEditableDuringMeeting";
        private const string AgendaItemEditOption_Tag="AgendaItemEditOption";
        private const string SpecifyTheConferenceSettingsUpFront_Tag="SpecifyTheConferenceSettingsUpFront";
        private const string ConferenceSettingMode_Tag="ConferenceSettingMode";
        private const string NumberOfSpeakers_Tag="NumberOfSpeakers";
        private const string ActiveType_Tag="ActiveType";
        private const string AllowDelegatesCancelRequest_Tag="AllowDelegatesCancelRequest";
        private const string AllowDelegatesOverride_Tag="AllowDelegatesOverride";
        private const string AllowDelegatesSwitchOffMic_Tag="AllowDelegatesSwitchOffMic";
        private const string IsPrintMeeting_Tag="IsPrint";
        private const string EnableTCastForMeeting_Tag="EnableT-CastForMeeting";
        private const string UseEletronicNameplates_Tag="UseEletronicNameplates";
        private const string FrontBitmap_Tag="FrontBitmap";
        private const string BackBitmap_Tag="BackBitmap";
        private const string IsServiceEnabled_Tag="IsServiceEnabled";
        private const string IsParticipantMandatory_Tag="LoginRequiredForMicrophoneActivation";

        private const string MeetingDate_Tag="MeetingDate";
        private const string MeetingStartTime_Tag="MeetingStartTime";

        private const string AgendaItem_Tag="AgendaItem";
        private const string AgendaItemSequenceString_Tag="Number";
        private const string AgendaItemTitle_Tag="Title";
        private const string AgendaItemDescription_Tag="Description";
        private const string AgendaItemType_Tag="Type";
        private const string AgendaItemReference_Tab="Reference";
        private const string VotingTemplate_Tag="VotingTemplate";
        

        private const string Delegate_Tag="Delegate";
        private const string DelegateId_Tag="Id";
        private const string DelegateName_Tag="Name";
        private const string DelegateFirstName_Tag="FirstName";
        private const string DelegateSeatNumber_Tag="SeatNumber";

        /// <summary>
        /// The agenda item Type text is matched case-sensitively against these values in the switch
        /// of CreateAgendaItemViaXElement.
        /// </summary>
        private const string AgendaItem_VotingType="Voting";
        private const string AgendaItem_LectureType="Lecture";
        private const string AgendaItem_DiscussType="Discussion";

        private const string Documents_Tag="Documents";
        private const string Document_Tag="Document";

        /// <summary>
        /// These are set at the start of each LoadMeeting call and read by the delegate, seat and
        /// voting template lookups. Each call replaces the previous lists, so the helpers only see
        /// the lists of the current import.
        /// </summary>
        private List<User> _allDelegates;
        private List<VotingTemplate> _votingTemplates;
        private List<Seat> _allSeatsInRoom;

        /// <summary>
        /// Returns the built meeting, or null when the root element has another name. XElement.Load
        /// is not guarded here, so a missing file or malformed XML throws to the caller. The order
        /// of the steps matters: the login method must be stored before the agenda is parsed,
        /// because agenda parsing reads MeetingAuthenticationMod.Value.
        /// </summary>
        public override Meeting LoadMeeting(string filename, List<User> delegates, List<VotingTemplate>votingTemplates, List<Seat> seats, List<ConferenceService> coconServices)
        {
            _allDelegates = delegates;
            _votingTemplates = votingTemplates;
            _allSeatsInRoom = seats;
            // The blank meeting supplies the title, agenda container, collections and speech time
            // settings; every element found below only overrides single values on it.
            var meeting = CreateBlankMeeting();
            var doc = XElement.Load(filename);
            if (doc.Name != ROOT_Tag)
            {
                // A file with the wrong root element yields null, which the caller reports as a
                // failed import.
                return null;
            }

            var meetingTitle = doc.Element(MeetingTitle_Tag);
            if (meetingTitle != null) meeting.Title = meetingTitle.Value;

            var meetingDescription = doc.Element(MeetingDescription_Tag);
            if (meetingDescription != null)
            {
                meeting.Description = meetingDescription.Value;
            }
            else
            {
                meeting.Description = "";
            }
            // The default language is fixed to 1 and is not read from the file.
            meeting.DefaultLanguageId = 1;
            
            var meetingDate = doc.Element(MeetingDate_Tag);//DateTime
            if (meetingDate != null)
            {
                DateTime meetingdatetime = new DateTime();
                try
                {
                    // The date is parsed first with the current culture. When that fails, it is
                    // parsed again with a culture-independent format whose short date pattern is
                    // day-first. A day-first value whose day is above 12 fails in a month-first
                    // culture and is then read by the second attempt.
                    if (!DateTime.TryParse(meetingDate.Value, out meetingdatetime))
                    {
                        System.Globalization.DateTimeFormatInfo provider = new System.Globalization.DateTimeFormatInfo();
                        provider.ShortDatePattern = "dd/MM/yyyy"; 
                        //dd/MM/yyyy  20/04/2013
                        meetingdatetime = DateTime.Parse(meetingDate.Value, provider);
                    }
                }
                catch (Exception ex)
                {
                    // If both attempts fail, the meeting falls back to today at midnight, because
                    // the short date string carries no time, and the error is logged.
                    meetingdatetime = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    logger.Error(ex, ex.Message);
                }

                // The start time is only read when a date element exists, and it is added on top
                // of whatever time the parsed date already holds.
                var meetingTime = doc.Element(MeetingStartTime_Tag);
                if (meetingTime != null )
                {
                    DateTime datetimetime = new DateTime();
                    try
                    {
                        datetimetime = Convert.ToDateTime(meetingTime.Value);
                    }
                    catch(Exception)
                    {
                        // An unparsable time falls back to the current time of day as given by the
                        // short time format.
                        datetimetime = Convert.ToDateTime(DateTime.Now.ToShortTimeString());
                    }
                    // Only the hour, minute and second of the time value are used. Example: a date
                    // at midnight plus "14:30:15" gives 14:30:15 on that day, and End becomes
                    // 16:30:15.
                    meetingdatetime = meetingdatetime.AddHours(datetimetime.Hour);
                    meetingdatetime = meetingdatetime.AddMinutes(datetimetime.Minute);
                    meetingdatetime = meetingdatetime.AddSeconds(datetimetime.Second);
                }
                meeting.Start = meetingdatetime;
                meeting.End = meetingdatetime.AddHours(2);
            }

            var loginType = doc.Element(MeetingLoginType_Tag);
            if (loginType != null)
            {
                int typeValue;
                // Whatever the element holds, the stored value is PublicMeeting. A number equal to
                // PublicMeeting is kept, and any other or unparsable value is replaced by it.
                if(!int.TryParse(loginType.Value,out typeValue) || typeValue!=(int)MeetingAuthenticationType.PublicMeeting)
                {
                    typeValue = (int)MeetingAuthenticationType.PublicMeeting;
                }
                meeting.MeetingAuthenticationType = typeValue;
            }
            else
            {
                meeting.MeetingAuthenticationType = (int)MeetingAuthenticationType.PublicMeeting;
            }

            var isPrint = doc.Element(IsPrintMeeting_Tag);
            // Unlike the TryParse settings further down, bool.Parse throws on any text other than
            // true or false, and nothing here catches it.
            if (isPrint != null) meeting.IsPrint = bool.Parse(isPrint.Value);

            var enableTCastForMeeting = doc.Element(EnableTCastForMeeting_Tag);
            if (enableTCastForMeeting != null) meeting.IsTCasted = bool.Parse(enableTCastForMeeting.Value);

            var titleEditableDuringMeeting = doc.Element(TitleEditableDuringMeeting_Tag);
            if (titleEditableDuringMeeting != null)
            {
                bool isEditable;
                // An unparsable value counts as not editable, the same as a missing element.
                if(!bool.TryParse(titleEditableDuringMeeting.Value,out isEditable))
                {
                    isEditable = false;
                }
                meeting.IsTitleEditable = isEditable;
            }
            else
            {
                meeting.IsTitleEditable = false;
            }

            var agendaItemEditOption = doc.Element(AgendaItemEditOption_Tag);
            if(agendaItemEditOption!=null)
            {
                int typeValue;
                // Only 0, 1 and 2 are accepted. Example: "3", "-1" or "abc" each become
                // ChairmanAddAgendaItem.
                if (!int.TryParse(agendaItemEditOption.Value, out typeValue) || typeValue > 2 || typeValue<0)
                {
                    typeValue =(int) AgendaItemEditOption.ChairmanAddAgendaItem;
                }
                meeting.AgendaItemEditOption = typeValue;
            }else
            {
                meeting.AgendaItemEditOption = (int)AgendaItemEditOption.ChairmanAddAgendaItem;
            }

            meeting.ConferenceSettings = new ConferenceSettings();
            var specifyTheConferenceSettingsUpFrontBool = false;
            var specifyTheConferenceSettingsUpFront = doc.Element(SpecifyTheConferenceSettingsUpFront_Tag);
            // The conference settings in the file are used only when this flag is present and
            // parses to true. In every other case all the settings come from the room defaults in
            // the else branch.
            if (specifyTheConferenceSettingsUpFront != null && bool.TryParse(specifyTheConferenceSettingsUpFront.Value, out specifyTheConferenceSettingsUpFrontBool)
                && specifyTheConferenceSettingsUpFrontBool)
            {
                var conferenceSettingMode = doc.Element(ConferenceSettingMode_Tag);
                if(conferenceSettingMode !=null)
                {
                    SolnoRia.MicMode micMode;
                    // Enum.TryParse accepts a member name or a numeric string and matches names
                    // case-sensitively; any other text falls back to DirectSpeak.
                    if(!Enum.TryParse(conferenceSettingMode.Value,out micMode))
                    {
                        micMode = SolnoRia.MicMode.DirectSpeak;
                    }
                    meeting.ConferenceSettings.Mode = micMode.ToString();
                }else
                {
                    meeting.ConferenceSettings.Mode = MicMode.DirectSpeak.ToString();
                }
                var numberOfSpeakers = doc.Element(NumberOfSpeakers_Tag);
                if (numberOfSpeakers != null)
                {
                    int noOfSpeakersValue;
                    // The speaker count must be between 1 and 25. Example: "0", "30" or "four" all
                    // become 4, the same value used when the element is missing.
                    if (!int.TryParse(numberOfSpeakers.Value, out noOfSpeakersValue) || noOfSpeakersValue > 25 || noOfSpeakersValue < 1)
                    {
                        noOfSpeakersValue = 4;
                    }
                    meeting.ConferenceSettings.NumberOfSpeakers = noOfSpeakersValue;
                }
                else
                {
                    meeting.ConferenceSettings.NumberOfSpeakers = 4;
                }
                var activeType = doc.Element(ActiveType_Tag);
                if (activeType != null)
                {
                    ActivatedType activatedType;
                    // Invalid text gives FirstComeFirstServe, which is stored as its integer
                    // value.
                    if (!Enum.TryParse(activeType.Value, out activatedType))
                    {
                        activatedType = SolnoRia.ActivatedType.FirstComeFirstServe;
                    }
                    meeting.ConferenceSettings.ActivationType = (int)activatedType;
                }
                else
                {
                    meeting.ConferenceSettings.ActivationType = (int)SolnoRia.ActivatedType.FirstComeFirstServe;
                }
                var allowCancelRequest = doc.Element(AllowDelegatesCancelRequest_Tag);
                if (allowCancelRequest != null)
                {
                    bool typeValue;

                    // Cancelling a request defaults to false, both when the element is missing and
                    // when its text is not a boolean.
                    if (!bool.TryParse(allowCancelRequest.Value, out typeValue))
                    {
                        typeValue = false;
                    }
                    meeting.ConferenceSettings.AllowCancelRequest = typeValue;
                }
                else{
                    meeting.ConferenceSettings.AllowCancelRequest = false;
                }
                var allowOverride = doc.Element(AllowDelegatesOverride_Tag);
                if (allowOverride != null)
                {
                    bool typeValue;
                    // Override and, below, switching off the microphone default to true rather
                    // than false when missing or unparsable.
                    if (!bool.TryParse(allowOverride.Value, out typeValue))
                    {
                        typeValue = true;
                    }
                    meeting.ConferenceSettings.AllowOverride = typeValue;
                }else
                {
                    meeting.ConferenceSettings.AllowOverride = true;
                }
                var allowSwitchOffMic = doc.Element(AllowDelegatesSwitchOffMic_Tag);
                if (allowSwitchOffMic != null)
                {
                    bool typeValue;
                    if (!bool.TryParse(allowSwitchOffMic.Value, out typeValue))
                    {
                        typeValue = true;
                    }
                    meeting.ConferenceSettings.AllowSwitchOffMic = typeValue;
                }
                else
                {
                    meeting.ConferenceSettings.AllowSwitchOffMic = true;
                }
            }
            else
            {
                // The room's default conference settings are fetched through the discussion
                // service and translated to the global microphone settings, whose conference mode
                // supplies the values. Reply and next-speaker indication are set only in this
                // branch; the file branch leaves them as the new ConferenceSettings holds them.
                var conferenceSetting = Service<IDiscussionService>.Use<OperationMode>(service => service.GetDefaultRoomConferenceSettings().Translate<MicrophoneGlobalSettings>().ConferenceMode);
                meeting.ConferenceSettings.Mode = conferenceSetting.Mode.ToString();
                meeting.ConferenceSettings.NumberOfSpeakers = conferenceSetting.MaximumAllowedActive;
                meeting.ConferenceSettings.ActivationType = (int)conferenceSetting.ActivatedType;
                meeting.ConferenceSettings.AllowCancelRequest = conferenceSetting.DelegateCancelRequestAllowed;
                meeting.ConferenceSettings.AllowOverride = conferenceSetting.OverrideOption;
                meeting.ConferenceSettings.AllowSwitchOffMic = conferenceSetting.DelegateSwitchOffMicAllowed;
                meeting.ConferenceSettings.EnabledReply = conferenceSetting.EnableReply;
                meeting.ConferenceSettings.NextPersonToSpeakIndication = conferenceSetting.Nextpersonspeak;
            }

            var useEletronicNameplates = doc.Element(UseEletronicNameplates_Tag);
            if(useEletronicNameplates !=null)
            {
                // This also uses bool.Parse, so a non-boolean value throws. The bitmap numbers 1
                // and 2 are fixed here and are not read from the file.
                meeting.NameplateEnabled = bool.Parse(useEletronicNameplates.Value);
                if (meeting.NameplateEnabled)
                {
                    meeting.FrontBitmap = 1;
                    meeting.BackBitmap = 2;
                }
            }

            var meetingLoginMethod = doc.Element(MeetingLoginMethod_Tag);
            if (meetingLoginMethod != null)
            {
                int meetingLoginMethodId= 0;
                // Any integer is accepted without a range check; only non-numeric text falls back
                // to DeviceAuthorize. The value is later cast to MeetingAuthenticationMode for
                // each agenda item.
                if(!int.TryParse(meetingLoginMethod.Value,out meetingLoginMethodId))
                {
                    meetingLoginMethodId = (int)MeetingAuthenticationMode.DeviceAuthorize;
                }
                meeting.MeetingAuthenticationMod = meetingLoginMethodId;
            }
            else
            {
                meeting.MeetingAuthenticationMod = (int)MeetingAuthenticationMode.DeviceAuthorize;
            }

            var authenticationMode = doc.Element(CoconAuthenticationMode_Tag);
            if (authenticationMode != null)
            {
                // int.Parse throws on non-numeric text, and a missing element gives 0.
                meeting.CoconAuthenticationMode = int.Parse(authenticationMode.Value);
            }
            else
            {
                meeting.CoconAuthenticationMode = 0;
            }
            var authenticationType = doc.Element(LoginAuthenticationType_Tag);
            if (authenticationType != null)
            {
                // A missing element gives 1, while non-numeric text throws.
                meeting.LoginAuthenticationType = int.Parse(authenticationType.Value);
            }
            else
            {
                meeting.LoginAuthenticationType = 1;
            }

            var isParticipantMandatory = doc.Element(IsParticipantMandatory_Tag);
            // A missing or empty element gives false. A non-empty value that is not a boolean
            // leaves the property as the new Meeting holds it, because nothing is assigned in that
            // case.
            if (isParticipantMandatory != null && !string.IsNullOrEmpty(isParticipantMandatory.Value))
            {
                bool isparticipantmandatory;
                if (bool.TryParse(isParticipantMandatory.Value, out isparticipantmandatory))
                    meeting.IsParticipantMandatory = isparticipantmandatory;
            }
            else
            {
                meeting.IsParticipantMandatory = false;
            }

            // Agenda parsing runs after the login method is set, because each agenda item reads
            // MeetingAuthenticationMod.Value.
            var agendaRoot = doc.Element(Agenda_Tag);
            if (agendaRoot != null)
            {
                // The agenda reference is taken from the Reference child, with an empty string
                // given as the fallback.
                meeting.Agenda.Reference = agendaRoot.Element(AgendaReference_Tag).IfNotNull(s => s.Value, "");

                var agendaItems = agendaRoot.Elements(AgendaItem_Tag).ToList();
                if (agendaItems.Count > 0)
                {
                    try
                    {
                        // Each failing item is logged and skipped inside
                        // ParseAgendaItemsToMeeting, which then returns false. This catch only
                        // stops an exception that escapes that per-item handling from aborting the
                        // rest of the import.
                        if (!ParseAgendaItemsToMeeting(meeting, agendaItems))
                        {
                            logger.Error("Some agenda items not load correctly");
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, ex.Message);
                    }
                }
            }

            var delegatesRoot = doc.Element(Delegates_Tag);
            if (delegatesRoot != null)
            {
                var delegateNodes = delegatesRoot.Elements(Delegate_Tag).ToList();
                // Delegates are matched against the users passed to LoadMeeting. A false result
                // only means that at least one entry threw; delegates that match no user are
                // skipped without counting as a failure.
                if (delegateNodes.Count > 0 && !ParseDelegatesToMeeting(meeting, delegateNodes))
                {
                   logger.Error("Some Delegates Not Import Correctly");
                }
            }

            var documentsRoot = doc.Element(Documents_Tag);
            if (documentsRoot != null)
            {
                var documentNodes = documentsRoot.Elements(Document_Tag).ToList();
                if (documentNodes.Any())
                {
                    // Documents are resolved relative to the server document folder under the
                    // configuration folder.
                    string folderPath = SettingsHelper.CONFIGFILEFOLDER + "\\Doc\\Server";
                    // The full folder path gets exactly one trailing separator, so the prefix
                    // check in IsInsideFolder cannot match a sibling folder whose name only starts
                    // with the same text.
                    string folderFullPath = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    foreach (var documentElement in documentNodes)
                    {
                        // FileInfo normalizes the combined path, so any relative segments in the
                        // element text are resolved before the folder check.
                        FileInfo fileInfo = new FileInfo(folderPath + "\\" + documentElement.Value);
                    
                        // A name that resolves outside the folder is treated like a missing file
                        // and only logged. Example: "..\ServerOld\a.pdf" resolves to
                        // Doc\ServerOld\a.pdf, which does not start with Doc\Server followed by a
                        // separator.
                        if (fileInfo != null && IsInsideFolder(fileInfo, folderFullPath) && fileInfo.Exists)
                        {
                            // The copy gets a new GUID name that keeps the original extension, so
                            // repeated imports of the same document never collide with each other
                            // or with the source file.
                            var newFileName = string.Format("{0}{1}", Guid.NewGuid(),fileInfo.Extension);
                            File.Copy(fileInfo.FullName, (folderPath + "\\" + newFileName));

                            // The document keeps the original name without its extension for
                            // display, and its size in bytes is stored as text.
                            meeting.Documents.Add(new Document()
                            {
                                Name =Path.GetFileNameWithoutExtension(fileInfo.FullName),
                                Size=fileInfo.Length.ToString(),
                                FileName=newFileName
                            });
                        }
                        else
                        {
                            logger.Warn("file "+documentElement.Value+" not found!");
                        }
                    }
                }
            }

            var isServiceEnabled = doc.Element(IsServiceEnabled_Tag);
            if (isServiceEnabled != null)
            {
                // This is another bool.Parse that throws on non-boolean text. When it is true,
                // every passed conference service is attached to the meeting; when it is false or
                // the element is missing, none are attached.
                var isService = bool.Parse(isServiceEnabled.Value);
                if (isService)
                {
                    foreach (var service in coconServices)
                    {
                        meeting.Services.Add(service);
                    }
                }
            }
            return meeting;
        }

        /// <summary>
        /// Compares by prefix and ignores letter case, so two spellings of the same path that
        /// differ only in case still count as inside. The caller must pass the folder path with its
        /// trailing separator.
        /// </summary>
        private static bool IsInsideFolder(FileInfo fileInfo, string folderFullPath)
        {
            return fileInfo.FullName.StartsWith(folderFullPath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Processes each delegate entry in its own try block, so one bad entry does not stop the
        /// rest. Returns false if any entry threw.
        /// </summary>
        private bool ParseDelegatesToMeeting(Meeting meeting, List<XElement> delegateNodes)
        {
            bool result = true;
            foreach (var delegateElement in delegateNodes)
            {
                try
                {
                    // All four values are trimmed. Missing elements become empty strings, so the
                    // name lookup below then compares against empty text.
                    var userId = delegateElement.Element(DelegateId_Tag).IfNotNull(y => y.Value, "").Trim();
                    var name = delegateElement.Element(DelegateName_Tag).IfNotNull(y => y.Value, "").Trim();
                    var firstName = delegateElement.Element(DelegateFirstName_Tag).IfNotNull(y => y.Value, "").Trim();
                    var seatNumber = delegateElement.Element(DelegateSeatNumber_Tag).IfNotNull(y => y.Value, "").Trim();

                    User user = null;
                    // An empty Id or "0" skips the Id lookup. An Id with no matching user falls
                    // through to the lookup by name.
                    if (!string.IsNullOrWhiteSpace(userId) && userId!="0")
                    {
                        user = _allDelegates.FirstOrDefault(y => y.Id.ToString()== userId);
                    }
                    if (user == null)
                    {
                        // The name lookup is an exact, case-sensitive match on both Name and
                        // FirstName against the trimmed values from the file.
                        user = _allDelegates.FirstOrDefault(y => y.Name == name && y.FirstName == firstName);
                    }
                    int number=0;
                    if(!string.IsNullOrWhiteSpace(seatNumber))
                    {
                        try
                        {
                            // Non-numeric seat text becomes 0, the same value as a missing seat
                            // number. The seat lookup then only finds a seat whose Number is 0.
                            number = Convert.ToInt32(seatNumber);
                        }
                        catch (Exception)
                        {
                            number = 0;
                        }
                    }
                    if (user != null)
                    {
                        AddDelegateToCurrentMeeting(user, meeting, number);
                    }
                }

                catch (Exception ex)
                {
                    result = false;
                    logger.Error(ex, ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// Adds each top-level item to the agenda and its nested items as children. The ref counter
        /// numbers items depth-first across all levels. Example: A, with children A1 and A2,
        /// followed by B gives Ids 1, 2, 3 and 4.
        /// </summary>
        private bool ParseAgendaItemsToMeeting(Meeting meeting, List<XElement> agendaItemsElement)
        {
            bool result = true;
            int count = 0;
            foreach (var element in agendaItemsElement)
            {
                try
                {
                    count = count + 1;
                    // count is incremented before the item is built, so the first Id is 1. An item
                    // that throws still uses up its number.
                    var agendaitem = CreateAgendaItemViaXElement(count, element, (MeetingAuthenticationMode)meeting.MeetingAuthenticationMod.Value);
                    meeting.Agenda.AgendaItems.Add(agendaitem);

                    var items = element.Elements(AgendaItem_Tag).ToList();
                    // If a nested item throws, the top-level item stays in the agenda with the
                    // children added before the failure. The exception is logged here and the
                    // remaining top-level items still load.
                    if (items.Count() > 0)
                    {
                        ParseChildrenAgendaItemsToAgendaItem(ref count, agendaitem, items, (MeetingAuthenticationMode)meeting.MeetingAuthenticationMod.Value);
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    logger.Error(ex, ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// Recursion follows the XML nesting to any depth. Because count is passed by ref,
        /// numbering continues across siblings and levels instead of restarting in each call.
        /// </summary>
        private void ParseChildrenAgendaItemsToAgendaItem(ref int count, AgendaItem agendaitem, List<XElement> Elements, MeetingAuthenticationMode meetingAuthenticationMode)
        {
            foreach (var element in Elements)
            {
                count = count + 1;
                var tmpAgendaItem = CreateAgendaItemViaXElement(count, element, meetingAuthenticationMode);
                agendaitem.Children.Add( tmpAgendaItem);
                var items = element.Elements(AgendaItem_Tag).ToList();
                if (items.Count() > 0)
                {
                    ParseChildrenAgendaItemsToAgendaItem(ref count, tmpAgendaItem, items, meetingAuthenticationMode);
                }
            }
        }
        #region private methods
        /// <summary>
        /// Builds a single agenda item without its children. A missing Type means Discussion, and a
        /// missing Number means "1".
        /// </summary>
        private AgendaItem CreateAgendaItemViaXElement(int id,XElement element, MeetingAuthenticationMode meetingAuthenticationMode)
        {
            var title = element.Element(AgendaItemTitle_Tag).IfNotNull(y => y.Value, "");
            var description = element.Element(AgendaItemDescription_Tag).IfNotNull(y =>y.Value, "");
            var type = element.Element(AgendaItemType_Tag).IfNotNull(y => y.Value, AgendaItem_DiscussType);
            var sequenceString = element.Element(AgendaItemSequenceString_Tag).IfNotNull(y => y.Value, "1");
            int sequence = 1; 
            // The sequence is the part after the last dot. Example: "2.3" gives 3 and "4" gives 4.
            // Without a dot, a non-numeric value throws to the caller. With a dot, a bad last part
            // is only logged and the sequence stays 1.
            var index = sequenceString.LastIndexOf('.');
            if (index < 0)
            {
                sequence = Convert.ToInt32(sequenceString);
            }
            else
            {
                try
                {
                    sequence = Convert.ToInt32(sequenceString.Substring(index + 1));
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
            // A sequence of 0 is raised to 1, so the stored sequence is never 0. Negative numbers
            // are kept as they are.
            if (sequence == 0)
            {
                sequence = 1;
            }
            // A Type matching none of the cases below falls to the default branch and returns this
            // bare item, which has only its Id set.
            AgendaItem retItem=new AgendaItem ()
            {
                Id = id
            };
            switch (type)
            {
                case AgendaItem_LectureType:
                     // Lecture items store their Type as "Lecturer" rather than the text read from
                     // the file.
                     retItem= new LecturerAgendaItem
                    {
                        Id = id,
                        Title = title,
                        Description = description,
                        State = "notstarted",
                        SequenceString = sequenceString,
                        Sequence = sequence,
                        IsShowReference = false,
                        Reference = "",
                        Type = AgendaItem_LectureType + "r",
                        CoCoSEditState = ObjectState.Added,
                    };
                    break;
                case AgendaItem_VotingType:
                    var votingTemplate = element.Element(VotingTemplate_Tag).IfNotNull(y => y.Value, "");
                    // The template is matched by title, ignoring case. When the name is missing or
                    // unknown, the default template is used instead.
                    var selectedTemplate = _votingTemplates.FirstOrDefault(y => y.Title.EqualsIgnoreCase(votingTemplate));
                    if (selectedTemplate==null)
                    {
                        selectedTemplate = _votingTemplates.Where(x => x.IsDefault).OrderBy(x => x.Id).FirstOrDefault(); // templates may contain multiple 'isDefault' entries. In that case, prefer the one created first
                    }
                    if (selectedTemplate!=null)
                    {
                        VotingAgendaItem tmpVotingAgenda=new VotingAgendaItem
                        {
                            Id = id,
                            Title = title,
                            Description = description,
                            State = "notstarted",
                            SequenceString = sequenceString,
                            Sequence = sequence,
                            IsShowReference = false,
                            Reference = "",
                            Type = type,
                            CoCoSEditState = ObjectState.Added,
                        };
                        tmpVotingAgenda.PartCopyFromVotingTemplate(selectedTemplate);
                        // After the template values are copied, the badge option is recomputed
                        // from the copied value and the meeting's authentication mode. A null
                        // badge option is passed to the factory as 0.
                        tmpVotingAgenda.BadgeOption = (int)VoteSettingsFactory.CreateVoteSettings(meetingAuthenticationMode, (VoteJoinOption)tmpVotingAgenda.BadgeOption.GetValueOrDefault());
                        retItem= tmpVotingAgenda;
                    }else
                    {
                        // Without any matching or default template, the voting item is created
                        // without template values and its badge option is set to Ignore.
                        retItem =new VotingAgendaItem()
                        {
                            Id = id,
                            Title = title,
                            Description = description,
                            State = "notstarted",
                            SequenceString = sequenceString,
                            Sequence = sequence,
                            IsShowReference = false,
                            Reference = "",
                            Type = type,
                            CoCoSEditState = ObjectState.Added,
                            BadgeOption = (int)VoteJoinOption.Ignore
                        };
                    }
                    break;
                case AgendaItem_DiscussType:
                    retItem =new AgendaItem ()
                    {
                        Id = id,
                        Title = title,
                        Description = description,
                        State = "notstarted",
                        SequenceString = sequenceString,
                        Sequence = sequence,
                        IsShowReference = false,
                        Reference = "",
                        Type = type,
                        CoCoSEditState = ObjectState.Added,
                    };
                    break;
                default:
                    break;
            }
            return retItem;
        }
        #endregion

        /// <summary>
        /// Provides the defaults for every import: a dated title and agenda title, empty
        /// collections ready for additions, and speech time settings of five minutes with a
        /// one-minute warning. The meeting-level settings use a five-minute warning instead.
        /// </summary>
        private Meeting CreateBlankMeeting()
        {
            var retMeeting = new Meeting()
            {
                Title = "New meeting " + DateTime.Now.ToShortDateString(),
                IsTCasted = false,
                IsTitleEditable = false,
                AgendaItemEditOption = 2,
                TcastProfileIndex = 0,
                Agenda = new Agenda()
                {
                    Title = "New Agenda - " + DateTime.Now.ToShortDateString(),
                    Description = "",
                    DateCreated = DateTime.Now,
                    State = "",
                    AgendaItems = new EntityCollection<AgendaItem>()
                },
                CoCoSEditState = ObjectState.Added,
                Services = new EntityCollection<ConferenceService>(),
                MeetingUsers = new EntityCollection<MeetingUser>(),
                MeetingGroups = new EntityCollection<MeetingGroup>(),
                MeetingSpeechTimeSettings = new MeetingSpeechTimeSettings()
                {
                    IncludeChairman = false,
                    CountDown = true,
                    IsRunning = true,
                    WarningTime = new TimeSpan(0, 5, 0)
                },
                AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings()
                {
                    IncludeChairman = false,
                    IsGlobal = true,
                    CountDown = true,
                    IsRunning = true,
                    SpeechTime = new TimeSpan(0, 5, 0),
                    WarningTime = new TimeSpan(0, 1, 0)
                },
                GroupSpeechTimeSettings = new GroupSpeechTimeSettings()
                {
                    IncludeChairman = false,
                    IsGlobal = true,
                    CountDown = true,
                    IsRunning = true,
                    SpeechTime = new TimeSpan(0, 5, 0),
                    WarningTime = new TimeSpan(0, 1, 0)
                },
                IndividualSpeechTimeSettings = new IndividualSpeechTimeSettings()
                {
                    IncludeChairman = false,
                    IsGlobal = true,
                    CountDown = true,
                    IsRunning = true,
                    ResetAfterTurnOff = true,
                    SpeechTime = new TimeSpan(0, 5, 0),
                    WarningTime = new TimeSpan(0, 1, 0)
                }
            };
            // Start is not set in the initializer. If the Meeting leaves it null, End stays null
            // as well, and the meeting speech time is skipped. LoadMeeting later overwrites Start
            // and End when the file has a date.
            retMeeting.End = retMeeting.Start + new TimeSpan(2, 0, 0);
            if (retMeeting.Start.HasValue && retMeeting.End.HasValue)
            {
                retMeeting.MeetingSpeechTimeSettings.SpeechTime = retMeeting.End.Value - retMeeting.Start.Value;
            }
            return retMeeting;
        }

        /// <summary>
        /// Adds the user once, with an optional seat, and links the meeting user to a meeting group
        /// for each of the user's groups, creating any group that is missing. Ids are local to this
        /// meeting.
        /// </summary>
        private void AddDelegateToCurrentMeeting(User user, Meeting meeting, int seatNumber)
        {
            if (meeting.MeetingUsers == null)
                meeting.MeetingUsers = new EntityCollection<MeetingUser>();

            // A user already present is skipped, so a delegate listed twice is added only once,
            // with the seat of its first entry.
            if (UserAlreadyInMeeting(user, meeting))
            {
                return;
            }
            var meetingUser = new MeetingUser();
            // An unknown seat number leaves SeatId unset. When a seat is found, only its key is
            // stored and the Seat reference is left null.
            var seat = _allSeatsInRoom.FirstOrDefault(y => y.Number == seatNumber);
            if(seat!=null)
            {
                meetingUser.SeatId = seat.Id;
                meetingUser.Seat = null;
            }

            int newMeetingUserId = 1;
            // The new Id is the highest existing Id plus one, or 1 for an empty collection.
            // Example: existing Ids 1, 2 and 5 give 6.
            if (meeting.MeetingUsers.Count > 0)
            {
                var maxid = meeting.MeetingUsers.Max(x => x.Id);
                if (maxid != null) newMeetingUserId = (int)maxid + 1;
            }
            meetingUser.Id = newMeetingUserId;
            meetingUser.Meeting = meeting;
            meetingUser.MeetingId = meeting.Id;
            // Only the user key is stored; the User reference is left null.
            meetingUser.User = null;
            meetingUser.UserId = user.Id;
            // Each meeting user gets its own individual speech time settings, with IsGlobal false.
            meetingUser.IndividualSpeechTimeSettings = new IndividualSpeechTimeSettings
            {
                IncludeChairman = false,
                IsGlobal = false,
                CountDown = true,
                IsRunning = true,
                ResetAfterTurnOff = true,
                SpeechTime = new TimeSpan(0, 5, 0),
                WarningTime = new TimeSpan(0, 1, 0),
            };

            meeting.MeetingUsers.Add(meetingUser);

            if (user.Groups != null && user.Groups.Count > 0)
            {
                if (meeting.MeetingGroups == null)
                    meeting.MeetingGroups = new EntityCollection<MeetingGroup>();
                foreach (var group in user.Groups)
                {
                    // Groups are identified by GroupId. The first user of a group creates the
                    // meeting group; later users join the existing one. Both sides of the
                    // many-to-many link are updated in either case.
                    if (!GroupAlreadyInMeeting(meeting, group))
                    {
                        var meetingGroup = new MeetingGroup();
                        // Meeting group Ids follow the same highest-plus-one rule as meeting user
                        // Ids.
                        int newMeetingGroupId = 1;
                        if (meeting.MeetingGroups.Count > 0)
                        {
                            var maxid = meeting.MeetingGroups.Max(x => x.Id);
                            if (maxid != null) newMeetingGroupId = (int)maxid + 1;
                        }
                        meetingGroup.Id = newMeetingGroupId;

                        meetingGroup.Meeting = meeting;

                        meetingGroup.GroupId = group.Id;

                        meetingGroup.GroupSpeechTimeSettings = new GroupSpeechTimeSettings
                        {
                            IncludeChairman = false,
                            IsGlobal = false,
                            CountDown = true,
                            IsRunning = true,
                            SpeechTime = new TimeSpan(0, 5, 0),
                            WarningTime = new TimeSpan(0, 1, 0),
                        };
                        if(meetingGroup.MeetingUsers==null)
                        {
                            meetingGroup.MeetingUsers = new EntityCollection<MeetingUser>();
                        }
                        meetingGroup.MeetingUsers.Add(meetingUser);
                        if (meetingUser.MeetingGroups == null)
                        {
                            meetingUser.MeetingGroups = new EntityCollection<MeetingGroup>();
                        }
                        meetingUser.MeetingGroups.Add(meetingGroup);

                        meeting.MeetingGroups.Add(meetingGroup);
                    }
                    else
                    {
                        MeetingGroup existMeetingGroup = meeting.MeetingGroups.FirstOrDefault(x => x.GroupId ==group.Id);
                        if(existMeetingGroup!=null)
                        {
                            if(existMeetingGroup.MeetingUsers==null)
                            {
                                existMeetingGroup.MeetingUsers = new EntityCollection<MeetingUser>();
                            }
                            existMeetingGroup.MeetingUsers.Add(meetingUser);
                            if (meetingUser.MeetingGroups == null)
                            {
                                meetingUser.MeetingGroups = new EntityCollection<MeetingGroup>();
                            }
                            meetingUser.MeetingGroups.Add(existMeetingGroup);
                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan by UserId. A null meeting or a missing user collection counts as not
        /// present.
        /// </summary>
        public bool UserAlreadyInMeeting(User user, Meeting meeting)
        {
            if (meeting != null && meeting.MeetingUsers != null)
            {
                foreach (var mu in meeting.MeetingUsers)
                {
                    if (mu.UserId == user.Id) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Linear scan by GroupId, with the same null handling as UserAlreadyInMeeting.
        /// </summary>
        public bool GroupAlreadyInMeeting(Meeting meeting, Group group)
        {
            if (meeting != null && meeting.MeetingGroups != null)
            {
                foreach (var mg in meeting.MeetingGroups)
                {
                    if (mg.GroupId == group.Id) return true;
                }
            }
            return false;
        }

    }
}
