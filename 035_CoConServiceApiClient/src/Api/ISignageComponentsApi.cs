using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;

namespace CoConServiceApiClient.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ISignageComponentsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;SignageComponent&gt;</returns>
        List<SignageComponent> SignageComponentsGetAvailableComponents();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;SignageComponent&gt;</returns>
        ApiResponse<List<SignageComponent>> SignageComponentsGetAvailableComponentsWithHttpInfo();
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;SignageComponent&gt;</returns>
        System.Threading.Tasks.Task<List<SignageComponent>> SignageComponentsGetAvailableComponentsAsync();

        /// <exception cref="CoConServiceApiClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;SignageComponent&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<SignageComponent>>> SignageComponentsGetAvailableComponentsAsyncWithHttpInfo();
        #endregion Asynchronous Operations
    }
}
