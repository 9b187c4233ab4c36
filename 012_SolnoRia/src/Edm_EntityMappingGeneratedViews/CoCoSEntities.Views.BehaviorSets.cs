/*
 * Supplies Entity Framework with ready-made Entity SQL query views so they need not be built from
 * the mapping at run time. Each view is paired with the qualified name of the conceptual entity
 * set or association set it fills. Every method takes no parameters, touches no fields and returns
 * a new KeyValuePair of set name and view text, so the order of calls does not matter. Entity set
 * views read one store table, or in one case join a base table with two subtype tables, and call a
 * type constructor for each row. Association set views read foreign key columns or link tables and
 * wrap each key in CreateRef to pair two entity references.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.Data.Metadata.Edm;
    using System.Data.Mapping;
    
    public sealed partial class ViewsForBaseEntitySets1D33A5CB3CC5641205E8B19B3494A4DA899A6CC3F836F202517C025F7A6BB7BF : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the view for the speech timer hierarchy, where each subtype keeps its extra
        /// columns in its own store table keyed by the shared Id. The base table T1 is left-joined
        /// to the delegate table T2 and the group table T3 on that Id. Every base row therefore
        /// survives the joins whether or not a subtype row exists, and flag columns recording which
        /// joins matched choose the constructor.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView113()
        {
            // The capacity is only an initial size for the buffer. The builder grows if the
            // appended text is longer, so a change to the view text needs no change here.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(4472);
            // Each subtype select emits a constant True flag, and the left join turns it into null
            // when no subtype row matches. The outer '(flag AND flag IS NOT NULL)' turns that null
            // into false. Example: a timer with Id 7 found only in the base and delegate tables
            // gets _from1 = True AND True = true and _from2 = null AND false = false, so the CASE
            // builds an AgendaDelegateSpeechTimer. With neither flag set, the base type is built.
            // WHEN branches are tested in order, so _from1 wins over _from2, and ELSE builds the
            // group subtype.
            builder.Append("\r\n    SELECT VALUE -- Constructing AgendaSpeechTimerSet\r\n        CASE\r" +
                    "\n            WHEN (NOT(T4._from1) AND NOT(T4._from2)) THEN [CoCoS.Dat" +
                    "aAccess.AgendaSpeechTimer](T4.AgendaSpeechTimer_Id, T4.AgendaSpeechTimer_Speech" +
                    "Time, T4.AgendaSpeechTimer_WarningTime, T4.AgendaSpeechTimer_AutoSwitchOff, T4.A" +
                    "gendaSpeechTimer_IncludeChairman, T4.AgendaSpeechTimer_CanGoNegative, T4.AgendaS" +
                    "peechTimer_CountDown, T4.AgendaSpeechTimer_SpeechTimeUsed, T4.AgendaSpeechTimer_" +
                    "TotalSpeechTimeUsed, T4.AgendaSpeechTimer_IsRunning)\r\n            WHEN T4._fr" +
                    "om1 THEN [CoCoS.DataAccess.AgendaDelegateSpeechTimer](T4.AgendaSpeechTimer_Id, T4" +
                    ".AgendaSpeechTimer_SpeechTime, T4.AgendaSpeechTimer_WarningTime, T4.AgendaSpeech" +
                    "Timer_AutoSwitchOff, T4.AgendaSpeechTimer_IncludeChairman, T4.AgendaSpeechTimer_" +
                    "CanGoNegative, T4.AgendaSpeechTimer_CountDown, T4.AgendaSpeechTimer_SpeechTimeUse" +
                    "d, T4.AgendaSpeechTimer_TotalSpeechTimeUsed, T4.AgendaSpeechTimer_IsRunning, T4.A" +
                    "gendaDelegateSpeechTimer_MeetingUserId, T4.AgendaDelegateSpeechTimer_AgendaItemId" +
                    ", T4.AgendaDelegateSpeechTimer_ResetAfterTurnOff, T4.AgendaDelegateSpeechTimer_Ind" +
                    "icationOnWarning)\r\n            ELSE [CoCoS.DataAccess.AgendaGroupSpeechTimer](T4" +
                    ".AgendaSpeechTimer_Id, T4.AgendaSpeechTimer_SpeechTime, T4.AgendaSpeechTimer_Warn" +
                    "ingTime, T4.AgendaSpeechTimer_AutoSwitchOff, T4.AgendaSpeechTimer_IncludeChairman" +
                    ", T4.AgendaSpeechTimer_CanGoNegative, T4.AgendaSpeechTimer_CountDown, T4.AgendaSpe" +
                    "echTimer_SpeechTimeUsed, T4.AgendaSpeechTimer_TotalSpeechTimeUsed, T4.AgendaSpeec" +
                    "hTimer_IsRunning, T4.AgendaGroupSpeechTimer_MeetingGroupId, T4.AgendaGroupSpeechTi" +
                    "mer_CountForEverySpeaker, T4.AgendaGroupSpeechTimer_AgendaItemId)\r\n        END" +
                    "\r\n    FROM (\r\n        SELECT T1.AgendaSpeechTimer_Id, T1.AgendaSpeechTimer_Sp" +
                    "eechTime, T1.AgendaSpeechTimer_WarningTime, T1.AgendaSpeechTimer_AutoSwitchOff, T" +
                    "1.AgendaSpeechTimer_IncludeChairman, T1.AgendaSpeechTimer_CanGoNegative, T1.Agend" +
                    "aSpeechTimer_CountDown, T1.AgendaSpeechTimer_SpeechTimeUsed, T1.AgendaSpeechTimer" +
                    "_TotalSpeechTimeUsed, T1.AgendaSpeechTimer_IsRunning, T2.AgendaDelegateSpeechTimer" +
                    "_MeetingUserId, T2.AgendaDelegateSpeechTimer_AgendaItemId, T2.AgendaDelegateSpeech" +
                    "Timer_ResetAfterTurnOff, T2.AgendaDelegateSpeechTimer_IndicationOnWarning, T3.Agen" +
                    "daGroupSpeechTimer_MeetingGroupId, T3.AgendaGroupSpeechTimer_CountForEverySpeaker" +
                    ", T3.AgendaGroupSpeechTimer_AgendaItemId, T1._from0, (T2._from1 AND T2._from1 IS" +
                    " NOT NULL) AS _from1, (T3._from2 AND T3._from2 IS NOT NULL) AS _from2\r\n        " +
                    "FROM  (\r\n            SELECT \r\n                T.Id AS AgendaSpeechTimer_Id, " +
                    "\r\n                T.SpeechTime AS AgendaSpeechTimer_SpeechTime, \r\n            " +
                    "    T.WarningTime AS AgendaSpeechTimer_WarningTime, \r\n                T.AutoSw" +
                    "itchOff AS AgendaSpeechTimer_AutoSwitchOff, \r\n                T.IncludeChairman" +
                    " AS AgendaSpeechTimer_IncludeChairman, \r\n                T.CanGoNegative AS Agen" +
                    "daSpeechTimer_CanGoNegative, \r\n                T.CountDown AS AgendaSpeechTimer" +
                    "_CountDown, \r\n                T.SpeechTimeUsed AS AgendaSpeechTimer_SpeechTimeU" +
                    "sed, \r\n                T.TotalSpeechTimeUsed AS AgendaSpeechTimer_TotalSpeechT" +
                    "imeUsed, \r\n                T.IsRunning AS AgendaSpeechTimer_IsRunning, \r\n      " +
                    "          True AS _from0\r\n            FROM CoCoSDataAccessStoreContainer.Ag" +
                    "endaSpeechTimerSet AS T) AS T1\r\n            LEFT OUTER JOIN (\r\n            SELEC" +
                    "T \r\n                T.Id AS AgendaSpeechTimer_Id, \r\n                T.Meet" +
                    "ingUserId AS AgendaDelegateSpeechTimer_MeetingUserId, \r\n                T.Age" +
                    "ndaItemId AS AgendaDelegateSpeechTimer_AgendaItemId, \r\n                T.Reset" +
                    "AfterTurnOff AS AgendaDelegateSpeechTimer_ResetAfterTurnOff, \r\n                T" +
                    ".IndicationOnWarning AS AgendaDelegateSpeechTimer_IndicationOnWarning, \r\n       " +
                    "         True AS _from1\r\n            FROM CoCoSDataAccessStoreContainer.A" +
                    "gendaSpeechTimerSet_AgendaDelegateSpeechTimer AS T) AS T2\r\n            ON T1.Agen" +
                    "daSpeechTimer_Id = T2.AgendaSpeechTimer_Id\r\n            LEFT OUTER JOIN (\r\n        " +
                    "    SELECT \r\n                T.Id AS AgendaSpeechTimer_Id, \r\n                T.Meeti" +
                    "ngGroupId AS AgendaGroupSpeechTimer_MeetingGroupId, \r\n                T.CountFo" +
                    "rEverySpeaker AS AgendaGroupSpeechTimer_CountForEverySpeaker, \r\n                " +
                    "T.AgendaItemId AS AgendaGroupSpeechTimer_AgendaItemId, \r\n                True AS " +
                    "_from2\r\n            FROM CoCoSDataAccessStoreContainer.AgendaSpeechTimerSet_Agen" +
                    "daGroupSpeechTimer AS T) AS T3\r\n            ON T1.AgendaSpeechTimer_Id = T3.Agenda" +
                    "SpeechTimer_Id\r\n    ) AS T4");
            // The key names the entity set as container name, a dot, then set name, and it has to
            // match the conceptual model exactly. The builder's text becomes one string here, and
            // the builder is not used after this.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.AgendaSpeechTimerSet", builder.ToString());
        }
        
        /// <summary>
        /// Builds the view for the fingerprint set. It is a plain one-to-one projection of the
        /// store table: one entity per row, with no filter or join.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView114()
        {
            // In Entity SQL, text after '--' is a comment that runs to the next line break, so the
            // embedded CR LF breaks matter. Dropping the break after 'Constructing
            // FingerprintDataSet' would turn the constructor call into comment. The constructor
            // reads only the four aliased data columns; the _from0 constant is selected next to
            // them and passed to nothing.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.FingerprintDataSet", "\r\n    SELECT VALUE -- Constructing FingerprintDataSet\r\n        [CoCoS.DataAccess.Finge" +
                    "rprintData](T1.FingerprintData_Id, T1.FingerprintData_Data, T1.FingerprintData_I" +
                    "ndex, T1.FingerprintData_UserId)\r\n    FROM (\r\n        SELECT \r\n            T.Id" +
                    " AS FingerprintData_Id, \r\n            T.Data AS FingerprintData_Data, \r\n        " +
                    "    T.Index AS FingerprintData_Index, \r\n            T.UserId AS FingerprintData" +
                    "_UserId, \r\n            True AS _from0\r\n        FROM CoCoSDataAccessStoreContain" +
                    "er.FingerprintDataSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for custom buttons, mapping the seven store columns one to one onto the
        /// CustomButton constructor.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView115()
        {
            // The inner select first gives each store column an alias with the entity prefix, for
            // example Text becomes CustomButton_Text, and the outer SELECT VALUE reads those
            // aliases. Renaming a column means editing both the inner alias and the matching
            // constructor argument.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.CustomButtonSet", "\r\n    SELECT VALUE -- Constructing CustomButtonSet\r\n        [CoCoS.DataAccess.CustomB" +
                    "utton](T1.CustomButton_Id, T1.CustomButton_Text, T1.CustomButton_FontColorHex, T1" +
                    ".CustomButton_BackgroundColorHex, T1.CustomButton_State, T1.CustomButton_RoomId, " +
                    "T1.CustomButton_Index)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS Cus" +
                    "tomButton_Id, \r\n            T.Text AS CustomButton_Text, \r\n            T.FontCol" +
                    "orHex AS CustomButton_FontColorHex, \r\n            T.BackgroundColorHex AS Custom" +
                    "Button_BackgroundColorHex, \r\n            T.State AS CustomButton_State, \r\n      " +
                    "      T.RoomId AS CustomButton_RoomId, \r\n            T.Index AS CustomButton_Ind" +
                    "ex, \r\n            True AS _from0\r\n        FROM CoCoSDataAccessStoreContainer.Cu" +
                    "stomButtonSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for custom labels. It follows the same pattern as the button view, with
        /// five columns and without BackgroundColorHex and State.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView116()
        {
            // The constructor receives Id, Text, FontColorHex, RoomId and Index in that order. An
            // Entity SQL type constructor binds its arguments by position, so reordering them
            // would give values to the wrong properties or fail type checking.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.CustomLabelSet", "\r\n    SELECT VALUE -- Constructing CustomLabelSet\r\n        [CoCoS.DataAccess.CustomLab" +
                    "el](T1.CustomLabel_Id, T1.CustomLabel_Text, T1.CustomLabel_FontColorHex, T1.Custo" +
                    "mLabel_RoomId, T1.CustomLabel_Index)\r\n    FROM (\r\n        SELECT \r\n            T" +
                    ".Id AS CustomLabel_Id, \r\n            T.Text AS CustomLabel_Text, \r\n            T.F" +
                    "ontColorHex AS CustomLabel_FontColorHex, \r\n            T.RoomId AS CustomLabel_Ro" +
                    "omId, \r\n            T.Index AS CustomLabel_Index, \r\n            True AS _from0\r" +
                    "\n        FROM CoCoSDataAccessStoreContainer.CustomLabelSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for vote participants, one entity per store row, carrying the agenda
        /// item, user and seat columns unchanged.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView117()
        {
            // VotingAgendaItemId and MeetingUserId arrive here as plain scalar properties, not as
            // references built with CreateRef as in the association views further down.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VoteParticipantSet", "\r\n    SELECT VALUE -- Constructing VoteParticipantSet\r\n        [CoCoS.DataAccess.VotePart" +
                    "icipant](T1.VoteParticipant_Id, T1.VoteParticipant_VotingAgendaItemId, T1.VotePar" +
                    "ticipant_MeetingUserId, T1.VoteParticipant_SeatNumber)\r\n    FROM (\r\n        SEL" +
                    "ECT \r\n            T.Id AS VoteParticipant_Id, \r\n            T.VotingAgendaItemI" +
                    "d AS VoteParticipant_VotingAgendaItemId, \r\n            T.MeetingUserId AS VotePa" +
                    "rticipant_MeetingUserId, \r\n            T.SeatNumber AS VoteParticipant_SeatNumber" +
                    ", \r\n            True AS _from0\r\n        FROM CoCoSDataAccessStoreContainer.VoteP" +
                    "articipantSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for per-seat meeting details, projecting Id, SeatNumber, MeetingId and
        /// SensitivityOffset from the store table.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView118()
        {
            // There is no WHERE clause, so every row of the store table becomes an entity, and any
            // null column reaches the constructor as null.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.MeetingSeatDetailSet", "\r\n    SELECT VALUE -- Constructing MeetingSeatDetailSet\r\n        [CoCoS.DataAccess.MeetingSe" +
                    "atDetail](T1.MeetingSeatDetail_Id, T1.MeetingSeatDetail_SeatNumber, T1.MeetingSea" +
                    "tDetail_MeetingId, T1.MeetingSeatDetail_SensitivityOffset)\r\n    FROM (\r\n        " +
                    "SELECT \r\n            T.Id AS MeetingSeatDetail_Id, \r\n            T.SeatNumber AS" +
                    " MeetingSeatDetail_SeatNumber, \r\n            T.MeetingId AS MeetingSeatDetail_Meet" +
                    "ingId, \r\n            T.SensitivityOffset AS MeetingSeatDetail_SensitivityOffset, " +
                    "\r\n            True AS _from0\r\n        FROM CoCoSDataAccessStoreContainer.Meetin" +
                    "gSeatDetailSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for delegate login records: six columns per row, with no filter.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView119()
        {
            // This view has the same shape as the logout view in GetView120 and differs only in
            // table and type names, so keeping the two in step means editing both strings.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.DelegateLoginBehaviorSet", "\r\n    SELECT VALUE -- Constructing DelegateLoginBehaviorSet\r\n        [CoCoS.DataAccess.Deleg" +
                    "ateLoginBehavior](T1.DelegateLoginBehavior_Id, T1.DelegateLoginBehavior_TimeStamp" +
                    ", T1.DelegateLoginBehavior_MeetingUserId, T1.DelegateLoginBehavior_MeetingId, T1." +
                    "DelegateLoginBehavior_SeatNumber, T1.DelegateLoginBehavior_Type)\r\n    FROM (\r\n  " +
                    "      SELECT \r\n            T.Id AS DelegateLoginBehavior_Id, \r\n            T." +
                    "TimeStamp AS DelegateLoginBehavior_TimeStamp, \r\n            T.MeetingUserId AS De" +
                    "legateLoginBehavior_MeetingUserId, \r\n            T.MeetingId AS DelegateLoginBeh" +
                    "avior_MeetingId, \r\n            T.SeatNumber AS DelegateLoginBehavior_SeatNumber, " +
                    "\r\n            T.Type AS DelegateLoginBehavior_Type, \r\n            True AS _fro" +
                    "m0\r\n        FROM CoCoSDataAccessStoreContainer.DelegateLoginBehaviorSet AS T\r\n  " +
                    "  ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for delegate logout records, read from the DelegateLogoutBehaviorSet
        /// table.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView120()
        {
            // TimeStamp and Type pass through as stored. The view does no conversion or ordering,
            // so any ordering of records is left to the queries that read the set.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.DelegateLogoutBehaviorSet", "\r\n    SELECT VALUE -- Constructing DelegateLogoutBehaviorSet\r\n        [CoCoS.DataAccess.Deleg" +
                    "ateLogoutBehavior](T1.DelegateLogoutBehavior_Id, T1.DelegateLogoutBehavior_TimeSt" +
                    "amp, T1.DelegateLogoutBehavior_MeetingUserId, T1.DelegateLogoutBehavior_MeetingId" +
                    ", T1.DelegateLogoutBehavior_SeatNumber, T1.DelegateLogoutBehavior_Type)\r\n    FRO" +
                    "M (\r\n        SELECT \r\n            T.Id AS DelegateLogoutBehavior_Id, \r\n          " +
                    "  T.TimeStamp AS DelegateLogoutBehavior_TimeStamp, \r\n            T.MeetingUserId " +
                    "AS DelegateLogoutBehavior_MeetingUserId, \r\n            T.MeetingId AS DelegateLo" +
                    "goutBehavior_MeetingId, \r\n            T.SeatNumber AS DelegateLogoutBehavior_Seat" +
                    "Number, \r\n            T.Type AS DelegateLogoutBehavior_Type, \r\n            True" +
                    " AS _from0\r\n        FROM CoCoSDataAccessStoreContainer.DelegateLogoutBehaviorSet " +
                    "AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for agenda item sessions; each row gives an Id, StartTime, EndTime and
        /// the AgendaItemId scalar.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView121()
        {
            // No condition is applied to StartTime or EndTime, so every stored session appears in
            // the set.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.AgendaItemSessionSet", "\r\n    SELECT VALUE -- Constructing AgendaItemSessionSet\r\n        [CoCoS.DataAccess.AgendaIt" +
                    "emSession](T1.AgendaItemSession_Id, T1.AgendaItemSession_StartTime, T1.AgendaItem" +
                    "Session_EndTime, T1.AgendaItemSession_AgendaItemId)\r\n    FROM (\r\n        SELECT \r\n" +
                    "            T.Id AS AgendaItemSession_Id, \r\n            T.StartTime AS AgendaItem" +
                    "Session_StartTime, \r\n            T.EndTime AS AgendaItemSession_EndTime, \r\n       " +
                    "     T.AgendaItemId AS AgendaItemSession_AgendaItemId, \r\n            True AS _from" +
                    "0\r\n        FROM CoCoSDataAccessStoreContainer.AgendaItemSessionSet AS T\r\n    ) AS " +
                    "T1");
        }
        
        /// <summary>
        /// Builds the view for microphone requests, with Id, TimeStamp, MeetingUserId, MeetingId
        /// and SeatNumber for each row.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView122()
        {
            // Each request row is projected unchanged. Only one type is built here, so the _from0
            // constant in the inner select plays no part in choosing a type.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.MicrophoneRequestSet", "\r\n    SELECT VALUE -- Constructing MicrophoneRequestSet\r\n        [CoCoS.DataAccess.Microphon" +
                    "eRequest](T1.MicrophoneRequest_Id, T1.MicrophoneRequest_TimeStamp, T1.Microphone" +
                    "Request_MeetingUserId, T1.MicrophoneRequest_MeetingId, T1.MicrophoneRequest_SeatN" +
                    "umber)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS MicrophoneRequest_Id, " +
                    "\r\n            T.TimeStamp AS MicrophoneRequest_TimeStamp, \r\n            T.Meetin" +
                    "gUserId AS MicrophoneRequest_MeetingUserId, \r\n            T.MeetingId AS Microph" +
                    "oneRequest_MeetingId, \r\n            T.SeatNumber AS MicrophoneRequest_SeatNumber, " +
                    "\r\n            True AS _from0\r\n        FROM CoCoSDataAccessStoreContainer.Microp" +
                    "honeRequestSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for microphone speak records; each has start and end times, a user, a
        /// seat and a meeting.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView123()
        {
            // Arguments here run StartTime, EndTime, MeetingUserId, SeatNumber, MeetingId, with
            // SeatNumber before MeetingId, while the microphone request view puts MeetingId first.
            // Type constructor arguments bind by position, so each view must follow its own type's
            // property order, not a shared pattern.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.MicrophoneSpeakBehaviorSet", "\r\n    SELECT VALUE -- Constructing MicrophoneSpeakBehaviorSet\r\n        [CoCoS.DataAccess.Microp" +
                    "honeSpeakBehavior](T1.MicrophoneSpeakBehavior_Id, T1.MicrophoneSpeakBehavior_Star" +
                    "tTime, T1.MicrophoneSpeakBehavior_EndTime, T1.MicrophoneSpeakBehavior_MeetingUser" +
                    "Id, T1.MicrophoneSpeakBehavior_SeatNumber, T1.MicrophoneSpeakBehavior_MeetingId)\r" +
                    "\n    FROM (\r\n        SELECT \r\n            T.Id AS MicrophoneSpeakBehavior_Id, \r" +
                    "\n            T.StartTime AS MicrophoneSpeakBehavior_StartTime, \r\n            T.EndT" +
                    "ime AS MicrophoneSpeakBehavior_EndTime, \r\n            T.MeetingUserId AS Microphon" +
                    "eSpeakBehavior_MeetingUserId, \r\n            T.SeatNumber AS MicrophoneSpeakBehavio" +
                    "r_SeatNumber, \r\n            T.MeetingId AS MicrophoneSpeakBehavior_MeetingId, \r\n   " +
                    "         True AS _from0\r\n        FROM CoCoSDataAccessStoreContainer.MicrophoneSpea" +
                    "kBehaviorSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the association view that links agendas to meetings. The link is held in the
        /// Meeting_Id column of the AgendaSet table, so each agenda row gives one link whose two
        /// ends are entity references, not loaded entities.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView124()
        {
            // The three nested selects work from the inside out. T1 reads the two keys, T2
            // replaces the meeting key with a CreateRef into MeetingSet, T3 does the same for the
            // agenda key into AgendaSet, and the outer constructor takes the two references.
            // Example: an agenda row with Id 3 and Meeting_Id 9 gives AgendaMeeting(ref Agenda 3,
            // ref Meeting 9).
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.AgendaMeeting", "\r\n    SELECT VALUE -- Constructing AgendaMeeting\r\n        [CoCoS.DataAccess.AgendaMeet" +
                    "ing](T3.AgendaMeeting_Agenda, T3.AgendaMeeting_Meeting)\r\n    FROM (\r\n        SELEC" +
                    "T -- Constructing Agenda\r\n            CreateRef(CoCoSEntities.AgendaSet, row(T2.Ag" +
                    "endaMeeting_Agenda_Id), [CoCoS.DataAccess.Agenda]) AS AgendaMeeting_Agenda, \r\n    " +
                    "        T2.AgendaMeeting_Meeting\r\n        FROM (\r\n            SELECT -- Construc" +
                    "ting Meeting\r\n                T1.AgendaMeeting_Agenda_Id, \r\n                CreateRef(CoCoS" +
                    "Entities.MeetingSet, row(T1.AgendaMeeting_Meeting_Id), [CoCoS.DataAccess.Meeting])" +
                    " AS AgendaMeeting_Meeting\r\n            FROM (\r\n                SELECT \r\n          " +
                    "          T.Id AS AgendaMeeting_Agenda_Id, \r\n                    T.Meeting_Id AS A" +
                    "gendaMeeting_Meeting_Id, \r\n                    True AS _from0\r\n                FRO" +
                    "M CoCoSDataAccessStoreContainer.AgendaSet AS T\r\n            ) AS T1\r\n        ) AS" +
                    " T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds the view for the many-to-many link between voting options and voting agenda
        /// items, read from a link table with one row per pair.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView125()
        {
            // The VotingAgendaItem end is a reference into AgendaItemSet with VotingAgendaItem as
            // its declared type, and the VotingOption end points into VotingOptionSet.
            // VotingOptions_Id and VotingAgendaItems_Id are the link table's two key columns.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingOptionVotingAgendaItem", "\r\n    SELECT VALUE -- Constructing VotingOptionVotingAgendaItem\r\n        [CoCoS.DataAccess.Voti" +
                    "ngOptionVotingAgendaItem](T3.VotingOptionVotingAgendaItem_VotingOption, T3.Voting" +
                    "OptionVotingAgendaItem_VotingAgendaItem)\r\n    FROM (\r\n        SELECT -- Construct" +
                    "ing VotingOption\r\n            CreateRef(CoCoSEntities.VotingOptionSet, row(T2.Vot" +
                    "ingOptionVotingAgendaItem_VotingOption_Id), [CoCoS.DataAccess.VotingOption]) AS Vo" +
                    "tingOptionVotingAgendaItem_VotingOption, \r\n            T2.VotingOptionVotingAgenda" +
                    "Item_VotingAgendaItem\r\n        FROM (\r\n            SELECT -- Constructing VotingA" +
                    "gendaItem\r\n                T1.VotingOptionVotingAgendaItem_VotingOption_Id, \r\n    " +
                    "            CreateRef(CoCoSEntities.AgendaItemSet, row(T1.VotingOptionVotingAgendaIte" +
                    "m_VotingAgendaItem_Id), [CoCoS.DataAccess.VotingAgendaItem]) AS VotingOptionVotingA" +
                    "gendaItem_VotingAgendaItem\r\n            FROM (\r\n                SELECT \r\n               " +
                    "     T.VotingOptions_Id AS VotingOptionVotingAgendaItem_VotingOption_Id, \r\n         " +
                    "           T.VotingAgendaItems_Id AS VotingOptionVotingAgendaItem_VotingAgendaItem_Id," +
                    " \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreCon" +
                    "tainer.VotingOptionVotingAgendaItem AS T\r\n            ) AS T1\r\n        ) AS T2\r\n   " +
                    " ) AS T3");
        }
        
        /// <summary>
        /// Builds the view for the many-to-many link between users and lecturer agenda items, read
        /// from the UserLecturerAgendaItem link table.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView126()
        {
            // As with voting items, the lecturer end points into AgendaItemSet with
            // LecturerAgendaItem as the declared type, and the user end points into UserSet. Each
            // link table row gives one association instance.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.UserLecturerAgendaItem", "\r\n    SELECT VALUE -- Constructing UserLecturerAgendaItem\r\n        [CoCoS.DataAccess.UserLecture" +
                    "rAgendaItem](T3.UserLecturerAgendaItem_User, T3.UserLecturerAgendaItem_LecturerAg" +
                    "endaItem)\r\n    FROM (\r\n        SELECT -- Constructing User\r\n            CreateRe" +
                    "f(CoCoSEntities.UserSet, row(T2.UserLecturerAgendaItem_User_Id), [CoCoS.DataAccess" +
                    ".User]) AS UserLecturerAgendaItem_User, \r\n            T2.UserLecturerAgendaItem_Le" +
                    "cturerAgendaItem\r\n        FROM (\r\n            SELECT -- Constructing LecturerAgen" +
                    "daItem\r\n                T1.UserLecturerAgendaItem_User_Id, \r\n                Cre" +
                    "ateRef(CoCoSEntities.AgendaItemSet, row(T1.UserLecturerAgendaItem_LecturerAgendaIt" +
                    "em_Id), [CoCoS.DataAccess.LecturerAgendaItem]) AS UserLecturerAgendaItem_LecturerA" +
                    "gendaItem\r\n            FROM (\r\n                SELECT \r\n                    T.Us" +
                    "ers_Id AS UserLecturerAgendaItem_User_Id, \r\n                    T.LecturerAgendaI" +
                    "tems_Id AS UserLecturerAgendaItem_LecturerAgendaItem_Id, \r\n                    Tru" +
                    "e AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.UserLecturerAgend" +
                    "aItem AS T\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds the view for the meeting-to-room association, which is kept in the Meeting_Id
        /// column of the MeetingRoomSet table.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView127()
        {
            // Here the room row holds the link: T.Id becomes the room key and T.Meeting_Id the
            // meeting key. This is the reverse of the agenda view, where the agenda table carries
            // the meeting key. Each room row gives one link.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.MeetingMeetingRoom", "\r\n    SELECT VALUE -- Constructing MeetingMeetingRoom\r\n        [CoCoS.DataAccess.MeetingM" +
                    "eetingRoom](T3.MeetingMeetingRoom_Meeting, T3.MeetingMeetingRoom_MeetingRoom)\r\n  " +
                    "  FROM (\r\n        SELECT -- Constructing Meeting\r\n            CreateRef(CoCoSEn" +
                    "tities.MeetingSet, row(T2.MeetingMeetingRoom_Meeting_Id), [CoCoS.DataAccess.Meetin" +
                    "g]) AS MeetingMeetingRoom_Meeting, \r\n            T2.MeetingMeetingRoom_MeetingRo" +
                    "om\r\n        FROM (\r\n            SELECT -- Constructing MeetingRoom\r\n               " +
                    " T1.MeetingMeetingRoom_Meeting_Id, \r\n                CreateRef(CoCoSEntities.Meetin" +
                    "gRoomSet, row(T1.MeetingMeetingRoom_MeetingRoom_Id), [CoCoS.DataAccess.MeetingRoom" +
                    "]) AS MeetingMeetingRoom_MeetingRoom\r\n            FROM (\r\n                SELECT" +
                    " \r\n                    T.Meeting_Id AS MeetingMeetingRoom_Meeting_Id, \r\n         " +
                    "           T.Id AS MeetingMeetingRoom_MeetingRoom_Id, \r\n                    True AS" +
                    " _from0\r\n                FROM CoCoSDataAccessStoreContainer.MeetingRoomSet AS T\r\n   " +
                    "         ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds the view for the many-to-many user-to-group link, read from the UserGroup link
        /// table.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView128()
        {
            // Users_Id feeds the User end through CreateRef into UserSet, and Groups_Id feeds the
            // Group end through GroupSet. The view applies no DISTINCT, so a pair stored twice in
            // the link table would give two association rows.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.UserGroup", "\r\n    SELECT VALUE -- Constructing UserGroup\r\n        [CoCoS.DataAccess.UserGroup" +
                    "](T3.UserGroup_User, T3.UserGroup_Group)\r\n    FROM (\r\n        SELECT -- Construct" +
                    "ing User\r\n            CreateRef(CoCoSEntities.UserSet, row(T2.UserGroup_User_Id), " +
                    "[CoCoS.DataAccess.User]) AS UserGroup_User, \r\n            T2.UserGroup_Group\r\n    " +
                    "    FROM (\r\n            SELECT -- Constructing Group\r\n                T1.UserGro" +
                    "up_User_Id, \r\n                CreateRef(CoCoSEntities.GroupSet, row(T1.UserGroup_G" +
                    "roup_Id), [CoCoS.DataAccess.Group]) AS UserGroup_Group\r\n            FROM (\r\n       " +
                    "         SELECT \r\n                    T.Users_Id AS UserGroup_User_Id, \r\n        " +
                    "            T.Groups_Id AS UserGroup_Group_Id, \r\n                    True AS _fro" +
                    "m0\r\n                FROM CoCoSDataAccessStoreContainer.UserGroup AS T\r\n          " +
                    "  ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds the view for the many-to-many seat-to-unit link, read from the SeatUnit link
        /// table.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView129()
        {
            // Seat references point into RoomNodeSet with Seat as the declared type, so seats are
            // addressed through the same set as other room nodes. Seats_Id and Units_Id supply the
            // two keys.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.SeatUnit", "\r\n    SELECT VALUE -- Constructing SeatUnit\r\n        [CoCoS.DataAccess.SeatUnit](T" +
                    "3.SeatUnit_Seat, T3.SeatUnit_Unit)\r\n    FROM (\r\n        SELECT -- Constructing Seat" +
                    "\r\n            CreateRef(CoCoSEntities.RoomNodeSet, row(T2.SeatUnit_Seat_Id), [CoCoS" +
                    ".DataAccess.Seat]) AS SeatUnit_Seat, \r\n            T2.SeatUnit_Unit\r\n        FR" +
                    "OM (\r\n            SELECT -- Constructing Unit\r\n                T1.SeatUnit_Seat_Id, " +
                    "\r\n                CreateRef(CoCoSEntities.UnitSet, row(T1.SeatUnit_Unit_Id), [CoCoS." +
                    "DataAccess.Unit]) AS SeatUnit_Unit\r\n            FROM (\r\n                SELECT \r\n" +
                    "                    T.Seats_Id AS SeatUnit_Seat_Id, \r\n                    T.Units" +
                    "_Id AS SeatUnit_Unit_Id, \r\n                    True AS _from0\r\n                FR" +
                    "OM CoCoSDataAccessStoreContainer.SeatUnit AS T\r\n            ) AS T1\r\n        ) AS" +
                    " T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds the view for the link between a user and the binary data of that user's picture,
        /// held in the PictureData_Id column of UserSet.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView130()
        {
            // The filter WHERE T.PictureData_Id IS NOT NULL keeps only users that have picture
            // data, so a user without it adds no association row rather than a link with an empty
            // end. Example: user 1 with PictureData_Id 5 and user 2 with null give one link, (ref
            // BinaryData 5, ref User 1).
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.BinaryDataUser", "\r\n    SELECT VALUE -- Constructing BinaryDataUser\r\n        [CoCoS.DataAccess.BinaryD" +
                    "ataUser](T3.BinaryDataUser_BinaryData, T3.BinaryDataUser_User)\r\n    FROM (\r\n    " +
                    "    SELECT -- Constructing BinaryData\r\n            CreateRef(CoCoSEntities.Binary" +
                    "DataSet, row(T2.BinaryDataUser_BinaryData_Id), [CoCoS.DataAccess.BinaryData]) AS Bi" +
                    "naryDataUser_BinaryData, \r\n            T2.BinaryDataUser_User\r\n        FROM (\r\n" +
                    "            SELECT -- Constructing User\r\n                T1.BinaryDataUser_BinaryD" +
                    "ata_Id, \r\n                CreateRef(CoCoSEntities.UserSet, row(T1.BinaryDataUser_Us" +
                    "er_Id), [CoCoS.DataAccess.User]) AS BinaryDataUser_User\r\n            FROM (\r\n   " +
                    "             SELECT \r\n                    T.PictureData_Id AS BinaryDataUser_Bina" +
                    "ryData_Id, \r\n                    T.Id AS BinaryDataUser_User_Id, \r\n               " +
                    "     True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.UserSet A" +
                    "S T\r\n                WHERE T.PictureData_Id IS NOT NULL\r\n            ) AS T1\r\n     " +
                    "   ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds the view for the link between a room synoptic and its background image data, held
        /// in the BackgroundImageData_Id column of RoomSynopticSet.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView131()
        {
            // As in the picture view, the IS NOT NULL filter drops synoptics with no background
            // image key, so only rows with a key give a link. The BinaryData end points into
            // BinaryDataSet and the RoomSynoptic end into RoomSynopticSet by Id.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.BinaryDataRoomSynoptic1", "\r\n    SELECT VALUE -- Constructing BinaryDataRoomSynoptic1\r\n        [CoCoS.DataAccess.Binary" +
                    "DataRoomSynoptic1](T3.BinaryDataRoomSynoptic1_BinaryData, T3.BinaryDataRoomSynopt" +
                    "ic1_RoomSynoptic)\r\n    FROM (\r\n        SELECT -- Constructing BinaryData\r\n       " +
                    "     CreateRef(CoCoSEntities.BinaryDataSet, row(T2.BinaryDataRoomSynoptic1_BinaryDat" +
                    "a_Id), [CoCoS.DataAccess.BinaryData]) AS BinaryDataRoomSynoptic1_BinaryData, \r\n   " +
                    "         T2.BinaryDataRoomSynoptic1_RoomSynoptic\r\n        FROM (\r\n            SELEC" +
                    "T -- Constructing RoomSynoptic\r\n                T1.BinaryDataRoomSynoptic1_BinaryDa" +
                    "ta_Id, \r\n                CreateRef(CoCoSEntities.RoomSynopticSet, row(T1.BinaryData" +
                    "RoomSynoptic1_RoomSynoptic_Id), [CoCoS.DataAccess.RoomSynoptic]) AS BinaryDataRoomSy" +
                    "noptic1_RoomSynoptic\r\n            FROM (\r\n                SELECT \r\n                " +
                    "    T.BackgroundImageData_Id AS BinaryDataRoomSynoptic1_BinaryData_Id, \r\n          " +
                    "          T.Id AS BinaryDataRoomSynoptic1_RoomSynoptic_Id, \r\n                    Tr" +
                    "ue AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.RoomSynopticSet AS" +
                    " T\r\n                WHERE T.BackgroundImageData_Id IS NOT NULL\r\n            ) A" +
                    "S T1\r\n        ) AS T2\r\n    ) AS T3");
        }
    }
}
