/*
 * Builds the notification client on ApiBase and adds three GET calls, each fetching one event type
 * from a fixed path with no body and no path values, and returning the full ApiResponse with
 * status code and headers rather than only the event.
 */
using System.Threading.Tasks;
using RestSharp;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// The last notification event of each kind: api/v2/notification/events/{area}/{name} (019's
    /// NotificationModule); with three operations that the other files of this partial class call.
    /// </summary>
    public partial class NotificationApi : ApiBase
    {
        public NotificationApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// The only asynchronous one of the three; an empty response body gives an ApiResponse
        /// whose Data is null.
        /// </summary>
        public Task<ApiResponse<MeetingStateChanged>> ApiV2NotificationEventsMeetingMeetingstatechangedGetAsyncWithHttpInfo() =>
            CallAsync<MeetingStateChanged>("ApiV2NotificationEventsMeetingMeetingstatechangedGet", Method.GET, "/api/v2/notification/events/meeting/meetingstatechanged", null);

        public ApiResponse<SignageScreenSessionEnded> ApiV2NotificationEventsSignageSignagescreensessionendedGetWithHttpInfo() =>
            Call<SignageScreenSessionEnded>("ApiV2NotificationEventsSignageSignagescreensessionendedGet", Method.GET, "/api/v2/notification/events/signage/signagescreensessionended", null);

        /// <summary>
        /// Blocking, like the signage call; the ExceptionFactory sees the operation name given
        /// here.
        /// </summary>
        public ApiResponse<VotingSessionTimerTicked> ApiV2NotificationEventsVotingVotingsessiontimertickedGetWithHttpInfo() =>
            Call<VotingSessionTimerTicked>("ApiV2NotificationEventsVotingVotingsessiontimertickedGet", Method.GET, "/api/v2/notification/events/voting/votingsessiontimerticked", null);
    }
}
