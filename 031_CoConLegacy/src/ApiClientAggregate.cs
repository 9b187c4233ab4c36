using Common.Logging;
using CoCon.Legacy.ApiModels;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace CoCon.Legacy
{
    /// <summary>
    /// Aggregates and manages all <see cref="ApiClient"/>
    /// </summary>
    public class ApiClientAggregate
    {
        #region Private fields

        private readonly ILog _log;
        private ConcurrentDictionary<Guid, ApiClient> _apiClients;

        #endregion

        #region Public methods

        /// <summary>
        /// Constructs an <see cref="ApiClientAggregate"/>
        /// </summary>
        public ApiClientAggregate(ILog log)
        {
            _log = log;
            _apiClients = new ConcurrentDictionary<Guid, ApiClient>();
        }

        /// <summary>
        /// Gets all <see cref="ApiClient"/>
        /// </summary>
        /// <returns></returns>
        public IReadOnlyDictionary<Guid, ApiClient> GetApiClients()
        {
            // The live dictionary is returned, not a copy, so callers see later additions and
            // removals and can enumerate it while other threads change it.
            return _apiClients;
        }

        /// <summary>
        /// Gets information whether the client with specified ID is already
        /// contained in the aggregate or not.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        public bool IsClientContained(Guid clientId)
        {
            return _apiClients.ContainsKey(clientId);
        }

        /// <summary>
        /// Gets specified <see cref="ApiClient"/> by its ID
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        public ApiClient GetApiClient(Guid clientId)
        {
            if (!IsClientContained(clientId))
            {
                return null;
            }

            // The key can be removed between the check and this call, in which case apiClient is
            // null and null is returned.
            _apiClients.TryGetValue(clientId, out ApiClient apiClient);

            return apiClient;
        }

        /// <summary>
        /// Adds the given <see cref="ApiClient"/> to the aggregate if the
        /// client is not already contained.
        /// </summary>
        /// <param name="apiClient"></param>
        public void AddApiClient(ApiClient apiClient)
        {
            try
            {
                if (!IsClientContained(apiClient.Id))
                {
                    // The handler is attached before the client is added, so a session that closes
                    // right after insertion still reaches removal.
                    apiClient.SessionClosed += ApiClient_SessionClosed;
                    // Two concurrent adds with the same ID can both pass the check; only one
                    // TryAdd succeeds, but both clients keep the handler attached.
                    _apiClients.TryAdd(apiClient.Id, apiClient);
                }
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
        }

        /// <summary>
        /// Removes an <see cref="ApiClient"/> by its id if the client is not already removed.
        /// </summary>
        /// <param name="clientId"></param>
        public void RemoveApiClient(Guid clientId)
        {
            try
            {
                // TryRemove lets only one caller win for a given ID, so Stop and the handler
                // detach run at most once per removed client.
                if (IsClientContained(clientId) &&
                    _apiClients.TryRemove(clientId, out ApiClient apiClient) &&
                    apiClient != null)
                {
                    // Stop runs before the handler is detached, so a SessionClosed raised from
                    // within Stop re-enters RemoveApiClient, which then finds no entry and does
                    // nothing.
                    apiClient.Stop();
                    apiClient.SessionClosed -= ApiClient_SessionClosed;
                }
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Removes client from aggregate if the event <see cref="ApiClient.SessionClosed"/> occured.
        /// </summary>
        /// <param name="clientId">The ID of the client whose session is closed</param>
        private void ApiClient_SessionClosed(Guid clientId)
        {
            // Removal happens on the thread that raised the event.
            RemoveApiClient(clientId);

            _log.Info(string.Format("API client {0} session closed...", clientId));
        }

        #endregion
    }
}
