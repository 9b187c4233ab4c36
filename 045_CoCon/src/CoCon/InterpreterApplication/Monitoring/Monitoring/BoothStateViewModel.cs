/*
 * Monitoring state for one booth. It holds a view model for each desk, sorted by desk number, and
 * derives channel labels from the interpretation configuration. Each update method passes a desk
 * event to the desk with the matching number and then raises a change for every property, so the
 * derived labels are read again. SendMessage publishes a SendMessageToBoothEvent, which
 * MessagingViewModel stores in order to preselect this booth.
 */
using System.Collections.Generic;
using System.Linq;
using CoCon.Client.Framework.Services.EventPublisher;
using CoCon.Client.Framework.Services.Interpretation;
using DeskMicrophoneState = CoCon.Client.Framework.Services.Interpretation.DeskMicrophoneState;

using Caliburn.Micro;

namespace CoCon.InterpreterApplication.Monitoring.Monitoring
{
    public class BoothStateViewModel : PropertyChangedBase
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly InterpretationConfiguration _config;

        public int Booth { get; private set; }

        /// <summary>
        /// Gives the language of the channel whose booth list contains this booth, or empty when
        /// none does. Throws if more than one channel lists the booth.
        /// </summary>
        public string AssignedAChannel
        {
            get
            {
                var boothChannel = _config.Channels.SingleOrDefault(c => c.Booths.Contains(Booth));
                if (boothChannel == null)
                {
                    return string.Empty;
                }

                return boothChannel.Language;
            }
        }

        public string ActiveBcChannel
        {
            get
            {
                // Takes the lowest-numbered desk whose microphone is Off and whose
                // ActiveOutputRelay is non-zero, and shows its output channel's language.
                var activeBcDesk = Desks.FirstOrDefault(d => d.MicrophoneState == DeskMicrophoneState.Off && d.ActiveOutputRelay != 0);
                if (activeBcDesk == null)
                {
                    return string.Empty;
                }
                return GetChannelLanguage(activeBcDesk.ActiveOutputChannel);
            }
        }

        public string ActiveRelayChannel
        {
            get
            {
                // Takes the lowest-numbered desk whose microphone is Off and shows its relay
                // channel's language.
                var activeDesk = Desks.FirstOrDefault(d => d.MicrophoneState == DeskMicrophoneState.Off);
                if (activeDesk == null)
                {
                    return string.Empty;
                }
                return GetChannelLanguage(activeDesk.ActiveRelayChannel);
            }
        }

        public BoothStateViewModel(InterpretationConfiguration config, ICollection<DeskState> deskStates, IEventAggregator eventAggregator)
        {
            _config = config;
            _eventAggregator = eventAggregator;

            // The booth number comes from the first desk state only. An empty collection makes
            // First throw.
            Booth = deskStates.First().Booth;
            // Sorting by desk number makes the FirstOrDefault lookups above prefer the lowest desk
            // number.
            Desks = deskStates
                    .Select(ds => new BoothDeskStateViewModel(this, ds))
                    .OrderBy(ds => ds.DeskNumber)
                    .ToList();
        }

        /// <summary>
        /// An order of zero or below gives "Floor". Otherwise exactly one channel must have that
        /// Order, or Single throws.
        /// </summary>
        private string GetChannelLanguage(int order)
        {
            if (order <= 0)
            {
                return "Floor";
            }
            return _config.Channels
                .Single(c => c.Order == order)
                .Language;
        }

        #region Desks
        public ICollection<BoothDeskStateViewModel> Desks { get; private set; }

        public void DeskActiveOutputChannelChanged(DeskActiveOutputChannelChanged message)
        {
            // Single throws if no desk, or more than one desk, has the given number.
            Desks.Single(d => d.DeskNumber == message.Desk).ActiveOutputChannelChanged(message);
            // An empty property name tells WPF bindings that every property changed, so all
            // derived labels refresh.
            NotifyOfPropertyChange("");
        }

        public void DeskActiveRelayChannelChanged(DeskActiveRelayChannelChanged message)
        {
            Desks.Single(d => d.DeskNumber == message.Desk).ActiveRelayChannelChanged(message);
            NotifyOfPropertyChange("");
        }

        #endregion Desks

        #region Microphone state

        public void ChangeDeskMicrophoneState(int desk, DeskMicrophoneState state)
        {
            Desks.Single(d => d.DeskNumber == desk).MicrophoneStateChanged(state);

            NotifyOfPropertyChange("");
        }

        #endregion

        #region Slow down

        public void RequestSlowDown(int desk)
        {
            Desks.Single(d => d.DeskNumber == desk).SlowDownRequested();

            NotifyOfPropertyChange("");
        }

        public void EndSlowDown(int desk)
        {
            Desks.Single(d => d.DeskNumber == desk).SlowDownEnded();

            NotifyOfPropertyChange("");
        }

        #endregion

        public void SendMessage()
        {
            // MessagingViewModel records this booth and selects it when that screen next
            // activates.
            _eventAggregator.PublishOnUIThread(new SendMessageToBoothEvent { Booth = Booth });
        }

        /// <summary>
        /// True only when this booth's channel exists and its Order equals channelOrder.
        /// </summary>
        public bool IsAssignedAChannel(int channelOrder)
        {
            var boothChannel = _config.Channels.SingleOrDefault(c => c.Booths.Contains(Booth));

            return (boothChannel != null) && (boothChannel.Order == channelOrder);
        }
    }

}
