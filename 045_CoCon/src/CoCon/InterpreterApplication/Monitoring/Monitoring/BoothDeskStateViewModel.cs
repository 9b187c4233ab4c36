/*
 * Holds the monitored state of one interpreter desk: its number, microphone state, active output
 * relay and channel, active relay channel and a slow-down flag. The constructor takes a first
 * snapshot from a DeskState. Later the owning booth pushes changes through the update methods, and
 * each raises a change notification for all properties. That notification makes bound views
 * re-read the computed DeskStateBrush, which asks the parent booth whether the active output
 * channel is assigned.
 */
using Caliburn.Micro;
using CoCon.Client.Framework.Services.EventPublisher;
using CoCon.Client.Framework.Services.Interpretation;
using System.Windows.Media;

namespace CoCon.InterpreterApplication.Monitoring.Monitoring
{
    public class BoothDeskStateViewModel : PropertyChangedBase
    {
        private readonly BoothStateViewModel _parent;

        public CoCon.Client.Framework.Services.Interpretation.DeskMicrophoneState MicrophoneState { get; set; }

        public BoothDeskStateViewModel(BoothStateViewModel parent, CoCon.Client.Framework.Services.Interpretation.DeskState state)
        {
            _parent = parent;

            DeskNumber = state.Desk;
            MicrophoneState = state.MicrophoneState;
            ActiveOutputRelay = state.ActiveOutput;

            // ActiveOutput is used as an index into the output preset array, so it must be a valid
            // position there or the constructor throws.
            ActiveOutputChannel = state.CurrentOutputChannelPresets[state.ActiveOutput];

            // ActiveRelay indexes the relay preset array in the same way, with the same range
            // requirement.
            ActiveRelayChannel = state.CurrentRelayChannelPresets[state.ActiveRelay];
        }

        public int ActiveOutputRelay { get; set; }

        public int ActiveOutputChannel { get; set; }

        public int ActiveRelayChannel { get; set; }

        public int DeskNumber { get; private set; }

        public bool IsSlowDownRequested { get; private set; }

        /// <summary>
        /// The checks run in order. Any microphone state other than Off gives white before the
        /// channel is looked at. With the microphone Off, the brush is orange when the parent
        /// reports the active output channel as unassigned, and light green otherwise.
        /// </summary>
        public Brush DeskStateBrush
        {
            get
            {
                if (MicrophoneState != CoCon.Client.Framework.Services.Interpretation.DeskMicrophoneState.Off)
                {
                    return Brushes.White;
                } 

                if (!_parent.IsAssignedAChannel(ActiveOutputChannel))
                {
                    return Brushes.Orange;
                }

                return Brushes.LightGreen;
            }
        }

        public string SendMessageHyperlinkText => "Send message...";        

        public void ActiveOutputChannelChanged(DeskActiveOutputChannelChanged message)
        {
            ActiveOutputRelay = message.Relay;
            ActiveOutputChannel = message.Channel;

            // An empty property name signals that every property changed, so DeskStateBrush is
            // recomputed along with the changed values.
            NotifyOfPropertyChange("");
        }

        public void ActiveRelayChannelChanged(DeskActiveRelayChannelChanged message)
        {
            ActiveRelayChannel = message.Channel;

            NotifyOfPropertyChange("");
        }

        public void MicrophoneStateChanged(CoCon.Client.Framework.Services.Interpretation.DeskMicrophoneState newMicrophoneState)
        {
            MicrophoneState = newMicrophoneState;

            NotifyOfPropertyChange("");
        }

        public void SlowDownRequested()
        {
            IsSlowDownRequested = true;
            NotifyOfPropertyChange("");
        }

        public void SlowDownEnded()
        {
            IsSlowDownRequested = false;
            NotifyOfPropertyChange("");
        }
    }
}
