/*
 * Holds three visibility flags for one role and reports each real change twice: as a
 * property-change notification for bindings, and through the OnRoleSettingsChanged handler.
 * Assigning a flag its current value does nothing.
 */
namespace CoCon.RoomConfiguration.RoomDefaults
{
    using System;
    using System.Linq.Expressions;
    using Caliburn.Micro;

    public class RoleSettingsModel : PropertyChangedBase
    {
        /// <summary>
        /// A plain delegate field rather than an event. It is invoked after the backing field is
        /// stored and the property notification is raised.
        /// </summary>
        public EventHandler OnRoleSettingsChanged;

        private bool _ShowSpeakerList;
        private bool _ShowRequestList;
        private bool _ShowReplyList;

        public bool ShowSpeakerList
        {
            get { return _ShowSpeakerList; }
            set
            {
                if (_ShowSpeakerList == value)
                    return;

                _ShowSpeakerList = value;
                NotifyOfPropertyChange(() => ShowSpeakerList);
                OnRoleSettingsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool ShowRequestList
        {
            get { return _ShowRequestList; }
            set
            {
                if (_ShowRequestList == value)
                    return;

                _ShowRequestList = value;
                NotifyOfPropertyChange(() => ShowRequestList);
                OnRoleSettingsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool ShowReplyList
        {
            get { return _ShowReplyList; }
            set
            {
                if (_ShowReplyList == value)
                    return;

                _ShowReplyList = value;
                NotifyOfPropertyChange(() => ShowReplyList);
                OnRoleSettingsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Goes through the setters, but no handler can be attached yet, so construction triggers
        /// no save. A false argument equals the field default, so the equality check skips it
        /// without any notification.
        /// </summary>
        public RoleSettingsModel(bool showSpeakerList, bool showRequestList, bool showReplyList)
        {
            ShowSpeakerList = showSpeakerList;
            ShowRequestList = showRequestList;
            ShowReplyList = showReplyList;
        }
    }
}
