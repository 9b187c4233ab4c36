using System;
using System.ComponentModel;
using System.ServiceModel;
using NLog;

namespace SolnoRia.ClientFramework.Service
{
    /// <summary>
    /// 座位上使用的服务相关设备信息，绿灯关灯等
    /// </summary>
    public class SeatService : INotifyPropertyChanged
    {
        private int _UnitID;
        /// <summary>
        /// Gets or sets the unit ID.
        /// </summary>
        /// <value>The unit ID.</value>
        public int UnitID
        {
            get => _UnitID;
            set
            {
                // Only a different unit number raises UnitID. Writing the same value again is
                // ignored.
                if (_UnitID.Equals(value))
                {
                    return;
                }

                _UnitID = value;
                RaisePropertyChanged("UnitID");
            }
        }


        private ConferenceService _CoConService;
        /// <summary>
        /// Gets or sets the co con service, service can be normal conference and SolnoRia Center services.
        /// </summary>
        /// <value>The co con service.</value>
        public ConferenceService CoConService
        {
            // The getter creates a default ConferenceService on first read, so callers never get
            // null from it. That lazy creation raises no PropertyChanged.
            get => _CoConService ?? (_CoConService = new ConferenceService());
            set
            {
                // The early return only happens when the current value is non-null and Equals the
                // new one. Assigning null always goes through and raises CoConService, and the
                // next read then replaces the null with a new default instance.
                if (_CoConService != null && _CoConService.Equals(value))
                {
                    return;
                }

                _CoConService = value;
                RaisePropertyChanged("CoConService");
            }
        }

        private CoConServiceState _ServiceState;
        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public CoConServiceState ServiceState
        {
            get => _ServiceState;
            set
            {
                // An unchanged state raises nothing. Subscribers such as a seat's SeatServicer
                // listener only hear about real state transitions.
                if (_ServiceState.Equals(value))
                {
                    return;
                }

                _ServiceState = value;
                RaisePropertyChanged("ServiceState");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeatService"/> class.
        /// </summary>
        public SeatService()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeatService"/> class.
        /// </summary>
        /// <param name="systemUnitId">The system unit id.</param>
        /// <param name="service">The service.</param>
        /// <param name="status">The status.</param>
        public SeatService(int systemUnitId, ConferenceService service, CoConServiceState status)
        {
            // Assigning through the properties raises PropertyChanged for each one. No handler can
            // be attached yet while the constructor runs, so these events reach nobody.
            UnitID = systemUnitId;
            CoConService = service;
            ServiceState = status;
        }
    }
}
