/*
 * Maps each meeting operation of the room service onto one request made through the inherited Call
 * or CallAsync. Each request is given the operation name, HTTP method, path template, an optional
 * body, and the values for the template's placeholders in template order. Every operation here
 * comes in four forms: WithHttpInfo returns the whole ApiResponse, the plain method unwraps Data
 * or discards the response for operations typed Object, and the async pair mirrors both over a
 * Task. The class declares no fields, so its calls share only what ApiBase keeps, and this client
 * imposes no order on them. Which sequences of meeting states are accepted is left to the service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// The meetings of the room service: api/v2/meetings (016's MeetingsController).
    /// </summary>
    public class MeetingsApi : ApiBase, IMeetingsApi
    {
        /// <summary>
        /// Hands the configuration, null when omitted, to ApiBase unchanged, and all request setup
        /// comes from the base.
        /// </summary>
        public MeetingsApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// Adds an agenda item: the AddAgendaItemRequest is the body, the meeting id fills {id},
        /// and the created MeetingAgendaItem comes back as Data.
        /// </summary>
        public MeetingAgendaItem MeetingsAddAgendaItem(string id, AddAgendaItemRequest request) => MeetingsAddAgendaItemWithHttpInfo(id, request).Data;
        /// <summary>
        /// The arguments after the body are given in the order the placeholders appear in the
        /// template, here just id. The methods below with several placeholders keep that same
        /// order.
        /// </summary>
        public ApiResponse<MeetingAgendaItem> MeetingsAddAgendaItemWithHttpInfo(string id, AddAgendaItemRequest request) => Call<MeetingAgendaItem>("MeetingsAddAgendaItem", Method.POST, "/api/v2/meetings/{id}/agendaitems", request, id);
        public async Task<MeetingAgendaItem> MeetingsAddAgendaItemAsync(string id, AddAgendaItemRequest request) => (await MeetingsAddAgendaItemAsyncWithHttpInfo(id, request)).Data;
        public Task<ApiResponse<MeetingAgendaItem>> MeetingsAddAgendaItemAsyncWithHttpInfo(string id, AddAgendaItemRequest request) => CallAsync<MeetingAgendaItem>("MeetingsAddAgendaItem", Method.POST, "/api/v2/meetings/{id}/agendaitems", request, id);

        /// <summary>
        /// Operations typed Object have no useful payload, so the plain form calls WithHttpInfo and
        /// drops the ApiResponse. A caller that needs the response must use the WithHttpInfo form.
        /// </summary>
        public void MeetingsAssignDelegatesToSeats(string id, List<DelegateSeatInfo> data) => MeetingsAssignDelegatesToSeatsWithHttpInfo(id, data);
        /// <summary>
        /// Seats many delegates at once by PUTting the whole DelegateSeatInfo list as the body.
        /// SeatMeetingDelegate, by contrast, seats one delegate with the seat number in the path.
        /// </summary>
        public ApiResponse<Object> MeetingsAssignDelegatesToSeatsWithHttpInfo(string id, List<DelegateSeatInfo> data) => Call<Object>("MeetingsAssignDelegatesToSeats", Method.PUT, "/api/v2/meetings/{id}/delegates/seats", data, id);
        /// <summary>
        /// Returns the Task&lt;ApiResponse&lt;Object&gt;&gt; as a plain Task without awaiting it.
        /// Awaiting the result waits for the request but gives no access to the response.
        /// </summary>
        public Task MeetingsAssignDelegatesToSeatsAsync(string id, List<DelegateSeatInfo> data) => MeetingsAssignDelegatesToSeatsAsyncWithHttpInfo(id, data);
        public Task<ApiResponse<Object>> MeetingsAssignDelegatesToSeatsAsyncWithHttpInfo(string id, List<DelegateSeatInfo> data) => CallAsync<Object>("MeetingsAssignDelegatesToSeats", Method.PUT, "/api/v2/meetings/{id}/delegates/seats", data, id);

        /// <summary>
        /// Switches the meeting's nameplate layout with both ids as path values and no body.
        /// UpdateMeetingDelegateNameplate does the same for a single delegate.
        /// </summary>
        public void MeetingsChangeMeetingNameplateLayout(string id, string nameplateLayoutId) => MeetingsChangeMeetingNameplateLayoutWithHttpInfo(id, nameplateLayoutId);
        public ApiResponse<Object> MeetingsChangeMeetingNameplateLayoutWithHttpInfo(string id, string nameplateLayoutId) => Call<Object>("MeetingsChangeMeetingNameplateLayout", Method.PUT, "/api/v2/meetings/{id}/nameplate/{nameplateLayoutId}", null, id, nameplateLayoutId);
        public Task MeetingsChangeMeetingNameplateLayoutAsync(string id, string nameplateLayoutId) => MeetingsChangeMeetingNameplateLayoutAsyncWithHttpInfo(id, nameplateLayoutId);
        public Task<ApiResponse<Object>> MeetingsChangeMeetingNameplateLayoutAsyncWithHttpInfo(string id, string nameplateLayoutId) => CallAsync<Object>("MeetingsChangeMeetingNameplateLayout", Method.PUT, "/api/v2/meetings/{id}/nameplate/{nameplateLayoutId}", null, id, nameplateLayoutId);

        /// <summary>
        /// Sets the meeting state from a free string placed in the path. The client does not check
        /// the value, so an unknown state reaches the service as is. Start, Pause, Resume, End and
        /// Prepare each have their own path below.
        /// </summary>
        public void MeetingsChangeMeetingState(string id, string state) => MeetingsChangeMeetingStateWithHttpInfo(id, state);
        public ApiResponse<Object> MeetingsChangeMeetingStateWithHttpInfo(string id, string state) => Call<Object>("MeetingsChangeMeetingState", Method.PUT, "/api/v2/meetings/{id}/state/{state}", null, id, state);
        public Task MeetingsChangeMeetingStateAsync(string id, string state) => MeetingsChangeMeetingStateAsyncWithHttpInfo(id, state);
        public Task<ApiResponse<Object>> MeetingsChangeMeetingStateAsyncWithHttpInfo(string id, string state) => CallAsync<Object>("MeetingsChangeMeetingState", Method.PUT, "/api/v2/meetings/{id}/state/{state}", null, id, state);

        /// <summary>
        /// Disable and Enable use the same path: DELETE disables the catering item for this meeting
        /// and POST enables it, so swapping the methods reverses the effect.
        /// </summary>
        public void MeetingsDisableCateringItemForMeeting(string id, string cateringItemId) => MeetingsDisableCateringItemForMeetingWithHttpInfo(id, cateringItemId);
        public ApiResponse<Object> MeetingsDisableCateringItemForMeetingWithHttpInfo(string id, string cateringItemId) => Call<Object>("MeetingsDisableCateringItemForMeeting", Method.DELETE, "/api/v2/meetings/{id}/cateringitems/{cateringItemId}", null, id, cateringItemId);
        public Task MeetingsDisableCateringItemForMeetingAsync(string id, string cateringItemId) => MeetingsDisableCateringItemForMeetingAsyncWithHttpInfo(id, cateringItemId);
        public Task<ApiResponse<Object>> MeetingsDisableCateringItemForMeetingAsyncWithHttpInfo(string id, string cateringItemId) => CallAsync<Object>("MeetingsDisableCateringItemForMeeting", Method.DELETE, "/api/v2/meetings/{id}/cateringitems/{cateringItemId}", null, id, cateringItemId);

        /// <summary>
        /// Enabling takes no body, and the catering item is named only by its id in the path.
        /// </summary>
        public void MeetingsEnableCateringItemForMeeting(string id, string cateringItemId) => MeetingsEnableCateringItemForMeetingWithHttpInfo(id, cateringItemId);
        public ApiResponse<Object> MeetingsEnableCateringItemForMeetingWithHttpInfo(string id, string cateringItemId) => Call<Object>("MeetingsEnableCateringItemForMeeting", Method.POST, "/api/v2/meetings/{id}/cateringitems/{cateringItemId}", null, id, cateringItemId);
        public Task MeetingsEnableCateringItemForMeetingAsync(string id, string cateringItemId) => MeetingsEnableCateringItemForMeetingAsyncWithHttpInfo(id, cateringItemId);
        public Task<ApiResponse<Object>> MeetingsEnableCateringItemForMeetingAsyncWithHttpInfo(string id, string cateringItemId) => CallAsync<Object>("MeetingsEnableCateringItemForMeeting", Method.POST, "/api/v2/meetings/{id}/cateringitems/{cateringItemId}", null, id, cateringItemId);

        /// <summary>
        /// Ends the meeting with a bodyless PUT to its end segment.
        /// </summary>
        public void MeetingsEndMeeting(string id) => MeetingsEndMeetingWithHttpInfo(id);
        public ApiResponse<Object> MeetingsEndMeetingWithHttpInfo(string id) => Call<Object>("MeetingsEndMeeting", Method.PUT, "/api/v2/meetings/{id}/end", null, id);
        public Task MeetingsEndMeetingAsync(string id) => MeetingsEndMeetingAsyncWithHttpInfo(id);
        public Task<ApiResponse<Object>> MeetingsEndMeetingAsyncWithHttpInfo(string id) => CallAsync<Object>("MeetingsEndMeeting", Method.PUT, "/api/v2/meetings/{id}/end", null, id);

        /// <summary>
        /// Reads the authorities that apply to this meeting, in the same AuthorityInfo shape that
        /// AuthoritiesApi returns for its global lists.
        /// </summary>
        public List<AuthorityInfo> MeetingsGetAuthoritiesForMeeting(string id) => MeetingsGetAuthoritiesForMeetingWithHttpInfo(id).Data;
        public ApiResponse<List<AuthorityInfo>> MeetingsGetAuthoritiesForMeetingWithHttpInfo(string id) => Call<List<AuthorityInfo>>("MeetingsGetAuthoritiesForMeeting", Method.GET, "/api/v2/meetings/{id}/authorities", null, id);
        public async Task<List<AuthorityInfo>> MeetingsGetAuthoritiesForMeetingAsync(string id) => (await MeetingsGetAuthoritiesForMeetingAsyncWithHttpInfo(id)).Data;
        public Task<ApiResponse<List<AuthorityInfo>>> MeetingsGetAuthoritiesForMeetingAsyncWithHttpInfo(string id) => CallAsync<List<AuthorityInfo>>("MeetingsGetAuthoritiesForMeeting", Method.GET, "/api/v2/meetings/{id}/authorities", null, id);

        /// <summary>
        /// Fetches the badge states of the meeting's seats as a list of SeatBadgeState with a
        /// bodyless GET.
        /// </summary>
        public List<SeatBadgeState> MeetingsGetBadgeStates(string id) => MeetingsGetBadgeStatesWithHttpInfo(id).Data;
        public ApiResponse<List<SeatBadgeState>> MeetingsGetBadgeStatesWithHttpInfo(string id) => Call<List<SeatBadgeState>>("MeetingsGetBadgeStates", Method.GET, "/api/v2/meetings/{id}/badgestates", null, id);
        public async Task<List<SeatBadgeState>> MeetingsGetBadgeStatesAsync(string id) => (await MeetingsGetBadgeStatesAsyncWithHttpInfo(id)).Data;
        public Task<ApiResponse<List<SeatBadgeState>>> MeetingsGetBadgeStatesAsyncWithHttpInfo(string id) => CallAsync<List<SeatBadgeState>>("MeetingsGetBadgeStates", Method.GET, "/api/v2/meetings/{id}/badgestates", null, id);

        /// <summary>
        /// Looks up the nameplate issue of one delegate in one meeting. The id comes before
        /// delegateId both in the parameters and in the template.
        /// </summary>
        public NameplateIssue MeetingsGetMeetingDelegateNameplateIssue(string id, string delegateId) => MeetingsGetMeetingDelegateNameplateIssueWithHttpInfo(id, delegateId).Data;
        public ApiResponse<NameplateIssue> MeetingsGetMeetingDelegateNameplateIssueWithHttpInfo(string id, string delegateId) => Call<NameplateIssue>("MeetingsGetMeetingDelegateNameplateIssue", Method.GET, "/api/v2/meetings/{id}/delegates/{delegateId}/nameplateissue", null, id, delegateId);
        public async Task<NameplateIssue> MeetingsGetMeetingDelegateNameplateIssueAsync(string id, string delegateId) => (await MeetingsGetMeetingDelegateNameplateIssueAsyncWithHttpInfo(id, delegateId)).Data;
        public Task<ApiResponse<NameplateIssue>> MeetingsGetMeetingDelegateNameplateIssueAsyncWithHttpInfo(string id, string delegateId) => CallAsync<NameplateIssue>("MeetingsGetMeetingDelegateNameplateIssue", Method.GET, "/api/v2/meetings/{id}/delegates/{delegateId}/nameplateissue", null, id, delegateId);

        /// <summary>
        /// This is the only path here with a query string. The template ends in ?id={id}, so the
        /// meeting id is sent as a query parameter under the fixed meetingDelegate/pictureData
        /// segments, not as a path segment after meetings.
        /// </summary>
        public List<DelegatePictureData> MeetingsGetMeetingDelegatePictures(string id) => MeetingsGetMeetingDelegatePicturesWithHttpInfo(id).Data;
        public ApiResponse<List<DelegatePictureData>> MeetingsGetMeetingDelegatePicturesWithHttpInfo(string id) => Call<List<DelegatePictureData>>("MeetingsGetMeetingDelegatePictures", Method.GET, "/api/v2/meetings/meetingDelegate/pictureData?id={id}", null, id);
        public async Task<List<DelegatePictureData>> MeetingsGetMeetingDelegatePicturesAsync(string id) => (await MeetingsGetMeetingDelegatePicturesAsyncWithHttpInfo(id)).Data;
        public Task<ApiResponse<List<DelegatePictureData>>> MeetingsGetMeetingDelegatePicturesAsyncWithHttpInfo(string id) => CallAsync<List<DelegatePictureData>>("MeetingsGetMeetingDelegatePictures", Method.GET, "/api/v2/meetings/meetingDelegate/pictureData?id={id}", null, id);

        /// <summary>
        /// Returns the full MeetingDetails for one meeting; ScheduleMeeting and RescheduleMeeting
        /// return the same type.
        /// </summary>
        public MeetingDetails MeetingsGetMeetingDetails(string id) => MeetingsGetMeetingDetailsWithHttpInfo(id).Data;
        public ApiResponse<MeetingDetails> MeetingsGetMeetingDetailsWithHttpInfo(string id) => Call<MeetingDetails>("MeetingsGetMeetingDetails", Method.GET, "/api/v2/meetings/{id}", null, id);
        public async Task<MeetingDetails> MeetingsGetMeetingDetailsAsync(string id) => (await MeetingsGetMeetingDetailsAsyncWithHttpInfo(id)).Data;
        public Task<ApiResponse<MeetingDetails>> MeetingsGetMeetingDetailsAsyncWithHttpInfo(string id) => CallAsync<MeetingDetails>("MeetingsGetMeetingDetails", Method.GET, "/api/v2/meetings/{id}", null, id);

        /// <summary>
        /// Lists the nameplate issues of the whole meeting in one call, instead of one
        /// GetMeetingDelegateNameplateIssue per delegate.
        /// </summary>
        public List<NameplateIssue> MeetingsGetMeetingNameplateIssues(string id) => MeetingsGetMeetingNameplateIssuesWithHttpInfo(id).Data;
        public ApiResponse<List<NameplateIssue>> MeetingsGetMeetingNameplateIssuesWithHttpInfo(string id) => Call<List<NameplateIssue>>("MeetingsGetMeetingNameplateIssues", Method.GET, "/api/v2/meetings/{id}/nameplateissues", null, id);
        public async Task<List<NameplateIssue>> MeetingsGetMeetingNameplateIssuesAsync(string id) => (await MeetingsGetMeetingNameplateIssuesAsyncWithHttpInfo(id)).Data;
        public Task<ApiResponse<List<NameplateIssue>>> MeetingsGetMeetingNameplateIssuesAsyncWithHttpInfo(string id) => CallAsync<List<NameplateIssue>>("MeetingsGetMeetingNameplateIssues", Method.GET, "/api/v2/meetings/{id}/nameplateissues", null, id);

        /// <summary>
        /// Three state queries share the literal state segment and differ in how many values follow
        /// it: state alone here, then state and since, then state, from and to. For example, state
        /// s, from a and to b give /api/v2/meetings/state/s/a/b.
        /// </summary>
        public List<MeetingInfo> MeetingsGetMeetingsByState(string state) => MeetingsGetMeetingsByStateWithHttpInfo(state).Data;
        public ApiResponse<List<MeetingInfo>> MeetingsGetMeetingsByStateWithHttpInfo(string state) => Call<List<MeetingInfo>>("MeetingsGetMeetingsByState", Method.GET, "/api/v2/meetings/state/{state}", null, state);
        public async Task<List<MeetingInfo>> MeetingsGetMeetingsByStateAsync(string state) => (await MeetingsGetMeetingsByStateAsyncWithHttpInfo(state)).Data;
        public Task<ApiResponse<List<MeetingInfo>>> MeetingsGetMeetingsByStateAsyncWithHttpInfo(string state) => CallAsync<List<MeetingInfo>>("MeetingsGetMeetingsByState", Method.GET, "/api/v2/meetings/state/{state}", null, state);

        /// <summary>
        /// The from and to values are strings put straight into the path. Their format is whatever
        /// the service expects, since this method neither parses nor validates them.
        /// </summary>
        public List<MeetingInfo> MeetingsGetMeetingsByStateBetween(string state, string from, string to) => MeetingsGetMeetingsByStateBetweenWithHttpInfo(state, from, to).Data;
        public ApiResponse<List<MeetingInfo>> MeetingsGetMeetingsByStateBetweenWithHttpInfo(string state, string from, string to) => Call<List<MeetingInfo>>("MeetingsGetMeetingsByStateBetween", Method.GET, "/api/v2/meetings/state/{state}/{from}/{to}", null, state, from, to);
        public async Task<List<MeetingInfo>> MeetingsGetMeetingsByStateBetweenAsync(string state, string from, string to) => (await MeetingsGetMeetingsByStateBetweenAsyncWithHttpInfo(state, from, to)).Data;
        public Task<ApiResponse<List<MeetingInfo>>> MeetingsGetMeetingsByStateBetweenAsyncWithHttpInfo(string state, string from, string to) => CallAsync<List<MeetingInfo>>("MeetingsGetMeetingsByStateBetween", Method.GET, "/api/v2/meetings/state/{state}/{from}/{to}", null, state, from, to);

        /// <summary>
        /// Like the Between query but with a single lower bound, so the path has one value after
        /// state instead of two.
        /// </summary>
        public List<MeetingInfo> MeetingsGetMeetingsByStateSince(string state, string since) => MeetingsGetMeetingsByStateSinceWithHttpInfo(state, since).Data;
        public ApiResponse<List<MeetingInfo>> MeetingsGetMeetingsByStateSinceWithHttpInfo(string state, string since) => Call<List<MeetingInfo>>("MeetingsGetMeetingsByStateSince", Method.GET, "/api/v2/meetings/state/{state}/{since}", null, state, since);
        public async Task<List<MeetingInfo>> MeetingsGetMeetingsByStateSinceAsync(string state, string since) => (await MeetingsGetMeetingsByStateSinceAsyncWithHttpInfo(state, since)).Data;
        public Task<ApiResponse<List<MeetingInfo>>> MeetingsGetMeetingsByStateSinceAsyncWithHttpInfo(string state, string since) => CallAsync<List<MeetingInfo>>("MeetingsGetMeetingsByStateSince", Method.GET, "/api/v2/meetings/state/{state}/{since}", null, state, since);

        /// <summary>
        /// Reply, request and speaker lists share the MeetingDelegate type and the same call shape.
        /// They differ only in the last path segment: replies, requests or speakers.
        /// </summary>
        public List<MeetingDelegate> MeetingsGetReplyList(string id) => MeetingsGetReplyListWithHttpInfo(id).Data;
        public ApiResponse<List<MeetingDelegate>> MeetingsGetReplyListWithHttpInfo(string id) => Call<List<MeetingDelegate>>("MeetingsGetReplyList", Method.GET, "/api/v2/meetings/{id}/replies", null, id);
        public async Task<List<MeetingDelegate>> MeetingsGetReplyListAsync(string id) => (await MeetingsGetReplyListAsyncWithHttpInfo(id)).Data;
        public Task<ApiResponse<List<MeetingDelegate>>> MeetingsGetReplyListAsyncWithHttpInfo(string id) => CallAsync<List<MeetingDelegate>>("MeetingsGetReplyList", Method.GET, "/api/v2/meetings/{id}/replies", null, id);

        /// <summary>
        /// The request list reads the requests segment with a bodyless GET.
        /// </summary>
        public List<MeetingDelegate> MeetingsGetRequestList(string id) => MeetingsGetRequestListWithHttpInfo(id).Data;
        public ApiResponse<List<MeetingDelegate>> MeetingsGetRequestListWithHttpInfo(string id) => Call<List<MeetingDelegate>>("MeetingsGetRequestList", Method.GET, "/api/v2/meetings/{id}/requests", null, id);
        public async Task<List<MeetingDelegate>> MeetingsGetRequestListAsync(string id) => (await MeetingsGetRequestListAsyncWithHttpInfo(id)).Data;
        public Task<ApiResponse<List<MeetingDelegate>>> MeetingsGetRequestListAsyncWithHttpInfo(string id) => CallAsync<List<MeetingDelegate>>("MeetingsGetRequestList", Method.GET, "/api/v2/meetings/{id}/requests", null, id);

        /// <summary>
        /// Speakers come from the speakers segment, and as with the other two lists the client
        /// returns what the service sends without sorting or filtering.
        /// </summary>
        public List<MeetingDelegate> MeetingsGetSpeakerList(string id) => MeetingsGetSpeakerListWithHttpInfo(id).Data;
        public ApiResponse<List<MeetingDelegate>> MeetingsGetSpeakerListWithHttpInfo(string id) => Call<List<MeetingDelegate>>("MeetingsGetSpeakerList", Method.GET, "/api/v2/meetings/{id}/speakers", null, id);
        public async Task<List<MeetingDelegate>> MeetingsGetSpeakerListAsync(string id) => (await MeetingsGetSpeakerListAsyncWithHttpInfo(id)).Data;
        public Task<ApiResponse<List<MeetingDelegate>>> MeetingsGetSpeakerListAsyncWithHttpInfo(string id) => CallAsync<List<MeetingDelegate>>("MeetingsGetSpeakerList", Method.GET, "/api/v2/meetings/{id}/speakers", null, id);

        /// <summary>
        /// Moves the meeting to the next agenda item with a bodyless PUT. Only the id is sent, so
        /// which item comes next, and what happens at the end of the agenda, is decided by the
        /// service.
        /// </summary>
        public void MeetingsGoToNextAgendaItem(string id) => MeetingsGoToNextAgendaItemWithHttpInfo(id);
        public ApiResponse<Object> MeetingsGoToNextAgendaItemWithHttpInfo(string id) => Call<Object>("MeetingsGoToNextAgendaItem", Method.PUT, "/api/v2/meetings/{id}/agendaitems/next", null, id);
        public Task MeetingsGoToNextAgendaItemAsync(string id) => MeetingsGoToNextAgendaItemAsyncWithHttpInfo(id);
        public Task<ApiResponse<Object>> MeetingsGoToNextAgendaItemAsyncWithHttpInfo(string id) => CallAsync<Object>("MeetingsGoToNextAgendaItem", Method.PUT, "/api/v2/meetings/{id}/agendaitems/next", null, id);

        /// <summary>
        /// Mirror of GoToNextAgendaItem for the previous item, on the previous segment.
        /// </summary>
        public void MeetingsGoToPreviousAgendaItem(string id) => MeetingsGoToPreviousAgendaItemWithHttpInfo(id);
        public ApiResponse<Object> MeetingsGoToPreviousAgendaItemWithHttpInfo(string id) => Call<Object>("MeetingsGoToPreviousAgendaItem", Method.PUT, "/api/v2/meetings/{id}/agendaitems/previous", null, id);
        public Task MeetingsGoToPreviousAgendaItemAsync(string id) => MeetingsGoToPreviousAgendaItemAsyncWithHttpInfo(id);
        public Task<ApiResponse<Object>> MeetingsGoToPreviousAgendaItemAsyncWithHttpInfo(string id) => CallAsync<Object>("MeetingsGoToPreviousAgendaItem", Method.PUT, "/api/v2/meetings/{id}/agendaitems/previous", null, id);

        /// <summary>
        /// Invites one delegate with a POST that carries both ids in the path and no body. A DELETE
        /// on this same path removes the delegate; see RemoveDelegateFromMeeting.
        /// </summary>
        public void MeetingsInviteDelegateToMeeting(string id, string delegateId) => MeetingsInviteDelegateToMeetingWithHttpInfo(id, delegateId);
        public ApiResponse<Object> MeetingsInviteDelegateToMeetingWithHttpInfo(string id, string delegateId) => Call<Object>("MeetingsInviteDelegateToMeeting", Method.POST, "/api/v2/meetings/{id}/delegates/{delegateId}", null, id, delegateId);
        public Task MeetingsInviteDelegateToMeetingAsync(string id, string delegateId) => MeetingsInviteDelegateToMeetingAsyncWithHttpInfo(id, delegateId);
        public Task<ApiResponse<Object>> MeetingsInviteDelegateToMeetingAsyncWithHttpInfo(string id, string delegateId) => CallAsync<Object>("MeetingsInviteDelegateToMeeting", Method.POST, "/api/v2/meetings/{id}/delegates/{delegateId}", null, id, delegateId);

        /// <summary>
        /// Invites several delegates in one POST. The id list is the body and only the meeting id
        /// is in the path, so it uses the collection path without a delegate segment.
        /// </summary>
        public void MeetingsInviteDelegatesToMeeting(string id, List<string> delegateIdList) => MeetingsInviteDelegatesToMeetingWithHttpInfo(id, delegateIdList);
        public ApiResponse<Object> MeetingsInviteDelegatesToMeetingWithHttpInfo(string id, List<string> delegateIdList) => Call<Object>("MeetingsInviteDelegatesToMeeting", Method.POST, "/api/v2/meetings/{id}/delegates", delegateIdList, id);
        public Task MeetingsInviteDelegatesToMeetingAsync(string id, List<string> delegateIdList) => MeetingsInviteDelegatesToMeetingAsyncWithHttpInfo(id, delegateIdList);
        public Task<ApiResponse<Object>> MeetingsInviteDelegatesToMeetingAsyncWithHttpInfo(string id, List<string> delegateIdList) => CallAsync<Object>("MeetingsInviteDelegatesToMeeting", Method.POST, "/api/v2/meetings/{id}/delegates", delegateIdList, id);

        /// <summary>
        /// Pauses the meeting with a bodyless PUT; ResumeMeeting is the matching call on the resume
        /// segment.
        /// </summary>
        public void MeetingsPauseMeeting(string id) => MeetingsPauseMeetingWithHttpInfo(id);
        public ApiResponse<Object> MeetingsPauseMeetingWithHttpInfo(string id) => Call<Object>("MeetingsPauseMeeting", Method.PUT, "/api/v2/meetings/{id}/pause", null, id);
        public Task MeetingsPauseMeetingAsync(string id) => MeetingsPauseMeetingAsyncWithHttpInfo(id);
        public Task<ApiResponse<Object>> MeetingsPauseMeetingAsyncWithHttpInfo(string id) => CallAsync<Object>("MeetingsPauseMeeting", Method.PUT, "/api/v2/meetings/{id}/pause", null, id);

        /// <summary>
        /// Prepares the meeting with a bodyless PUT to the prepare segment; like the other state
        /// calls, it returns no payload.
        /// </summary>
        public void MeetingsPrepareMeeting(string id) => MeetingsPrepareMeetingWithHttpInfo(id);
        public ApiResponse<Object> MeetingsPrepareMeetingWithHttpInfo(string id) => Call<Object>("MeetingsPrepareMeeting", Method.PUT, "/api/v2/meetings/{id}/prepare", null, id);
        public Task MeetingsPrepareMeetingAsync(string id) => MeetingsPrepareMeetingAsyncWithHttpInfo(id);
        public Task<ApiResponse<Object>> MeetingsPrepareMeetingAsyncWithHttpInfo(string id) => CallAsync<Object>("MeetingsPrepareMeeting", Method.PUT, "/api/v2/meetings/{id}/prepare", null, id);

        /// <summary>
        /// Publishes one delegate's nameplate with a POST on the nameplate path.
        /// ResetMeetingDelegateNameplate sends DELETE to that same path, and
        /// UpdateMeetingDelegateNameplate PUTs to it with a layout id appended.
        /// </summary>
        public void MeetingsPublishMeetingDelegateNameplate(string id, string delegateId) => MeetingsPublishMeetingDelegateNameplateWithHttpInfo(id, delegateId);
        public ApiResponse<Object> MeetingsPublishMeetingDelegateNameplateWithHttpInfo(string id, string delegateId) => Call<Object>("MeetingsPublishMeetingDelegateNameplate", Method.POST, "/api/v2/meetings/{id}/delegates/{delegateId}/nameplate", null, id, delegateId);
        public Task MeetingsPublishMeetingDelegateNameplateAsync(string id, string delegateId) => MeetingsPublishMeetingDelegateNameplateAsyncWithHttpInfo(id, delegateId);
        public Task<ApiResponse<Object>> MeetingsPublishMeetingDelegateNameplateAsyncWithHttpInfo(string id, string delegateId) => CallAsync<Object>("MeetingsPublishMeetingDelegateNameplate", Method.POST, "/api/v2/meetings/{id}/delegates/{delegateId}/nameplate", null, id, delegateId);

        /// <summary>
        /// Publishes nameplates for a list of delegates given in the body, under the plural
        /// nameplates segment.
        /// </summary>
        public void MeetingsPublishMeetingDelegateNameplates(string id, List<string> delegateIdList) => MeetingsPublishMeetingDelegateNameplatesWithHttpInfo(id, delegateIdList);
        public ApiResponse<Object> MeetingsPublishMeetingDelegateNameplatesWithHttpInfo(string id, List<string> delegateIdList) => Call<Object>("MeetingsPublishMeetingDelegateNameplates", Method.POST, "/api/v2/meetings/{id}/delegates/nameplates", delegateIdList, id);
        public Task MeetingsPublishMeetingDelegateNameplatesAsync(string id, List<string> delegateIdList) => MeetingsPublishMeetingDelegateNameplatesAsyncWithHttpInfo(id, delegateIdList);
        public Task<ApiResponse<Object>> MeetingsPublishMeetingDelegateNameplatesAsyncWithHttpInfo(string id, List<string> delegateIdList) => CallAsync<Object>("MeetingsPublishMeetingDelegateNameplates", Method.POST, "/api/v2/meetings/{id}/delegates/nameplates", delegateIdList, id);

        /// <summary>
        /// Removes an agenda item by its sequence, passed as a string path value, so the caller
        /// converts any number to text first.
        /// </summary>
        public void MeetingsRemoveAgendaItem(string id, string sequence) => MeetingsRemoveAgendaItemWithHttpInfo(id, sequence);
        public ApiResponse<Object> MeetingsRemoveAgendaItemWithHttpInfo(string id, string sequence) => Call<Object>("MeetingsRemoveAgendaItem", Method.DELETE, "/api/v2/meetings/{id}/agendaitems/{sequence}", null, id, sequence);
        public Task MeetingsRemoveAgendaItemAsync(string id, string sequence) => MeetingsRemoveAgendaItemAsyncWithHttpInfo(id, sequence);
        public Task<ApiResponse<Object>> MeetingsRemoveAgendaItemAsyncWithHttpInfo(string id, string sequence) => CallAsync<Object>("MeetingsRemoveAgendaItem", Method.DELETE, "/api/v2/meetings/{id}/agendaitems/{sequence}", null, id, sequence);

        /// <summary>
        /// Removing a delegate shares the invite path, and only DELETE instead of POST sets the two
        /// apart.
        /// </summary>
        public void MeetingsRemoveDelegateFromMeeting(string id, string delegateId) => MeetingsRemoveDelegateFromMeetingWithHttpInfo(id, delegateId);
        public ApiResponse<Object> MeetingsRemoveDelegateFromMeetingWithHttpInfo(string id, string delegateId) => Call<Object>("MeetingsRemoveDelegateFromMeeting", Method.DELETE, "/api/v2/meetings/{id}/delegates/{delegateId}", null, id, delegateId);
        public Task MeetingsRemoveDelegateFromMeetingAsync(string id, string delegateId) => MeetingsRemoveDelegateFromMeetingAsyncWithHttpInfo(id, delegateId);
        public Task<ApiResponse<Object>> MeetingsRemoveDelegateFromMeetingAsyncWithHttpInfo(string id, string delegateId) => CallAsync<Object>("MeetingsRemoveDelegateFromMeeting", Method.DELETE, "/api/v2/meetings/{id}/delegates/{delegateId}", null, id, delegateId);

        /// <summary>
        /// Three path values are filled in template order: meeting id, group id, then delegate id.
        /// The parameters are declared in that same order.
        /// </summary>
        public void MeetingsRemoveMeetingDelegateFromMeetingGroup(string id, string groupId, string delegateId) => MeetingsRemoveMeetingDelegateFromMeetingGroupWithHttpInfo(id, groupId, delegateId);
        public ApiResponse<Object> MeetingsRemoveMeetingDelegateFromMeetingGroupWithHttpInfo(string id, string groupId, string delegateId) => Call<Object>("MeetingsRemoveMeetingDelegateFromMeetingGroup", Method.DELETE, "/api/v2/meetings/{id}/groups/{groupId}/delegates/{delegateId}", null, id, groupId, delegateId);
        public Task MeetingsRemoveMeetingDelegateFromMeetingGroupAsync(string id, string groupId, string delegateId) => MeetingsRemoveMeetingDelegateFromMeetingGroupAsyncWithHttpInfo(id, groupId, delegateId);
        public Task<ApiResponse<Object>> MeetingsRemoveMeetingDelegateFromMeetingGroupAsyncWithHttpInfo(string id, string groupId, string delegateId) => CallAsync<Object>("MeetingsRemoveMeetingDelegateFromMeetingGroup", Method.DELETE, "/api/v2/meetings/{id}/groups/{groupId}/delegates/{delegateId}", null, id, groupId, delegateId);

        /// <summary>
        /// Reschedules the meeting with a bodyless POST and returns the resulting MeetingDetails as
        /// Data.
        /// </summary>
        public MeetingDetails MeetingsRescheduleMeeting(string id) => MeetingsRescheduleMeetingWithHttpInfo(id).Data;
        public ApiResponse<MeetingDetails> MeetingsRescheduleMeetingWithHttpInfo(string id) => Call<MeetingDetails>("MeetingsRescheduleMeeting", Method.POST, "/api/v2/meetings/{id}/reschedule", null, id);
        public async Task<MeetingDetails> MeetingsRescheduleMeetingAsync(string id) => (await MeetingsRescheduleMeetingAsyncWithHttpInfo(id)).Data;
        public Task<ApiResponse<MeetingDetails>> MeetingsRescheduleMeetingAsyncWithHttpInfo(string id) => CallAsync<MeetingDetails>("MeetingsRescheduleMeeting", Method.POST, "/api/v2/meetings/{id}/reschedule", null, id);

        /// <summary>
        /// Resets a delegate's nameplate with DELETE on the same path that POST publishes to.
        /// </summary>
        public void MeetingsResetMeetingDelegateNameplate(string id, string delegateId) => MeetingsResetMeetingDelegateNameplateWithHttpInfo(id, delegateId);
        public ApiResponse<Object> MeetingsResetMeetingDelegateNameplateWithHttpInfo(string id, string delegateId) => Call<Object>("MeetingsResetMeetingDelegateNameplate", Method.DELETE, "/api/v2/meetings/{id}/delegates/{delegateId}/nameplate", null, id, delegateId);
        public Task MeetingsResetMeetingDelegateNameplateAsync(string id, string delegateId) => MeetingsResetMeetingDelegateNameplateAsyncWithHttpInfo(id, delegateId);
        public Task<ApiResponse<Object>> MeetingsResetMeetingDelegateNameplateAsyncWithHttpInfo(string id, string delegateId) => CallAsync<Object>("MeetingsResetMeetingDelegateNameplate", Method.DELETE, "/api/v2/meetings/{id}/delegates/{delegateId}/nameplate", null, id, delegateId);

        /// <summary>
        /// Resumes the meeting with a bodyless PUT to the resume segment.
        /// </summary>
        public void MeetingsResumeMeeting(string id) => MeetingsResumeMeetingWithHttpInfo(id);
        public ApiResponse<Object> MeetingsResumeMeetingWithHttpInfo(string id) => Call<Object>("MeetingsResumeMeeting", Method.PUT, "/api/v2/meetings/{id}/resume", null, id);
        public Task MeetingsResumeMeetingAsync(string id) => MeetingsResumeMeetingAsyncWithHttpInfo(id);
        public Task<ApiResponse<Object>> MeetingsResumeMeetingAsyncWithHttpInfo(string id) => CallAsync<Object>("MeetingsResumeMeeting", Method.PUT, "/api/v2/meetings/{id}/resume", null, id);

        /// <summary>
        /// Schedules a new meeting with the ScheduleMeetingRequest as the body. The path has no
        /// placeholders, so no values follow the body, and the created meeting comes back as
        /// MeetingDetails.
        /// </summary>
        public MeetingDetails MeetingsScheduleMeeting(ScheduleMeetingRequest request) => MeetingsScheduleMeetingWithHttpInfo(request).Data;
        public ApiResponse<MeetingDetails> MeetingsScheduleMeetingWithHttpInfo(ScheduleMeetingRequest request) => Call<MeetingDetails>("MeetingsScheduleMeeting", Method.POST, "/api/v2/meetings", request);
        public async Task<MeetingDetails> MeetingsScheduleMeetingAsync(ScheduleMeetingRequest request) => (await MeetingsScheduleMeetingAsyncWithHttpInfo(request)).Data;
        public Task<ApiResponse<MeetingDetails>> MeetingsScheduleMeetingAsyncWithHttpInfo(ScheduleMeetingRequest request) => CallAsync<MeetingDetails>("MeetingsScheduleMeeting", Method.POST, "/api/v2/meetings", request);

        /// <summary>
        /// Seats one delegate, with seatNumber passed as the third path value. Because seatNumber
        /// is a nullable int, turning the number, or null, into text is left to Call.
        /// </summary>
        public void MeetingsSeatMeetingDelegate(string id, string delegateId, int? seatNumber) => MeetingsSeatMeetingDelegateWithHttpInfo(id, delegateId, seatNumber);
        public ApiResponse<Object> MeetingsSeatMeetingDelegateWithHttpInfo(string id, string delegateId, int? seatNumber) => Call<Object>("MeetingsSeatMeetingDelegate", Method.PUT, "/api/v2/meetings/{id}/delegates/{delegateId}/seat/{seatNumber}", null, id, delegateId, seatNumber);
        public Task MeetingsSeatMeetingDelegateAsync(string id, string delegateId, int? seatNumber) => MeetingsSeatMeetingDelegateAsyncWithHttpInfo(id, delegateId, seatNumber);
        public Task<ApiResponse<Object>> MeetingsSeatMeetingDelegateAsyncWithHttpInfo(string id, string delegateId, int? seatNumber) => CallAsync<Object>("MeetingsSeatMeetingDelegate", Method.PUT, "/api/v2/meetings/{id}/delegates/{delegateId}/seat/{seatNumber}", null, id, delegateId, seatNumber);

        /// <summary>
        /// Starts the meeting with a bodyless PUT to the start segment; ChangeMeetingState instead
        /// takes the target state as a caller-supplied string.
        /// </summary>
        public void MeetingsStartMeeting(string id) => MeetingsStartMeetingWithHttpInfo(id);
        public ApiResponse<Object> MeetingsStartMeetingWithHttpInfo(string id) => Call<Object>("MeetingsStartMeeting", Method.PUT, "/api/v2/meetings/{id}/start", null, id);
        public Task MeetingsStartMeetingAsync(string id) => MeetingsStartMeetingAsyncWithHttpInfo(id);
        public Task<ApiResponse<Object>> MeetingsStartMeetingAsyncWithHttpInfo(string id) => CallAsync<Object>("MeetingsStartMeeting", Method.PUT, "/api/v2/meetings/{id}/start", null, id);

        /// <summary>
        /// Unseats a delegate with DELETE on the seat path, without the seat number that
        /// SeatMeetingDelegate puts after it.
        /// </summary>
        public void MeetingsUnseatMeetingDelegate(string id, string delegateId) => MeetingsUnseatMeetingDelegateWithHttpInfo(id, delegateId);
        public ApiResponse<Object> MeetingsUnseatMeetingDelegateWithHttpInfo(string id, string delegateId) => Call<Object>("MeetingsUnseatMeetingDelegate", Method.DELETE, "/api/v2/meetings/{id}/delegates/{delegateId}/seat", null, id, delegateId);
        public Task MeetingsUnseatMeetingDelegateAsync(string id, string delegateId) => MeetingsUnseatMeetingDelegateAsyncWithHttpInfo(id, delegateId);
        public Task<ApiResponse<Object>> MeetingsUnseatMeetingDelegateAsyncWithHttpInfo(string id, string delegateId) => CallAsync<Object>("MeetingsUnseatMeetingDelegate", Method.DELETE, "/api/v2/meetings/{id}/delegates/{delegateId}/seat", null, id, delegateId);

        /// <summary>
        /// Sets one delegate's nameplate layout with three path values in template order: meeting
        /// id, delegate id, then layout id.
        /// </summary>
        public void MeetingsUpdateMeetingDelegateNameplate(string id, string delegateId, string nameplateLayoutId) => MeetingsUpdateMeetingDelegateNameplateWithHttpInfo(id, delegateId, nameplateLayoutId);
        public ApiResponse<Object> MeetingsUpdateMeetingDelegateNameplateWithHttpInfo(string id, string delegateId, string nameplateLayoutId) => Call<Object>("MeetingsUpdateMeetingDelegateNameplate", Method.PUT, "/api/v2/meetings/{id}/delegates/{delegateId}/nameplate/{nameplateLayoutId}", null, id, delegateId, nameplateLayoutId);
        public Task MeetingsUpdateMeetingDelegateNameplateAsync(string id, string delegateId, string nameplateLayoutId) => MeetingsUpdateMeetingDelegateNameplateAsyncWithHttpInfo(id, delegateId, nameplateLayoutId);
        public Task<ApiResponse<Object>> MeetingsUpdateMeetingDelegateNameplateAsyncWithHttpInfo(string id, string delegateId, string nameplateLayoutId) => CallAsync<Object>("MeetingsUpdateMeetingDelegateNameplate", Method.PUT, "/api/v2/meetings/{id}/delegates/{delegateId}/nameplate/{nameplateLayoutId}", null, id, delegateId, nameplateLayoutId);

        /// <summary>
        /// The new title is sent as a path segment, not as a body, so it goes through whatever
        /// encoding Call applies to path values.
        /// </summary>
        public void MeetingsUpdateMeetingTitle(string id, string title) => MeetingsUpdateMeetingTitleWithHttpInfo(id, title);
        public ApiResponse<Object> MeetingsUpdateMeetingTitleWithHttpInfo(string id, string title) => Call<Object>("MeetingsUpdateMeetingTitle", Method.PUT, "/api/v2/meetings/{id}/title/{title}", null, id, title);
        public Task MeetingsUpdateMeetingTitleAsync(string id, string title) => MeetingsUpdateMeetingTitleAsyncWithHttpInfo(id, title);
        public Task<ApiResponse<Object>> MeetingsUpdateMeetingTitleAsyncWithHttpInfo(string id, string title) => CallAsync<Object>("MeetingsUpdateMeetingTitle", Method.PUT, "/api/v2/meetings/{id}/title/{title}", null, id, title);
    }
}
