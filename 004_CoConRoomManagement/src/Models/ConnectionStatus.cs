/*
 * Whether a unit is online or offline, as stored in Unit.ConnectionStatus.
 */
namespace CoCon.RoomManagement.Models
{
    public enum ConnectionStatus
    {
        Online,
        Offline
    }
}
