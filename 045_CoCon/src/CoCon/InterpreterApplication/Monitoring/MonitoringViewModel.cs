/*
 * Drives the monitoring tab, which lists booths and the booth-routed translation channels.
 * Activation reads the room, active configuration, desk states, channel qualities and listener
 * counts. It builds one BoothStateViewModel per booth number and one ChannelStateViewModel per
 * booth-routed channel, then applies the current auto-floor state. Event-aggregator messages are
 * then routed to the matching booth (by booth number) or channel (by Order), and messages with no
 * match are ignored. An Interactio connection change reruns the whole activation, and a shared
 * version counter makes the newest run the one whose data is kept.
 */
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Services.EventPublisher;
using CoCon.Client.Framework.Services.Interpretation;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.InterpreterApplication.Monitoring.Monitoring;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CoCon.InterpreterApplication.Monitoring
{
    public class MonitoringViewModel 
        : Screen
        , IMainScreen
        , IHandle<DeskActiveOutputChannelChanged>
        , IHandle<DeskActiveRelayChannelChanged>
        , IHandle<DeskMicrophoneStateChanged>
        , IHandle<ChannelQualityChanged>
        , IHandle<ChannelListenersUpdated>
        , IHandle<LanguageChanged>
        , IHandle<AutoFloorStateChanged>
        , IHandle<InteractioConnectionStatusChanged>
        , IHandle<InteractioChannelStatusChanged>
        , IHandle<DeskSlowndownRequested>
        , IHandle<DeskSlowdownEnded>
    {
        private readonly IInterpretationService _interpretationService;
        private readonly IRoomConfigurationService _roomConfigurationService;
        private readonly IEventAggregator _eventAggregator;
        private string _activeConfigurationName;
        private bool _isBusy;
        /// <summary>
        /// Each activation run captures the incremented value and compares it after its reads and
        /// in finally. For example, run 1 gets 1, and a connection change during its awaits starts
        /// run 2. Run 1 then sees 1 != 2, returns without filling the lists and leaves IsBusy for
        /// run 2 to reset.
        /// </summary>
        private int _activationVersion;

        public IObservableCollection<ChannelStateViewModel> Channels { get; set; }
        public IObservableCollection<BoothStateViewModel> Booths { get; private set; }

        public string ActiveConfigurationName
        {
            get { return _activeConfigurationName; }
            set
            {
                _activeConfigurationName = value;
                NotifyOfPropertyChange(() => ActiveConfigurationName);
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        public MonitoringViewModel(
            IInterpretationService interpretationService, 
            IRoomConfigurationService roomConfigurationService, 
            IEventAggregator eventAggregator)
        {
            _interpretationService = interpretationService;
            _roomConfigurationService = roomConfigurationService;
            _eventAggregator = eventAggregator;

            DisplayName = "Monitoring";

            Channels = new BindableCollection<ChannelStateViewModel>();
            Booths = new BindableCollection<BoothStateViewModel>();

            // Subscribing here lets messages such as LanguageChanged arrive before the first
            // activation. OnActivate subscribes again because OnDeactivate unsubscribes.
            eventAggregator.Subscribe(this);
        }

        public void Handle(LanguageChanged message)
        {
            // The constructor sets a literal name; the localized tab name is only applied once a
            // LanguageChanged message arrives.
            SetDisplayName();
        }

        private void SetDisplayName()
        {
            DisplayName = Client.Framework.Resources.Localization.Strings.Interpreter_Monitoring_TabName;
        }

        public bool HasRibbon { get { return false; } }

        #region IMainScreen

        public bool NeedsCentralUnitConnection { get { return true; } }

        /// <summary>
        /// Rebuilds everything from a fresh snapshot. It also runs again on every Interactio
        /// connection change, so it clears the lists again after the reads, and a run overtaken by
        /// a newer one drops its snapshot. Failures are caught here and shown as an alert; the
        /// latest run resets IsBusy.
        /// </summary>
        protected override async void OnActivate()
        {
            // The counter is incremented before the value is captured, so each run gets a value no
            // earlier run holds.
            var version = ++_activationVersion;
            try
            {
                IsBusy = true;

                Booths.Clear();
                Channels.Clear();

                // The five reads run one after another. An exception from any of them skips the
                // rest and goes to the catch below.
                var room = await _roomConfigurationService.GetRoomAsync();

                var config = await _interpretationService.GetActiveConfigurationAsync();
                var deskStates = await _interpretationService.GetDeskStatesAsync();
                var qualities = await _interpretationService.GetChannelQualitiesAsync();
                var listeners = await _interpretationService.GetChannelListenersAsync();

                if (version != _activationVersion)
                {
                    return;
                }

                Booths.Clear();
                Channels.Clear();

                ActiveConfigurationName = config.Name;

                // Desk states with a booth number of 0 or less are left out. Grouping gives one
                // view model per booth, so later SingleOrDefault lookups by booth never meet
                // duplicates. For example, desks in booths 2, 1, 2 and 0 yield booths 1 and 2, in
                // that order.
                Booths
                    .AddRange(deskStates
                        .Where(ds => ds.Booth > 0)
                        .GroupBy(ds => ds.Booth)
                        .Select(dsg => new BoothStateViewModel(config, dsg.ToList(), _eventAggregator))
                        .OrderBy(bs => bs.Booth));
                
                var translationChannels = config.Channels
                    .Where(x => x.RoutingMode == LanguageChannelAudioRoutingMode.Booths);
                
                // Qualities and listeners are matched on the channel's Order. A missing entry
                // yields null. Two entries for the same channel make SingleOrDefault throw, which
                // ends in the error alert.
                Channels
                    .AddRange(translationChannels
                        .Select(x => new ChannelStateViewModel(
                            x, 
                            ValidateBooths(room, x), 
                            qualities.SingleOrDefault(q => q.Channel == x.Order), 
                            listeners.SingleOrDefault(l => l.Channel == x.Order))));

                // The auto-floor state is applied only after Channels is filled, because
                // UpdateChannelAutoFloorState searches that list.
                var autoFloor = _interpretationService.GetAutoFloorState();
                UpdateChannelAutoFloorState(autoFloor.Booth, autoFloor.Channel, autoFloor.IsActive);

                _eventAggregator.Subscribe(this);
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Getting monitoring data failed.");
            }
            finally
            {
                if (version == _activationVersion)
                {
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Keeps the channel's booth numbers that also exist in the room, in the channel's order.
        /// For example, channel booths {1, 3, 5} in a room with booths 1, 2 and 3 give {1, 3}. A
        /// null or empty list gives an empty array.
        /// </summary>
        private int[] ValidateBooths(Room room, LanguageChannel channel)
        {
            if (channel.Booths != null && channel.Booths.Length > 0)
            {
                //von allen Booths, die in dem Kanal angegeben sind, die prüfen, welche auch im Raum existieren
                return channel.Booths.Where(x => room.Booths.Select(b => b.Number).Contains(x)).Select(x => x).ToArray();
            }

            return new int[0];         
        }

        protected override void OnDeactivate(bool close)
        {
            // Unsubscribing stops the update handlers while the tab is inactive; the next
            // activation subscribes again.
            _eventAggregator.Unsubscribe(this);
            base.OnDeactivate(close);
        }
        
        public void Handle(DeskActiveOutputChannelChanged message)
        {
            // An unknown booth number gives null, and the message is dropped.
            var booth = Booths.SingleOrDefault(b => b.Booth == message.Booth);

            booth?.DeskActiveOutputChannelChanged(message);
        }


        public void Handle(DeskActiveRelayChannelChanged message)
        {
            var booth = Booths.SingleOrDefault(b => b.Booth == message.Booth);

            booth?.DeskActiveRelayChannelChanged(message);
        }

        public void Handle(DeskMicrophoneStateChanged message)
        {
            var booth = Booths.SingleOrDefault(b => b.Booth == message.Booth);

            // The booth view model locates the desk by its number.
            booth?.ChangeDeskMicrophoneState(message.Desk, message.NewMicrophoneState);
        }

        public void Handle(ChannelQualityChanged message)
        {
            var channel = Channels.SingleOrDefault(c => c.Order == message.Channel);

            channel?.ChannelQualityChanged(message.Quality);
        }

        /// <summary>
        /// Every channel is updated, and channels absent from the message are reset to 0. For
        /// example, a message listing only channel 2 with 7 listeners sets channel 2 to 7 and all
        /// others to 0.
        /// </summary>
        public void Handle(ChannelListenersUpdated message)
        {
            foreach (var channel in Channels)
            {
                var listener = message.Listeners.SingleOrDefault(l => l.Channel == channel.Order);

                if (listener != null)
                {
                    channel.ChannelListenersUpdated(listener.Listeners);
                }
                else
                {
                    channel.ChannelListenersUpdated(0);
                }
            }
        }

        public void Handle(AutoFloorStateChanged message)
        {
            // The first channel flagged as auto-floor active is cleared, with an empty display
            // name, before the new state is applied.
            DeactivateCurrentAutoFloorChannel();

            UpdateChannelAutoFloorState(message.Booth, message.Channel, message.IsActive);
        }       

        private void DeactivateCurrentAutoFloorChannel()
        {
            var currentAutoFloorChannel = Channels.FirstOrDefault(x => x.IsAutoFloorActive);

            currentAutoFloorChannel?.ChannelAutoFloorChanged(false, string.Empty);
        }

        /// <summary>
        /// The source channel is the one whose booth list contains the switching booth, and the
        /// target is found by Order. An unknown target passes a null display name. A booth in no
        /// channel changes nothing. A booth listed in two channels makes SingleOrDefault throw.
        /// </summary>
        private void UpdateChannelAutoFloorState(int srcAutoBooth, int autoFloorchannel, bool isActive)
        {
            //Kanal suchen, in dem der Booth ist, in dem der AutoFloor geschaltet ist
            var chan = Channels.SingleOrDefault(x => x.Booths.Contains(srcAutoBooth));

            //Kanal suchen, auf den BoothnAutoFloor geschaltet hat
            var autoChan = Channels.SingleOrDefault(x => x.Order == autoFloorchannel);
            if(chan == null) { return;}
            chan.ChannelAutoFloorChanged(isActive, autoChan?.DisplayName);
        }

        public void Handle(InteractioConnectionStatusChanged message)
        {
            // This starts a full reload without awaiting it. The version counter sorts out
            // overlapping reloads, and errors are handled inside OnActivate.
            OnActivate();
        }

        /// <summary>
        /// Refreshes the microphone state of every desk in the booths that feed the destination
        /// channel. Channels with no booths are skipped.
        /// </summary>
        public void Handle(InteractioChannelStatusChanged message)
        {
            var channel = Channels
                .SingleOrDefault(x => x.Order == message.DestinationChannel);

            if (channel != null && channel.Booths.Any())
            {
                // This is one synchronous read per message, shared by all booths of the channel.
                var states = _interpretationService.GetDeskStates();

                foreach (var boothNumber in channel.Booths)
                {
                    // Every desk state of the booth in this read is applied.
                    foreach (var question in states.Where(x => x.Booth == boothNumber))
                    {
                        Booths
                            .SingleOrDefault(x => x.Booth == boothNumber)?
                            .ChangeDeskMicrophoneState(question.Desk, question.MicrophoneState);
                    }
                }
            }
        }

        public void Handle(DeskSlowndownRequested message)
        {
            var booth = Booths.SingleOrDefault(b => b.Booth == message.Booth);

            // The booth view model forwards the slow-down to the desk with that number.
            booth?.RequestSlowDown(message.Desk);
        }

        public void Handle(DeskSlowdownEnded message)
        {
            var booth = Booths.SingleOrDefault(b => b.Booth == message.Booth);

            booth?.EndSlowDown(message.Desk);
        }

        #endregion IMainScreen
    }
}
