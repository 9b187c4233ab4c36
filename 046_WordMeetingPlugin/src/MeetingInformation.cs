using System;
using System.Collections.Generic;

namespace WordMeetingPlugin
{
    /// <summary>
    /// Contains information about an meeting.
    /// </summary>
    public class MeetingInformation
    {
        /// <summary>
        /// Gets or sets the title of the meeting.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title { get; set; }
        /// <summary>
        /// Gets or sets the description of the meeting.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }
        /// <summary>
        /// Gets or sets the start time of the meeting.
        /// </summary>
        /// <value>
        /// The start time.
        /// </value>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// Gets or sets the agenda collection.
        /// </summary>
        /// <value>
        /// The agenda collection.
        /// </value>
        public List<AgendaInformation> AgendaCollection { get; set; }
        /// <summary>
        /// Gets or sets the delegate collection.
        /// </summary>
        /// <value>
        /// The delegate collection.
        /// </value>
        public List<DelegateInformation> DelegateCollection { get; set; }

        /// <summary>
        /// Gets or sets the meeting setting.
        /// </summary>
        /// <value>
        /// The meeting setting.
        /// </value>
        public MeetingSetting MeetingSetting { get; set; }
        /// <summary>
        /// Gets or sets the mic mode.
        /// </summary>
        /// <value>
        /// The mic mode.
        /// </value>
        public MicMode MicMode { get; set; }
    }
    /// <summary>
    /// Contains information about an meeting setting.
    /// </summary>
    public class MeetingSetting
    {
        /// <summary>
        /// Every setting is nullable and the constructor sets nothing, so a new instance has all
        /// values null. This lets a setting that was never supplied be told apart from an explicit
        /// false or zero.
        /// </summary>
        public MeetingSetting()
        {




        }/// <summary>
         /// Gets or sets the meeting authentication mod.
         /// </summary>
         /// <value>
         /// The meeting authentication mod.
         /// </value>
        public int? MeetingAuthenticationMod { get; set; }
        /// <summary>
        /// Gets or sets the meeting authentication type.
        /// </summary>
        /// <value>
        /// The meeting authentication type.
        /// </value>
        public int? MeetingAuthenticationType { get; set; }
        /// <summary>
        /// Gets or sets the cocon authentication mode.
        /// </summary>
        /// <value>
        /// The cocon authentication mode.
        /// </value>
        public int? CoconAuthenticationMode { get; set; }
        /// <summary>
        /// Gets or sets the type of the login authentication.
        /// </summary>
        /// <value>
        /// The type of the login authentication.
        /// </value>
        public int? LoginAuthenticationType { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is title editable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is title editable; otherwise, <c>false</c>.
        /// </value>
        public bool? IsTitleEditable { get; set; }
        /// <summary>
        /// Gets or sets the agenda item edit option.
        /// </summary>
        /// <value>
        /// The agenda item edit option.
        /// </value>
        public int? AgendaItemEditOption { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is conference settings defined.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is conference settings defined; otherwise, <c>false</c>.
        /// </value>
        public bool? IsConferenceSettingsDefined { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is print.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is print; otherwise, <c>false</c>.
        /// </value>
        public bool? IsPrint { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [nameplate enabled].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [nameplate enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool? NameplateEnabled { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is participant mandatory.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is participant mandatory; otherwise, <c>false</c>.
        /// </value>
        public bool? IsParticipantMandatory { get; set; }
    }
    /// <summary>
    /// Contains information about an mic mode
    /// </summary>
    public class MicMode
    {
        /// <summary>
        /// As with MeetingSetting, every property starts null. A mode or flag that was never
        /// supplied stays distinguishable from one set to false or zero.
        /// </summary>
        public MicMode()
        {




        }/// <summary>
         /// Gets or sets the mode.
         /// </summary>
         /// <value>
         /// The mode.
         /// </value>
        public string Mode { get; set; }
        /// <summary>
        /// Gets or sets the number of speakers.
        /// </summary>
        /// <value>
        /// The number of speakers.
        /// </value>
        public int? NumberOfSpeakers { get; set; }
        /// <summary>
        /// Gets or sets the type of the activation.
        /// </summary>
        /// <value>
        /// The type of the activation.
        /// </value>
        public int? ActivationType { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [allow override].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow override]; otherwise, <c>false</c>.
        /// </value>
        public bool? AllowOverride { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [allow cancel request].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow cancel request]; otherwise, <c>false</c>.
        /// </value>
        public bool? AllowCancelRequest { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [allow switch off mic].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow switch off mic]; otherwise, <c>false</c>.
        /// </value>
        public bool? AllowSwitchOffMic { get; set; }
    }
}
