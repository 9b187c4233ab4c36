using System;
using System.Collections.Generic;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IGroupsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Object</returns>
        Object GroupsAssignDelegatesToGroup(string id, EditGroupDelegatesModel model);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object</returns>
        ApiResponse<Object> GroupsAssignDelegatesToGroupWithHttpInfo(string id, EditGroupDelegatesModel model);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>GroupDetails</returns>
        GroupDetails GroupsChangeDelegateGroupDetails(string id, GroupData data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of GroupDetails</returns>
        ApiResponse<GroupDetails> GroupsChangeDelegateGroupDetailsWithHttpInfo(string id, GroupData data);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>GroupDetails</returns>
        GroupDetails GroupsCreateDelegateGroup(GroupData data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of GroupDetails</returns>
        ApiResponse<GroupDetails> GroupsCreateDelegateGroupWithHttpInfo(GroupData data);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>GroupDetails</returns>
        GroupDetails GroupsGetDelegateGroupDetails(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of GroupDetails</returns>
        ApiResponse<GroupDetails> GroupsGetDelegateGroupDetailsWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;GroupInfo&gt;</returns>
        List<GroupInfo> GroupsGetDelegateGroups();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;GroupInfo&gt;</returns>
        ApiResponse<List<GroupInfo>> GroupsGetDelegateGroupsWithHttpInfo();
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        void GroupsRemoveDelegateGroup(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> GroupsRemoveDelegateGroupWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Object</returns>
        Object GroupsUnassignDelegatesFromGroup(string id, EditGroupDelegatesModel model);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object</returns>
        ApiResponse<Object> GroupsUnassignDelegatesFromGroupWithHttpInfo(string id, EditGroupDelegatesModel model);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of Object</returns>
        System.Threading.Tasks.Task<Object> GroupsAssignDelegatesToGroupAsync(string id, EditGroupDelegatesModel model);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (Object)</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> GroupsAssignDelegatesToGroupAsyncWithHttpInfo(string id, EditGroupDelegatesModel model);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of GroupDetails</returns>
        System.Threading.Tasks.Task<GroupDetails> GroupsChangeDelegateGroupDetailsAsync(string id, GroupData data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (GroupDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<GroupDetails>> GroupsChangeDelegateGroupDetailsAsyncWithHttpInfo(string id, GroupData data);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of GroupDetails</returns>
        System.Threading.Tasks.Task<GroupDetails> GroupsCreateDelegateGroupAsync(GroupData data);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (GroupDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<GroupDetails>> GroupsCreateDelegateGroupAsyncWithHttpInfo(GroupData data);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of GroupDetails</returns>
        System.Threading.Tasks.Task<GroupDetails> GroupsGetDelegateGroupDetailsAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (GroupDetails)</returns>
        System.Threading.Tasks.Task<ApiResponse<GroupDetails>> GroupsGetDelegateGroupDetailsAsyncWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;GroupInfo&gt;</returns>
        System.Threading.Tasks.Task<List<GroupInfo>> GroupsGetDelegateGroupsAsync();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;GroupInfo&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<GroupInfo>>> GroupsGetDelegateGroupsAsyncWithHttpInfo();
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task GroupsRemoveDelegateGroupAsync(string id);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> GroupsRemoveDelegateGroupAsyncWithHttpInfo(string id);
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of Object</returns>
        System.Threading.Tasks.Task<Object> GroupsUnassignDelegatesFromGroupAsync(string id, EditGroupDelegatesModel model);

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (Object)</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> GroupsUnassignDelegatesFromGroupAsyncWithHttpInfo(string id, EditGroupDelegatesModel model);
        #endregion Asynchronous Operations
    }
}
