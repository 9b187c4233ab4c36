using CoConServiceApiClient.Client;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// The notification events of the room service (NotificationApi); no caller uses them through
    /// the interface.
    /// </summary>
    public interface INotificationApi : IApiAccessor
    {
    }
}
