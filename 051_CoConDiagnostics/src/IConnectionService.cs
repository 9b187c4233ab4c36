/*
 * WCF contract for reading the overall system status and the room name.
 */
using System.ServiceModel;
using CoCon.Diagnostics.Models;

namespace CoCon.Diagnostics;

[ServiceContract]
public interface IConnectionService
{
    [OperationContract]
    SystemStatus GetSystemStatus();

    [OperationContract]
    string GetRoomName();
}
