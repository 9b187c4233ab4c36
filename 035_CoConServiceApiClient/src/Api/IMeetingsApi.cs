using RestSharp;
using System;
using System.Collections.Generic;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IMeetingsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Adds an agenda item to a meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="request">Add meeting agendaitem request details</param>
        /// <returns>MeetingAgendaItem</returns>
        MeetingAgendaItem MeetingsAddAgendaItem(string id, AddAgendaItemRequest request);

        /// <summary>
        /// Adds an agenda item to a meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="request">Add meeting agendaitem request details</param>
        /// <returns>ApiResponse of MeetingAgendaItem</returns>
        ApiResponse<MeetingAgendaItem> MeetingsAddAgendaItemWithHttpInfo(string id, AddAgendaItemRequest request);
        /// <summary>
        /// Assigns seats for several delegates of the meeting in one call, each entry of the list
        /// pairing a delegate with seat information, where MeetingsSeatMeetingDelegate places a
        /// single delegate with an optional seat number. This form returns nothing; use
        /// MeetingsAssignDelegatesToSeatsWithHttpInfo when the status code or headers of the
        /// response are needed.
        /// </summary>
        void MeetingsAssignDelegatesToSeats(string id, List<DelegateSeatInfo> data);

        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsAssignDelegatesToSeatsWithHttpInfo(string id, List<DelegateSeatInfo> data);
        /// <summary>
        /// Changes the nameplate layout used by the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <param name="nameplateLayoutId">New nameplate layout Id</param>
        void MeetingsChangeMeetingNameplateLayout(string id, string nameplateLayoutId);

        /// <summary>
        /// Changes the nameplate layout used by the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <param name="nameplateLayoutId">New nameplate layout Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsChangeMeetingNameplateLayoutWithHttpInfo(string id, string nameplateLayoutId);
        /// <summary>
        /// Changes the meeting state
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state">Meeting state (either Resume, Start, End or Pause)</param>
        void MeetingsChangeMeetingState(string id, string state);

        /// <summary>
        /// Changes the meeting state
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state">Meeting state (either Resume, Start, End or Pause)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsChangeMeetingStateWithHttpInfo(string id, string state);
        /// <summary>
        /// Disables an agendaitem&#39;s catering item
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cateringItemId"></param>
        void MeetingsDisableCateringItemForMeeting(string id, string cateringItemId);

        /// <summary>
        /// Disables an agendaitem&#39;s catering item
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cateringItemId"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsDisableCateringItemForMeetingWithHttpInfo(string id, string cateringItemId);
        /// <summary>
        /// Adds a catering item to the agendaitem
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cateringItemId"></param>
        void MeetingsEnableCateringItemForMeeting(string id, string cateringItemId);

        /// <summary>
        /// Adds a catering item to the agendaitem
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cateringItemId"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsEnableCateringItemForMeetingWithHttpInfo(string id, string cateringItemId);
        /// <summary>
        /// Ends the meeting
        /// </summary>
        /// <param name="id"></param>
        void MeetingsEndMeeting(string id);

        /// <summary>
        /// Ends the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsEndMeetingWithHttpInfo(string id);
        /// <summary>
        /// Gets list of authorities taking part in meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>List&lt;AuthorityInfo&gt;</returns>
        List<AuthorityInfo> MeetingsGetAuthoritiesForMeeting(string id);

        /// <summary>
        /// Gets list of authorities taking part in meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>ApiResponse of List&lt;AuthorityInfo&gt;</returns>
        ApiResponse<List<AuthorityInfo>> MeetingsGetAuthoritiesForMeetingWithHttpInfo(string id);
        /// <summary>
        /// Gets the badge states of the seats occupied by a meeting&#39;s attendees, both in the room and remotes
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>List&lt;SeatBadgeState&gt;</returns>
        List<SeatBadgeState> MeetingsGetBadgeStates(string id);

        /// <summary>
        /// Gets the badge states of the seats occupied by a meeting&#39;s attendees, both in the room and remotes
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>ApiResponse of List&lt;SeatBadgeState&gt;</returns>
        ApiResponse<List<SeatBadgeState>> MeetingsGetBadgeStatesWithHttpInfo(string id);
        /// <summary>
        /// Gets associated issues for a meeting&#39;s nameplate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId">Meeting delegate Id</param>
        /// <returns>NameplateIssue</returns>
        NameplateIssue MeetingsGetMeetingDelegateNameplateIssue(string id, string delegateId);

        /// <summary>
        /// Gets associated issues for a meeting&#39;s nameplate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId">Meeting delegate Id</param>
        /// <returns>ApiResponse of NameplateIssue</returns>
        ApiResponse<NameplateIssue> MeetingsGetMeetingDelegateNameplateIssueWithHttpInfo(string id, string delegateId);
        /// <summary>
        /// Gets a list of pictures of a meeting&#39;s meeting delegates
        /// </summary>
        /// <param name="id"></param>
        /// <returns>List&lt;DelegatePictureData&gt;</returns>
        List<DelegatePictureData> MeetingsGetMeetingDelegatePictures(string id);

        /// <summary>
        /// Gets a list of pictures of a meeting&#39;s meeting delegates
        /// </summary>
        /// <param name="id"></param>
        /// <returns>ApiResponse of List&lt;DelegatePictureData&gt;</returns>
        ApiResponse<List<DelegatePictureData>> MeetingsGetMeetingDelegatePicturesWithHttpInfo(string id);
        /// <summary>
        /// Get meeting details
        /// </summary>
        /// <param name="id"></param>
        /// <returns>MeetingDetails</returns>
        MeetingDetails MeetingsGetMeetingDetails(string id);

        /// <summary>
        /// Get meeting details
        /// </summary>
        /// <param name="id"></param>
        /// <returns>ApiResponse of MeetingDetails</returns>
        ApiResponse<MeetingDetails> MeetingsGetMeetingDetailsWithHttpInfo(string id);
        /// <summary>
        /// Gets list of issues relating to nameplates of meeting delegates
        /// </summary>
        /// <param name="id"></param>
        /// <returns>List&lt;NameplateIssue&gt;</returns>
        List<NameplateIssue> MeetingsGetMeetingNameplateIssues(string id);

        /// <summary>
        /// Gets list of issues relating to nameplates of meeting delegates
        /// </summary>
        /// <param name="id"></param>
        /// <returns>ApiResponse of List&lt;NameplateIssue&gt;</returns>
        ApiResponse<List<NameplateIssue>> MeetingsGetMeetingNameplateIssuesWithHttpInfo(string id);
        /// <summary>
        /// Gets list of all meetings filtered by state
        /// </summary>
        /// <param name="state">Meeting state</param>
        /// <returns>List&lt;MeetingInfo&gt;</returns>
        List<MeetingInfo> MeetingsGetMeetingsByState(string state);

        /// <summary>
        /// Gets list of all meetings filtered by state
        /// </summary>
        /// <param name="state">Meeting state</param>
        /// <returns>ApiResponse of List&lt;MeetingInfo&gt;</returns>
        ApiResponse<List<MeetingInfo>> MeetingsGetMeetingsByStateWithHttpInfo(string state);
        /// <summary>
        /// Gets list of all meetings filtered by state which are scheduled to start between the provided interval
        /// </summary>
        /// <param name="state">Meeting state</param>
        /// <param name="from">:Scheduled start time lower bound (inclusive)</param>
        /// <param name="to">Scheduled start time upper bound (inclusive)</param>
        /// <returns>List&lt;MeetingInfo&gt;</returns>
        List<MeetingInfo> MeetingsGetMeetingsByStateBetween(string state, string from, string to);

        /// <summary>
        /// Gets list of all meetings filtered by state which are scheduled to start between the provided interval
        /// </summary>
        /// <param name="state">Meeting state</param>
        /// <param name="from">:Scheduled start time lower bound (inclusive)</param>
        /// <param name="to">Scheduled start time upper bound (inclusive)</param>
        /// <returns>ApiResponse of List&lt;MeetingInfo&gt;</returns>
        ApiResponse<List<MeetingInfo>> MeetingsGetMeetingsByStateBetweenWithHttpInfo(string state, string from, string to);
        /// <summary>
        /// Gets list of all meetings filtered by state which are scheduled to start after the provided time
        /// </summary>
        /// <param name="state">Meeting state</param>
        /// <param name="since">Scheduled start time lower bound (inclusive)</param>
        /// <returns>List&lt;MeetingInfo&gt;</returns>
        List<MeetingInfo> MeetingsGetMeetingsByStateSince(string state, string since);

        /// <summary>
        /// Gets list of all meetings filtered by state which are scheduled to start after the provided time
        /// </summary>
        /// <param name="state">Meeting state</param>
        /// <param name="since">Scheduled start time lower bound (inclusive)</param>
        /// <returns>ApiResponse of List&lt;MeetingInfo&gt;</returns>
        ApiResponse<List<MeetingInfo>> MeetingsGetMeetingsByStateSinceWithHttpInfo(string state, string since);
        /// <summary>
        /// Gets the list of reply requests for the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>List&lt;MeetingDelegate&gt;</returns>
        List<MeetingDelegate> MeetingsGetReplyList(string id);

        /// <summary>
        /// Gets the list of reply requests for the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>ApiResponse of List&lt;MeetingDelegate&gt;</returns>
        ApiResponse<List<MeetingDelegate>> MeetingsGetReplyListWithHttpInfo(string id);
        /// <summary>
        /// Gets the list of speaking requests for the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>List&lt;MeetingDelegate&gt;</returns>
        List<MeetingDelegate> MeetingsGetRequestList(string id);

        /// <summary>
        /// Gets the list of speaking requests for the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>ApiResponse of List&lt;MeetingDelegate&gt;</returns>
        ApiResponse<List<MeetingDelegate>> MeetingsGetRequestListWithHttpInfo(string id);
        /// <summary>
        /// Gets the list of speakers for the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>List&lt;MeetingDelegate&gt;</returns>
        List<MeetingDelegate> MeetingsGetSpeakerList(string id);

        /// <summary>
        /// Gets the list of speakers for the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>ApiResponse of List&lt;MeetingDelegate&gt;</returns>
        ApiResponse<List<MeetingDelegate>> MeetingsGetSpeakerListWithHttpInfo(string id);
        /// <summary>
        /// Starts the next agendaitem
        /// </summary>
        /// <param name="id">The meeting Id</param>
        void MeetingsGoToNextAgendaItem(string id);

        /// <summary>
        /// Starts the next agendaitem
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsGoToNextAgendaItemWithHttpInfo(string id);
        /// <summary>
        /// Starts the previous agendaitem
        /// </summary>
        /// <param name="id">The meeting Id</param>
        void MeetingsGoToPreviousAgendaItem(string id);

        /// <summary>
        /// Starts the previous agendaitem
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsGoToPreviousAgendaItemWithHttpInfo(string id);
        /// <summary>
        /// Invites a delegate to a meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        void MeetingsInviteDelegateToMeeting(string id, string delegateId);

        /// <summary>
        /// Invites a delegate to a meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsInviteDelegateToMeetingWithHttpInfo(string id, string delegateId);
        /// <summary>
        /// Invites multiple delegates to a meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <param name="delegateIdList"></param>
        void MeetingsInviteDelegatesToMeeting(string id, List<string> delegateIdList);

        /// <summary>
        /// Invites multiple delegates to a meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <param name="delegateIdList"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsInviteDelegatesToMeetingWithHttpInfo(string id, List<string> delegateIdList);
        /// <summary>
        /// Pauses the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        void MeetingsPauseMeeting(string id);

        /// <summary>
        /// Pauses the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsPauseMeetingWithHttpInfo(string id);
        /// <summary>
        /// Puts meeting in prepare state
        /// </summary>
        /// <param name="id">Meeting Id</param>
        void MeetingsPrepareMeeting(string id);

        /// <summary>
        /// Puts meeting in prepare state
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsPrepareMeetingWithHttpInfo(string id);
        /// <summary>
        /// Publishes a nameplate to the device(s) used by meeting&#39;s delegate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId">Meeting delegate Id</param>
        void MeetingsPublishMeetingDelegateNameplate(string id, string delegateId);

        /// <summary>
        /// Publishes a nameplate to the device(s) used by meeting&#39;s delegate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId">Meeting delegate Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsPublishMeetingDelegateNameplateWithHttpInfo(string id, string delegateId);
        /// <summary>
        /// Publishes a nameplate to the device(s) used by meeting&#39;s delegates
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateIdList"></param>
        void MeetingsPublishMeetingDelegateNameplates(string id, List<string> delegateIdList);

        /// <summary>
        /// Publishes a nameplate to the device(s) used by meeting&#39;s delegates
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateIdList"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsPublishMeetingDelegateNameplatesWithHttpInfo(string id, List<string> delegateIdList);
        /// <summary>
        /// Removes a meeting agendaitem
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="sequence">Agenda item sequence</param>
        void MeetingsRemoveAgendaItem(string id, string sequence);

        /// <summary>
        /// Removes a meeting agendaitem
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="sequence">Agenda item sequence</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsRemoveAgendaItemWithHttpInfo(string id, string sequence);
        /// <summary>
        /// Removes a delegate from a meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        void MeetingsRemoveDelegateFromMeeting(string id, string delegateId);

        /// <summary>
        /// Removes a delegate from a meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsRemoveDelegateFromMeetingWithHttpInfo(string id, string delegateId);
        /// <summary>
        /// Removes a meeting delegate from meeting group
        /// </summary>
        /// <param name="id"></param>
        /// <param name="groupId">The meeting group Id</param>
        /// <param name="delegateId">The meeting delegate Id</param>
        void MeetingsRemoveMeetingDelegateFromMeetingGroup(string id, string groupId, string delegateId);

        /// <summary>
        /// Removes a meeting delegate from meeting group
        /// </summary>
        /// <param name="id"></param>
        /// <param name="groupId">The meeting group Id</param>
        /// <param name="delegateId">The meeting delegate Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsRemoveMeetingDelegateFromMeetingGroupWithHttpInfo(string id, string groupId, string delegateId);
        /// <summary>
        /// Reschedules a previously scheduled meeting which is already in the Cancelled or Finished state
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>MeetingDetails</returns>
        MeetingDetails MeetingsRescheduleMeeting(string id);

        /// <summary>
        /// Reschedules a previously scheduled meeting which is already in the Cancelled or Finished state
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>ApiResponse of MeetingDetails</returns>
        ApiResponse<MeetingDetails> MeetingsRescheduleMeetingWithHttpInfo(string id);
        /// <summary>
        /// Resets a meeting delegate&#39;s nameplate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId">The meeting delegate Id</param>
        void MeetingsResetMeetingDelegateNameplate(string id, string delegateId);

        /// <summary>
        /// Resets a meeting delegate&#39;s nameplate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId">The meeting delegate Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsResetMeetingDelegateNameplateWithHttpInfo(string id, string delegateId);
        /// <summary>
        /// Resumes the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        void MeetingsResumeMeeting(string id);

        /// <summary>
        /// Resumes the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsResumeMeetingWithHttpInfo(string id);
        /// <summary>
        /// Creates a meeting
        /// </summary>
        /// <param name="request">Meeting data</param>
        /// <returns>MeetingDetails</returns>
        MeetingDetails MeetingsScheduleMeeting(ScheduleMeetingRequest request);

        /// <summary>
        /// Creates a meeting
        /// </summary>
        /// <param name="request">Meeting data</param>
        /// <returns>ApiResponse of MeetingDetails</returns>
        ApiResponse<MeetingDetails> MeetingsScheduleMeetingWithHttpInfo(ScheduleMeetingRequest request);
        /// <summary>
        /// Seats a meeting delegate
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <param name="seatNumber">Delegate seat position info</param>
        void MeetingsSeatMeetingDelegate(string id, string delegateId, int? seatNumber);

        /// <summary>
        /// Seats a meeting delegate
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <param name="seatNumber">Delegate seat position info</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsSeatMeetingDelegateWithHttpInfo(string id, string delegateId, int? seatNumber);
        /// <summary>
        /// Starts the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        void MeetingsStartMeeting(string id);

        /// <summary>
        /// Starts the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsStartMeetingWithHttpInfo(string id);
        /// <summary>
        /// Unseats a meeting delegate
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        void MeetingsUnseatMeetingDelegate(string id, string delegateId);

        /// <summary>
        /// Unseats a meeting delegate
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsUnseatMeetingDelegateWithHttpInfo(string id, string delegateId);
        /// <summary>
        /// Changes the nameplate layout used for a meeting delegate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId"></param>
        /// <param name="nameplateLayoutId">New layout Id</param>
        void MeetingsUpdateMeetingDelegateNameplate(string id, string delegateId, string nameplateLayoutId);

        /// <summary>
        /// Changes the nameplate layout used for a meeting delegate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId"></param>
        /// <param name="nameplateLayoutId">New layout Id</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsUpdateMeetingDelegateNameplateWithHttpInfo(string id, string delegateId, string nameplateLayoutId);
        /// <summary>
        /// Updates the title of a meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="title">New title</param>
        void MeetingsUpdateMeetingTitle(string id, string title);

        /// <summary>
        /// Updates the title of a meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="title">New title</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> MeetingsUpdateMeetingTitleWithHttpInfo(string id, string title);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Adds an agenda item to a meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="request">Add meeting agendaitem request details</param>
        /// <returns>Task of MeetingAgendaItem</returns>
        System.Threading.Tasks.Task<MeetingAgendaItem> MeetingsAddAgendaItemAsync(string id, AddAgendaItemRequest request);

        /// <summary>
        /// Adds an agenda item to a meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="request">Add meeting agendaitem request details</param>
        /// <returns>Task of ApiResponse (MeetingAgendaItem)</returns>
        System.Threading.Tasks.Task<ApiResponse<MeetingAgendaItem>> MeetingsAddAgendaItemAsyncWithHttpInfo(string id, AddAgendaItemRequest request);
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsAssignDelegatesToSeatsAsync(string id, List<DelegateSeatInfo> data);

        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsAssignDelegatesToSeatsAsyncWithHttpInfo(string id, List<DelegateSeatInfo> data);
        /// <summary>
        /// Changes the nameplate layout used by the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <param name="nameplateLayoutId">New nameplate layout Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsChangeMeetingNameplateLayoutAsync(string id, string nameplateLayoutId);

        /// <summary>
        /// Changes the nameplate layout used by the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <param name="nameplateLayoutId">New nameplate layout Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsChangeMeetingNameplateLayoutAsyncWithHttpInfo(string id, string nameplateLayoutId);
        /// <summary>
        /// Changes the meeting state
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state">Meeting state (either Resume, Start, End or Pause)</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsChangeMeetingStateAsync(string id, string state);

        /// <summary>
        /// Changes the meeting state
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state">Meeting state (either Resume, Start, End or Pause)</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsChangeMeetingStateAsyncWithHttpInfo(string id, string state);
        /// <summary>
        /// Disables an agendaitem&#39;s catering item
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cateringItemId"></param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsDisableCateringItemForMeetingAsync(string id, string cateringItemId);

        /// <summary>
        /// Disables an agendaitem&#39;s catering item
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cateringItemId"></param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsDisableCateringItemForMeetingAsyncWithHttpInfo(string id, string cateringItemId);
        /// <summary>
        /// Adds a catering item to the agendaitem
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cateringItemId"></param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsEnableCateringItemForMeetingAsync(string id, string cateringItemId);

        /// <summary>
        /// Adds a catering item to the agendaitem
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cateringItemId"></param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsEnableCateringItemForMeetingAsyncWithHttpInfo(string id, string cateringItemId);
        /// <summary>
        /// Ends the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsEndMeetingAsync(string id);

        /// <summary>
        /// Ends the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsEndMeetingAsyncWithHttpInfo(string id);
        /// <summary>
        /// Gets list of authorities taking part in meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>Task of List&lt;AuthorityInfo&gt;</returns>
        System.Threading.Tasks.Task<List<AuthorityInfo>> MeetingsGetAuthoritiesForMeetingAsync(string id);

        /// <summary>
        /// Gets list of authorities taking part in meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>Task of ApiResponse (List&lt;AuthorityInfo&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<AuthorityInfo>>> MeetingsGetAuthoritiesForMeetingAsyncWithHttpInfo(string id);
        /// <summary>
        /// Gets the badge states of the seats occupied by a meeting&#39;s attendees, both in the room and remotes
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>Task of List&lt;SeatBadgeState&gt;</returns>
        System.Threading.Tasks.Task<List<SeatBadgeState>> MeetingsGetBadgeStatesAsync(string id);

        /// <summary>
        /// Gets the badge states of the seats occupied by a meeting&#39;s attendees, both in the room and remotes
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>Task of ApiResponse (List&lt;SeatBadgeState&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<SeatBadgeState>>> MeetingsGetBadgeStatesAsyncWithHttpInfo(string id);
        /// <summary>
        /// Gets associated issues for a meeting&#39;s nameplate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId">Meeting delegate Id</param>
        /// <returns>Task of NameplateIssue</returns>
        System.Threading.Tasks.Task<NameplateIssue> MeetingsGetMeetingDelegateNameplateIssueAsync(string id, string delegateId);

        /// <summary>
        /// Gets associated issues for a meeting&#39;s nameplate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId">Meeting delegate Id</param>
        /// <returns>Task of ApiResponse (NameplateIssue)</returns>
        System.Threading.Tasks.Task<ApiResponse<NameplateIssue>> MeetingsGetMeetingDelegateNameplateIssueAsyncWithHttpInfo(string id, string delegateId);
        /// <summary>
        /// Gets a list of pictures of a meeting&#39;s meeting delegates
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of List&lt;DelegatePictureData&gt;</returns>
        System.Threading.Tasks.Task<List<DelegatePictureData>> MeetingsGetMeetingDelegatePicturesAsync(string id);

        /// <summary>
        /// Gets a list of pictures of a meeting&#39;s meeting delegates
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of ApiResponse (List&lt;DelegatePictureData&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<DelegatePictureData>>> MeetingsGetMeetingDelegatePicturesAsyncWithHttpInfo(string id);
        /// <summary>
        /// Get meeting details
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of MeetingDetails</returns>
        System.Threading.Tasks.Task<MeetingDetails> MeetingsGetMeetingDetailsAsync(string id);

        /// <summary>
        /// Get meeting details
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of ApiResponse (MeetingDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<MeetingDetails>> MeetingsGetMeetingDetailsAsyncWithHttpInfo(string id);
        /// <summary>
        /// Gets list of issues relating to nameplates of meeting delegates
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of List&lt;NameplateIssue&gt;</returns>
        System.Threading.Tasks.Task<List<NameplateIssue>> MeetingsGetMeetingNameplateIssuesAsync(string id);

        /// <summary>
        /// Gets list of issues relating to nameplates of meeting delegates
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of ApiResponse (List&lt;NameplateIssue&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<NameplateIssue>>> MeetingsGetMeetingNameplateIssuesAsyncWithHttpInfo(string id);
        /// <summary>
        /// Gets list of all meetings filtered by state
        /// </summary>
        /// <param name="state">Meeting state</param>
        /// <returns>Task of List&lt;MeetingInfo&gt;</returns>
        System.Threading.Tasks.Task<List<MeetingInfo>> MeetingsGetMeetingsByStateAsync(string state);

        /// <summary>
        /// Gets list of all meetings filtered by state
        /// </summary>
        /// <param name="state">Meeting state</param>
        /// <returns>Task of ApiResponse (List&lt;MeetingInfo&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<MeetingInfo>>> MeetingsGetMeetingsByStateAsyncWithHttpInfo(string state);
        /// <summary>
        /// Gets list of all meetings filtered by state which are scheduled to start between the provided interval
        /// </summary>
        /// <param name="state">Meeting state</param>
        /// <param name="from">:Scheduled start time lower bound (inclusive)</param>
        /// <param name="to">Scheduled start time upper bound (inclusive)</param>
        /// <returns>Task of List&lt;MeetingInfo&gt;</returns>
        System.Threading.Tasks.Task<List<MeetingInfo>> MeetingsGetMeetingsByStateBetweenAsync(string state, string from, string to);

        /// <summary>
        /// Gets list of all meetings filtered by state which are scheduled to start between the provided interval
        /// </summary>
        /// <param name="state">Meeting state</param>
        /// <param name="from">:Scheduled start time lower bound (inclusive)</param>
        /// <param name="to">Scheduled start time upper bound (inclusive)</param>
        /// <returns>Task of ApiResponse (List&lt;MeetingInfo&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<MeetingInfo>>> MeetingsGetMeetingsByStateBetweenAsyncWithHttpInfo(string state, string from, string to);
        /// <summary>
        /// Gets list of all meetings filtered by state which are scheduled to start after the provided time
        /// </summary>
        /// <param name="state">Meeting state</param>
        /// <param name="since">Scheduled start time lower bound (inclusive)</param>
        /// <returns>Task of List&lt;MeetingInfo&gt;</returns>
        System.Threading.Tasks.Task<List<MeetingInfo>> MeetingsGetMeetingsByStateSinceAsync(string state, string since);

        /// <summary>
        /// Gets list of all meetings filtered by state which are scheduled to start after the provided time
        /// </summary>
        /// <param name="state">Meeting state</param>
        /// <param name="since">Scheduled start time lower bound (inclusive)</param>
        /// <returns>Task of ApiResponse (List&lt;MeetingInfo&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<MeetingInfo>>> MeetingsGetMeetingsByStateSinceAsyncWithHttpInfo(string state, string since);
        /// <summary>
        /// Gets the list of reply requests for the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of List&lt;MeetingDelegate&gt;</returns>
        System.Threading.Tasks.Task<List<MeetingDelegate>> MeetingsGetReplyListAsync(string id);

        /// <summary>
        /// Gets the list of reply requests for the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of ApiResponse (List&lt;MeetingDelegate&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<MeetingDelegate>>> MeetingsGetReplyListAsyncWithHttpInfo(string id);
        /// <summary>
        /// Gets the list of speaking requests for the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of List&lt;MeetingDelegate&gt;</returns>
        System.Threading.Tasks.Task<List<MeetingDelegate>> MeetingsGetRequestListAsync(string id);

        /// <summary>
        /// Gets the list of speaking requests for the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of ApiResponse (List&lt;MeetingDelegate&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<MeetingDelegate>>> MeetingsGetRequestListAsyncWithHttpInfo(string id);
        /// <summary>
        /// Gets the list of speakers for the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of List&lt;MeetingDelegate&gt;</returns>
        System.Threading.Tasks.Task<List<MeetingDelegate>> MeetingsGetSpeakerListAsync(string id);

        /// <summary>
        /// Gets the list of speakers for the meeting
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of ApiResponse (List&lt;MeetingDelegate&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<MeetingDelegate>>> MeetingsGetSpeakerListAsyncWithHttpInfo(string id);
        /// <summary>
        /// Starts the next agendaitem
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsGoToNextAgendaItemAsync(string id);

        /// <summary>
        /// Starts the next agendaitem
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsGoToNextAgendaItemAsyncWithHttpInfo(string id);
        /// <summary>
        /// Starts the previous agendaitem
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsGoToPreviousAgendaItemAsync(string id);

        /// <summary>
        /// Starts the previous agendaitem
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsGoToPreviousAgendaItemAsyncWithHttpInfo(string id);
        /// <summary>
        /// Invites a delegate to a meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsInviteDelegateToMeetingAsync(string id, string delegateId);

        /// <summary>
        /// Invites a delegate to a meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsInviteDelegateToMeetingAsyncWithHttpInfo(string id, string delegateId);
        /// <summary>
        /// Invites multiple delegates to a meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <param name="delegateIdList"></param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsInviteDelegatesToMeetingAsync(string id, List<string> delegateIdList);

        /// <summary>
        /// Invites multiple delegates to a meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <param name="delegateIdList"></param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsInviteDelegatesToMeetingAsyncWithHttpInfo(string id, List<string> delegateIdList);
        /// <summary>
        /// Pauses the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsPauseMeetingAsync(string id);

        /// <summary>
        /// Pauses the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsPauseMeetingAsyncWithHttpInfo(string id);
        /// <summary>
        /// Puts meeting in prepare state
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsPrepareMeetingAsync(string id);

        /// <summary>
        /// Puts meeting in prepare state
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsPrepareMeetingAsyncWithHttpInfo(string id);
        /// <summary>
        /// Publishes a nameplate to the device(s) used by meeting&#39;s delegate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId">Meeting delegate Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsPublishMeetingDelegateNameplateAsync(string id, string delegateId);

        /// <summary>
        /// Publishes a nameplate to the device(s) used by meeting&#39;s delegate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId">Meeting delegate Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsPublishMeetingDelegateNameplateAsyncWithHttpInfo(string id, string delegateId);
        /// <summary>
        /// Publishes a nameplate to the device(s) used by meeting&#39;s delegates
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateIdList"></param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsPublishMeetingDelegateNameplatesAsync(string id, List<string> delegateIdList);

        /// <summary>
        /// Publishes a nameplate to the device(s) used by meeting&#39;s delegates
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateIdList"></param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsPublishMeetingDelegateNameplatesAsyncWithHttpInfo(string id, List<string> delegateIdList);
        /// <summary>
        /// Removes a meeting agendaitem
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="sequence">Agenda item sequence</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsRemoveAgendaItemAsync(string id, string sequence);

        /// <summary>
        /// Removes a meeting agendaitem
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="sequence">Agenda item sequence</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsRemoveAgendaItemAsyncWithHttpInfo(string id, string sequence);
        /// <summary>
        /// Removes a delegate from a meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsRemoveDelegateFromMeetingAsync(string id, string delegateId);

        /// <summary>
        /// Removes a delegate from a meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsRemoveDelegateFromMeetingAsyncWithHttpInfo(string id, string delegateId);
        /// <summary>
        /// Removes a meeting delegate from meeting group
        /// </summary>
        /// <param name="id"></param>
        /// <param name="groupId">The meeting group Id</param>
        /// <param name="delegateId">The meeting delegate Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsRemoveMeetingDelegateFromMeetingGroupAsync(string id, string groupId, string delegateId);

        /// <summary>
        /// Removes a meeting delegate from meeting group
        /// </summary>
        /// <param name="id"></param>
        /// <param name="groupId">The meeting group Id</param>
        /// <param name="delegateId">The meeting delegate Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsRemoveMeetingDelegateFromMeetingGroupAsyncWithHttpInfo(string id, string groupId, string delegateId);
        /// <summary>
        /// Reschedules a previously scheduled meeting which is already in the Cancelled or Finished state
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>Task of MeetingDetails</returns>
        System.Threading.Tasks.Task<MeetingDetails> MeetingsRescheduleMeetingAsync(string id);

        /// <summary>
        /// Reschedules a previously scheduled meeting which is already in the Cancelled or Finished state
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <returns>Task of ApiResponse (MeetingDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<MeetingDetails>> MeetingsRescheduleMeetingAsyncWithHttpInfo(string id);
        /// <summary>
        /// Resets a meeting delegate&#39;s nameplate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId">The meeting delegate Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsResetMeetingDelegateNameplateAsync(string id, string delegateId);

        /// <summary>
        /// Resets a meeting delegate&#39;s nameplate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId">The meeting delegate Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsResetMeetingDelegateNameplateAsyncWithHttpInfo(string id, string delegateId);
        /// <summary>
        /// Resumes the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsResumeMeetingAsync(string id);

        /// <summary>
        /// Resumes the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsResumeMeetingAsyncWithHttpInfo(string id);
        /// <summary>
        /// Creates a meeting
        /// </summary>
        /// <param name="request">Meeting data</param>
        /// <returns>Task of MeetingDetails</returns>
        System.Threading.Tasks.Task<MeetingDetails> MeetingsScheduleMeetingAsync(ScheduleMeetingRequest request);

        /// <summary>
        /// Creates a meeting
        /// </summary>
        /// <param name="request">Meeting data</param>
        /// <returns>Task of ApiResponse (MeetingDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<MeetingDetails>> MeetingsScheduleMeetingAsyncWithHttpInfo(ScheduleMeetingRequest request);
        /// <summary>
        /// Seats a meeting delegate
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <param name="seatNumber">Delegate seat position info</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsSeatMeetingDelegateAsync(string id, string delegateId, int? seatNumber);

        /// <summary>
        /// Seats a meeting delegate
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <param name="seatNumber">Delegate seat position info</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsSeatMeetingDelegateAsyncWithHttpInfo(string id, string delegateId, int? seatNumber);
        /// <summary>
        /// Starts the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsStartMeetingAsync(string id);

        /// <summary>
        /// Starts the meeting
        /// </summary>
        /// <param name="id">The meeting Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsStartMeetingAsyncWithHttpInfo(string id);
        /// <summary>
        /// Unseats a meeting delegate
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsUnseatMeetingDelegateAsync(string id, string delegateId);

        /// <summary>
        /// Unseats a meeting delegate
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsUnseatMeetingDelegateAsyncWithHttpInfo(string id, string delegateId);
        /// <summary>
        /// Changes the nameplate layout used for a meeting delegate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId"></param>
        /// <param name="nameplateLayoutId">New layout Id</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsUpdateMeetingDelegateNameplateAsync(string id, string delegateId, string nameplateLayoutId);

        /// <summary>
        /// Changes the nameplate layout used for a meeting delegate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="delegateId"></param>
        /// <param name="nameplateLayoutId">New layout Id</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsUpdateMeetingDelegateNameplateAsyncWithHttpInfo(string id, string delegateId, string nameplateLayoutId);
        /// <summary>
        /// Updates the title of a meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="title">New title</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task MeetingsUpdateMeetingTitleAsync(string id, string title);

        /// <summary>
        /// Updates the title of a meeting
        /// </summary>
        /// <param name="id">Meeting Id</param>
        /// <param name="title">New title</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> MeetingsUpdateMeetingTitleAsyncWithHttpInfo(string id, string title);
        #endregion Asynchronous Operations
    }
}
