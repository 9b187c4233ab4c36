/*
 * Supplies the query views for a group of relationship sets to an Entity Framework
 * EntityViewContainer subclass. Each method returns a pair: the key names an association set in
 * the CoCoSEntities container, and the value is an Entity SQL query that rebuilds that set's links
 * from rows in CoCoSDataAccessStoreContainer tables. Every query has the same nested shape. The
 * innermost SELECT reads two key columns from one store table and renames them. The next level
 * wraps the second key in a CreateRef, the level above wraps the first key the same way, and
 * SELECT VALUE builds the association instance from the two refs. The methods share no state and
 * depend on no call order.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    using System.Data.Metadata.Edm;
    
    public sealed partial class ViewsForBaseEntitySets1D33A5CB3CC5641205E8B19B3494A4DA899A6CC3F836F202517C025F7A6BB7BF : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Derives the User to CustomUserField links from the foreign-key column User_Id on
        /// CustomUserFieldSet. The custom field row's own Id supplies the CustomUserField end, so
        /// each custom field row gives at most one link.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView132()
        {
            // Example: a CustomUserFieldSet row with Id 12 and User_Id 4 yields a link whose User
            // end refers to key 4 in UserSet and whose CustomUserField end refers to key 12 in
            // CustomUserFieldSet. A row whose User_Id is NULL is removed by the WHERE and produces
            // no link, so there are no refs built from a null key.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.UserCustomUserField", @"
    SELECT VALUE -- Constructing UserCustomUserField
        [CoCoS.DataAccess.UserCustomUserField](T3.UserCustomUserField_User, T3.UserCustomUserField_CustomUserField)
    FROM (
        SELECT -- Constructing User
            CreateRef(CoCoSEntities.UserSet, row(T2.UserCustomUserField_User_Id), [CoCoS.DataAccess.User]) AS UserCustomUserField_User, 
            T2.UserCustomUserField_CustomUserField
        FROM (
            SELECT -- Constructing CustomUserField
                T1.UserCustomUserField_User_Id, 
                CreateRef(CoCoSEntities.CustomUserFieldSet, row(T1.UserCustomUserField_CustomUserField_Id), [CoCoS.DataAccess.CustomUserField]) AS UserCustomUserField_CustomUserField
            FROM (
                SELECT 
                    T.User_Id AS UserCustomUserField_User_Id, 
                    T.Id AS UserCustomUserField_CustomUserField_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.CustomUserFieldSet AS T
                WHERE T.User_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Reads a separate join table rather than a foreign-key column. Each row of
        /// MeetingUserGroup pairs one MeetingUsers_Id with one Groups_Id, so a meeting user in
        /// three groups appears in three rows and yields three links.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView133()
        {
            // There is no WHERE here: every join-table row becomes a link. The plural column names
            // MeetingUsers_Id and Groups_Id are renamed to the singular aliases the outer levels
            // use, and renaming either side would break the CreateRef that reads it.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.MeetingUserGroup", @"
    SELECT VALUE -- Constructing MeetingUserGroup
        [CoCoS.DataAccess.MeetingUserGroup](T3.MeetingUserGroup_MeetingUser, T3.MeetingUserGroup_Group)
    FROM (
        SELECT -- Constructing MeetingUser
            CreateRef(CoCoSEntities.MeetingUserSet, row(T2.MeetingUserGroup_MeetingUser_Id), [CoCoS.DataAccess.MeetingUser]) AS MeetingUserGroup_MeetingUser, 
            T2.MeetingUserGroup_Group
        FROM (
            SELECT -- Constructing Group
                T1.MeetingUserGroup_MeetingUser_Id, 
                CreateRef(CoCoSEntities.GroupSet, row(T1.MeetingUserGroup_Group_Id), [CoCoS.DataAccess.Group]) AS MeetingUserGroup_Group
            FROM (
                SELECT 
                    T.MeetingUsers_Id AS MeetingUserGroup_MeetingUser_Id, 
                    T.Groups_Id AS MeetingUserGroup_Group_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.MeetingUserGroup AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// The ConferenceSettings to Meeting link is stored on the meeting side, in
        /// MeetingSet.ConferenceSettings_Id. The meeting's Id supplies the Meeting end.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView134()
        {
            // Example: a MeetingSet row with Id 7 and ConferenceSettings_Id 3 becomes a link from
            // key 3 in ConferenceSettingsSet to key 7 in MeetingSet. Meetings with a NULL
            // ConferenceSettings_Id are filtered out and simply have no settings link.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.ConferenceSettingsMeeting", @"
    SELECT VALUE -- Constructing ConferenceSettingsMeeting
        [CoCoS.DataAccess.ConferenceSettingsMeeting](T3.ConferenceSettingsMeeting_ConferenceSettings, T3.ConferenceSettingsMeeting_Meeting)
    FROM (
        SELECT -- Constructing ConferenceSettings
            CreateRef(CoCoSEntities.ConferenceSettingsSet, row(T2.ConferenceSettingsMeeting_ConferenceSettings_Id), [CoCoS.DataAccess.ConferenceSettings]) AS ConferenceSettingsMeeting_ConferenceSettings, 
            T2.ConferenceSettingsMeeting_Meeting
        FROM (
            SELECT -- Constructing Meeting
                T1.ConferenceSettingsMeeting_ConferenceSettings_Id, 
                CreateRef(CoCoSEntities.MeetingSet, row(T1.ConferenceSettingsMeeting_Meeting_Id), [CoCoS.DataAccess.Meeting]) AS ConferenceSettingsMeeting_Meeting
            FROM (
                SELECT 
                    T.ConferenceSettings_Id AS ConferenceSettingsMeeting_ConferenceSettings_Id, 
                    T.Id AS ConferenceSettingsMeeting_Meeting_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.MeetingSet AS T
                WHERE T.ConferenceSettings_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Derives the MeetingGroup to Meeting links from MeetingGroupSet, where the group's own Id
        /// is the MeetingGroup end and Meeting_Id names the meeting.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView135()
        {
            // Unlike the views filtered with IS NOT NULL, this query has no WHERE. Every
            // MeetingGroupSet row produces a link, with the Meeting ref built from whatever
            // Meeting_Id holds for that row.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.MeetingGroupMeeting", @"
    SELECT VALUE -- Constructing MeetingGroupMeeting
        [CoCoS.DataAccess.MeetingGroupMeeting](T3.MeetingGroupMeeting_MeetingGroup, T3.MeetingGroupMeeting_Meeting)
    FROM (
        SELECT -- Constructing MeetingGroup
            CreateRef(CoCoSEntities.MeetingGroupSet, row(T2.MeetingGroupMeeting_MeetingGroup_Id), [CoCoS.DataAccess.MeetingGroup]) AS MeetingGroupMeeting_MeetingGroup, 
            T2.MeetingGroupMeeting_Meeting
        FROM (
            SELECT -- Constructing Meeting
                T1.MeetingGroupMeeting_MeetingGroup_Id, 
                CreateRef(CoCoSEntities.MeetingSet, row(T1.MeetingGroupMeeting_Meeting_Id), [CoCoS.DataAccess.Meeting]) AS MeetingGroupMeeting_Meeting
            FROM (
                SELECT 
                    T.Id AS MeetingGroupMeeting_MeetingGroup_Id, 
                    T.Meeting_Id AS MeetingGroupMeeting_Meeting_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.MeetingGroupSet AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// The agenda item to speech-time-settings link comes from the
        /// AgendaItemSpeechTimeSettings_Id column on AgendaItemSet. The agenda item's own Id
        /// supplies the AgendaItem end.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView136()
        {
            // The settings ref points into the shared SpeechTimeSettingsSet but is typed as
            // AgendaItemSpeechTimeSettings. Each settings kind in this group of views lives in
            // that one set, and the type argument of CreateRef names the derived type that the
            // association end expects.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.AgendaItemSpeechTimeSettingsAgendaItem", @"
    SELECT VALUE -- Constructing AgendaItemSpeechTimeSettingsAgendaItem
        [CoCoS.DataAccess.AgendaItemSpeechTimeSettingsAgendaItem](T3.AgendaItemSpeechTimeSettingsAgendaItem_AgendaItemSpeechTimeSettings, T3.AgendaItemSpeechTimeSettingsAgendaItem_AgendaItem)
    FROM (
        SELECT -- Constructing AgendaItemSpeechTimeSettings
            CreateRef(CoCoSEntities.SpeechTimeSettingsSet, row(T2.AgendaItemSpeechTimeSettingsAgendaItem_AgendaItemSpeechTimeSettings_Id), [CoCoS.DataAccess.AgendaItemSpeechTimeSettings]) AS AgendaItemSpeechTimeSettingsAgendaItem_AgendaItemSpeechTimeSettings, 
            T2.AgendaItemSpeechTimeSettingsAgendaItem_AgendaItem
        FROM (
            SELECT -- Constructing AgendaItem
                T1.AgendaItemSpeechTimeSettingsAgendaItem_AgendaItemSpeechTimeSettings_Id, 
                CreateRef(CoCoSEntities.AgendaItemSet, row(T1.AgendaItemSpeechTimeSettingsAgendaItem_AgendaItem_Id), [CoCoS.DataAccess.AgendaItem]) AS AgendaItemSpeechTimeSettingsAgendaItem_AgendaItem
            FROM (
                SELECT 
                    T.AgendaItemSpeechTimeSettings_Id AS AgendaItemSpeechTimeSettingsAgendaItem_AgendaItemSpeechTimeSettings_Id, 
                    T.Id AS AgendaItemSpeechTimeSettingsAgendaItem_AgendaItem_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.AgendaItemSet AS T
                WHERE T.AgendaItemSpeechTimeSettings_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// The individual speech-time settings for a meeting are read from
        /// MeetingSet.IndividualSpeechTimeSettings_Id. Rows with a NULL column are skipped.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView137()
        {
            // The same MeetingSet row also feeds the ConferenceSettings,
            // MeetingSpeechTimeSettings, GroupSpeechTimeSettings, AgendaItemSpeechTimeSettings and
            // VotingAgendaTimeSettings views. Each view filters only on its own column, so one
            // meeting can appear in several of these sets at once, or in none.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.IndividualSpeechTimeSettingsMeeting", @"
    SELECT VALUE -- Constructing IndividualSpeechTimeSettingsMeeting
        [CoCoS.DataAccess.IndividualSpeechTimeSettingsMeeting](T3.IndividualSpeechTimeSettingsMeeting_IndividualSpeechTimeSettings, T3.IndividualSpeechTimeSettingsMeeting_Meeting)
    FROM (
        SELECT -- Constructing IndividualSpeechTimeSettings
            CreateRef(CoCoSEntities.SpeechTimeSettingsSet, row(T2.IndividualSpeechTimeSettingsMeeting_IndividualSpeechTimeSettings_Id), [CoCoS.DataAccess.IndividualSpeechTimeSettings]) AS IndividualSpeechTimeSettingsMeeting_IndividualSpeechTimeSettings, 
            T2.IndividualSpeechTimeSettingsMeeting_Meeting
        FROM (
            SELECT -- Constructing Meeting
                T1.IndividualSpeechTimeSettingsMeeting_IndividualSpeechTimeSettings_Id, 
                CreateRef(CoCoSEntities.MeetingSet, row(T1.IndividualSpeechTimeSettingsMeeting_Meeting_Id), [CoCoS.DataAccess.Meeting]) AS IndividualSpeechTimeSettingsMeeting_Meeting
            FROM (
                SELECT 
                    T.IndividualSpeechTimeSettings_Id AS IndividualSpeechTimeSettingsMeeting_IndividualSpeechTimeSettings_Id, 
                    T.Id AS IndividualSpeechTimeSettingsMeeting_Meeting_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.MeetingSet AS T
                WHERE T.IndividualSpeechTimeSettings_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Derives the meeting-level speech-time settings link from
        /// MeetingSet.MeetingSpeechTimeSettings_Id, with the meeting's Id as the Meeting end.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView138()
        {
            // Example: a MeetingSet row with Id 9 and MeetingSpeechTimeSettings_Id 21 yields a ref
            // to key 21 in SpeechTimeSettingsSet, typed MeetingSpeechTimeSettings, paired with a
            // ref to key 9 in MeetingSet.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.MeetingSpeechTimeSettingsMeeting", @"
    SELECT VALUE -- Constructing MeetingSpeechTimeSettingsMeeting
        [CoCoS.DataAccess.MeetingSpeechTimeSettingsMeeting](T3.MeetingSpeechTimeSettingsMeeting_MeetingSpeechTimeSettings, T3.MeetingSpeechTimeSettingsMeeting_Meeting)
    FROM (
        SELECT -- Constructing MeetingSpeechTimeSettings
            CreateRef(CoCoSEntities.SpeechTimeSettingsSet, row(T2.MeetingSpeechTimeSettingsMeeting_MeetingSpeechTimeSettings_Id), [CoCoS.DataAccess.MeetingSpeechTimeSettings]) AS MeetingSpeechTimeSettingsMeeting_MeetingSpeechTimeSettings, 
            T2.MeetingSpeechTimeSettingsMeeting_Meeting
        FROM (
            SELECT -- Constructing Meeting
                T1.MeetingSpeechTimeSettingsMeeting_MeetingSpeechTimeSettings_Id, 
                CreateRef(CoCoSEntities.MeetingSet, row(T1.MeetingSpeechTimeSettingsMeeting_Meeting_Id), [CoCoS.DataAccess.Meeting]) AS MeetingSpeechTimeSettingsMeeting_Meeting
            FROM (
                SELECT 
                    T.MeetingSpeechTimeSettings_Id AS MeetingSpeechTimeSettingsMeeting_MeetingSpeechTimeSettings_Id, 
                    T.Id AS MeetingSpeechTimeSettingsMeeting_Meeting_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.MeetingSet AS T
                WHERE T.MeetingSpeechTimeSettings_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Derives the group speech-time settings for a meeting from
        /// MeetingSet.GroupSpeechTimeSettings_Id. Only meetings with a non-null value contribute a
        /// link.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView139()
        {
            // GroupSpeechTimeSettings is also the settings type in the MeetingGroup view further
            // down. There the column sits on MeetingGroupSet instead of MeetingSet, so the two
            // sets are filled from different tables even though their settings ends share a type.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.GroupSpeechTimeSettingsMeeting", @"
    SELECT VALUE -- Constructing GroupSpeechTimeSettingsMeeting
        [CoCoS.DataAccess.GroupSpeechTimeSettingsMeeting](T3.GroupSpeechTimeSettingsMeeting_GroupSpeechTimeSettings, T3.GroupSpeechTimeSettingsMeeting_Meeting)
    FROM (
        SELECT -- Constructing GroupSpeechTimeSettings
            CreateRef(CoCoSEntities.SpeechTimeSettingsSet, row(T2.GroupSpeechTimeSettingsMeeting_GroupSpeechTimeSettings_Id), [CoCoS.DataAccess.GroupSpeechTimeSettings]) AS GroupSpeechTimeSettingsMeeting_GroupSpeechTimeSettings, 
            T2.GroupSpeechTimeSettingsMeeting_Meeting
        FROM (
            SELECT -- Constructing Meeting
                T1.GroupSpeechTimeSettingsMeeting_GroupSpeechTimeSettings_Id, 
                CreateRef(CoCoSEntities.MeetingSet, row(T1.GroupSpeechTimeSettingsMeeting_Meeting_Id), [CoCoS.DataAccess.Meeting]) AS GroupSpeechTimeSettingsMeeting_Meeting
            FROM (
                SELECT 
                    T.GroupSpeechTimeSettings_Id AS GroupSpeechTimeSettingsMeeting_GroupSpeechTimeSettings_Id, 
                    T.Id AS GroupSpeechTimeSettingsMeeting_Meeting_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.MeetingSet AS T
                WHERE T.GroupSpeechTimeSettings_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Derives the AgendaItemSpeechTimeSettings to Meeting link from
        /// MeetingSet.AgendaItemSpeechTimeSettings_Id. This is a different column from the one on
        /// AgendaItemSet used by the agenda item view above.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView140()
        {
            // The same settings type can therefore be reached both from a meeting and from an
            // agenda item. Each association set is filled only from its own table's column, and
            // nothing here relates the two.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.AgendaItemSpeechTimeSettingsMeeting", @"
    SELECT VALUE -- Constructing AgendaItemSpeechTimeSettingsMeeting
        [CoCoS.DataAccess.AgendaItemSpeechTimeSettingsMeeting](T3.AgendaItemSpeechTimeSettingsMeeting_AgendaItemSpeechTimeSettings, T3.AgendaItemSpeechTimeSettingsMeeting_Meeting)
    FROM (
        SELECT -- Constructing AgendaItemSpeechTimeSettings
            CreateRef(CoCoSEntities.SpeechTimeSettingsSet, row(T2.AgendaItemSpeechTimeSettingsMeeting_AgendaItemSpeechTimeSettings_Id), [CoCoS.DataAccess.AgendaItemSpeechTimeSettings]) AS AgendaItemSpeechTimeSettingsMeeting_AgendaItemSpeechTimeSettings, 
            T2.AgendaItemSpeechTimeSettingsMeeting_Meeting
        FROM (
            SELECT -- Constructing Meeting
                T1.AgendaItemSpeechTimeSettingsMeeting_AgendaItemSpeechTimeSettings_Id, 
                CreateRef(CoCoSEntities.MeetingSet, row(T1.AgendaItemSpeechTimeSettingsMeeting_Meeting_Id), [CoCoS.DataAccess.Meeting]) AS AgendaItemSpeechTimeSettingsMeeting_Meeting
            FROM (
                SELECT 
                    T.AgendaItemSpeechTimeSettings_Id AS AgendaItemSpeechTimeSettingsMeeting_AgendaItemSpeechTimeSettings_Id, 
                    T.Id AS AgendaItemSpeechTimeSettingsMeeting_Meeting_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.MeetingSet AS T
                WHERE T.AgendaItemSpeechTimeSettings_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Links GroupSpeechTimeSettings to MeetingGroup using the GroupSpeechTimeSettings_Id
        /// column on MeetingGroupSet, with the meeting group's Id as the MeetingGroup end.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView141()
        {
            // Rows of MeetingGroupSet without settings are dropped by the WHERE. Those rows still
            // feed the MeetingGroupMeeting and MeetingGroupGroup views, which have no such filter.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.GroupSpeechTimeSettingsMeetingGroup", @"
    SELECT VALUE -- Constructing GroupSpeechTimeSettingsMeetingGroup
        [CoCoS.DataAccess.GroupSpeechTimeSettingsMeetingGroup](T3.GroupSpeechTimeSettingsMeetingGroup_GroupSpeechTimeSettings, T3.GroupSpeechTimeSettingsMeetingGroup_MeetingGroup)
    FROM (
        SELECT -- Constructing GroupSpeechTimeSettings
            CreateRef(CoCoSEntities.SpeechTimeSettingsSet, row(T2.GroupSpeechTimeSettingsMeetingGroup_GroupSpeechTimeSettings_Id), [CoCoS.DataAccess.GroupSpeechTimeSettings]) AS GroupSpeechTimeSettingsMeetingGroup_GroupSpeechTimeSettings, 
            T2.GroupSpeechTimeSettingsMeetingGroup_MeetingGroup
        FROM (
            SELECT -- Constructing MeetingGroup
                T1.GroupSpeechTimeSettingsMeetingGroup_GroupSpeechTimeSettings_Id, 
                CreateRef(CoCoSEntities.MeetingGroupSet, row(T1.GroupSpeechTimeSettingsMeetingGroup_MeetingGroup_Id), [CoCoS.DataAccess.MeetingGroup]) AS GroupSpeechTimeSettingsMeetingGroup_MeetingGroup
            FROM (
                SELECT 
                    T.GroupSpeechTimeSettings_Id AS GroupSpeechTimeSettingsMeetingGroup_GroupSpeechTimeSettings_Id, 
                    T.Id AS GroupSpeechTimeSettingsMeetingGroup_MeetingGroup_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.MeetingGroupSet AS T
                WHERE T.GroupSpeechTimeSettings_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Derives the per-meeting-user individual settings link from
        /// MeetingUserSet.IndividualSpeechTimeSettings_Id, with the meeting user's Id as the
        /// MeetingUser end.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView142()
        {
            // The settings ref uses the same IndividualSpeechTimeSettings type as the
            // meeting-level view, but its key comes from the MeetingUserSet column. Example: a
            // meeting user with Id 5 and IndividualSpeechTimeSettings_Id 30 links key 30 in
            // SpeechTimeSettingsSet to key 5 in MeetingUserSet.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.IndividualSpeechTimeSettingsMeetingUser", @"
    SELECT VALUE -- Constructing IndividualSpeechTimeSettingsMeetingUser
        [CoCoS.DataAccess.IndividualSpeechTimeSettingsMeetingUser](T3.IndividualSpeechTimeSettingsMeetingUser_IndividualSpeechTimeSettings, T3.IndividualSpeechTimeSettingsMeetingUser_MeetingUser)
    FROM (
        SELECT -- Constructing IndividualSpeechTimeSettings
            CreateRef(CoCoSEntities.SpeechTimeSettingsSet, row(T2.IndividualSpeechTimeSettingsMeetingUser_IndividualSpeechTimeSettings_Id), [CoCoS.DataAccess.IndividualSpeechTimeSettings]) AS IndividualSpeechTimeSettingsMeetingUser_IndividualSpeechTimeSettings, 
            T2.IndividualSpeechTimeSettingsMeetingUser_MeetingUser
        FROM (
            SELECT -- Constructing MeetingUser
                T1.IndividualSpeechTimeSettingsMeetingUser_IndividualSpeechTimeSettings_Id, 
                CreateRef(CoCoSEntities.MeetingUserSet, row(T1.IndividualSpeechTimeSettingsMeetingUser_MeetingUser_Id), [CoCoS.DataAccess.MeetingUser]) AS IndividualSpeechTimeSettingsMeetingUser_MeetingUser
            FROM (
                SELECT 
                    T.IndividualSpeechTimeSettings_Id AS IndividualSpeechTimeSettingsMeetingUser_IndividualSpeechTimeSettings_Id, 
                    T.Id AS IndividualSpeechTimeSettingsMeetingUser_MeetingUser_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.MeetingUserSet AS T
                WHERE T.IndividualSpeechTimeSettings_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Derives the MeetingGroup to Group link from MeetingGroupSet.Group_Id. This is the same
        /// table that supplies Meeting_Id to the MeetingGroupMeeting view.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView143()
        {
            // There is no WHERE, so every meeting group row yields one link. The Group ref is
            // built from its Group_Id, and the MeetingGroup ref from its Id.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.MeetingGroupGroup", @"
    SELECT VALUE -- Constructing MeetingGroupGroup
        [CoCoS.DataAccess.MeetingGroupGroup](T3.MeetingGroupGroup_MeetingGroup, T3.MeetingGroupGroup_Group)
    FROM (
        SELECT -- Constructing MeetingGroup
            CreateRef(CoCoSEntities.MeetingGroupSet, row(T2.MeetingGroupGroup_MeetingGroup_Id), [CoCoS.DataAccess.MeetingGroup]) AS MeetingGroupGroup_MeetingGroup, 
            T2.MeetingGroupGroup_Group
        FROM (
            SELECT -- Constructing Group
                T1.MeetingGroupGroup_MeetingGroup_Id, 
                CreateRef(CoCoSEntities.GroupSet, row(T1.MeetingGroupGroup_Group_Id), [CoCoS.DataAccess.Group]) AS MeetingGroupGroup_Group
            FROM (
                SELECT 
                    T.Id AS MeetingGroupGroup_MeetingGroup_Id, 
                    T.Group_Id AS MeetingGroupGroup_Group_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.MeetingGroupSet AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Reads the MeetingUserMeetingGroup join table, where each row pairs one MeetingUsers_Id
        /// with one MeetingGroups_Id. A meeting user in several meeting groups has one row, and one
        /// link, per group.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView144()
        {
            // Both refs come straight from the join-table columns, with no filter. The MeetingUser
            // end refers into MeetingUserSet and the MeetingGroup end into MeetingGroupSet.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.MeetingUserMeetingGroup", @"
    SELECT VALUE -- Constructing MeetingUserMeetingGroup
        [CoCoS.DataAccess.MeetingUserMeetingGroup](T3.MeetingUserMeetingGroup_MeetingUser, T3.MeetingUserMeetingGroup_MeetingGroup)
    FROM (
        SELECT -- Constructing MeetingUser
            CreateRef(CoCoSEntities.MeetingUserSet, row(T2.MeetingUserMeetingGroup_MeetingUser_Id), [CoCoS.DataAccess.MeetingUser]) AS MeetingUserMeetingGroup_MeetingUser, 
            T2.MeetingUserMeetingGroup_MeetingGroup
        FROM (
            SELECT -- Constructing MeetingGroup
                T1.MeetingUserMeetingGroup_MeetingUser_Id, 
                CreateRef(CoCoSEntities.MeetingGroupSet, row(T1.MeetingUserMeetingGroup_MeetingGroup_Id), [CoCoS.DataAccess.MeetingGroup]) AS MeetingUserMeetingGroup_MeetingGroup
            FROM (
                SELECT 
                    T.MeetingUsers_Id AS MeetingUserMeetingGroup_MeetingUser_Id, 
                    T.MeetingGroups_Id AS MeetingUserMeetingGroup_MeetingGroup_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.MeetingUserMeetingGroup AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Here the foreign key sits on the settings side. The table
        /// SpeechTimeSettingsSet_SeatSpeechTimeSettings carries Seat_Id, and its own Id is the
        /// SeatSpeechTimeSettings key.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView145()
        {
            // The seat ref points into RoomNodeSet typed as Seat, and the settings ref into
            // SpeechTimeSettingsSet typed as SeatSpeechTimeSettings. Example: a row with Id 40 and
            // Seat_Id 8 links settings key 40 to room node key 8. No WHERE is applied, so every
            // row of that table produces a link.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.SeatSpeechTimeSettingsSeat", @"
    SELECT VALUE -- Constructing SeatSpeechTimeSettingsSeat
        [CoCoS.DataAccess.SeatSpeechTimeSettingsSeat](T3.SeatSpeechTimeSettingsSeat_SeatSpeechTimeSettings, T3.SeatSpeechTimeSettingsSeat_Seat)
    FROM (
        SELECT -- Constructing SeatSpeechTimeSettings
            CreateRef(CoCoSEntities.SpeechTimeSettingsSet, row(T2.SeatSpeechTimeSettingsSeat_SeatSpeechTimeSettings_Id), [CoCoS.DataAccess.SeatSpeechTimeSettings]) AS SeatSpeechTimeSettingsSeat_SeatSpeechTimeSettings, 
            T2.SeatSpeechTimeSettingsSeat_Seat
        FROM (
            SELECT -- Constructing Seat
                T1.SeatSpeechTimeSettingsSeat_SeatSpeechTimeSettings_Id, 
                CreateRef(CoCoSEntities.RoomNodeSet, row(T1.SeatSpeechTimeSettingsSeat_Seat_Id), [CoCoS.DataAccess.Seat]) AS SeatSpeechTimeSettingsSeat_Seat
            FROM (
                SELECT 
                    T.Id AS SeatSpeechTimeSettingsSeat_SeatSpeechTimeSettings_Id, 
                    T.Seat_Id AS SeatSpeechTimeSettingsSeat_Seat_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.SpeechTimeSettingsSet_SeatSpeechTimeSettings AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Reads the AgendaItemSet_VotingAgendaItem table. Its Id is the voting agenda item key,
        /// and VotingAgendaTimeSetting_Id points to the time settings.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView146()
        {
            // The agenda item ref goes into AgendaItemSet typed VotingAgendaItem, and the settings
            // ref into SpeechTimeSettingsSet typed VotingAgendaTimeSettings. Voting agenda items
            // with a NULL settings column yield no link.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingAgendaTimeSettingVotingAgendaItem", @"
    SELECT VALUE -- Constructing VotingAgendaTimeSettingVotingAgendaItem
        [CoCoS.DataAccess.VotingAgendaTimeSettingVotingAgendaItem](T3.VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaTimeSetting, T3.VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaItem)
    FROM (
        SELECT -- Constructing VotingAgendaTimeSetting
            CreateRef(CoCoSEntities.SpeechTimeSettingsSet, row(T2.VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaTimeSetting_Id), [CoCoS.DataAccess.VotingAgendaTimeSettings]) AS VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaTimeSetting, 
            T2.VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaItem
        FROM (
            SELECT -- Constructing VotingAgendaItem
                T1.VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaTimeSetting_Id, 
                CreateRef(CoCoSEntities.AgendaItemSet, row(T1.VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaItem_Id), [CoCoS.DataAccess.VotingAgendaItem]) AS VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaItem
            FROM (
                SELECT 
                    T.VotingAgendaTimeSetting_Id AS VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaTimeSetting_Id, 
                    T.Id AS VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaItem_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.AgendaItemSet_VotingAgendaItem AS T
                WHERE T.VotingAgendaTimeSetting_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Derives the voting time settings for a meeting from
        /// MeetingSet.VotingAgendaTimeSettings_Id. The column name is plural, while the aliases
        /// built from it use the singular VotingAgendaTimeSetting.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView147()
        {
            // Example: a MeetingSet row with Id 11 and VotingAgendaTimeSettings_Id 50 becomes a
            // link from key 50 in SpeechTimeSettingsSet, typed VotingAgendaTimeSettings, to key 11
            // in MeetingSet. A NULL column value is removed by the WHERE before any ref is built.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingAgendaTimeSettingMeeting", @"
    SELECT VALUE -- Constructing VotingAgendaTimeSettingMeeting
        [CoCoS.DataAccess.VotingAgendaTimeSettingMeeting](T3.VotingAgendaTimeSettingMeeting_VotingAgendaTimeSetting, T3.VotingAgendaTimeSettingMeeting_Meeting)
    FROM (
        SELECT -- Constructing VotingAgendaTimeSetting
            CreateRef(CoCoSEntities.SpeechTimeSettingsSet, row(T2.VotingAgendaTimeSettingMeeting_VotingAgendaTimeSetting_Id), [CoCoS.DataAccess.VotingAgendaTimeSettings]) AS VotingAgendaTimeSettingMeeting_VotingAgendaTimeSetting, 
            T2.VotingAgendaTimeSettingMeeting_Meeting
        FROM (
            SELECT -- Constructing Meeting
                T1.VotingAgendaTimeSettingMeeting_VotingAgendaTimeSetting_Id, 
                CreateRef(CoCoSEntities.MeetingSet, row(T1.VotingAgendaTimeSettingMeeting_Meeting_Id), [CoCoS.DataAccess.Meeting]) AS VotingAgendaTimeSettingMeeting_Meeting
            FROM (
                SELECT 
                    T.VotingAgendaTimeSettings_Id AS VotingAgendaTimeSettingMeeting_VotingAgendaTimeSetting_Id, 
                    T.Id AS VotingAgendaTimeSettingMeeting_Meeting_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.MeetingSet AS T
                WHERE T.VotingAgendaTimeSettings_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }
    }
}
