/*
 * Extends the shared SpeechTimeSettings entity with one meeting-wide flag and a link to the
 * meetings that use these settings. The flag is an ordinary tracked column. The Meetings
 * collection is held by the relationship manager and looked up on each access, so the two share no
 * field state. CopyThisInstance builds a fresh, unattached settings object: the base class copies
 * its own part, then this class copies the flag.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// Speech-time settings that apply to the whole meeting.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="MeetingSpeechTimeSettings")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class MeetingSpeechTimeSettings : SpeechTimeSettings, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new MeetingSpeechTimeSettings object.
        /// </summary>
        /// <param name="countForEverySpeaker">Initial value of the CountForEverySpeaker property.</param>
        public static MeetingSpeechTimeSettings CreateMeetingSpeechTimeSettings(bool countForEverySpeaker)
        {
            MeetingSpeechTimeSettings meetingSpeechTimeSettings = new MeetingSpeechTimeSettings();
            meetingSpeechTimeSettings.CountForEverySpeaker = countForEverySpeaker;
            return meetingSpeechTimeSettings;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The local copy stops a handler that unsubscribes on another thread from turning the
            // call into a null invocation after the check.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 2)]
        public bool CountForEverySpeaker
        {
            get
            {
                return _CountForEverySpeaker;
            }
            set
            {
                // No equality check precedes the notification, so re-assigning the same value
                // still reports a change to the object context.
                this.ReportPropertyChanging("CountForEverySpeaker");
                _CountForEverySpeaker = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CountForEverySpeaker");
            }
        }
        private bool _CountForEverySpeaker;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 3)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingSpeechTimeSettingsMeeting", "Meeting")]
        public EntityCollection<Meeting> Meetings
        {
            get
            {
                // The relationship manager owns the collection for the relationship and role named
                // here. Both strings must match the conceptual model, or the lookup throws at run
                // time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Meeting>("CoCoS.DataAccess.MeetingSpeechTimeSettingsMeeting", "Meeting");
            }
            set
            {
                // A null assignment is ignored, so the getter keeps returning the manager's
                // collection. A non-null collection is passed to InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Meeting>("CoCoS.DataAccess.MeetingSpeechTimeSettingsMeeting", "Meeting", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Copies the settings without history and without id or meetings.
        /// </summary>
        public MeetingSpeechTimeSettings CopyThisInstance()
        {
            // The new instance belongs to no context, and Meetings is never touched, so this
            // method relates the copy to no meeting. Copy with false handles the base-class
            // settings. CountForEverySpeaker is set afterward because it exists only in this
            // subclass.
            var copy = new MeetingSpeechTimeSettings();
            copy.Copy(this, false);
            copy.CountForEverySpeaker = CountForEverySpeaker;
            return copy;
        }
    }
}
