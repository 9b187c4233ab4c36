/*
 * Holds microphone settings at three levels: a per-microphone activation priority, conference-wide
 * options, and speech-time limits. The conference-wide and speech-time classes raise
 * PropertyChanged for each change. The conference-wide class starts its nullable settings at null,
 * and it relays every change inside its current OperationMode as one of its own events.
 * MicrophoneSettings has no change notification and receives its priority at construction.
 */
using System;
using System.ComponentModel;

namespace SolnoRia
{
    public class MicrophoneSettings
    {
        public MicrophonePriorityLevel ActivationPriority { get; set; }

        public MicrophoneSettings(MicrophonePriorityLevel priority)
        {
            this.ActivationPriority = priority;
        }
    }

    public class MicrophoneGlobalSettings : INotifyPropertyChanged
    {
        // BEGIN NOTIFY PROPERTY CHANGED SUPPORT

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        // END NOTIFY PROPERTY CHANGED SUPPORT
        private OperationMode m_ConferenceMode;
        private bool? m_AmbientMicrophoneActive;
        private int? m_PriorityActivatesAttentiontone;

        public OperationMode ConferenceMode
        {
            get 
            {
                return m_ConferenceMode;
            }
            set
            {
                // This uses OperationMode.Equals, which compares Mode, MaximumAllowedActive,
                // ActivatedType, OverrideOption and the two delegate flags. Assigning a different
                // object with the same values therefore raises nothing and keeps the current
                // object. The != is OperationMode's operator, which handles a null stored mode
                // before Equals is reached.
                if (m_ConferenceMode != null && m_ConferenceMode.Equals(value))
                {
                    return;
                }
                m_ConferenceMode = value;
                if (value != null)
                {
                    // Only the newly stored mode is subscribed to. A null mode is stored without a
                    // subscription.
                    m_ConferenceMode.PropertyChanged += m_ConferenceMode_PropertyChanged;
                }
                RaisePropertyChanged("ConferenceMode");
            }
        }

        private void m_ConferenceMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The event is re-raised under the name "OperationMode" rather than "ConferenceMode",
            // and the inner property name is dropped. Listeners must watch that name to see
            // changes made inside the mode.
            RaisePropertyChanged("OperationMode");
        }

        public bool? AmbientMicrophoneActive
        {
            get
            {
                return m_AmbientMicrophoneActive;
            }
            set
            {
                // The guard needs a stored value, so while the field is null every assignment
                // raises, including null over null. Once a value is stored, the same bool returns
                // early and null raises. The same rule applies to PriorityActivatesAttentiontone
                // below.
                if (m_AmbientMicrophoneActive.HasValue && m_AmbientMicrophoneActive.Equals(value))
                {
                    return;
                }
                m_AmbientMicrophoneActive = value;
                RaisePropertyChanged("AmbientMicrophoneActive");
            }
        }

        public int? PriorityActivatesAttentiontone
        {
            get 
            {
                return m_PriorityActivatesAttentiontone;
            }
            set
            {
                if (m_PriorityActivatesAttentiontone.HasValue && m_PriorityActivatesAttentiontone.Equals(value))
                {
                    return;
                }
                m_PriorityActivatesAttentiontone = value;
                RaisePropertyChanged("PriorityActivatesAttentiontone");
            }
        }

        /// <summary>
        /// These two are plain auto-properties and raise no PropertyChanged when set.
        /// </summary>
        public bool? PriorityCancelsActiveMicrophones { get; set; }

        public int? ActivationTimeout { get; set; }

        public MicrophoneGlobalSettings()
        {
            // ConferenceMode and the two guarded nullable properties still raise here because
            // their fields start null, but no handler can be attached yet.
            ConferenceMode = null;
            AmbientMicrophoneActive = null;
            PriorityActivatesAttentiontone = null;
            PriorityCancelsActiveMicrophones = null;
            ActivationTimeout = null;
        }
    }

    public class MicrophoneSpeechTimeSettings : INotifyPropertyChanged
    {
        // BEGIN NOTIFY PROPERTY CHANGED SUPPORT

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        // END NOTIFY PROPERTY CHANGED SUPPORT
        private SpeechTimeMode _Mode;
        private TimeSpan _StandardSpeechTime;
        private TimeSpan _TimeBeforeBlink;
        private bool _TurnOffAutomatically;

        public SpeechTimeMode Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                if (_Mode == value)
                {
                    return;
                }
                _Mode = value;
                RaisePropertyChanged("Mode");
            }
        }

        public TimeSpan StandardSpeechTime
        {
            get
            {
                return _StandardSpeechTime;
            }
            set
            {
                // TimeSpan equality compares ticks, so replacing 90 seconds with 1.5 minutes
                // counts as no change and raises nothing.
                if (_StandardSpeechTime.Equals(value))
                {
                    return;
                }
                _StandardSpeechTime = value;
                RaisePropertyChanged("StandardSpeechTime");
            }
        }

        public TimeSpan TimeBeforeBlink
        {
            get
            {
                return _TimeBeforeBlink;
            }
            set
            {
                if (_TimeBeforeBlink.Equals(value))
                {
                    return;
                }
                _TimeBeforeBlink = value;
                RaisePropertyChanged("TimeBeforeBlink");
            }
        }

        public bool TurnOffAutomatically
        {
            get
            {
                return _TurnOffAutomatically;
            }
            set
            {
                if (_TurnOffAutomatically == value)
                {
                    return;
                }
                _TurnOffAutomatically = value;
                RaisePropertyChanged("TurnOffAutomatically");
            }
        }

        public MicrophoneSpeechTimeSettings()
        {
            // new TimeSpan() is zero, the same as the field default, so both assignments return
            // early in their setters. TurnOffAutomatically false does the same, and Mode raises
            // only if Off is not the enum's zero value.
            StandardSpeechTime = new TimeSpan();
            TimeBeforeBlink = new TimeSpan();
            TurnOffAutomatically = false;
            Mode = SpeechTimeMode.Off;
        }
    }
}
