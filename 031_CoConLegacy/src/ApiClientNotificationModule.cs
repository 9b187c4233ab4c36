using CoCon.Legacy.ApiModels;
using System.Threading.Tasks;

namespace CoCon.Legacy
{
    /// <summary>
    /// Acts as clock for API clients and supplys them with next events
    /// to send to API clients
    /// </summary>
    public class ApiClientNotificationModule
    {
        #region Private fields

        private ApiClientAggregate _apiClients;
        private bool _isRunning;

        #endregion

        #region Public methods

        /// <summary>
        /// Constructs a <see cref="ApiClientNotificationModule"/>
        /// </summary>
        /// <param name="apiClients">Thread save collection of all connected API clients</param>
        public ApiClientNotificationModule(ApiClientAggregate apiClients)
        {
            _apiClients = apiClients;
        }

        /// <summary>
        /// Starts notification module (Supplys API clients with next events)
        /// </summary>
        public void Start()
        {
            // The async lambda makes this an async void delegate, so the task counts as finished
            // at the first await and an exception in the loop is not observed through it.
            Task task = new Task(async () =>
            {
                while (_isRunning)
                {
                    foreach (ApiClient apiClient in _apiClients.GetApiClients().Values)
                    {
                        apiClient.GetNextEvent();
                    }

                    // The 10 ms pause keeps the loop from spinning; each client is polled at most
                    // about 100 times a second.
                    await Task.Delay(10);
                }
            }, TaskCreationOptions.LongRunning);

            // This flag must be set before the task starts, or the loop sees false and exits at
            // once.
            _isRunning = true;

            task.Start();
        }

        /// <summary>
        /// Stops notification module
        /// </summary>
        public void Stop()
        {
            // The loop may still finish its current pass after this, so a client can be polled
            // once more after it is stopped.
            _isRunning = false;

            foreach (ApiClient apiClient in _apiClients.GetApiClients().Values)
            {
                apiClient.Stop();
            }
        }

        #endregion
    }
}
