/*
 * Keeps the client's list of conference services in step with the server and tracks which service
 * each seat currently has. Requests go through `Service<ICoCoSService>`. Loading is gated by
 * `IsServiceLicensed`. Server notifications (added, edited, deleted, seat state changed) are
 * applied to `AllServices` and to the seats of `_viewModel.RoomData` through `UIDispatcher`.
 * `SelectedService` is moved whenever the list changes, so it stays on an item that is still
 * listed, or becomes null. Operator messages are shown through the `MessageBoxHandler` event, and
 * the server is told to close its popup only after an OK.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Service;
using NLog;
using ServiceState = SolnoRia.ClientFramework.Service.CoConServiceState;
using MessageHandler = SolnoRia.ClientFramework.ViewModel.MeetingDataVm.MessageHandler;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    public class ServiceVM : ViewModelBase
    {
        #region fields
        /// <summary>
        /// Created empty in the constructor, so the loaders and handlers can `Clear`/`Add` without
        /// a null check; it is refilled in place rather than replaced.
        /// </summary>
        private ObservableCollection<ConferenceService> _AllServices;
        private ConferenceService _SelectedService;
        /// <summary>
        /// Multi-selection used by `DeleteService`; it stays null until a caller assigns it, and
        /// `DeleteService` then sends nothing.
        /// </summary>
        private ObservableCollection<ConferenceService> _SelectedServices;

        private bool _IsReadOnlyMode;
        private Manipulation _ServiceManipulation;
        private bool _IsServiceLicensed;

        public event MessageHandler MessageBoxHandler;
        /// <summary>
        /// Returns the subscriber's answer unchanged; with no subscriber the result is `Cancel`,
        /// which `HandleMsgToOperatorSent` treats as "not acknowledged".
        /// </summary>
        protected MessageBoxResult OnMessageBox(string message, string caption, MessageBoxButton buttons, MessageBoxImage icon = MessageBoxImage.None)
        {
            if (MessageBoxHandler != null)
            {
                return MessageBoxHandler(message, caption, buttons, icon);
            }
            return MessageBoxResult.Cancel;
        }

        /// <summary>
        /// Supplies `IsServiceMgmtShow`, `AppMod` and `RoomData` for the seat-state handlers.
        /// </summary>
        private readonly ClientViewModel _viewModel;
        #endregion fields

        #region properties

        /// <summary>
        /// Collection of all available conference services
        /// </summary>
        public ObservableCollection<ConferenceService> AllServices
        {
            get { return _AllServices; }
            set
            {
                // While the field is still null the check fails, so the first assignment always
                // raises `PropertyChanged`, even for null.
                if (_AllServices != null && _AllServices.Equals(value)) return;
                _AllServices = value;
                RaisePropertyChanged("AllServices");
            }
        }
        /// <summary>
        /// Conference Service for manipulation (exsisting or new)
        /// </summary>
        public ConferenceService SelectedService
        {
            get { return _SelectedService; }
            set
            {
                // Setting null while already null also passes this guard and raises the event
                // again; `Equals` on the current value decides equality.
                if (_SelectedService != null && _SelectedService.Equals(value)) return;
                _SelectedService = value;
                RaisePropertyChanged("SelectedService");
            }
        }

        /// <summary>
        /// Collection of selected conference Services
        /// </summary>
        public ObservableCollection<ConferenceService> SelectedServices
        {
            get { return _SelectedServices; }
            set
            {
                if (_SelectedServices != null && _SelectedServices.Equals(value)) return;
                _SelectedServices = value;
                RaisePropertyChanged("SelectedServices");
            }
        }

        /// <summary>
        /// is readonly mode
        /// </summary>
        public bool IsReadOnlyMode
        {
            get { return _IsReadOnlyMode; }
            set
            {

                if (_IsReadOnlyMode.Equals(value)) return;
                _IsReadOnlyMode = value;
                RaisePropertyChanged("IsReadOnlyMode");
            }
        }
        /// <summary>
        /// Manipulation mode
        /// </summary>
        public Manipulation ServiceManipulation
        {
            get { return _ServiceManipulation; }
            set
            {
                if (_ServiceManipulation.Equals(value)) return;
                _ServiceManipulation = value;
                RaisePropertyChanged("ServiceManipulation");
            }
        }

        /// <summary>
        /// Is CoCon Service used. CoCoS must be licensed
        /// </summary>
        public bool IsServiceLicensed
        {
            get { return _IsServiceLicensed; }
            set
            {
                if (_IsServiceLicensed == value) return;
                _IsServiceLicensed = value;
                RaisePropertyChanged("IsServiceLicensed");
            }
        }
        #endregion properties

        public ServiceVM(System.Windows.Threading.Dispatcher dispatcher, ClientViewModel viewModel) : base(dispatcher)
        {
            // Read-only is the starting mode; `AllServices` must exist before any loader or
            // handler runs.
            IsReadOnlyMode = true;
            AllServices = new ObservableCollection<ConferenceService>();
            _viewModel = viewModel;
        }

        #region cmd

        private RelayCommand _setServiceStateCmd;

        public ICommand SetServiceStateCmd
        {
            get
            {
                // Built once and cached. The `as` cast turns any parameter that is not a
                // `SeatService` into null, which `SetSeatService` ignores.
                return _setServiceStateCmd ?? (_setServiceStateCmd = new RelayCommand(
                           param => SetSeatService(param as SeatService)));
            }
        }

        #endregion cmd



        /// <summary>
        /// get All services from Server
        /// </summary>
        public void GetAllServices()
        {
            // Unlicensed clients skip the call entirely and the current list is left as it is. The
            // method returns at once; loading continues on a background task.
            if (!IsServiceLicensed) return;
            Task.Factory.StartNew(() =>
            {
                ObservableCollection<ConferenceService> services = new ObservableCollection<ConferenceService>();
                try
                {
                    // A server failure is logged and replaced by an empty collection, so the UI
                    // step below then clears the list.
                    services = Service<ICoCoSService>.Use(
                        service =>
                            service.GetAllCoConService()
                        );
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                    services = new ObservableCollection<ConferenceService>();
                }
                finally
                {
                    // Runs whether or not the call failed, and moves the collection updates onto
                    // the UI thread through `UIDispatcher`.
                    UIDispatcher.BeginInvoke(
                        new Action(() =>
                        {
                            try
                            {
                                AllServices.Clear();
                                foreach (ConferenceService service in services)
                                {
                                    AllServices.Add(service);
                                    service.GetBitmapPicture();
                                }
                                // Picks the first loaded service, or null when none came back.
                                SelectedService = AllServices.FirstOrDefault();
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex, ex.Message);
                            }
                        })
                        );
                }

            });
        }

        /// <summary>
        /// async get all services from server
        /// </summary>
        /// <returns></returns>
        public async Task GetAllServicesAsync()
        {
            if (!IsServiceLicensed)
                return;
            // If `UseAsync` throws, this empty collection stays in place, so `AllServices` is
            // cleared and `SelectedService` becomes null. If the call returns null, the loop below
            // throws after `Clear`; that exception is caught and logged.
            ObservableCollection<ConferenceService> services = new ObservableCollection<ConferenceService>();
            try
            {
                services = await Service<ICoCoSService>.UseAsync(
                      async service =>
                          await service.GetAllCoConServiceAsync()
                      );
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
            finally
            {
                // Unlike `GetAllServices`, the list is updated directly here, not through
                // `UIDispatcher`.
                try
                {
                    AllServices.Clear();
                    foreach (ConferenceService service in services)
                    {
                        AllServices.Add(service);
                        service.GetBitmapPicture();
                    }
                    SelectedService = AllServices.FirstOrDefault();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }


        }

        /// <summary>
        /// delete the service
        /// </summary>
        public bool DeleteService()
        {
            // Returns false without calling the server when there is no multi-selection; otherwise
            // it sends only the ids and returns the server's answer. `AllServices` is not changed
            // here; entries are removed in `HandleServiceDeleted`.
            return SelectedServices != null && Service<ICoCoSService>.Use(
                       service =>
                       service.DeleteCoConServices(
                           new ObservableCollection<int>(SelectedServices.Select(s => s.Id).ToList()))
                       );

        }

        /// <summary>
        /// add a new seloctede service
        /// </summary>
        /// <returns></returns>
        public bool AddService()
        {

            return AddService(SelectedService);
        }


        /// <summary>
        /// add a new service
        /// </summary>
        /// <param name="conferenceService"></param>
        /// <returns></returns>
        public bool AddService(ConferenceService conferenceService)
        {
            // A missing icon is replaced by an empty byte array before sending, so the service
            // always carries `IconData`.
            if (conferenceService.IconData == null)
            {
                conferenceService.IconData = new BinaryData { Data = new byte[0] };
            }
            return Service<ICoCoSService>.Use(
                service =>
                    service.AddCoConService(conferenceService)
                );

        }

        /// <summary>
        /// edit the service
        /// </summary>
        /// <returns></returns>
        public bool EditService()
        {
            // Same empty-icon default as `AddService`. The overload below sends its argument as
            // is, without this step.
            if (SelectedService.IconData == null)
            {
                SelectedService.IconData = new BinaryData { Data = new byte[0] };
            }
            return EditService(SelectedService);
        }

        /// <summary>
        /// edit the service
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        public bool EditService(ConferenceService service)
        {
            return Service<ICoCoSService>.Use(
                client => client.EditCoConService(service)
                );

        }


        /// <summary>
        /// inner server notify when a service was added
        /// </summary>
        /// <param name="conferenceServiceId">the new addded service</param>
        public void HandleServiceAdded(int conferenceServiceId)
        {
            // The async lambda is cast to `Action` so it can be queued on the dispatcher. Any
            // failure inside it is caught and logged here.
            UIDispatcher.BeginInvoke((Action)(async () =>
            {
                try
                {
                    ConferenceService conferenceService = await Service<ICoCoSService>.UseAsync(
                        async service =>
                        await service.GetCoConServiceAsync(conferenceServiceId));

                    // An id the server no longer knows is ignored.
                    if (conferenceService == null)
                    {
                        return;
                    }

                    // Duplicates by `Id` are not added. The fetched instance is still enabled and
                    // given its bitmap below, even when it is not the one listed.
                    if (AllServices.All(s => s.Id != conferenceService.Id))
                    {
                        AllServices.Add(conferenceService);
                    }
                    conferenceService.IsEnable = true;

                    conferenceService.GetBitmapPicture();
                    // Selects whatever is last in the list. Example: if id 7 was already listed
                    // earlier, the fetched copy is not added and selection moves to the current
                    // last entry, not to service 7.
                    SelectedService = AllServices.Last();

                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }));
        }

        /// <summary>
        /// inner server notify when a service was edited
        /// </summary>
        /// <param name="conferenceServiceId">the edited service</param>
        public void HandleServiceEdited(int conferenceServiceId)
        {
            UIDispatcher.BeginInvoke((Action)(async () =>
            {
                try
                {
                    ConferenceService conferenceService = await Service<ICoCoSService>.UseAsync(
                        async service =>
                        await service.GetCoConServiceAsync(conferenceServiceId));

                    if (conferenceService == null)
                    {
                        return;
                    }

                    // Only `Name` and `IconData` are copied onto the listed instance, so bindings
                    // to that instance see the change; a service not in the list is ignored.
                    ConferenceService existingService = AllServices.FirstOrDefault(s => s.Id == conferenceService.Id);

                    if (existingService != null)
                    {
                        existingService.Name = conferenceService.Name;
                        existingService.IconData = conferenceService.IconData;
                        // The bitmap is rebuilt on the listed instance so the shown icon updates.
                        existingService.GetBitmapPicture();
                    }


                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }));
        }


        /// <summary>
        /// inner server notify when a list of services were deleted
        /// </summary>
        /// <param name="serviceIDs">the deleted services</param>
        public void HandleServiceDeleted(ObservableCollection<int> serviceIDs)
        {
            UIDispatcher.BeginInvoke((Action)(() =>
            {
                try
                {
                    // `ToList` takes a snapshot; removing from `AllServices` while enumerating the
                    // `Where` over it would throw.
                    foreach (ConferenceService service in AllServices.Where(s => serviceIDs.Contains(s.Id)).ToList())
                    {
                        AllServices.Remove(service);
                    }
                    // Also true when `SelectedService` was null, so a null selection moves to the
                    // first remaining service, if there is one.
                    if (!AllServices.Contains(SelectedService))
                    {
                        if (AllServices.Count > 0)
                        {
                            SelectedService = AllServices[0];
                        }
                        else
                        {
                            SelectedService = null;
                        }
                    }

                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }));
        }

        /// <summary>
        /// inner server notify when a service state was changed
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="coConServiceID"></param>
        /// <param name="serviceState"></param>
        public void HandleSeatServiceSeted(int unitId, int coConServiceID, ServiceState serviceState)
        {
            // Seat states are applied only while service management is shown and not in
            // `MeetingManager` mode. Otherwise the notification is dropped.
            if (!_viewModel.IsServiceMgmtShow)
            {
                return;
            }

            if (_viewModel.AppMod == ApplicationMode.MeetingManager)
            {
                return;
            }

            // Finds the seat in the current room whose units include the reporting unit; both
            // lookups run on the calling thread, before dispatching.
            Seat seat = _viewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(s => s.Units.Any(x => x.SystemUnitId == unitId));

            ConferenceService coconService = AllServices.FirstOrDefault(s => s.Id.Equals(coConServiceID));

            // An unknown seat or service id leaves everything unchanged.
            if (seat == null || coconService == null)
            {
                return;
            }

            // The seat's existing entry for this service, if any. It is captured here and not
            // looked up again inside the dispatched action.
            SeatService seatService = seat.SeatServicer.FirstOrDefault(s => s.CoConService.Id == coConServiceID);

            UIDispatcher.BeginInvoke((Action)(() =>
            {
                switch (serviceState)
                {
                    case ServiceState.Requested:
                    case ServiceState.InProgress:
                        if (seatService != null)
                        {
                            seatService.ServiceState = serviceState;
                        }
                        else
                        {
                            // A new request or progress entry displaces the first `Confirmed`
                            // entry, if any, before it is added.
                            var confirmedService = seat.SeatServicer.FirstOrDefault(s => s.ServiceState == ServiceState.Confirmed);
                            if (confirmedService != null)
                            {
                                seat.SeatServicer.Remove(confirmedService);
                            }
                            seat.SeatServicer.Add(new SeatService
                            {
                                UnitID = unitId,
                                CoConService = coconService,
                                ServiceState = serviceState
                            });
                        }
                        break;
                    // Any state not listed in this switch leaves the seat unchanged.
                    case ServiceState.NotActive:
                        if (seatService != null)
                        {
                            seat.SeatServicer.Remove(seatService);
                        }
                        break;
                    case ServiceState.Confirmed:
                        // Adds a `Confirmed` entry only to a seat with no entries. The captured
                        // `seatService` stays null afterwards, so neither branch below then
                        // applies.
                        if ((seat.SeatServicer.Count == 0) && (seatService == null))
                        {
                            seat.SeatServicer.Add(new SeatService
                            {
                                UnitID = unitId,
                                CoConService = coconService,
                                ServiceState = serviceState
                            });
                        }
                        // With other entries present, the confirmed one is removed. With it as the
                        // only entry, it is kept and marked `Confirmed`. Example: entries for
                        // services 3 and 5, and 5 confirmed: 5 is removed and 3 stays. Only 5
                        // present: 5 becomes `Confirmed`.
                        if (((seat.SeatServicer.Count > 1) && (seatService != null)))
                        {
                            seat.SeatServicer.Remove(seatService);
                        }
                        else if ((seat.SeatServicer.Count == 1) && (seatService != null))
                        {
                            seatService.ServiceState = serviceState;
                        }
                        break;
                }
            }));
        }

        /// <summary>
        /// clean seating service
        /// </summary>
        public void CleanSeatService()
        {
            try
            {
                // Seats whose list is null are skipped. This runs on the caller's thread, and
                // errors are logged rather than thrown.
                foreach (Seat seat in _viewModel.RoomData.SeatNodesInCurrentRoomSynoptic.Where(s => s.SeatServicer != null))
                {
                    seat.SeatServicer.Clear();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// set the seatService
        /// </summary>
        /// <param name="paramter"></param>
        public void SetSeatService(SeatService paramter)
        {
            // Nothing is sent for a missing parameter, a unit id below 1 or a missing service.
            if (paramter == null || paramter.UnitID < 1 || paramter.CoConService == null)
            {
                return;
            }
            // Fire-and-forget: the task is not awaited, and the server's return value is
            // discarded.
            Task.Factory.StartNew(() =>
            {
                Service<ICoCoSService>.Use(service =>
                    service.SetSeatService(paramter.UnitID, paramter.CoConService.Id, paramter.ServiceState));
            });

        }

        public void HandleMsgToOperatorSent(string msg)
        {
            string message = "Message from AMX: " + msg;
            MessageBoxResult mbResult = OnMessageBox(message, "Message from AMX", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            // Only an explicit OK closes the server-side popup. Without a `MessageBoxHandler`
            // subscriber the result is `Cancel`, so nothing is sent.
            if (mbResult == MessageBoxResult.OK)
            {
                Task.Factory.StartNew(() => Service<ICoCoSService>.Use(service =>
                    service.CloseOperatorPopup()));
            }
        }

    }
}
