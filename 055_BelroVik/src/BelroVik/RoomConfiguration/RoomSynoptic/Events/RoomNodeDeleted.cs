namespace BelroVik.RoomConfiguration.RoomSynoptic.Events
{
    using BelroVik.Client.Framework.Services.RoomManagement.RoomManagement.Model;

    /// <summary>
    /// Carries no data; the event type alone is the message.
    /// </summary>
    public class RoomNodeDeleted
    {
    }
}
