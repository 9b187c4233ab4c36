/*
 * Declares the WCF web contract for room-level GET requests. It covers reading the server name,
 * active room info, connection status and a synoptic, adding a synoptic, and clearing meeting and
 * delegate data. Every result is a JSON string, except the clearing call, which returns an int.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using CoConAPIPlugin.Cors;

namespace CoConAPIPlugin.ApiInterfaces
{
    /// <summary>
    /// The room requests of the HTTP API: /CoCon/Room/{Method}?{Parameter}={value}.
    /// </summary>
    [ServiceContract]
    public interface IRoomApi
    {
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/GetRoomServerName", ResponseFormat = WebMessageFormat.Json)]
        string GetRoomServerName();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/GetActiveRoomInfo", ResponseFormat = WebMessageFormat.Json)]
        string GetActiveRoomInfo();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/GetStatusOfCuAndDbConnection", ResponseFormat = WebMessageFormat.Json)]
        string GetStatusOfCuAndDbConnection();
        /// <summary>
        /// Adds a synoptic although it is a GET with no query values at all.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/AddSynoptic", ResponseFormat = WebMessageFormat.Json)]
        string AddSynoptic();
        /// <summary>
        /// The query name IncludeService differs from the parameter name isIncludeService.
        /// UriTemplate binds by the name in the braces, so clients must send IncludeService;
        /// leaving it out gives false.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/ClearAllMeetingAndDelegateData?IncludeService={isIncludeService}", ResponseFormat = WebMessageFormat.Json)]
        int ClearAllMeetingAndDelegateData(bool isIncludeService);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Room/GetRoomSynoptic?SynopticId={synopticid}", ResponseFormat = WebMessageFormat.Json)]
        string GetRoomSynoptic(int synopticid);
    }
}
