/*
 * Maps the store-side tables of the CoCoS model back onto its conceptual entity sets and
 * association sets as Entity SQL views, one view per private method. Each method returns a pair:
 * the key is the store extent name, and the value is the query text that rebuilds that extent's
 * rows. The speech-time settings hierarchy is split across one base table and one table per
 * derived type. The base view reads every entity, while each derived view keeps only entities of
 * exactly its type (IS OF ONLY) and reads the extra columns through TREAT. Foreign key columns
 * come from association sets, inner-joined where a partner must exist and left-outer-joined where
 * it may be absent. The methods share no state and can be called in any order.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;

    public sealed partial class ViewsForBaseEntitySets1D33A5CB3CC5641205E8B19B3494A4DA899A6CC3F836F202517C025F7A6BB7BF : EntityViewContainer
    {
        #region Views for extent CoCoSDataAccessStoreContainer.GroupSet

        /// <summary>
        /// Plain one-to-one projection of the seven group columns with no joins, so each conceptual
        /// group yields exactly one store row. The _from0 flag is always True here and is not
        /// passed to the constructed row.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView27()
        {
            // The store type constructor takes its arguments by position, so the list after the
            // type name must follow the store type's property order. Reordering it would put
            // values into the wrong columns even though the inner aliases still match.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.GroupSet", @"
    SELECT VALUE -- Constructing GroupSet
        [CoCoS.DataAccess.Store.GroupSet](T1.GroupSet_Id, T1.GroupSet_Color, T1.GroupSet_Name, T1.GroupSet_ActiveFrom, T1.GroupSet_ActiveUntil, T1.GroupSet_VotingRight, T1.GroupSet_VotingWeight)
    FROM (
        SELECT 
            T.Id AS GroupSet_Id, 
            T.Color AS GroupSet_Color, 
            T.Name AS GroupSet_Name, 
            T.ActiveFrom AS GroupSet_ActiveFrom, 
            T.ActiveUntil AS GroupSet_ActiveUntil, 
            T.VotingRight AS GroupSet_VotingRight, 
            T.VotingWeight AS GroupSet_VotingWeight, 
            True AS _from0
        FROM CoCoSEntities.GroupSet AS T
    ) AS T1");
        }

        #endregion

        #region Views for extent CoCoSDataAccessStoreContainer.CustomUserFieldSet

        /// <summary>
        /// The User_Id foreign key column is not read from the field entity itself; it comes from
        /// the UserCustomUserField association set.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView28()
        {
            // The left outer join keeps fields that have no user. For a field with no association
            // row, every T2 column is null, so User_Id is null and _from1 evaluates as (null AND
            // false), which is false rather than null.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.CustomUserFieldSet", @"
    SELECT VALUE -- Constructing CustomUserFieldSet
        [CoCoS.DataAccess.Store.CustomUserFieldSet](T3.CustomUserFieldSet_Id, T3.CustomUserFieldSet_DefaultName, T3.CustomUserFieldSet_Value, T3.[CustomUserFieldSet.User_Id])
    FROM (
        SELECT T1.CustomUserFieldSet_Id, T1.CustomUserFieldSet_DefaultName, T1.CustomUserFieldSet_Value, T2.[CustomUserFieldSet.User_Id], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1
        FROM  (
            SELECT 
                T.Id AS CustomUserFieldSet_Id, 
                T.DefaultName AS CustomUserFieldSet_DefaultName, 
                T.[Value] AS CustomUserFieldSet_Value, 
                True AS _from0
            FROM CoCoSEntities.CustomUserFieldSet AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.CustomUserField).Id AS CustomUserFieldSet_Id, 
                Key(T.User).Id AS [CustomUserFieldSet.User_Id], 
                True AS _from1
            FROM CoCoSEntities.UserCustomUserField AS T) AS T2
            ON T1.CustomUserFieldSet_Id = T2.CustomUserFieldSet_Id
    ) AS T3");
        }

        #endregion

        #region Views for extent CoCoSDataAccessStoreContainer.ConferenceSettingsSet

        /// <summary>
        /// Copies the nine conference settings columns straight across with no associations
        /// involved.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView29()
        {
            // A new property on the conceptual entity needs a matching alias in the inner SELECT
            // and a matching argument in the constructor list, at the same position.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.ConferenceSettingsSet", @"
    SELECT VALUE -- Constructing ConferenceSettingsSet
        [CoCoS.DataAccess.Store.ConferenceSettingsSet](T1.ConferenceSettingsSet_Id, T1.ConferenceSettingsSet_Mode, T1.ConferenceSettingsSet_NumberOfSpeakers, T1.ConferenceSettingsSet_AllowCancelRequest, T1.ConferenceSettingsSet_AllowOverride, T1.ConferenceSettingsSet_ActivationType, T1.ConferenceSettingsSet_AllowSwitchOffMic, T1.ConferenceSettingsSet_EnabledReply, T1.ConferenceSettingsSet_NextPersonToSpeakIndication)
    FROM (
        SELECT 
            T.Id AS ConferenceSettingsSet_Id, 
            T.Mode AS ConferenceSettingsSet_Mode, 
            T.NumberOfSpeakers AS ConferenceSettingsSet_NumberOfSpeakers, 
            T.AllowCancelRequest AS ConferenceSettingsSet_AllowCancelRequest, 
            T.AllowOverride AS ConferenceSettingsSet_AllowOverride, 
            T.ActivationType AS ConferenceSettingsSet_ActivationType, 
            T.AllowSwitchOffMic AS ConferenceSettingsSet_AllowSwitchOffMic, 
            T.EnabledReply AS ConferenceSettingsSet_EnabledReply, 
            T.NextPersonToSpeakIndication AS ConferenceSettingsSet_NextPersonToSpeakIndication, 
            True AS _from0
        FROM CoCoSEntities.ConferenceSettingsSet AS T
    ) AS T1");
        }

        #endregion

        #region Views for extent CoCoSDataAccessStoreContainer.SpeechTimeSettingsSet

        /// <summary>
        /// Base table of the speech-time settings hierarchy. There is no type filter, so every
        /// entity in SpeechTimeSettingsSet, whatever its derived type, gives one row with the
        /// fourteen shared columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView30()
        {
            // The per-type views below reuse this Id. A derived entity is therefore stored as one
            // base row here plus one row in its own table, both with the same key.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.SpeechTimeSettingsSet", @"
    SELECT VALUE -- Constructing SpeechTimeSettingsSet
        [CoCoS.DataAccess.Store.SpeechTimeSettingsSet](T1.SpeechTimeSettingsSet_Id, T1.SpeechTimeSettingsSet_IsEnabled, T1.SpeechTimeSettingsSet_SpeechTime, T1.SpeechTimeSettingsSet_WarningTime, T1.SpeechTimeSettingsSet_AutoSwitchOff, T1.SpeechTimeSettingsSet_IncludeChairman, T1.SpeechTimeSettingsSet_CanGoNegative, T1.SpeechTimeSettingsSet_SpeechTimeUsed, T1.SpeechTimeSettingsSet_ResetAfterTurnOff, T1.SpeechTimeSettingsSet_CountDown, T1.SpeechTimeSettingsSet_IsRunning, T1.SpeechTimeSettingsSet_TotalSpeechTimeUsed, T1.SpeechTimeSettingsSet_HasBeenDisabled, T1.SpeechTimeSettingsSet_IsDifferent)
    FROM (
        SELECT 
            T.Id AS SpeechTimeSettingsSet_Id, 
            T.IsEnabled AS SpeechTimeSettingsSet_IsEnabled, 
            T.SpeechTime AS SpeechTimeSettingsSet_SpeechTime, 
            T.WarningTime AS SpeechTimeSettingsSet_WarningTime, 
            T.AutoSwitchOff AS SpeechTimeSettingsSet_AutoSwitchOff, 
            T.IncludeChairman AS SpeechTimeSettingsSet_IncludeChairman, 
            T.CanGoNegative AS SpeechTimeSettingsSet_CanGoNegative, 
            T.SpeechTimeUsed AS SpeechTimeSettingsSet_SpeechTimeUsed, 
            T.ResetAfterTurnOff AS SpeechTimeSettingsSet_ResetAfterTurnOff, 
            T.CountDown AS SpeechTimeSettingsSet_CountDown, 
            T.IsRunning AS SpeechTimeSettingsSet_IsRunning, 
            T.TotalSpeechTimeUsed AS SpeechTimeSettingsSet_TotalSpeechTimeUsed, 
            T.HasBeenDisabled AS SpeechTimeSettingsSet_HasBeenDisabled, 
            T.IsDifferent AS SpeechTimeSettingsSet_IsDifferent, 
            True AS _from0
        FROM CoCoSEntities.SpeechTimeSettingsSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Agenda-item table of the hierarchy. IS OF (ONLY ...) drops entities of any subtype of
        /// AgendaItemSpeechTimeSettings, so each entity lands in at most one derived table.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView31()
        {
            // TREAT casts the base entity to the derived type so that IsGlobal and
            // CountForEverySpeaker, which the base type lacks, can be read. The ONLY filter means
            // every kept row is of that type, so the cast is never null for it.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.SpeechTimeSettingsSet_AgendaItemSpeechTimeSettings", @"
    SELECT VALUE -- Constructing SpeechTimeSettingsSet_AgendaItemSpeechTimeSettings
        [CoCoS.DataAccess.Store.SpeechTimeSettingsSet_AgendaItemSpeechTimeSettings](T1.[SpeechTimeSettingsSet_AgendaItemSpeechTimeSettings.IsGlobal], T1.[SpeechTimeSettingsSet_AgendaItemSpeechTimeSettings.CountForEverySpeaker], T1.[SpeechTimeSettingsSet_AgendaItemSpeechTimeSettings.Id])
    FROM (
        SELECT 
            TREAT(T AS [CoCoS.DataAccess.AgendaItemSpeechTimeSettings]).IsGlobal AS [SpeechTimeSettingsSet_AgendaItemSpeechTimeSettings.IsGlobal], 
            TREAT(T AS [CoCoS.DataAccess.AgendaItemSpeechTimeSettings]).CountForEverySpeaker AS [SpeechTimeSettingsSet_AgendaItemSpeechTimeSettings.CountForEverySpeaker], 
            T.Id AS [SpeechTimeSettingsSet_AgendaItemSpeechTimeSettings.Id], 
            True AS _from0
        FROM CoCoSEntities.SpeechTimeSettingsSet AS T
        WHERE T IS OF (ONLY [CoCoS.DataAccess.AgendaItemSpeechTimeSettings])
    ) AS T1");
        }
        /// <summary>
        /// Individual settings table, carrying IsGlobal and IsIndicateWarningOnMicrophone beside
        /// the shared Id.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView32()
        {
            // Same filter-then-TREAT pattern as the agenda-item view, with a different type name
            // and a different second column.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.SpeechTimeSettingsSet_IndividualSpeechTimeSettings", @"
    SELECT VALUE -- Constructing SpeechTimeSettingsSet_IndividualSpeechTimeSettings
        [CoCoS.DataAccess.Store.SpeechTimeSettingsSet_IndividualSpeechTimeSettings](T1.[SpeechTimeSettingsSet_IndividualSpeechTimeSettings.IsGlobal], T1.[SpeechTimeSettingsSet_IndividualSpeechTimeSettings.IsIndicateWarningOnMicrophone], T1.[SpeechTimeSettingsSet_IndividualSpeechTimeSettings.Id])
    FROM (
        SELECT 
            TREAT(T AS [CoCoS.DataAccess.IndividualSpeechTimeSettings]).IsGlobal AS [SpeechTimeSettingsSet_IndividualSpeechTimeSettings.IsGlobal], 
            TREAT(T AS [CoCoS.DataAccess.IndividualSpeechTimeSettings]).IsIndicateWarningOnMicrophone AS [SpeechTimeSettingsSet_IndividualSpeechTimeSettings.IsIndicateWarningOnMicrophone], 
            T.Id AS [SpeechTimeSettingsSet_IndividualSpeechTimeSettings.Id], 
            True AS _from0
        FROM CoCoSEntities.SpeechTimeSettingsSet AS T
        WHERE T IS OF (ONLY [CoCoS.DataAccess.IndividualSpeechTimeSettings])
    ) AS T1");
        }
        /// <summary>
        /// Meeting settings table. Beside Id it has only CountForEverySpeaker and no IsGlobal
        /// column, so its constructor takes two arguments instead of three.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView33()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.SpeechTimeSettingsSet_MeetingSpeechTimeSettings", @"
    SELECT VALUE -- Constructing SpeechTimeSettingsSet_MeetingSpeechTimeSettings
        [CoCoS.DataAccess.Store.SpeechTimeSettingsSet_MeetingSpeechTimeSettings](T1.[SpeechTimeSettingsSet_MeetingSpeechTimeSettings.CountForEverySpeaker], T1.[SpeechTimeSettingsSet_MeetingSpeechTimeSettings.Id])
    FROM (
        SELECT 
            TREAT(T AS [CoCoS.DataAccess.MeetingSpeechTimeSettings]).CountForEverySpeaker AS [SpeechTimeSettingsSet_MeetingSpeechTimeSettings.CountForEverySpeaker], 
            T.Id AS [SpeechTimeSettingsSet_MeetingSpeechTimeSettings.Id], 
            True AS _from0
        FROM CoCoSEntities.SpeechTimeSettingsSet AS T
        WHERE T IS OF (ONLY [CoCoS.DataAccess.MeetingSpeechTimeSettings])
    ) AS T1");
        }
        /// <summary>
        /// Group settings table, shaped like the agenda-item view: IsGlobal, CountForEverySpeaker,
        /// then Id.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView34()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.SpeechTimeSettingsSet_GroupSpeechTimeSettings", @"
    SELECT VALUE -- Constructing SpeechTimeSettingsSet_GroupSpeechTimeSettings
        [CoCoS.DataAccess.Store.SpeechTimeSettingsSet_GroupSpeechTimeSettings](T1.[SpeechTimeSettingsSet_GroupSpeechTimeSettings.IsGlobal], T1.[SpeechTimeSettingsSet_GroupSpeechTimeSettings.CountForEverySpeaker], T1.[SpeechTimeSettingsSet_GroupSpeechTimeSettings.Id])
    FROM (
        SELECT 
            TREAT(T AS [CoCoS.DataAccess.GroupSpeechTimeSettings]).IsGlobal AS [SpeechTimeSettingsSet_GroupSpeechTimeSettings.IsGlobal], 
            TREAT(T AS [CoCoS.DataAccess.GroupSpeechTimeSettings]).CountForEverySpeaker AS [SpeechTimeSettingsSet_GroupSpeechTimeSettings.CountForEverySpeaker], 
            T.Id AS [SpeechTimeSettingsSet_GroupSpeechTimeSettings.Id], 
            True AS _from0
        FROM CoCoSEntities.SpeechTimeSettingsSet AS T
        WHERE T IS OF (ONLY [CoCoS.DataAccess.GroupSpeechTimeSettings])
    ) AS T1");
        }
        /// <summary>
        /// Seat settings table. MeetingId and the warning flag come from the entity, while Seat_Id
        /// comes from the SeatSpeechTimeSettingsSeat association set.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView35()
        {
            // The inner join emits a row only when a seat settings entity also has a row in the
            // seat association. A seat settings entity with no seat produces no row here, and
            // Seat_Id is never null in this view.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.SpeechTimeSettingsSet_SeatSpeechTimeSettings", @"
    SELECT VALUE -- Constructing SpeechTimeSettingsSet_SeatSpeechTimeSettings
        [CoCoS.DataAccess.Store.SpeechTimeSettingsSet_SeatSpeechTimeSettings](T3.[SpeechTimeSettingsSet_SeatSpeechTimeSettings.MeetingId], T3.[SpeechTimeSettingsSet_SeatSpeechTimeSettings.IsIndicateWarningOnMicrophone], T3.[SpeechTimeSettingsSet_SeatSpeechTimeSettings.Id], T3.[SpeechTimeSettingsSet_SeatSpeechTimeSettings.Seat_Id])
    FROM (
        SELECT T2.[SpeechTimeSettingsSet_SeatSpeechTimeSettings.MeetingId], T2.[SpeechTimeSettingsSet_SeatSpeechTimeSettings.IsIndicateWarningOnMicrophone], T1.[SpeechTimeSettingsSet_SeatSpeechTimeSettings.Id], T1.[SpeechTimeSettingsSet_SeatSpeechTimeSettings.Seat_Id], T2._from0, T1._from1
        FROM  (
            SELECT 
                Key(T.SeatSpeechTimeSettings).Id AS [SpeechTimeSettingsSet_SeatSpeechTimeSettings.Id], 
                Key(T.Seat).Id AS [SpeechTimeSettingsSet_SeatSpeechTimeSettings.Seat_Id], 
                True AS _from1
            FROM CoCoSEntities.SeatSpeechTimeSettingsSeat AS T) AS T1
            INNER JOIN (
            SELECT 
                TREAT(T AS [CoCoS.DataAccess.SeatSpeechTimeSettings]).MeetingId AS [SpeechTimeSettingsSet_SeatSpeechTimeSettings.MeetingId], 
                TREAT(T AS [CoCoS.DataAccess.SeatSpeechTimeSettings]).IsIndicateWarningOnMicrophone AS [SpeechTimeSettingsSet_SeatSpeechTimeSettings.IsIndicateWarningOnMicrophone], 
                T.Id AS [SpeechTimeSettingsSet_SeatSpeechTimeSettings.Id], 
                True AS _from0
            FROM CoCoSEntities.SpeechTimeSettingsSet AS T
            WHERE T IS OF (ONLY [CoCoS.DataAccess.SeatSpeechTimeSettings])) AS T2
            ON T1.[SpeechTimeSettingsSet_SeatSpeechTimeSettings.Id] = T2.[SpeechTimeSettingsSet_SeatSpeechTimeSettings.Id]
    ) AS T3");
        }
        /// <summary>
        /// Voting agenda table. Its only columns are Id and the VotingTemplate_Id foreign key, both
        /// taken from the entity and its association.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView36()
        {
            // The left outer join keeps settings with no voting template. In that case
            // VotingTemplate_Id is null and _from0 reduces to false by the same null AND false
            // pattern as the custom user field view.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.SpeechTimeSettingsSet_VotingAgendaTimeSettings", @"
    SELECT VALUE -- Constructing SpeechTimeSettingsSet_VotingAgendaTimeSettings
        [CoCoS.DataAccess.Store.SpeechTimeSettingsSet_VotingAgendaTimeSettings](T3.[SpeechTimeSettingsSet_VotingAgendaTimeSettings.Id], T3.[SpeechTimeSettingsSet_VotingAgendaTimeSettings.VotingTemplate_Id])
    FROM (
        SELECT T1.[SpeechTimeSettingsSet_VotingAgendaTimeSettings.Id], T2.[SpeechTimeSettingsSet_VotingAgendaTimeSettings.VotingTemplate_Id], (T2._from0 AND T2._from0 IS NOT NULL) AS _from0, T1._from1
        FROM  (
            SELECT 
                T.Id AS [SpeechTimeSettingsSet_VotingAgendaTimeSettings.Id], 
                True AS _from1
            FROM CoCoSEntities.SpeechTimeSettingsSet AS T
            WHERE T IS OF (ONLY [CoCoS.DataAccess.VotingAgendaTimeSettings])) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingAgendaTimeSettings).Id AS [SpeechTimeSettingsSet_VotingAgendaTimeSettings.Id], 
                Key(T.VotingTemplate).Id AS [SpeechTimeSettingsSet_VotingAgendaTimeSettings.VotingTemplate_Id], 
                True AS _from0
            FROM CoCoSEntities.VotingTemplateVotingAgendaTimeSettings AS T) AS T2
            ON T1.[SpeechTimeSettingsSet_VotingAgendaTimeSettings.Id] = T2.[SpeechTimeSettingsSet_VotingAgendaTimeSettings.Id]
    ) AS T3");
        }

        #endregion

        #region Views for extent CoCoSDataAccessStoreContainer.MeetingGroupSet

        /// <summary>
        /// Builds the meeting-group table from four sources: the entity set, the Group and Meeting
        /// association sets, and the optional GroupSpeechTimeSettings association.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView37()
        {
            // The number is only an initial capacity; the builder grows if the text is longer, so
            // it does not affect the returned query.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2350);
            // T4 inner-joins the group association, the meeting association and the entity on the
            // meeting-group Id, so only meeting groups linked to both a group and a meeting
            // produce a row. T5 is left-outer-joined, so a missing speech-time settings link
            // leaves that foreign key null. The scalar GroupId and GroupSpeechTimeSettingsId
            // columns are filled from the entity, while Group_Id and GroupSpeechTimeSettings_Id
            // come from the associations. This query does not make the two kinds match.
            builder.Append(@"
    SELECT VALUE -- Constructing MeetingGroupSet
        [CoCoS.DataAccess.Store.MeetingGroupSet](T6.MeetingGroupSet_Id, T6.MeetingGroupSet_GroupId, T6.MeetingGroupSet_GroupSpeechTimeSettingsId, T6.[MeetingGroupSet.Meeting_Id], T6.[MeetingGroupSet.GroupSpeechTimeSettings_Id], T6.[MeetingGroupSet.Group_Id])
    FROM (
        SELECT T4.MeetingGroupSet_Id, T4.MeetingGroupSet_GroupId, T4.MeetingGroupSet_GroupSpeechTimeSettingsId, T4.[MeetingGroupSet.Meeting_Id], T5.[MeetingGroupSet.GroupSpeechTimeSettings_Id], T4.[MeetingGroupSet.Group_Id], T4._from0, T4._from1, (T5._from2 AND T5._from2 IS NOT NULL) AS _from2, T4._from3
        FROM  (
            SELECT T1.MeetingGroupSet_Id, T3.MeetingGroupSet_GroupId, T3.MeetingGroupSet_GroupSpeechTimeSettingsId, T2.[MeetingGroupSet.Meeting_Id], T1.[MeetingGroupSet.Group_Id], T3._from0, T2._from1, T1._from3
            FROM  (
                SELECT 
                    Key(T.MeetingGroup).Id AS MeetingGroupSet_Id, 
                    Key(T.[Group]).Id AS [MeetingGroupSet.Group_Id], 
                    True AS _from3
                FROM CoCoSEntities.MeetingGroupGroup AS T) AS T1
                INNER JOIN (
                SELECT 
                    Key(T.MeetingGroup).Id AS MeetingGroupSet_Id, 
                    Key(T.Meeting).Id AS [MeetingGroupSet.Meeting_Id], 
                    True AS _from1
                FROM CoCoSEntities.MeetingGroupMeeting AS T) AS T2
                ON T1.MeetingGroupSet_Id = T2.MeetingGroupSet_Id
                INNER JOIN (
                SELECT 
                    T.Id AS MeetingGroupSet_Id, 
                    T.GroupId AS MeetingGroupSet_GroupId, 
                    T.GroupSpeechTimeSettingsId AS MeetingGroupSet_GroupSpeechTimeSettingsId, 
                    True AS _from0
                FROM CoCoSEntities.MeetingGroupSet AS T) AS T3
                ON T1.MeetingGroupSet_Id = T3.MeetingGroupSet_Id) AS T4
            LEFT OUTER JOIN (
            SELECT 
                Key(T.MeetingGroup).Id AS MeetingGroupSet_Id, 
                Key(T.GroupSpeechTimeSettings).Id AS [MeetingGroupSet.GroupSpeechTimeSettings_Id], 
                True AS _from2
            FROM CoCoSEntities.GroupSpeechTimeSettingsMeetingGroup AS T) AS T5
            ON T4.MeetingGroupSet_Id = T5.MeetingGroupSet_Id
    ) AS T6");
            // The key is the store extent name; the value is the finished query text from the
            // builder.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.MeetingGroupSet", builder.ToString());
        }

        #endregion
    }
}
