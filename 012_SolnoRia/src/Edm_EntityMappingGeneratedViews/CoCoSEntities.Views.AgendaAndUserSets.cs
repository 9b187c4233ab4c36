/*
 * Turns rows from the store tables for agendas, agenda items, voting options, users and meeting
 * users into entities of the conceptual model, one Entity SQL query per entity set. Each method
 * returns a pair whose key is the entity set name and whose value is the query text; the methods
 * share no state and can be called in any order. Plain sets read one table and call the entity's
 * type constructor on each row. Sets with subtypes left-join the base table to one table per
 * subtype and use True flag columns in a CASE to pick the concrete type. Foreign key columns are
 * turned into CREATEREF references so each entity also carries its relationship ends.
 */
namespace Edm_EntityMappingGeneratedViews
{
    public sealed partial class ViewsForBaseEntitySets1D33A5CB3CC5641205E8B19B3494A4DA899A6CC3F836F202517C025F7A6BB7BF : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds AgendaSet from a single store table, one Agenda per row, with no subtypes to
        /// choose between. The store column Meeting_Id is not a constructor argument; it only feeds
        /// the AgendaMeeting relationship, where CREATEREF makes a reference to the Meeting with
        /// that key in MeetingSet, with ends named Agenda and Meeting.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView82()
        {
            // Type constructor arguments in Entity SQL are positional, so the order of the seven
            // T1 columns must follow the property order of the Agenda type; renaming or reordering
            // the inner SELECT aliases alone does not change the result, but swapping constructor
            // arguments would put values into the wrong properties.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.AgendaSet", @"
    SELECT VALUE -- Constructing AgendaSet
        [CoCoS.DataAccess.Agenda](T1.Agenda_Id, T1.Agenda_Title, T1.Agenda_Description, T1.Agenda_DateCreated, T1.Agenda_DateLastModified, T1.Agenda_State, T1.Agenda_Reference) WITH 
        RELATIONSHIP(CREATEREF(CoCoSEntities.MeetingSet, ROW(T1.AgendaMeeting_Meeting_Id),[CoCoS.DataAccess.Meeting]),[CoCoS.DataAccess.AgendaMeeting],Agenda,Meeting) 
    FROM (
        SELECT 
            T.Id AS Agenda_Id, 
            T.Title AS Agenda_Title, 
            T.Description AS Agenda_Description, 
            T.DateCreated AS Agenda_DateCreated, 
            T.DateLastModified AS Agenda_DateLastModified, 
            T.State AS Agenda_State, 
            T.Reference AS Agenda_Reference, 
            True AS _from0, 
            T.Meeting_Id AS AgendaMeeting_Meeting_Id
        FROM CoCoSDataAccessStoreContainer.AgendaSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds AgendaItemSet, whose rows may be plain agenda items, voting items or lecturer
        /// items. Every item has a row in AgendaItemSet, and subtype columns live in
        /// AgendaItemSet_VotingAgendaItem and AgendaItemSet_LecturerAgendaItem, joined on Id. T2
        /// and T3 each expose a constant True flag (_from0 for voting, _from2 for lecturer) that
        /// becomes NULL when the left join finds no matching row. The outer CASE then reads those
        /// flags to decide which constructor builds the entity.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView83()
        {
            // The capacity only pre-sizes the buffer for the single Append below; if the text is
            // longer the builder simply grows, so this number affects allocation and never the
            // returned query.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(11337);
            // CASE order decides the type: neither flag set gives AgendaItem, _from0 gives
            // VotingAgendaItem, anything else gives LecturerAgendaItem. Example: an item with Id 5
            // present in the base and lecturer tables only gets NULL for every T2 column, so
            // _from0 becomes false, _from2 true, the first two WHENs fail and ELSE builds a
            // LecturerAgendaItem. A row present in both subtype tables would match the _from0
            // branch first and come out as a VotingAgendaItem. Voting items carry two relationship
            // ends, both pointing into SpeechTimeSettingsSet: the shared
            // AgendaItemSpeechTimeSettings one and VotingAgendaTimeSetting.
            builder.Append(@"
    SELECT VALUE -- Constructing AgendaItemSet
        CASE
            WHEN (NOT(T4._from0) AND NOT(T4._from2)) THEN [CoCoS.DataAccess.AgendaItem](T4.AgendaItem_Id, T4.AgendaItem_Title, T4.AgendaItem_Description, T4.AgendaItem_State, T4.AgendaItem_Sequence, T4.AgendaItem_Type, T4.AgendaItem_ParentId, T4.AgendaItem_AgendaId, T4.AgendaItem_SequenceString, T4.AgendaItem_IsExpanded, T4.AgendaItem_Reference, T4.AgendaItem_IsShowReference, T4.AgendaItem_AdvancedSpeechTimerTemplateId, T4.AgendaItem_AdvancedSpeechTimerTemplateName, T4.AgendaItem_UseParentAdvancedSpeechTimer) WITH 
                RELATIONSHIP(CREATEREF(CoCoSEntities.SpeechTimeSettingsSet, ROW(T4.AgendaItemSpeechTimeSettingsAgendaItem_AgendaItemSpeechTimeSettings_Id),[CoCoS.DataAccess.AgendaItemSpeechTimeSettings]),[CoCoS.DataAccess.AgendaItemSpeechTimeSettingsAgendaItem],AgendaItem,AgendaItemSpeechTimeSettings) 
            WHEN T4._from0 THEN [CoCoS.DataAccess.VotingAgendaItem](T4.AgendaItem_Id, T4.AgendaItem_Title, T4.AgendaItem_Description, T4.AgendaItem_State, T4.AgendaItem_Sequence, T4.AgendaItem_Type, T4.AgendaItem_ParentId, T4.AgendaItem_AgendaId, T4.AgendaItem_SequenceString, T4.AgendaItem_IsExpanded, T4.AgendaItem_Reference, T4.AgendaItem_IsShowReference, T4.AgendaItem_AdvancedSpeechTimerTemplateId, T4.AgendaItem_AdvancedSpeechTimerTemplateName, T4.AgendaItem_UseParentAdvancedSpeechTimer, T4.VotingAgendaItem_NrOfVotingOption, T4.VotingAgendaItem_IsCorrection, T4.VotingAgendaItem_IsOutcomeEnable, T4.VotingAgendaItem_WithBadge, T4.VotingAgendaItem_IsQuorumEnable, T4.VotingAgendaItem_IsQuorumAbsolute, T4.VotingAgendaItem_QuorumValue, T4.VotingAgendaItem_QuorumDeterminedBy, T4.VotingAgendaItem_IsMajorityEnable, T4.VotingAgendaItem_IsMajorityAbsolute, T4.VotingAgendaItem_MajorityValue, T4.VotingAgendaItem_HungVoteSetting, T4.VotingAgendaItem_BadgeOption, T4.VotingAgendaItem_VotingTemplateTitle, T4.VotingAgendaItem_IsPrint, T4.VotingAgendaItem_SeeIndividualVoteResultOption, T4.VotingAgendaItem_SeeOverallVoteResultOption, T4.VotingAgendaItem_IsOperatorIndicate, T4.VotingAgendaItem_IsSignageIndicate, T4.VotingAgendaItem_VotePanelIndicateChoice, T4.VotingAgendaItem_AllocateAbstainOption, T4.VotingAgendaItem_AllocateAbstainVoteIndex, T4.VotingAgendaItem_VoteState, T4.VotingAgendaItem_IsVotingChoiceNumber, T4.VotingAgendaItem_PassMsg, T4.VotingAgendaItem_HungMsg, T4.VotingAgendaItem_FailMsg, T4.VotingAgendaItem_IsEnableQuorumMsg, T4.VotingAgendaItem_QuorumFailedMsg, T4.VotingAgendaItem_MajorityOption, T4.VotingAgendaItem_VotingStartTime, T4.VotingAgendaItem_VotingEndTime, T4.VotingAgendaItem_IsVotingWithPin, T4.VotingAgendaItem_IsMajorityAchievedDetailsEnabled, T4.VotingAgendaItem_IsIncludingVotingWeight, T4.VotingAgendaItem_IsUnanimous, T4.VotingAgendaItem_IsMultipleSelectionEnabled, T4.VotingAgendaItem_MultipleSelectionNumber, T4.VotingAgendaItem_IsReLoginBeforeVote) WITH 
                RELATIONSHIP(CREATEREF(CoCoSEntities.SpeechTimeSettingsSet, ROW(T4.AgendaItemSpeechTimeSettingsAgendaItem_AgendaItemSpeechTimeSettings_Id),[CoCoS.DataAccess.AgendaItemSpeechTimeSettings]),[CoCoS.DataAccess.AgendaItemSpeechTimeSettingsAgendaItem],AgendaItem,AgendaItemSpeechTimeSettings) 
                RELATIONSHIP(CREATEREF(CoCoSEntities.SpeechTimeSettingsSet, ROW(T4.VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaTimeSetting_Id),[CoCoS.DataAccess.VotingAgendaTimeSettings]),[CoCoS.DataAccess.VotingAgendaTimeSettingVotingAgendaItem],VotingAgendaItem,VotingAgendaTimeSetting) 
            ELSE [CoCoS.DataAccess.LecturerAgendaItem](T4.AgendaItem_Id, T4.AgendaItem_Title, T4.AgendaItem_Description, T4.AgendaItem_State, T4.AgendaItem_Sequence, T4.AgendaItem_Type, T4.AgendaItem_ParentId, T4.AgendaItem_AgendaId, T4.AgendaItem_SequenceString, T4.AgendaItem_IsExpanded, T4.AgendaItem_Reference, T4.AgendaItem_IsShowReference, T4.AgendaItem_AdvancedSpeechTimerTemplateId, T4.AgendaItem_AdvancedSpeechTimerTemplateName, T4.AgendaItem_UseParentAdvancedSpeechTimer) WITH 
                RELATIONSHIP(CREATEREF(CoCoSEntities.SpeechTimeSettingsSet, ROW(T4.AgendaItemSpeechTimeSettingsAgendaItem_AgendaItemSpeechTimeSettings_Id),[CoCoS.DataAccess.AgendaItemSpeechTimeSettings]),[CoCoS.DataAccess.AgendaItemSpeechTimeSettingsAgendaItem],AgendaItem,AgendaItemSpeechTimeSettings) 
        END
    FROM (
        SELECT T1.AgendaItem_Id, T1.AgendaItem_Title, T1.AgendaItem_Description, T1.AgendaItem_State, T1.AgendaItem_Sequence, T1.AgendaItem_Type, T1.AgendaItem_ParentId, T1.AgendaItem_AgendaId, T1.AgendaItem_SequenceString, T1.AgendaItem_IsExpanded, T1.AgendaItem_Reference, T1.AgendaItem_IsShowReference, T1.AgendaItem_AdvancedSpeechTimerTemplateId, T1.AgendaItem_AdvancedSpeechTimerTemplateName, T1.AgendaItem_UseParentAdvancedSpeechTimer, T2.VotingAgendaItem_NrOfVotingOption, T2.VotingAgendaItem_IsCorrection, T2.VotingAgendaItem_IsOutcomeEnable, T2.VotingAgendaItem_WithBadge, T2.VotingAgendaItem_IsQuorumEnable, T2.VotingAgendaItem_IsQuorumAbsolute, T2.VotingAgendaItem_QuorumValue, T2.VotingAgendaItem_QuorumDeterminedBy, T2.VotingAgendaItem_IsMajorityEnable, T2.VotingAgendaItem_IsMajorityAbsolute, T2.VotingAgendaItem_MajorityValue, T2.VotingAgendaItem_HungVoteSetting, T2.VotingAgendaItem_BadgeOption, T2.VotingAgendaItem_VotingTemplateTitle, T2.VotingAgendaItem_IsPrint, T2.VotingAgendaItem_SeeIndividualVoteResultOption, T2.VotingAgendaItem_SeeOverallVoteResultOption, T2.VotingAgendaItem_IsOperatorIndicate, T2.VotingAgendaItem_IsSignageIndicate, T2.VotingAgendaItem_VotePanelIndicateChoice, T2.VotingAgendaItem_AllocateAbstainOption, T2.VotingAgendaItem_AllocateAbstainVoteIndex, T2.VotingAgendaItem_VoteState, T2.VotingAgendaItem_IsVotingChoiceNumber, T2.VotingAgendaItem_PassMsg, T2.VotingAgendaItem_HungMsg, T2.VotingAgendaItem_FailMsg, T2.VotingAgendaItem_IsEnableQuorumMsg, T2.VotingAgendaItem_QuorumFailedMsg, T2.VotingAgendaItem_MajorityOption, T2.VotingAgendaItem_VotingStartTime, T2.VotingAgendaItem_VotingEndTime, T2.VotingAgendaItem_IsVotingWithPin, T2.VotingAgendaItem_IsMajorityAchievedDetailsEnabled, T2.VotingAgendaItem_IsIncludingVotingWeight, T2.VotingAgendaItem_IsUnanimous, T2.VotingAgendaItem_IsMultipleSelectionEnabled, T2.VotingAgendaItem_MultipleSelectionNumber, T2.VotingAgendaItem_IsReLoginBeforeVote, (T2._from0 AND T2._from0 IS NOT NULL) AS _from0, T1._from1, (T3._from2 AND T3._from2 IS NOT NULL) AS _from2, T1.AgendaItemSpeechTimeSettingsAgendaItem_AgendaItemSpeechTimeSettings_Id, T2.VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaTimeSetting_Id
        FROM  (
            SELECT 
                T.Id AS AgendaItem_Id, 
                T.Title AS AgendaItem_Title, 
                T.Description AS AgendaItem_Description, 
                T.State AS AgendaItem_State, 
                T.Sequence AS AgendaItem_Sequence, 
                T.Type AS AgendaItem_Type, 
                T.ParentId AS AgendaItem_ParentId, 
                T.AgendaId AS AgendaItem_AgendaId, 
                T.SequenceString AS AgendaItem_SequenceString, 
                T.IsExpanded AS AgendaItem_IsExpanded, 
                T.Reference AS AgendaItem_Reference, 
                T.IsShowReference AS AgendaItem_IsShowReference, 
                T.AdvancedSpeechTimerTemplateId AS AgendaItem_AdvancedSpeechTimerTemplateId, 
                T.AdvancedSpeechTimerTemplateName AS AgendaItem_AdvancedSpeechTimerTemplateName, 
                T.UseParentAdvancedSpeechTimer AS AgendaItem_UseParentAdvancedSpeechTimer, 
                True AS _from1, 
                T.AgendaItemSpeechTimeSettings_Id AS AgendaItemSpeechTimeSettingsAgendaItem_AgendaItemSpeechTimeSettings_Id
            FROM CoCoSDataAccessStoreContainer.AgendaItemSet AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                T.Id AS AgendaItem_Id, 
                T.NrOfVotingOption AS VotingAgendaItem_NrOfVotingOption, 
                T.IsCorrection AS VotingAgendaItem_IsCorrection, 
                T.IsOutcomeEnable AS VotingAgendaItem_IsOutcomeEnable, 
                T.WithBadge AS VotingAgendaItem_WithBadge, 
                T.IsQuorumEnable AS VotingAgendaItem_IsQuorumEnable, 
                T.IsQuorumAbsolute AS VotingAgendaItem_IsQuorumAbsolute, 
                T.QuorumValue AS VotingAgendaItem_QuorumValue, 
                T.QuorumDeterminedBy AS VotingAgendaItem_QuorumDeterminedBy, 
                T.IsMajorityEnable AS VotingAgendaItem_IsMajorityEnable, 
                T.IsMajorityAbsolute AS VotingAgendaItem_IsMajorityAbsolute, 
                T.MajorityValue AS VotingAgendaItem_MajorityValue, 
                T.HungVoteSetting AS VotingAgendaItem_HungVoteSetting, 
                T.BadgeOption AS VotingAgendaItem_BadgeOption, 
                T.VotingTemplateTitle AS VotingAgendaItem_VotingTemplateTitle, 
                T.IsPrint AS VotingAgendaItem_IsPrint, 
                T.SeeIndividualVoteResultOption AS VotingAgendaItem_SeeIndividualVoteResultOption, 
                T.SeeOverallVoteResultOption AS VotingAgendaItem_SeeOverallVoteResultOption, 
                T.IsOperatorIndicate AS VotingAgendaItem_IsOperatorIndicate, 
                T.IsSignageIndicate AS VotingAgendaItem_IsSignageIndicate, 
                T.VotePanelIndicateChoice AS VotingAgendaItem_VotePanelIndicateChoice, 
                T.AllocateAbstainOption AS VotingAgendaItem_AllocateAbstainOption, 
                T.AllocateAbstainVoteIndex AS VotingAgendaItem_AllocateAbstainVoteIndex, 
                T.VoteState AS VotingAgendaItem_VoteState, 
                T.IsVotingChoiceNumber AS VotingAgendaItem_IsVotingChoiceNumber, 
                T.PassMsg AS VotingAgendaItem_PassMsg, 
                T.HungMsg AS VotingAgendaItem_HungMsg, 
                T.FailMsg AS VotingAgendaItem_FailMsg, 
                T.IsEnableQuorumMsg AS VotingAgendaItem_IsEnableQuorumMsg, 
                T.QuorumFailedMsg AS VotingAgendaItem_QuorumFailedMsg, 
                T.MajorityOption AS VotingAgendaItem_MajorityOption, 
                T.VotingStartTime AS VotingAgendaItem_VotingStartTime, 
                T.VotingEndTime AS VotingAgendaItem_VotingEndTime, 
                T.IsVotingWithPin AS VotingAgendaItem_IsVotingWithPin, 
                T.IsMajorityAchievedDetailsEnabled AS VotingAgendaItem_IsMajorityAchievedDetailsEnabled, 
                T.IsIncludingVotingWeight AS VotingAgendaItem_IsIncludingVotingWeight, 
                T.IsUnanimous AS VotingAgendaItem_IsUnanimous, 
                T.IsMultipleSelectionEnabled AS VotingAgendaItem_IsMultipleSelectionEnabled, 
                T.MultipleSelectionNumber AS VotingAgendaItem_MultipleSelectionNumber, 
                T.IsReLoginBeforeVote AS VotingAgendaItem_IsReLoginBeforeVote, 
                True AS _from0, 
                T.VotingAgendaTimeSetting_Id AS VotingAgendaTimeSettingVotingAgendaItem_VotingAgendaTimeSetting_Id
            FROM CoCoSDataAccessStoreContainer.AgendaItemSet_VotingAgendaItem AS T) AS T2
            ON T1.AgendaItem_Id = T2.AgendaItem_Id
            LEFT OUTER JOIN (
            SELECT 
                T.Id AS AgendaItem_Id, 
                True AS _from2
            FROM CoCoSDataAccessStoreContainer.AgendaItemSet_LecturerAgendaItem AS T) AS T3
            ON T1.AgendaItem_Id = T3.AgendaItem_Id
    ) AS T4");
            // The key names the entity set this query populates; the value is the text assembled
            // in the builder above.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.AgendaItemSet", builder.ToString());
        }
        
        /// <summary>
        /// Builds VotingOptionSet from one store table: each row becomes one VotingOption with
        /// eight scalar properties, with no subtypes and no relationship ends, so no CASE or
        /// CREATEREF appears.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView84()
        {
            // The query is short enough to be returned as a verbatim literal directly, without a
            // StringBuilder; the constant _from0 column follows the same pattern as the other
            // views but is not read by the outer SELECT VALUE.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingOptionSet", @"
    SELECT VALUE -- Constructing VotingOptionSet
        [CoCoS.DataAccess.VotingOption](T1.VotingOption_Id, T1.VotingOption_Name, T1.VotingOption_Description, T1.VotingOption_OptionChoice, T1.VotingOption_IsAbstain, T1.VotingOption_Index, T1.VotingOption_LedColor, T1.VotingOption_MajorityAchievedDetail)
    FROM (
        SELECT 
            T.Id AS VotingOption_Id, 
            T.Name AS VotingOption_Name, 
            T.Description AS VotingOption_Description, 
            T.OptionChoice AS VotingOption_OptionChoice, 
            T.IsAbstain AS VotingOption_IsAbstain, 
            T.Index AS VotingOption_Index, 
            T.LedColor AS VotingOption_LedColor, 
            T.MajorityAchievedDetail AS VotingOption_MajorityAchievedDetail, 
            True AS _from0
        FROM CoCoSDataAccessStoreContainer.VotingOptionSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds UserSet from the single UserSet store table, one User entity per row, with no
        /// subtype joins. The store column PictureData_Id is kept out of the constructor and
        /// instead becomes the BinaryData end of the BinaryDataUser relationship through CREATEREF
        /// into BinaryDataSet, so the store column name and the relationship end name differ.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView85()
        {
            // Pre-sizes the buffer for the one Append that follows; a wrong estimate would only
            // cost a reallocation, not change the text.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2907);
            // The inner SELECT renames every store column with a User_ prefix, and the outer
            // constructor reads them back in the positional order of the User type's properties,
            // so adding a column needs matching entries in both lists at the right position.
            builder.Append(@"
    SELECT VALUE -- Constructing UserSet
        [CoCoS.DataAccess.User](T1.User_Id, T1.User_PicturePath, T1.User_Name, T1.User_FirstName, T1.User_DateCreated, T1.User_DateLastModified, T1.User_Street, T1.User_StreetNumber, T1.User_PostCode, T1.User_City, T1.User_Country, T1.User_BadgeNumber, T1.User_Title, T1.User_BadgeValidFrom, T1.User_BadgeValidUntil, T1.User_IsTemporary, T1.User_UserId, T1.User_ActiveFrom, T1.User_ActiveUntil, T1.User_BirthDate, T1.User_District, T1.User_Biography, T1.User_VotingWeight, T1.User_HaveVotingRight, T1.User_VotingRightByGroup, T1.User_UserName, T1.User_Password, T1.User_Email, T1.User_PhoneNumber, T1.User_Profile, T1.User_PinId, T1.User_NumericKeypadData, T1.User_MiddleName, T1.User_BackupBadgeNumber, T1.User_AuthorityBadgeNumber, T1.User_DefaultNameplateLayout) WITH 
        RELATIONSHIP(CREATEREF(CoCoSEntities.BinaryDataSet, ROW(T1.BinaryDataUser_BinaryData_Id),[CoCoS.DataAccess.BinaryData]),[CoCoS.DataAccess.BinaryDataUser],User,BinaryData) 
    FROM (
        SELECT 
            T.Id AS User_Id, 
            T.PicturePath AS User_PicturePath, 
            T.Name AS User_Name, 
            T.FirstName AS User_FirstName, 
            T.DateCreated AS User_DateCreated, 
            T.DateLastModified AS User_DateLastModified, 
            T.Street AS User_Street, 
            T.StreetNumber AS User_StreetNumber, 
            T.PostCode AS User_PostCode, 
            T.City AS User_City, 
            T.Country AS User_Country, 
            T.BadgeNumber AS User_BadgeNumber, 
            T.Title AS User_Title, 
            T.BadgeValidFrom AS User_BadgeValidFrom, 
            T.BadgeValidUntil AS User_BadgeValidUntil, 
            T.IsTemporary AS User_IsTemporary, 
            T.UserId AS User_UserId, 
            T.ActiveFrom AS User_ActiveFrom, 
            T.ActiveUntil AS User_ActiveUntil, 
            T.BirthDate AS User_BirthDate, 
            T.District AS User_District, 
            T.Biography AS User_Biography, 
            T.VotingWeight AS User_VotingWeight, 
            T.HaveVotingRight AS User_HaveVotingRight, 
            T.VotingRightByGroup AS User_VotingRightByGroup, 
            T.UserName AS User_UserName, 
            T.Password AS User_Password, 
            T.Email AS User_Email, 
            T.PhoneNumber AS User_PhoneNumber, 
            T.Profile AS User_Profile, 
            T.PinId AS User_PinId, 
            T.NumericKeypadData AS User_NumericKeypadData, 
            T.MiddleName AS User_MiddleName, 
            T.BackupBadgeNumber AS User_BackupBadgeNumber, 
            T.AuthorityBadgeNumber AS User_AuthorityBadgeNumber, 
            T.DefaultNameplateLayout AS User_DefaultNameplateLayout, 
            True AS _from0, 
            T.PictureData_Id AS BinaryDataUser_BinaryData_Id
        FROM CoCoSDataAccessStoreContainer.UserSet AS T
    ) AS T1");
            // Returns the user query under the UserSet entity set name.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.UserSet", builder.ToString());
        }
        
        /// <summary>
        /// Builds MeetingUserSet, where some meeting users are AuthorityMeetingUser instances with
        /// three extra columns kept in MeetingUserSet_AuthorityMeetingUser. T1 reads every row of
        /// MeetingUserSet and T2 is left-joined on Id, so T2 columns are NULL for plain meeting
        /// users. The relationship to IndividualSpeechTimeSettings is taken from the base table
        /// column, so both branches build it the same way regardless of subtype.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView86()
        {
            // Capacity hint for the single Append; the query text is the same whatever this value
            // is.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(3151);
            // (T2._from1 AND T2._from1 IS NOT NULL) turns the NULL left by an unmatched join into
            // false; without that, NOT(NULL) is NULL, which is not true, so the first WHEN would
            // fail and plain meeting users would fall through to the AuthorityMeetingUser
            // constructor. Example: a row with Id 7 only in MeetingUserSet gets _from1 false and
            // becomes a MeetingUser; with a matching authority row _from1 is true and ELSE builds
            // an AuthorityMeetingUser with the badge fields filled. The alias
            // [MeetingUser.Nameplate_Layout] is bracket-quoted because it contains a dot, and
            // every reference to it must keep the brackets.
            builder.Append(@"
    SELECT VALUE -- Constructing MeetingUserSet
        CASE
            WHEN NOT(T3._from1) THEN [CoCoS.DataAccess.MeetingUser](T3.MeetingUser_Id, T3.MeetingUser_UserId, T3.MeetingUser_UserProfileId, T3.MeetingUser_MeetingId, T3.MeetingUser_SeatId, T3.MeetingUser_IsScheduled, T3.[MeetingUser.Nameplate_Layout], T3.MeetingUser_TotalSpeechTimeUsed) WITH 
                RELATIONSHIP(CREATEREF(CoCoSEntities.SpeechTimeSettingsSet, ROW(T3.IndividualSpeechTimeSettingsMeetingUser_IndividualSpeechTimeSettings_Id),[CoCoS.DataAccess.IndividualSpeechTimeSettings]),[CoCoS.DataAccess.IndividualSpeechTimeSettingsMeetingUser],MeetingUser,IndividualSpeechTimeSettings) 
            ELSE [CoCoS.DataAccess.AuthorityMeetingUser](T3.MeetingUser_Id, T3.MeetingUser_UserId, T3.MeetingUser_UserProfileId, T3.MeetingUser_MeetingId, T3.MeetingUser_SeatId, T3.MeetingUser_IsScheduled, T3.[MeetingUser.Nameplate_Layout], T3.MeetingUser_TotalSpeechTimeUsed, T3.AuthorityMeetingUser_AuthorityBadgeNum, T3.AuthorityMeetingUser_AuthoritiedUserId, T3.AuthorityMeetingUser_UseBadge) WITH 
                RELATIONSHIP(CREATEREF(CoCoSEntities.SpeechTimeSettingsSet, ROW(T3.IndividualSpeechTimeSettingsMeetingUser_IndividualSpeechTimeSettings_Id),[CoCoS.DataAccess.IndividualSpeechTimeSettings]),[CoCoS.DataAccess.IndividualSpeechTimeSettingsMeetingUser],MeetingUser,IndividualSpeechTimeSettings) 
        END
    FROM (
        SELECT T1.MeetingUser_Id, T1.MeetingUser_UserId, T1.MeetingUser_UserProfileId, T1.MeetingUser_MeetingId, T1.MeetingUser_SeatId, T1.MeetingUser_IsScheduled, T1.[MeetingUser.Nameplate_Layout], T1.MeetingUser_TotalSpeechTimeUsed, T2.AuthorityMeetingUser_AuthorityBadgeNum, T2.AuthorityMeetingUser_AuthoritiedUserId, T2.AuthorityMeetingUser_UseBadge, T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1, T1.IndividualSpeechTimeSettingsMeetingUser_IndividualSpeechTimeSettings_Id
        FROM  (
            SELECT 
                T.Id AS MeetingUser_Id, 
                T.UserId AS MeetingUser_UserId, 
                T.UserProfileId AS MeetingUser_UserProfileId, 
                T.MeetingId AS MeetingUser_MeetingId, 
                T.SeatId AS MeetingUser_SeatId, 
                T.IsScheduled AS MeetingUser_IsScheduled, 
                T.Nameplate_Layout AS [MeetingUser.Nameplate_Layout], 
                T.TotalSpeechTimeUsed AS MeetingUser_TotalSpeechTimeUsed, 
                True AS _from0, 
                T.IndividualSpeechTimeSettings_Id AS IndividualSpeechTimeSettingsMeetingUser_IndividualSpeechTimeSettings_Id
            FROM CoCoSDataAccessStoreContainer.MeetingUserSet AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                T.Id AS MeetingUser_Id, 
                T.AuthorityBadgeNum AS AuthorityMeetingUser_AuthorityBadgeNum, 
                T.AuthoritiedUserId AS AuthorityMeetingUser_AuthoritiedUserId, 
                T.UseBadge AS AuthorityMeetingUser_UseBadge, 
                True AS _from1
            FROM CoCoSDataAccessStoreContainer.MeetingUserSet_AuthorityMeetingUser AS T) AS T2
            ON T1.MeetingUser_Id = T2.MeetingUser_Id
    ) AS T3");
            // Returns the meeting user query keyed by the MeetingUserSet entity set name.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.MeetingUserSet", builder.ToString());
        }
    }
}
