/*
 * Declares the web contract that turns each GET URL into a call. A WebGet UriTemplate fixes the
 * path and the query keys, and WCF fills each method parameter from the braced variable of the
 * same name. It converts the text to int, bool, decimal or DateTime where the parameter asks for
 * it. Query keys are matched by name, so a client may send them in any order, and a key left out
 * reaches the method as its type's default, for instance MeetingId as 0. Answers are written as
 * JSON, so a string result that already holds JSON text, as BaseApi's ExecuteApiFunction builds,
 * reaches the client as a quoted JSON string.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using CoConAPIPlugin.Cors;

namespace CoConAPIPlugin.ApiInterfaces
{
    /// <summary>
    /// The HTTP API for third parties at http://{host}:8891/CoCon: connect, subscribe to the event modules, long-poll the events (/Notification/id={id}), and the requests /{Model}/{Method}?{Parameter}={value}, answered in JSON; the other four contracts are served on the same endpoint.
    /// </summary>
    [ServiceContract]
    public interface ICoConAPI : IRoomApi, IInteractiveApi, ITimerApi, IOperatorCustomizationApi
    {
        /// <summary>
        /// Connect is the only per-client call without an Id; Disconnect, Subscribe, UnSubscribe
        /// and the notification poll all name the client by an Id sent as text.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Connect", ResponseFormat = WebMessageFormat.Json)]
        string Connect();
        /// <summary>
        /// Answers with a bare int; if the implementation runs it through BaseApi's int
        /// ExecuteApiFunction, a thrown exception comes back as -1 rather than as an HTTP error
        /// response.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Disconnect?Id={id}", ResponseFormat = WebMessageFormat.Json)]
        int Disconnect(string id);
        /// <summary>
        /// Model binds as plain text, not as SubscribeMode, so the template accepts any name and
        /// matching it to a SubscribeMode member happens after binding; details binds to a bool and
        /// is false when left out.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Subscribe?Model={model}&Id={id}&details={details}", ResponseFormat = WebMessageFormat.Json)]
        string Subscribe(string model, string id, bool details);
        /// <summary>
        /// Takes no details flag, only the model name and the client Id.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "UnSubscribe?Model={model}&Id={id}", ResponseFormat = WebMessageFormat.Json)]
        string UnSubscribe(string model, string id);
        /// <summary>
        /// The Room operations take no query values except SetCuIpToConfigration's CuIp;
        /// RebootSystem answers with an int code while RestartCoconServer answers with a string.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/RebootSystem", ResponseFormat = WebMessageFormat.Json)]
        int RebootSystem();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/GetCUState", ResponseFormat = WebMessageFormat.Json)]
        string GetCUState();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/GetUnitErrorState", ResponseFormat = WebMessageFormat.Json)]
        string GetUnitErrorState();
        /// <summary>
        /// The Meeting_Agenda prefix, underscore included, is a literal part of the path, so a
        /// client must send it for these calls to match.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/GetAllMeetings", ResponseFormat = WebMessageFormat.Json)]
        string GetAllMeetings();
        /// <summary>
        /// State arrives as free text while MeetingId must convert to an int; a non-numeric
        /// MeetingId fails the request before the method runs.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/SetMeetingState?State={state}&MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        int SetMeetingState(string state, int meetingId);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/GetMeetingsForToday", ResponseFormat = WebMessageFormat.Json)]
        string GetMeetingsForToday();
        /// <summary>
        /// Time must be text the binding can convert to DateTime; left out, it arrives as
        /// DateTime.MinValue.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/GetAllMeetingsForDate?Time={time}", ResponseFormat = WebMessageFormat.Json)]
        string GetAllMeetingsForDate(DateTime time);
        /// <summary>
        /// Takes an int MeetingId, whereas GetAgendaDetailById below takes its MeetingId as a
        /// string.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/GetMeetingById?MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        string GetMeetingById(int meetingId);
        /// <summary>
        /// Direction is free text; the template does not restrict which words are sent.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/SetActiveAgendaItemByDirection?Direction={direction}", ResponseFormat = WebMessageFormat.Json)]
        int SetActiveAgendaItemByDirection(string direction);
        /// <summary>
        /// AgendaId is a string here and in RemoveAgendaItemById and MoveAgendaItem, so agenda ids
        /// pass binding without any numeric check.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/GetAgendaItemById?AgendaId={agendaId}", ResponseFormat = WebMessageFormat.Json)]
        string GetAgendaItemById(string agendaId);
        /// <summary>
        /// Both values are strings, so a non-numeric MeetingId reaches the method instead of
        /// failing conversion.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/GetAgendaDetailById?AgendaSequence={agendaSequence}&MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        string GetAgendaDetailById(string agendaSequence, string meetingId);
        /// <summary>
        /// Declared among the agenda calls, but its path is under Voting/, so the client must use
        /// that prefix; the name's spelling is part of the path as well.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Voting/GetVotingAdendaTemplateList", ResponseFormat = WebMessageFormat.Json)]
        string GetVotingAdendaTemplateList();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/GetAgendaItemInformationInMeetingById?MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        string GetAgendaItemInformationInMeetingById(int meetingId);
        /// <summary>
        /// ItemId is a string, unlike the int MeetingId values, and the answer is an int code.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/SetActiveAgendaItemById?ItemId={itemId}", ResponseFormat = WebMessageFormat.Json)]
        int SetActiveAgendaItemById(string itemId);
        /// <summary>
        /// The template is chosen by TemplateName text, which the client must URL-encode if it
        /// holds spaces or reserved characters.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/StartMeetingViaMeetingTemplate?TemplateName={templateName}", ResponseFormat = WebMessageFormat.Json)]
        string StartMeetingViaMeetingTemplate(string templateName);
        /// <summary>
        /// Query keys and parameter names differ here: AuthenticationMode fills coConAuthMode and
        /// AuthenticationType fills loginAuthType. MeetingFrom and MeetingTo must convert to
        /// DateTime, and the three ints are 0 when left out.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/StartEmptyMeeting?MeetingTitle={meetingTitle}&MeetingFrom={meetingFrom}&MeetingTo={meetingTo}&LoginMethod={loginMethod}&AuthenticationMode={coConAuthMode}&AuthenticationType={loginAuthType}", ResponseFormat = WebMessageFormat.Json)]
        string StartEmptyMeeting(string meetingTitle, DateTime meetingFrom, DateTime meetingTo, int loginMethod, int coConAuthMode, int loginAuthType);
        /// <summary>
        /// The meeting is an int while NameplateLayoutId stays a string, both here and in the
        /// delegate variant below.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/UpdateMeetingNameplateLayout?MeetingId={meetingId}&NameplateLayoutId={nameplateLayoutId}", ResponseFormat = WebMessageFormat.Json)]
        string UpdateMeetingNameplateLayout(int meetingId, string nameplateLayoutId);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/UpdateDelegateNameplateLayout?MeetingId={meetingId}&DelegateId={delegateId}&NameplateLayoutId={nameplateLayoutId}", ResponseFormat = WebMessageFormat.Json)]
        string UpdateDelegateNameplateLayout(int meetingId, int delegateId, string nameplateLayoutId);
        /// <summary>
        /// Takes no layout id, only the meeting and the delegate whose layout is reset.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/ResetDelegateNameplateLayout?MeetingId={meetingId}&DelegateId={delegateId}", ResponseFormat = WebMessageFormat.Json)]
        string ResetDelegateNameplateLayout(int meetingId, int delegateId);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/GetAgendaItemInformationInRunningMeeting", ResponseFormat = WebMessageFormat.Json)]
        string GetAgendaItemInformationInRunningMeeting();
        /// <summary>
        /// The Des key fills des; all three values are strings, so Sequence is not checked as a
        /// number during binding.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/EditAgendaItem?Sequence={sequence}&Title={title}&Des={des}", ResponseFormat = WebMessageFormat.Json)]
        string EditAgendaItem(string sequence, string title, string des);
        /// <summary>
        /// Braced names are the parameter names, capitals included, so Title, Des, Sequence and
        /// VotingTemplate bind to capitalised parameters while the Type key fills the lower-case
        /// type.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/AddNewAgendaItem?Title={Title}&Des={Des}&Sequence={Sequence}&Type={type}&VotingTemplate={VotingTemplate}", ResponseFormat = WebMessageFormat.Json)]
        string AddNewAgendaItem(string Title, string Des, string Sequence, string type, string VotingTemplate);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/GetLoginMethodForMeeting?MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        string GetLoginMethodForMeeting(int meetingId);
        /// <summary>
        /// Removes one agenda item named by text id, while DeleteAllAgendaItems below works on a
        /// whole meeting by int id; both answer with int codes.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/RemoveAgendaItemById?AgendaId={agendaId}", ResponseFormat = WebMessageFormat.Json)]
        int RemoveAgendaItemById(string agendaId);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/DeleteAllAgendaItems?MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        int DeleteAllAgendaItems(int meetingId);
        /// <summary>
        /// Movement is free text, not restricted by the template.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/MoveAgendaItem?AgendaId={agendaId}&Movement={movement}", ResponseFormat = WebMessageFormat.Json)]
        int MoveAgendaItem(string agendaId, string movement);
        /// <summary>
        /// The single form answers with an int code, the plural form below with a string.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/AddDelegateToMeeting?DelegateId={delegateId}&MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        int AddDelegateToMeeting(int delegateId, int meetingId);
        /// <summary>
        /// All delegate ids travel in the one DelegatesId value, since the parameter is a single
        /// string rather than repeated keys.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/AddDelegatesToMeeting?DelegatesId={delegatesId}&MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        string AddDelegatesToMeeting(string delegatesId, int meetingId);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/RemoveDelegateFromMeeting?DelegateId={delegateId}&MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        int RemoveDelegateFromMeeting(int delegateId, int meetingId);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/GetDelegateSeating?MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        string GetDelegateSeating(int meetingId);
        /// <summary>
        /// SeatNumber, DelegateId and MeetingId must all convert to int; left out, each arrives as
        /// 0.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/AddDelegateToSeat?MeetingId={meetingId}&DelegateId={delegateId}&SeatNumber={seatNumber}", ResponseFormat = WebMessageFormat.Json)]
        int AddDelegateToSeat(int meetingId, int delegateId, int seatNumber);
        /// <summary>
        /// DelegateIds and SeatIds each come as one string and MeetingId as an int; the answer is a
        /// string, unlike the single-seat call's int.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/AddDelegatesToSeats?DelegateIds={delegateIds}&SeatIds={seatIds}&MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        string AddDelegatesToSeats(string delegateIds, string seatIds, int meetingId);
        /// <summary>
        /// Removal goes by delegate, not by seat number; the two calls below clear a whole meeting
        /// or a list of delegates held in one string.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/RemoveDelegateFromSeat?MeetingId={meetingId}&DelegateId={delegateId}", ResponseFormat = WebMessageFormat.Json)]
        int RemoveDelegateFromSeat(int meetingId, int delegateId);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/RemoveAllDelegatesFromSeat?MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        int RemoveAllDelegatesFromSeat(int meetingId);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/RemoveDelegatesFromSeat?MeetingId={meetingId}&DelegateIds={delegateIds}", ResponseFormat = WebMessageFormat.Json)]
        int RemoveDelegatesFromSeat(int meetingId, string delegateIds);
        /// <summary>
        /// Takes no meeting id, unlike EditMeetingTitle below, which names the meeting by int id.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/EndActiveMeeting", ResponseFormat = WebMessageFormat.Json)]
        string EndActiveMeeting();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/EditMeetingTitle?MeetingId={meetingId}&Title={title}", ResponseFormat = WebMessageFormat.Json)]
        int EditMeetingTitle(int meetingId, string title);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/GetSeatsLoginStatus", ResponseFormat = WebMessageFormat.Json)]
        string GetSeatsLoginStatus();
        /// <summary>
        /// State is free text; the answer is an int code.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Voting/SetVotingState?State={state}", ResponseFormat = WebMessageFormat.Json)]
        int SetVotingState(string state);
        /// <summary>
        /// VotingTemplate is text and the answer is a string.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Voting/AddInstantVote?VotingTemplate={votingTemplate}", ResponseFormat = WebMessageFormat.Json)]
        string AddInstantVote(string votingTemplate);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Voting/GetVotingState", ResponseFormat = WebMessageFormat.Json)]
        string GetVotingState();
        /// <summary>
        /// Id must convert to int; GetIndividualVotingResults takes the same kind of Id.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Voting/GetGeneralVotingResults?Id={id}", ResponseFormat = WebMessageFormat.Json)]
        string GetGeneralVotingResults(int id);
        /// <summary>
        /// Takes no meeting; the two calls below narrow the list to a meeting given by int id or to
        /// the current meeting.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/GetAllDelegates", ResponseFormat = WebMessageFormat.Json)]
        string GetAllDelegates();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/GetAllDelegatesInMeeting?MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        string GetAllDelegatesInMeeting(int meetingId);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/GetAllDelegatesInCurrentMeeting", ResponseFormat = WebMessageFormat.Json)]
        string GetAllDelegatesInCurrentMeeting();
        /// <summary>
        /// Takes no meeting; the next call asks for the same overview for an int MeetingId.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/GetAuthorityOverview", ResponseFormat = WebMessageFormat.Json)]
        string GetAuthorityOverview();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/GetAuthorityOverviewByMeetingId?MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        string GetAuthorityOverviewByMeetingId(int meetingId);
        /// <summary>
        /// Takes no parameter at all and answers with an int code.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/ClearAllDelegatesAndGroups", ResponseFormat = WebMessageFormat.Json)]
        int ClearAllDelegatesAndGroups();
        /// <summary>
        /// Some keys differ from their parameters: FingerprinterData fills fingerprintData and
        /// KeypadLoginCode fills keypadLoginData. votingRight and VotingWeight are the only
        /// non-text values, so they arrive as false and 0 when left out. BirthDate is a string and
        /// is not checked as a date during binding.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/AddDelegate?Name={name}&pinId={pinId}&FirstName={firstName}&Title={title}&BadgeNr={badgeNr}&UserName={userName}&Password={password}&Street={street}&StreetNr={streetNr}&City={city}&PostalCode={postalCode}&Country={country}&District={district}&BirthDate={birthDate}&Email={email}&PhoneNr={phoneNr}&Biography={biography}&votingRight={votingRight}&VotingWeight={votingWeight}&FingerprinterData={fingerprintData}&KeypadLoginCode={keypadLoginData}&MiddleName={middleName}&BackupBadge={backupBadge}&AuthorityBadge={authorityBadge}", ResponseFormat = WebMessageFormat.Json)]
        int AddDelegate(string name, string pinId, string firstName, string title, string badgeNr, string userName, string password, string street, string streetNr, string city, string postalCode, string country, string district, string birthDate, string email, string phoneNr, string biography, bool votingRight, int votingWeight, string fingerprintData, string keypadLoginData, string middleName, string backupBadge, string authorityBadge);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/RemoveDelegate?DelegateId={delegateId}", ResponseFormat = WebMessageFormat.Json)]
        int RemoveDelegate(int delegateId);
        /// <summary>
        /// Carries the same fields as AddDelegate plus DelegateId, but in a different parameter
        /// order, with PinId after VotingWeight; binding goes by name, so neither order affects the
        /// call.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/EditDelegate?DelegateId={delegateId}&Name={name}&FirstName={firstName}&Title={title}&BadgeNr={badgeNr}&UserName={userName}&Password={password}&Street={street}&StreetNr={streetNr}&City={city}&PostalCode={postalCode}&Country={country}&District={district}&BirthDate={birthDate}&Email={email}&PhoneNr={phoneNr}&Biography={biography}&VotingRight={votingRight}&VotingWeight={votingWeight}&PinId={pinId}&FingerprinterData={fingerprintData}&KeypadLoginCode={keypadLoginData}&MiddleName={middleName}&BackupBadge={backupBadge}&AuthorityBadge={authorityBadge}", ResponseFormat = WebMessageFormat.Json)]
        int EditDelegate(int delegateId, string name, string firstName, string title, string badgeNr, string userName, string password, string street, string streetNr, string city, string postalCode, string country, string district, string birthDate, string email, string phoneNr, string biography, bool votingRight, int votingWeight, string pinId, string fingerprintData, string keypadLoginData, string middleName, string backupBadge, string authorityBadge);
        /// <summary>
        /// FilePath is one query value, so a path with spaces or backslashes must be URL-encoded by
        /// the client.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/ImportDelegatesFromFile?FilePath={filePath}", ResponseFormat = WebMessageFormat.Json)]
        string ImportDelegatesFromFile(string filePath);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/GetDelegateDetails?DelegateId={delegateId}", ResponseFormat = WebMessageFormat.Json)]
        string GetDelegateDetails(int delegateId);
        /// <summary>
        /// Like ResendMeetingData below, takes no parameters and answers with an int code.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/ApplyDelegatesToSystem", ResponseFormat = WebMessageFormat.Json)]
        int ApplyDelegatesToSystem();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Meeting_Agenda/ResendMeetingData", ResponseFormat = WebMessageFormat.Json)]
        int ResendMeetingData();
        /// <summary>
        /// SeatNr and ButtonNr are ints and Enabled a bool; a missing Enabled arrives as false.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetButtonsEnabled?SeatNr={seatNr}&ButtonNr={buttonNr}&Enabled={enabled}", ResponseFormat = WebMessageFormat.Json)]
        int SetButtonsEnabled(int seatNr, int buttonNr, bool enabled);
        /// <summary>
        /// The LED is chosen by int seat and LED numbers, while State is free text.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetLED?SeatNr={seatNr}&LedNr={ledNr}&State={state}", ResponseFormat = WebMessageFormat.Json)]
        int SetLED(int seatNr, int ledNr, string state);
        /// <summary>
        /// This and the next call address a unit by UnitId rather than a seat number, and take the
        /// status as text.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetNextButtonLedStatus?UnitId={unitId}&Status={status}", ResponseFormat = WebMessageFormat.Json)]
        int SetNextButtonLedStatus(int unitId, string status);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetPriorButtonLedStatus?UnitId={unitId}&Status={status}", ResponseFormat = WebMessageFormat.Json)]
        int SetPriorButtonLedStatus(int unitId, string status);
        /// <summary>
        /// Takes no parameter and answers with a string.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/RemoveScreenLock", ResponseFormat = WebMessageFormat.Json)]
        string RemoveScreenLock();
        /// <summary>
        /// AsyncPattern makes WCF call this Begin method with its own callback and hold the HTTP
        /// request open until the returned IAsyncResult completes. With LongPollingAsyncResult,
        /// Complete sets the response status and invokes that callback once, after which WCF calls
        /// EndWaitNotification. The id sits in the path segment after the literal id=, so a request
        /// reads Notification/id=abc, not Notification?id=abc.
        /// </summary>
        [OperationContract(AsyncPattern = true), CorsEnabled, WebGet(UriTemplate = "Notification/id={id}", ResponseFormat = WebMessageFormat.Json)]
        IAsyncResult BeginWaitNotification(string id, AsyncCallback callback, object state);

        /// <summary>
        /// Needs no OperationContract: WCF pairs this End method with BeginWaitNotification by name
        /// and takes URL and format from the Begin side. Its string return becomes the poll's
        /// response body.
        /// </summary>
        string EndWaitNotification(IAsyncResult result);
        /// <summary>
        /// Msg is a single query value and must be URL-encoded by the client.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SendMsgToOperator?Msg={msg}", ResponseFormat = WebMessageFormat.Json)]
        int SendMsgToOperator(string msg);
        /// <summary>
        /// All unit ids travel in the single UnitIds value, and IsBeep is a bool that is false when
        /// left out.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "External/NotifyExternalCall?UnitIds={unitIds}&IsBeep={isBeep}", ResponseFormat = WebMessageFormat.Json)]
        string NotifyExternalCall(string unitIds, bool isBeep);
        /// <summary>
        /// Reads the value that SetCuIpToConfigration below writes from its CuIp text.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/GetCuIpFromConfigration", ResponseFormat = WebMessageFormat.Json)]
        string GetCuIpFromConfigration();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/GetCoconServerVersion", ResponseFormat = WebMessageFormat.Json)]
        string GetCoconServerVersion();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/SetCuIpToConfigration?CuIp={cuIp}", ResponseFormat = WebMessageFormat.Json)]
        string SetCuIpToConfigration(string cuIp);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/RestartCoconServer", ResponseFormat = WebMessageFormat.Json)]
        string RestartCoconServer();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Voting/GetAmountOfVotes", ResponseFormat = WebMessageFormat.Json)]
        string GetAmountOfVotes();
        /// <summary>
        /// The option settings repeat in ten numbered slots, each with Description, Option,
        /// SymbolIndex, LedColor, IsAbstain and MsgOfMajority keys; a slot the client leaves out
        /// arrives as null texts, 0 and false, and NrOfOptions is a separate int. ValueOfQuorum and
        /// ValueOfMajority convert to decimal, while the timer durations and warnings stay text and
        /// are not checked during binding.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Voting/AddVotingTemplate?Title={title}&NrOfOptions={nrOfOptions}&IsPrintedWhenStop={isPrintedWhenStop}&IsVotingNumber={isVotingNumber}&AbstainOption={abstainOption}&AbstainIndex={abstainIndex}&Description1={description1}&Option1={option1}&SymbolIndex1={symbolIndex1}&LedColor1={ledColor1}&IsAbstain1={isAbstain1}&MsgOfMajority1={msgOfMajority1}&Description2={description2}&Option2={option2}&SymbolIndex2={symbolIndex2}&LedColor2={ledColor2}&IsAbstain2={isAbstain2}&MsgOfMajority2={msgOfMajority2}&Description3={description3}&Option3={option3}&SymbolIndex3={symbolIndex3}&LedColor3={ledColor3}&IsAbstain3={isAbstain3}&MsgOfMajority3={msgOfMajority3}&Description4={description4}&Option4={option4}&SymbolIndex4={symbolIndex4}&LedColor4={ledColor4}&IsAbstain4={isAbstain4}&MsgOfMajority4={msgOfMajority4}&Description5={description5}&Option5={option5}&SymbolIndex5={symbolIndex5}&LedColor5={ledColor5}&IsAbstain5={isAbstain5}&MsgOfMajority5={msgOfMajority5}&Description6={description6}&Option6={option6}&SymbolIndex6={symbolIndex6}&LedColor6={ledColor6}&IsAbstain6={isAbstain6}&MsgOfMajority6={msgOfMajority6}&Description7={description7}&Option7={option7}&SymbolIndex7={symbolIndex7}&LedColor7={ledColor7}&IsAbstain7={isAbstain7}&MsgOfMajority7={msgOfMajority7}&Description8={description8}&Option8={option8}&SymbolIndex8={symbolIndex8}&LedColor8={ledColor8}&IsAbstain8={isAbstain8}&MsgOfMajority8={msgOfMajority8}&Description9={description9}&Option9={option9}&SymbolIndex9={symbolIndex9}&LedColor9={ledColor9}&IsAbstain9={isAbstain9}&MsgOfMajority9={msgOfMajority9}&Description10={description10}&Option10={option10}&SymbolIndex10={symbolIndex10}&LedColor10={ledColor10}&IsAbstain10={isAbstain10}&MsgOfMajority10={msgOfMajority10}&BadgeOption={badgeOption}&OverallOption={overallOption}&IndividualOption={individualOption}&CanCorrect={canCorrect}&HasPin={hasPin}&IsWeightUsed={isWeightUsed}&IsOperatorIndicated={isOperatorIndicated}&IsSignageIndicated={isSignageIndicated}&PanelIndicationOption={panelIndicationOption}&IsEnabledOfAgendaTimer={isEnabledOfAgendaTimer}&DurationOfAgendaTimer={durationOfAgendaTimer}&WarningOfAgendaTimer={warningOfAgendaTimer}&IsCountDownOfAgendaTimer={isCountDownOfAgendaTimer}&CanExceedOfAgendaTimer={canExceedOfAgendaTimer}&IsEnabledOfVotingTimer={isEnabledOfVotingTimer}&DurationOfVotingTimer={durationOfVotingTimer}&WarningOfVotingTimer={warningOfVotingTimer}&IsCountDownOfVotingTimer={isCountDownOfVotingTimer}&CanExceedOfVotingTimer={canExceedOfVotingTimer}&IsEnabledOfQuorum={isEnabledOfQuorum}&IsAbsoluteOfQuorum={isAbsoluteOfQuorum}&ValueOfQuorum={valueOfQuorum}&OptionOfQuorum={optionOfQuorum}&IsEnabledOfQuorumMsg={isEnabledOfQuorumMsg}&QuorumMsg={quorumMsg}&IsAbsoluteOfOutcom={isAbsoluteOfOutcom}&ValueOfMajority={valueOfMajority}&MajorityOption={majorityOption}&IsMultipleVotingSelection={isMultipleVotingSelection}&MultipleVotingSelectionNumber={multipleVotingSelectionNumber}&IsEnabledOfOutcomMsg={isEnabledOfOutcomMsg}&PassedMsg={passedMsg}&FailedMsg={failedMsg}&HungMsg={hungMsg}&IsEnabledOfMajorityMsg={isEnabledOfMajorityMsg}&HungVoteSetting={hungVoteSetting}&IsUnanimous={isUnanimous}&IsReLoginBeforeVote={isReLoginBeforeVote}", ResponseFormat = WebMessageFormat.Json)]
        int AddVotingTemplate(string title, int nrOfOptions, bool isPrintedWhenStop, bool isVotingNumber, int abstainOption, int abstainIndex, string description1, string option1, int symbolIndex1, string ledColor1, bool isAbstain1, string msgOfMajority1, string description2, string option2, int symbolIndex2, string ledColor2, bool isAbstain2, string msgOfMajority2, string description3, string option3, int symbolIndex3, string ledColor3, bool isAbstain3, string msgOfMajority3, string description4, string option4, int symbolIndex4, string ledColor4, bool isAbstain4, string msgOfMajority4, string description5, string option5, int symbolIndex5, string ledColor5, bool isAbstain5, string msgOfMajority5, string description6, string option6, int symbolIndex6, string ledColor6, bool isAbstain6, string msgOfMajority6, string description7, string option7, int symbolIndex7, string ledColor7, bool isAbstain7, string msgOfMajority7, string description8, string option8, int symbolIndex8, string ledColor8, bool isAbstain8, string msgOfMajority8, string description9, string option9, int symbolIndex9, string ledColor9, bool isAbstain9, string msgOfMajority9, string description10, string option10, int symbolIndex10, string ledColor10, bool isAbstain10, string msgOfMajority10, int badgeOption, int overallOption, int individualOption, bool canCorrect, bool hasPin, bool isWeightUsed, bool isOperatorIndicated, bool isSignageIndicated, int panelIndicationOption, bool isEnabledOfAgendaTimer, string durationOfAgendaTimer, string warningOfAgendaTimer, bool isCountDownOfAgendaTimer, bool canExceedOfAgendaTimer, bool isEnabledOfVotingTimer, string durationOfVotingTimer, string warningOfVotingTimer, bool isCountDownOfVotingTimer, bool canExceedOfVotingTimer, bool isEnabledOfQuorum, bool isAbsoluteOfQuorum, decimal valueOfQuorum, int optionOfQuorum, bool isEnabledOfQuorumMsg, string quorumMsg, bool isAbsoluteOfOutcom, decimal valueOfMajority, int majorityOption, bool isMultipleVotingSelection, int multipleVotingSelectionNumber, bool isEnabledOfOutcomMsg, string passedMsg, string failedMsg, string hungMsg, bool isEnabledOfMajorityMsg, int hungVoteSetting, bool isUnanimous, bool isReLoginBeforeVote);
        /// <summary>
        /// Id must convert to int, as for GetGeneralVotingResults.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Voting/GetIndividualVotingResults?Id={id}", ResponseFormat = WebMessageFormat.Json)]
        string GetIndividualVotingResults(int id);
        /// <summary>
        /// Presence is an int and arrives as 0 when left out.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Voting/StopPresenceDetection?Presence={presence}", ResponseFormat = WebMessageFormat.Json)]
        int StopPresenceDetection(int presence);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Voting/ClearQuorumMessage", ResponseFormat = WebMessageFormat.Json)]
        int ClearQuorumMessage();
        /// <summary>
        /// The template is chosen by its Title text, the same Title key AddVotingTemplate takes.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Voting/DeleteVotingTemplate?Title={title}", ResponseFormat = WebMessageFormat.Json)]
        int DeleteVotingTemplate(string title);
        /// <summary>
        /// SeatNumber, DelegateId and SecurityLevel all convert to int and are 0 when left out.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/AddUnicosSeating?SeatNumber={seatNumber}&DelegateId={delegateId}&SecurityLevel={securityLevel}", ResponseFormat = WebMessageFormat.Json)]
        int AddUnicosSeating(int seatNumber, int delegateId, int securityLevel);
        /// <summary>
        /// Takes the seat and delegate but no security level.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Delegate/RemoveUnicosSeating?SeatNumber={seatNumber}&DelegateId={delegateId}", ResponseFormat = WebMessageFormat.Json)]
        int RemoveUnicosSeating(int seatNumber, int delegateId);
    }
}
