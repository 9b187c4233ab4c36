/*
 * Describes how microphones behave in a conference: the speaking mode, how a microphone is
 * activated, limits on active speakers and requests, and what delegates may do. Most properties
 * raise PropertyChanged only when their value changes, so an owner such as
 * MicrophoneGlobalSettings can relay those changes. Equality is value-based over a subset of
 * fields. The == and != operators compare four fields, Equals compares those four plus two
 * delegate flags, and the remaining properties never affect either.
 */
using System;
using System.ComponentModel;

namespace SolnoRia
{
    public class OperationMode : INotifyPropertyChanged
    {
        /// <summary>
        /// The speaking-request limit that the translators of the discussion settings give every
        /// mode but direct speaking.
        /// </summary>
        public const int MAX_REQUEST = 200;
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
        private MicMode m_Mode;
        private ActivatedType _ActivatedType;
        private bool _CanToggleActivation;
        private bool _CanPushActivation;
        private bool _CanVoiceActivation;
        /// <summary>
        /// Both limits start null from the constructor. Null equals null in both == and Equals, and
        /// null never equals a number.
        /// </summary>
        private int? m_MaximumAllowedActive;
        private int? m_MaximumAllowedRequest;
        private bool m_DelegateRequestAllowed;
        private bool m_DelegateCancelRequestAllowed;
        private bool m_OverrideOption;
        private bool m_OverrideByPriority;
        private bool m_Nextpersonspeak;
        private bool m_EnableReply;
        private bool _EnableRequestSession;
        private bool m_DelegateSwitchOffMicAllowed;

        public MicMode Mode
        {
            get 
            {
                return m_Mode;
            }
            set
            {
                if (m_Mode == value)
                {
                    return;
                }
                m_Mode = value;
                RaisePropertyChanged("Mode");
            }
        }

        public ActivatedType ActivatedType
        {
            get
            { 
                return _ActivatedType; 
            }
            set 
            {
                if (_ActivatedType == value)
                {
                    return;
                }
                _ActivatedType = value; 
                RaisePropertyChanged("ActivatedType");
            }
        }

        public bool CanToggleActivation
        {
            get
            {
                return _CanToggleActivation;
            }
            set
            {
                if (_CanToggleActivation == value)
                {
                    return;
                }
                _CanToggleActivation = value;
                RaisePropertyChanged("CanToggleActivation");
            }
        }

        public bool CanPushActivation
        {
            get
            {
                return _CanPushActivation;
            }
            set
            {
                if (_CanPushActivation == value)
                {
                    return;
                }
                _CanPushActivation = value;
                RaisePropertyChanged("CanPushActivation");
            }
        }

        public bool CanVoiceActivation
        {
            get
            {
                return _CanVoiceActivation;
            }
            set
            {
                if (_CanVoiceActivation == value)
                {
                    return;
                }
                _CanVoiceActivation = value;
                RaisePropertyChanged("CanVoiceActivation");
            }
        }

        public int? MaximumAllowedActive
        {
            get
            {
                return m_MaximumAllowedActive;
            }
            set
            {
                // Only a stored value can return early. From null every assignment raises. From 5,
                // setting 5 returns early while setting 7 or null raises. MaximumAllowedRequest
                // follows the same rule.
                if (m_MaximumAllowedActive.HasValue && m_MaximumAllowedActive.Equals(value))
                {
                    return;
                }
                m_MaximumAllowedActive = value;
                RaisePropertyChanged("MaximumAllowedActive");
            }
        }

        public int? MaximumAllowedRequest
        {
            get
            {
                return m_MaximumAllowedRequest;
            }
            set
            {
                if (m_MaximumAllowedRequest.HasValue && m_MaximumAllowedRequest.Equals(value))
                {
                    return;
                }
                m_MaximumAllowedRequest = value;
                RaisePropertyChanged("MaximumAllowedRequest");
            }
        }

        public bool DelegateRequestAllowed
        {
            get 
            {
                return m_DelegateRequestAllowed;
            }
            set
            {
                if (m_DelegateRequestAllowed == value)
                {
                    return;
                }
                m_DelegateRequestAllowed = value;
                RaisePropertyChanged("DelegateRequestAllowed");
            }
        }

        public bool DelegateCancelRequestAllowed
        {
            get 
            { 
                return m_DelegateCancelRequestAllowed; 
            }
            set
            {
                if (m_DelegateCancelRequestAllowed == value)
                {
                    return;
                }
                m_DelegateCancelRequestAllowed = value;
                RaisePropertyChanged("DelegateCancelRequestAllowed");
            }
        }

        public bool OverrideOption
        {
            get
            {
                return m_OverrideOption;
            }
            set
            {
                if (m_OverrideOption == value)
                {
                    return;
                }
                m_OverrideOption = value;
                RaisePropertyChanged("OverrideOption");
            }
        }

        public bool OverrideByPriority
        {
            get
            {
                return m_OverrideByPriority;
            }
            set
            {
                if (m_OverrideByPriority == value)
                {
                    return;
                }
                m_OverrideByPriority = value;
                RaisePropertyChanged("OverrideByPriority");
            }
        }

        public bool Nextpersonspeak
        {
            get
            {
                return m_Nextpersonspeak;
            }
            set
            {
                // There is no equality guard here, so every assignment raises even when the value
                // is the same. EnableRequestSession behaves the same way.
                m_Nextpersonspeak = value;
                RaisePropertyChanged("Nextpersonspeak");

            }
        }

        public bool EnableReply
        {
            get
            {
                return m_EnableReply;
            }
            set
            {
                if (m_EnableReply == value)
                {
                    return;
                }
                m_EnableReply = value;
                RaisePropertyChanged("EnableReply");
            }
        }

        public bool EnableRequestSession
        {
            get
            {
                return _EnableRequestSession;
            }
            set
            {
                _EnableRequestSession = value;
                RaisePropertyChanged("EnableRequestSession");
            }
        }

        public bool DelegateSwitchOffMicAllowed
        {
            get 
            {
                return m_DelegateSwitchOffMicAllowed; 
            }
            set
            {
                if (m_DelegateSwitchOffMicAllowed == value)
                {
                    return;
                }
                m_DelegateSwitchOffMicAllowed = value;
                RaisePropertyChanged("DelegateSwitchOffMicAllowed");
            }
        }

        public OperationMode()
        {
            // A new mode is direct speaking with toggle activation, with no override, no delegate
            // request permissions and no limits. CanToggleActivation, CanPushActivation,
            // CanVoiceActivation, EnableReply, EnableRequestSession and
            // DelegateSwitchOffMicAllowed keep their false defaults. No listener exists yet, so
            // the events raised here reach nobody.
            Mode = MicMode.DirectSpeak;
            ActivatedType = ActivatedType.Toggle;
            OverrideOption = false;
            OverrideByPriority = false;
            DelegateRequestAllowed = false;
            DelegateCancelRequestAllowed = false;
            Nextpersonspeak = false;
            MaximumAllowedActive = null;
            MaximumAllowedRequest = null;
        }
        
        /// <summary>
        /// Only Mode, MaximumAllowedActive, ActivatedType and OverrideOption are compared, so two
        /// modes that differ only in delegate permissions, reply or Nextpersonspeak are ==. Null
        /// tests use object.Equals because writing om1 == null inside this operator would call it
        /// again and recurse.
        /// </summary>
        public static bool operator ==(OperationMode om1, OperationMode om2)
        {
            // If either side is null, object.Equals returns true only when both are. So null ==
            // null is true and null == mode is false, and the field comparison below never touches
            // a null.
            if (object.Equals(om1, null) || object.Equals(om2, null))
            {
                return object.Equals(om1, om2);
            }
            else
                return (om1.Mode == om2.Mode)
                    && om1.MaximumAllowedActive == om2.MaximumAllowedActive
                    && om1.ActivatedType == om2.ActivatedType
                    && om1.OverrideOption == om2.OverrideOption;
        }

        /// <summary>
        /// This is the exact negation of == over the same four fields and the same null handling,
        /// so a != b always matches !(a == b).
        /// </summary>
        public static bool operator !=(OperationMode om1, OperationMode om2)
        {
            if (object.Equals(om1, null) || object.Equals(om2, null))
            {
                return !object.Equals(om1, om2);
            }
            else
                return !(om1.Mode == om2.Mode
                && om1.MaximumAllowedActive == om2.MaximumAllowedActive
                && om1.ActivatedType == om2.ActivatedType
                && om1.OverrideOption == om2.OverrideOption);
        }

        /// <summary>
        /// Compares the four fields used by == plus DelegateCancelRequestAllowed and
        /// DelegateSwitchOffMicAllowed. As a result, a == b can be true while a.Equals(b) is false.
        /// MicrophoneGlobalSettings uses this method to decide whether a newly assigned
        /// ConferenceMode counts as a change.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // obj is typed as object, so this is a plain reference null test and does not call the
            // overloaded ==.
            if (obj == null)
            {
                return false;
            }
            // The types must match exactly, so an instance of a derived type never equals a plain
            // OperationMode, in either direction.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            OperationMode modeToCompare = (OperationMode)obj;
            
            if (object.Equals(this, null) || object.Equals(modeToCompare, null))
            {
                return object.Equals(this, modeToCompare);
            }
            else
                return (this.Mode == modeToCompare.Mode)
                && this.MaximumAllowedActive == modeToCompare.MaximumAllowedActive
                && this.ActivatedType == modeToCompare.ActivatedType
                && this.OverrideOption == modeToCompare.OverrideOption
                && this.DelegateCancelRequestAllowed == modeToCompare.DelegateCancelRequestAllowed
                && this.DelegateSwitchOffMicAllowed == modeToCompare.DelegateSwitchOffMicAllowed;
        }
    }
}
