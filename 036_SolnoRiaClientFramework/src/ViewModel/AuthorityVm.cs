/*
 * Wraps the authority calls of the ClientViewModel's AuthoritiesApi and MeetingsApi for use by the
 * UI layer. The read methods (active, expired, per meeting) and the bulk delete catch every
 * exception, log it, and then return an empty list or simply finish. Callers therefore cannot tell
 * a failed request from an empty result. The create, update and patch methods have no handler, so
 * their exceptions reach the caller. Every call goes through the ViewModel property, which the
 * constructor sets before any method can be used.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using SolnoRia.ClientFramework.Service;
using CoConServiceApiClient.Model;
using NLog;
using Authority = SolnoRia.DataAccess.Authority;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    public class AuthorityVm : ViewModelBase
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #region Viewmodel

        private ClientViewModel _ViewModel;
        private ObservableCollection<Authority> _AvaliableAuthorities;

        public ClientViewModel ViewModel
        {
            get { return _ViewModel; }
            set
            {
                // An instance equal to the current one is ignored without raising a notification.
                // While the field is still null, any assignment is stored and raises the
                // notification, even an assignment of null.
                if (_ViewModel != null && _ViewModel.Equals(value)) return;
                _ViewModel = value;
                RaisePropertyChanged("ViewModel");
            }
        }

        public ObservableCollection<Authority> AvaliableAuthorities
        {
            get { return _AvaliableAuthorities; }
            set
            {
                // This uses the same rule as ViewModel: an equal collection is ignored, and a
                // first assignment always notifies.
                if (_AvaliableAuthorities != null && _AvaliableAuthorities.Equals(value)) return;
                _AvaliableAuthorities = value;
                RaisePropertyChanged("AvaliableAuthorities");
            }
        }

        #endregion Viewmodel

        public AuthorityVm(Dispatcher uiDispatcher, ClientViewModel viewModel)
            : base(uiDispatcher)
        {
            ViewModel = viewModel;
        }

        #region Single Actions

        public ICollection<AuthorityInfo> GetRelatedAuthorities()
        {
            try
            {
                // Any exception, including a failed request, ends here as an empty list rather
                // than propagating.
                return ViewModel.AuthoritiesApi.AuthoritiesGetAllActiveAuthorities();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                return new List<AuthorityInfo>();
            }
        }

        public async Task<ICollection<AuthorityInfo>> GetRelatedAuthoritiesAsync()
        {
            try
            {
                // The await sits inside the try, so a faulted request task is caught too and
                // becomes an empty list.
                return await ViewModel.AuthoritiesApi.AuthoritiesGetAllActiveAuthoritiesAsync();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                return new List<AuthorityInfo>();
            }
        }

        public ICollection<AuthorityInfo> GetExpiredAuthorities()
        {
            try
            {
                // Failures are logged and become an empty list, the same as in
                // GetRelatedAuthorities.
                return ViewModel.AuthoritiesApi.AuthoritiesGetAllExpiredAuthorities();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                return new List<AuthorityInfo>();
            }
        }

        public async Task<ICollection<AuthorityInfo>> GetExpiredAuthoritiesAsync()
        {
            try
            {
                return await ViewModel.AuthoritiesApi.AuthoritiesGetAllExpiredAuthoritiesAsync();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                return new List<AuthorityInfo>();
            }
        }

        public ICollection<AuthorityInfo> GetMeetingAuthorities(int meetingId)
        {
            try
            {
                // The meeting id is sent as its decimal string, so 42 becomes "42".
                return ViewModel.MeetingsApi.MeetingsGetAuthoritiesForMeeting(meetingId.ToString());
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
                return new List<AuthorityInfo>();
            }
        }

        public async Task DeleteAuthorities(string[] authorityIds)
        {
            try
            {
                // The array is copied into a List for the API call. Failures are only logged, so
                // the caller's await completes normally even if nothing was deleted.
                await ViewModel.AuthoritiesApi.AuthoritiesDeleteAuthoritiesAsync(authorityIds.ToList());
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Create a new authority at server.
        /// </summary>
        /// <param name="request">Data for new authority.</param>
        /// <returns>Created Authority info.</returns>
        public async Task<AuthorityInfo> CreateAuthority(AuthorityData request)
        {
            // There is no try/catch here, unlike the read methods, so any exception from the
            // server call reaches the caller.
            return await ViewModel.AuthoritiesApi.AuthoritiesRegisterAuthorityAsync(request);
        }

        /// <summary>
        /// Update the values of an authority at server.
        /// </summary>
        /// <param name="id">Id of authority.</param>
        /// <param name="data">New values.</param>
        /// <returns>True if the server reported success.</returns>
        public async Task<bool> UpdateAuthority(string id, AuthorityData data)
        {
            var response = await ViewModel.AuthoritiesApi.AuthoritiesUpdateAuthorityAsync(id, data);
            // A response with no value yields false through GetValueOrDefault, so "no answer" and
            // "failed" look the same to the caller.
            return response.GetValueOrDefault();
        }

        /// <summary>
        /// Update tags of an authority at server.
        /// </summary>
        /// <param name="id">Id of authority.</param>
        /// <param name="datas">New values.</param>
        public async Task PatchAuthority(string id, List<OperationAuthorityData> datas)
        {
            // The operation list is wrapped in a JSON Patch document before sending. Exceptions
            // from the call propagate.
            var request = new JsonPatchDocumentAuthorityData(datas);
            await ViewModel.AuthoritiesApi.AuthoritiesPatchAuthorityAsync(id, request);
        }

        #endregion Single Actions
    }
}
