namespace CoCon.RoomConfiguration.RoomSynoptic.Events
{
    using CoCon.Client.Framework.Services.RoomManagement.RoomManagement.Model;

    /// <summary>
    /// Carries no data; the event type alone is the message.
    /// </summary>
    public class RoomNodeDeleted
    {
    }
}
