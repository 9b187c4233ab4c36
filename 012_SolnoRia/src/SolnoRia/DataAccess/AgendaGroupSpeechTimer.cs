/*
 * Represents a speech timer tied to one meeting group within one agenda item, adding a group id,
 * an agenda item id and a per-speaker counting flag to the timing values it inherits from
 * AgendaSpeechTimer. Two static factories build instances: one takes every value explicitly, the
 * other copies limits and flags from a settings object and starts usage at zero with the timer
 * stopped. Each setter declared here places its write between ReportPropertyChanging and
 * ReportPropertyChanged, so Entity Framework change tracking sees it. IsExceed derives the
 * over-time state from the inherited used and allotted times.
 */
namespace SolnoRia.DataAccess
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.ComponentModel;

    ///<summary>
    ///小组发言单元实体类
    ///</summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "CoCoS.DataAccess", Name = "AgendaGroupSpeechTimer")]
    public class AgendaGroupSpeechTimer : AgendaSpeechTimer, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// Backing fields for the three properties added here; the setters below write them between
        /// the change-reporting calls, so assigning a field directly would bypass change tracking.
        /// </summary>
        private int _MeetingGroupId;

        private bool _CountForEverySpeaker;

        private int _AgendaItemId;

        /// <summary>
        /// Hides the inherited event with new, but add and remove forward to base.PropertyChanged,
        /// so a handler attached through this type or through the base type ends up in the same
        /// subscription list.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            add { base.PropertyChanged += value; }
            remove { base.PropertyChanged -= value; }
        }

        /// <summary>
        /// Raised through the base class, which the setters in this class reach through
        /// ReportPropertyChanged as well.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Delegates to the base class raiser rather than invoking an event of its own, because
            // the event above keeps no handler list of its own.
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Create a new AgendaGroupSpeechTimer object.
        /// </summary>
        /// <param name="id">Initial value of Id.</param>
        /// <param name="speechTime">Initial value of SpeechTime.</param>
        /// <param name="warningTime">Initial value of WarningTime.</param>
        /// <param name="autoSwitchOff">Initial value of AutoSwitchOff.</param>
        /// <param name="includeChairman">Initial value of IncludeChairman.</param>
        /// <param name="canGoNegative">Initial value of CanGoNegative.</param>
        /// <param name="countDown">Initial value of CountDown.</param>
        /// <param name="speechTimeUsed">Initial value of SpeechTimeUsed.</param>
        /// <param name="totalSpeechTimeUsed">Initial value of TotalSpeechTimeUsed.</param>
        /// <param name="isRunning">Initial value of IsRunning.</param>
        /// <param name="meetingGroupId">Initial value of MeetingGroupId.</param>
        /// <param name="countForEverySpeaker">Initial value of CountForEverySpeaker.</param>
        /// <param name="agendaItemId">Initial value of AgendaItemId.</param>
        public static AgendaGroupSpeechTimer CreateAgendaGroupSpeechTimer(global::System.Guid id
                                                                        , global::System.TimeSpan speechTime
                                                                        , global::System.TimeSpan warningTime
                                                                        , global::System.Boolean autoSwitchOff
                                                                        , global::System.Boolean includeChairman
                                                                        , global::System.Boolean canGoNegative
                                                                        , global::System.Boolean countDown
                                                                        , global::System.TimeSpan speechTimeUsed
                                                                        , global::System.TimeSpan totalSpeechTimeUsed
                                                                        , global::System.Boolean isRunning
                                                                        , global::System.Int32 meetingGroupId
                                                                        , global::System.Boolean countForEverySpeaker
                                                                        , global::System.Int32 agendaItemId)
        {
            // Assigns through the property setters rather than the fields, so the three properties
            // declared in this class report each value as it is set.
            var agendaGroupSpeechTimer = new AgendaGroupSpeechTimer
            {
                Id = id,
                SpeechTime = speechTime,
                WarningTime = warningTime,
                AutoSwitchOff = autoSwitchOff,
                IncludeChairman = includeChairman,
                CanGoNegative = canGoNegative,
                CountDown = countDown,
                SpeechTimeUsed = speechTimeUsed,
                TotalSpeechTimeUsed = totalSpeechTimeUsed,
                IsRunning = isRunning,
                MeetingGroupId = meetingGroupId,
                CountForEverySpeaker = countForEverySpeaker,
                AgendaItemId = agendaItemId
            };
            return agendaGroupSpeechTimer;
        }

        /// <summary>
        /// Gets or sets the MeetingGroupId.
        /// 会议小组id
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order = 1)]
        public Int32 MeetingGroupId
        {
            get
            {
                return _MeetingGroupId;
            }
            set
            {
                // No equality check comes before the report, so assigning the current value again
                // still raises changing and changed notifications; the Changing call has to come
                // before the write and the Changed call after it, so that the pair encloses the
                // update.
                this.ReportPropertyChanging("MeetingGroupId");
                _MeetingGroupId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MeetingGroupId");
            }
        }

        /// <summary>
        /// Gets or sets the CountForEverySpeaker.
        /// 是否为每位发言人计时
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order = 2)]
        public Boolean CountForEverySpeaker
        {
            get
            {
                return _CountForEverySpeaker;
            }
            set
            {
                this.ReportPropertyChanging("CountForEverySpeaker");
                _CountForEverySpeaker = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CountForEverySpeaker");
            }
        }

        /// <summary>
        /// Gets or sets the AgendaItemId.
        /// 所属议程的Id
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order = 3)]
        public Int32 AgendaItemId
        {
            get
            {
                return _AgendaItemId;
            }
            set
            {
                this.ReportPropertyChanging("AgendaItemId");
                _AgendaItemId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AgendaItemId");
            }
        }
        #endregion

        /// <summary>
        /// True once the used time reaches the allotted time, not only when it passes it: with
        /// SpeechTime of 5 minutes, a SpeechTimeUsed of 5:00 already counts as exceeded and 4:59
        /// does not; a SpeechTime of zero makes a timer fresh from Create report true at once.
        /// </summary>
        public bool IsExceed { get { return SpeechTimeUsed >= SpeechTime; } }

        /// <summary>
        /// Builds a timer for the given agenda item and meeting group, copying the time limits and
        /// the AutoSwitchOff, IncludeChairman, CanGoNegative, CountDown and CountForEverySpeaker
        /// flags from settings, which must not be null since every one of them is read from it.
        /// </summary>
        public static AgendaGroupSpeechTimer Create(int agendaItemId, int meetingGroupId, AdvancedGroupSpeechTimerSettings settings)
        {
            // A new Guid per call gives each created timer its own Id, while both used-time
            // counters start at zero and IsRunning at false, whatever settings hold.
            var result = new AgendaGroupSpeechTimer
            {
                Id = Guid.NewGuid(),
                SpeechTime = settings.SpeechTime,
                WarningTime = settings.WarningTime,
                AutoSwitchOff = settings.AutoSwitchOff,
                IncludeChairman = settings.IncludeChairman,
                CanGoNegative = settings.CanGoNegative,
                CountDown = settings.CountDown,
                SpeechTimeUsed = TimeSpan.Zero,
                TotalSpeechTimeUsed = TimeSpan.Zero,
                IsRunning = false,
                MeetingGroupId = meetingGroupId,
                CountForEverySpeaker = settings.CountForEverySpeaker,
                AgendaItemId = agendaItemId
            };
            return result;
        }
    }
}
