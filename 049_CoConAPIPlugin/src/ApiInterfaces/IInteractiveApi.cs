/*
 * Declares the WCF web contract for the Interactive calls: seat screens, custom buttons, labels
 * and screens on a room or a seat, the interface language, and service requests. Every operation
 * is an HTTP GET. WCF converts its query values into the method's typed parameters and writes the
 * result as JSON. The implementing class does the work; this interface fixes only each route, the
 * parameter names and the result types. Each operation also carries CorsEnabled alongside the WCF
 * attributes.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using CoConAPIPlugin.Cors;

namespace CoConAPIPlugin.ApiInterfaces
{
    /// <summary>
    /// The seat screens, custom buttons, labels and services of the HTTP API: /CoCon/Interactive/{Method}?{Parameter}={value}.
    /// </summary>
    [ServiceContract]
    public interface IInteractiveApi
    {
        /// <summary>
        /// UriTemplate binds query values to parameters by the name inside the braces, not by
        /// position, so a client may send them in any order. A query value that is left out reaches
        /// the method as the type's default (0 or false). A value that can't be converted to int or
        /// bool fails the request before the method runs.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetAgendaScreen?SeatId={seatId}&IsLocked={isLocked}&IsGoto={isGoto}&IsShow={isShow}&Select={select}", ResponseFormat = WebMessageFormat.Json)]
        int SetAgendaScreen(int seatId, bool isLocked, bool isGoto, bool isShow, bool select);
        /// <summary>
        /// The int result is written as a bare JSON number; what each value means is decided by the
        /// implementing class, not by the contract.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetConfigurationScreen?SeatId={seatId}&IsLocked={isLocked}&IsGoto={isGoto}&IsShow={isShow}", ResponseFormat = WebMessageFormat.Json)]
        int SetConfigurationScreen(int seatId, bool isLocked, bool isGoto, bool isShow);
        /// <summary>
        /// The Room variant takes no SeatId; the OnSeat operation below adds it as the first query
        /// value. A string result is written as a JSON string literal, so any JSON text the
        /// implementation returns reaches the client quoted and escaped.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetCustomButtonOnRoom?Bid={bid}&Text={text}&FgColor={fgColor}&BgColor={bgColor}&Show={show}&EnableDown={enableDown}&EnableUp={enableUp}", ResponseFormat = WebMessageFormat.Json)]
        string SetCustomButtonOnRoom(int bid, string text, string fgColor, string bgColor, bool show, bool enableDown, bool enableUp);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetCustomButtonOnSeat?SeatId={seatId}&Bid={bid}&Text={text}&FgColor={fgColor}&BgColor={bgColor}&Show={show}&EnableDown={enableDown}&EnableUp={enableUp}", ResponseFormat = WebMessageFormat.Json)]
        string SetCustomButtonOnSeat(int seatId, int bid, string text, string fgColor, string bgColor, bool show, bool enableDown, bool enableUp);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetCustomLabelOnRoom?Lid={lid}&Text={text}&FgColor={fgColor}&BgColor={bgColor}&Show={show}", ResponseFormat = WebMessageFormat.Json)]
        string SetCustomLabelOnRoom(int lid, string text, string fgColor, string bgColor, bool show);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetCustomLabelOnSeat?SeatId={seatId}&Lid={lid}&Text={text}&FgColor={fgColor}&BgColor={bgColor}&Show={show}", ResponseFormat = WebMessageFormat.Json)]
        string SetCustomLabelOnSeat(int seatId, int lid, string text, string fgColor, string bgColor, bool show);
        /// <summary>
        /// Lower-case lock is a C# keyword, so this parameter and its template variable are spelled
        /// Lock; UriTemplate matches variable names without regard to case.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetCustomScreenOnRoom?ScreenId={screenId}&Title={title}&Content={content}&Show={show}&Go={go}&Lock={Lock}&Fullscreen={fullscreen}", ResponseFormat = WebMessageFormat.Json)]
        string SetCustomScreenOnRoom(int screenId, string title, string content, bool show, bool go, bool Lock, bool fullscreen);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetCustomScreenOnSeat?SeatId={seatId}&ScreenId={screenId}&Title={title}&Content={content}&Show={show}&Go={go}&Lock={Lock}&Fullscreen={fullscreen}", ResponseFormat = WebMessageFormat.Json)]
        string SetCustomScreenOnSeat(int seatId, int screenId, string title, string content, bool show, bool go, bool Lock, bool fullscreen);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetDelegatesScreen?SeatId={seatId}&IsLocked={isLocked}&IsGoto={isGoto}&IsShow={isShow}", ResponseFormat = WebMessageFormat.Json)]
        int SetDelegatesScreen(int seatId, bool isLocked, bool isGoto, bool isShow);
        /// <summary>
        /// SeatId comes last here rather than first, but because query values are matched by name,
        /// a client may still place it anywhere in the query string.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetDiscussionScreen?IsLocked={isLocked}&IsGoto={isGoto}&IsShow={isShow}&Video={video}&VideoStream={videoStream}&SeatId={seatId}", ResponseFormat = WebMessageFormat.Json)]
        int SetDiscussionScreen(bool isLocked, bool isGoto, bool isShow, int video, int videoStream, int seatId);
        /// <summary>
        /// IsLocked and IsLock are two separate booleans bound from two different query names. A
        /// client must send each under its exact name, or that one stays false.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetDocumentsScreen?SeatId={seatId}&IsLocked={isLocked}&IsGoto={isGoto}&IsShow={isShow}&Doc={doc}&IsLock={isLock}&Page={page}&IsFullScreen={isFullScreen}", ResponseFormat = WebMessageFormat.Json)]
        int SetDocumentsScreen(int seatId, bool isLocked, bool isGoto, bool isShow, string doc, bool isLock, int page, bool isFullScreen);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetHomeScreen?SeatId={seatId}&IsLocked={isLocked}&IsGoto={isGoto}&IsShow={isShow}", ResponseFormat = WebMessageFormat.Json)]
        int SetHomeScreen(int seatId, bool isLocked, bool isGoto, bool isShow);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetMessagesScreen?SeatId={seatId}&IsLocked={isLocked}&IsGoto={isGoto}&IsShow={isShow}", ResponseFormat = WebMessageFormat.Json)]
        int SetMessagesScreen(int seatId, bool isLocked, bool isGoto, bool isShow);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetServicesScreen?SeatId={seatId}&IsLocked={isLocked}&IsGoto={isGoto}&IsShow={isShow}", ResponseFormat = WebMessageFormat.Json)]
        int SetServicesScreen(int seatId, bool isLocked, bool isGoto, bool isShow);
        /// <summary>
        /// The only Interactive operation with neither a seat nor a room scope; the contract passes
        /// Id on with no range of its own.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetUnicosInterfaceLanguage?Id={id}", ResponseFormat = WebMessageFormat.Json)]
        int SetUnicosInterfaceLanguage(int id);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetVotingScreen?SeatId={seatId}&IsLocked={isLocked}&IsGoto={isGoto}&IsShow={isShow}&Res={res}&Graph={graph}", ResponseFormat = WebMessageFormat.Json)]
        int SetVotingScreen(int seatId, bool isLocked, bool isGoto, bool isShow, bool res, bool graph);
        /// <summary>
        /// Takes no query values and returns the whole list, while the ByMeetingId operation below
        /// narrows it by one MeetingId.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/GetServiceList", ResponseFormat = WebMessageFormat.Json)]
        string GetServiceList();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/GetServiceListByMeetingId?MeetingId={meetingId}", ResponseFormat = WebMessageFormat.Json)]
        string GetServiceListByMeetingId(int meetingId);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/GetServiceRequestStates", ResponseFormat = WebMessageFormat.Json)]
        string GetServiceRequestStates();
        /// <summary>
        /// Status is a plain int with no range fixed by the contract, so any number reaches the
        /// implementation.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/SetServiceRequestState?SeatId={seatId}&ServiceId={serviceId}&Status={status}", ResponseFormat = WebMessageFormat.Json)]
        int SetServiceRequestState(int seatId, int serviceId, int status);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/DisableDelegateScreen?IsDisabled={isDisabled}", ResponseFormat = WebMessageFormat.Json)]
        int DisableDelegateScreen(bool isDisabled);
        /// <summary>
        /// Uses the query name SeatNumber, not the SeatId used by every other per-seat operation in
        /// this contract, so a client that sends SeatId here leaves seatNumber at 0.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Interactive/ResetScreen?SeatNumber={seatNumber}", ResponseFormat = WebMessageFormat.Json)]
        int ResetScreen(int seatNumber);
    }
}
