namespace WordMeetingPlugin
{
    public class WordShared
    {
            #region Constants

        /// <summary>
        /// Style names used to find parts of the document; changing them breaks reading documents
        /// written with the old names.
        /// </summary>
        public const string STYLE_TITLE = "CTitle";

        public const string STYLE_NORMAL = "CNormal";

        public const string STYLE_AGENDA = "CHeading";

        public const string STYLE_TABLE_TITLE = "CHeading1";

        public const string FONT_FAMILY_CALIBRI = "Calibri";

        public const int FONT_SIZE_TABLE = 11;

        public const string COLOR_GRAY = "C0C0C0";

        public const string COLOR_LIGHTBLUE = "3366FF";
        
        /// <summary>
        ///  Write a MEETING_SETTING human readable title .
        /// </summary>
        public const string MEETING_SETTING = "Meeting Setting";
        /// <summary>
        /// Write a MEETING_AUTHENTICATION_MODE
        /// </summary>
        public const string MEETING_AUTHENTICATION_MODE = "MeetingAuthenticationMod";

        /// <summary>
        /// Write a meeting MEETING_AUTHENTICATION_TYPE
        /// </summary>
        public const string MEETING_AUTHENTICATION_TYPE = "MeetingAuthenticationType";

        /// <summary>
        /// Write a meeting COCON_AUTHENTICATION_MODE
        /// </summary>
        public const string COCON_AUTHENTICATION_MODE = "CoconAuthenticationMode";

        /// <summary>
        /// Write a meeting LOGIN_AUTHENTICATION_TYPE
        /// </summary>
        public const string LOGIN_AUTHENTICATION_TYPE = "LoginAuthenticationType";

        /// <summary>
        ///  IS_TITLE_EDITABLE
        /// </summary>
        public const string IS_TITLE_EDITABLE = "IsTitleEditable";

        /// <summary>
        /// AGENDAITEM_EDIT_OPTION
        /// </summary>
        public const string AGENDAITEM_EDIT_OPTION = "AgendaItemEditOption";
        
        /// <summary>
        /// Write a meeting IS_CONFERENCE_SETTINGS_DEFINED
        /// </summary>
        public const string IS_CONFERENCE_SETTINGS_DEFINED = "IsConferenceSettingsDefined";

        /// <summary>
        /// Write a meeting IS_PRINT
        /// </summary>
        public const string IS_PRINT = "IsPrint";

        /// <summary>
        /// Write a meeting IS_NAMEPLATE_ENABLED
        /// </summary>
        public const string IS_NAMEPLATE_ENABLED = "NameplateEnabled";

        /// <summary>
        /// Write a meeting IS_PARTICIPANT_MANDATORY
        /// </summary>
        public const string Is_PARTICIPANT_MANDATORY = "LoginRequiredForMicrophoneActivation";

        /// <summary>
        /// Write a meeting MIC_MODE
        /// </summary>
        public const string MIC_MODE = "Mode";

        /// <summary>
        /// Write a meeting NUMBER_OF_SPEAKERS
        /// </summary>
        public const string NUMBER_OF_SPEAKERS = "NumberOfSpeakers";

        /// <summary>
        /// Write a meeting ACTIVATION_TYPE
        /// </summary>
        public const string ACTIVATION_TYPE = "ActivationType";

        /// <summary>
        /// Write a meeting ALLOW_OVERRIDE
        /// </summary>
        public const string ALLOW_OVERRIDE = "AllowOverride";

        /// <summary>
        /// Write a meeting ALLOW_CANCEL_REQUEST
        /// </summary>
        public const string ALLOW_CANCEL_REQUEST = "AllowCancelRequest";

        /// <summary>
        /// Write a meeting ALLOW_SWITCH_OFF_MIC
        /// </summary>
        public const string ALLOW_SWITCH_OFF_MIC = "AllowSwitchOffMic";

        /// <summary>
        /// Section label marking where the participant list starts in the document.
        /// </summary>
        public const string DELEGATE_LIST = "Delegate List";
        
        #endregion
   }
}
