/*
 * Answers room-level API requests: the active room's name and details, the CRP and database
 * connection status, synoptics, and clearing meeting and delegate data. The room readers fetch the
 * active room through PluginHost.GetServerRoom and IRoomSet.GetRoom, nest the result in an inner
 * APIParamList inside an outer one, and serialize it with ParseToJson. Exceptions are caught in
 * each method, logged, and reported as "-1" for the string methods or as Exception for the integer
 * one. GetStatusOfCuAndDbConnection instead runs through ExecuteApiFunction.
 */
using System.Linq;
using System.Reflection;
using SolnoRia.Processor.ClientsToProcessor;
using CoConAPIPlugin.ApiInterfaces;
using CoConAPIPlugin.APIPluginHelper;
using CoConAPIPlugin.JsonHelper;
using prideren;

namespace CoConAPIPlugin.ApiImplementations
{
    /// <summary>
    /// Holds no state of its own; every call reads current data from PluginHost.
    /// </summary>
    public class RoomApi:BaseApi,IRoomApi
    {

        #region Constructor

        public RoomApi(SolnoRia.ClientRouter.IClientMangerPluginHost host, APIClientConnection clientConnection)
            : base(host, clientConnection)
        {
            
        }
        #endregion

        #region Public API Functions

        /// <summary>
        /// Get the active room name.
        /// </summary>
        /// <returns></returns>
        public string GetRoomServerName()
        {
            try
            {
                var activeRoom = ((IRoomSet)PluginHost).GetRoom(PluginHost.GetServerRoom());
                // A missing active room yields the plain string "Null room" rather than JSON, so
                // the result is not always JSON.
                if (activeRoom == null)
                {
                    return "Null room";
                }
                
                
                APIParamList roomInfoParamList = new APIParamList("Name", activeRoom.Name);
                // Nests Name inside an APIParamList that is itself wrapped under the key
                // GetRoomServerName before serializing.
                return new APIParamList("GetRoomServerName", roomInfoParamList).ParseToJson();
            }
            catch (System.Exception ex)
            {
                logger.Error(ex);
                return "-1";
            }
        }
        /// <summary>
        /// Get all information of active room.
        /// </summary>
        /// <returns></returns>
        public string GetActiveRoomInfo()
        {
            
            try
            {

                var activeRoom = ((IRoomSet)PluginHost).GetRoom(PluginHost.GetServerRoom());
                // Both versions are fetched before the room null check, so a failure here lands in
                // the catch even without a room. A null server version becomes "1.0.0" and a null
                // CuVersion becomes "Simulation Plugin".
                var coconVersion = ((SolnoRia.Processor.ICuIpSet)PluginHost).GetCoconServerVersion() ?? "1.0.0";
                var crpVersion = PluginHost.GetSystemRouterPluginParameters().CuVersion ?? "Simulation Plugin";
                if (activeRoom == null)
                {
                    return "Null room";
                }
                
                // DBName comes from the database settings' ServerName and is read only after the
                // room is known to exist.
                APIParamList activeRoomInfo = new APIParamList("RoomId", activeRoom.Id,
                                               "Name", activeRoom.Name,
                                               "CoConServerVersion", coconVersion,
                                               "CRPVersion", crpVersion,
                                               "DBName",PluginHost.GetDatabaseSettings().ServerName);
                APIParamList roomInfoParamList = new APIParamList("ActiveRoom", activeRoomInfo);
                return new APIParamList("GetActiveRoomInfo", roomInfoParamList).ParseToJson();
            }
            catch (System.Exception ex)
            {
                logger.Error( ex);
                return "-1";
            }
        }
        /// <summary>
        /// Get status of CRP connection and DB connection.
        /// </summary>
        /// <returns></returns>
        public string GetStatusOfCuAndDbConnection()
        {
            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                var connectionStates = PluginHost.GetConnectionStates();
                // Only PluginState.Connected maps to "Connected"; every other plugin state reports
                // "Disconnected".
                return new
                {
                    CRPConnection = connectionStates.SystemConnection == SolnoRia.PluginState.Connected ? "Connected" : "Disconnected",
                    DBConnection = connectionStates.DbConnection ? "Connected" : "Disconnected",
                };
            });
            
        }

        /// <summary>
        /// Add a synoptic to the active room.
        /// </summary>
        /// <returns></returns>
        public string AddSynoptic()
        {
            try
            {
                var newSynoptic = PluginHost.AddSynoptic();
                // When the host returns no synoptic the call returns "1", which is distinct from
                // the "-1" returned for an exception.
                if(newSynoptic != null)
                {
                    var addedSynopticInfo = new {Id = newSynoptic.Id, Name = newSynoptic.Name, IsMaster = newSynoptic.IsMasterSynoptic };
                    APIParamList roomSynopticInfoParamList = new APIParamList("RoomSynoptic", addedSynopticInfo);
                    return new APIParamList("AddSynoptic", roomSynopticInfoParamList).ParseToJson();
                }
                return "1";
            }
            catch (System.Exception ex)
            {
                logger.Error(ex);
                return "-1";
            }
        }
        /// <summary>
        /// Clear all meeting and delegate data from the database - table meetingservice and delegatedb. If clear all is selected,
        /// the table delegateservice will be cleared too.
        /// </summary>
        /// <param name="isIncludeService"> True if  include service table</param>
        public int ClearAllMeetingAndDelegateData( bool isIncludeService)
        {
            
            try
            {
                // Omitting IncludeService means the service table is included too, whatever value
                // was bound to the argument.
                if(!IsIncommingRequestContainsParameter("IncludeService"))
                {
                    isIncludeService = true;
                }
                // The host's integer result is returned as is; Exception is used here only for an
                // exception.
                return PluginHost.ClearAllMeetingAndDelegateData(isIncludeService);
            }
            catch (System.Exception ex)
            {
                logger.Error(ex);
                return Exception;
            }
        }
        /// <summary>
        /// Get all synoptic of active room.
        /// </summary>
        /// <returns></returns>
        public string GetRoomSynoptic(int synopticid)
        {
            try
            {
                var AllSynoptics = ((IRoomSet)PluginHost).GetAllSynoptics(PluginHost.GetServerRoom());
                var synopticList = new System.Collections.Generic.List<SolnoRia.DataAccess.Partial_extensions.SynopticByApi>();
                   
                // With SynopticId present the list holds at most that one synoptic and is empty if
                // it is not found. SingleOrDefault throws on duplicate ids, which lands in the
                // catch. Without the parameter, every synoptic of the room is wrapped.
                if (IsIncommingRequestContainsParameter("SynopticId"))
                {
                    var synoptic = AllSynoptics.SingleOrDefault(x => x.Id == synopticid);
                    if (synoptic != null)
                    {
                        synopticList.Add(new SolnoRia.DataAccess.Partial_extensions.SynopticByApi(synoptic));
                    }
                    
                }
                else
                {
                    foreach(var sy in AllSynoptics)
                    {
                        synopticList.Add(new SolnoRia.DataAccess.Partial_extensions.SynopticByApi(sy));
                    }

                    
                }
                // The list is returned under RoomSynoptic even when empty, and the outer key is
                // GetSynoptic rather than the method's own name.
                APIParamList roomSynopticInfoParamList = new APIParamList("RoomSynoptic", synopticList);
                return new APIParamList("GetSynoptic", roomSynopticInfoParamList).ParseToJson();
            }
            catch(System.Exception ex)
            {
                logger.Error(ex);
                return "-1";
            }
        }
        #endregion
    }
}
