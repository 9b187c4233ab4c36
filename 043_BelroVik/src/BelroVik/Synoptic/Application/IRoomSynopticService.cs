/*
 * WCF service contract for room synoptics. It lists, creates, renames, saves, removes and fetches
 * synoptics as transport models, and triggers a refresh of the master synoptic.
 */
using BelroVik.Synoptic.Models;
using System.Collections.Generic;
using System.ServiceModel;

namespace BelroVik.Synoptic.Application
{
    [ServiceContract]
    public interface IRoomSynopticService
    {
        [OperationContract]
        ICollection<RoomSynoptic> GetAllRoomSynoptics();

        [OperationContract]
        RoomSynoptic CreateRoomSynoptic(string name);

        [OperationContract]
        RoomSynoptic RenameRoomSynoptic(int id, string name);

        [OperationContract]
        RoomSynoptic SaveRoomSynoptic(RoomSynoptic synoptic);

        [OperationContract]
        void RemoveRoomSynoptic(int id);

        [OperationContract]
        RoomSynoptic GetRoomSynoptic(int id);

        [OperationContract]
        void UpdateMasterSynoptic();
    }
}
