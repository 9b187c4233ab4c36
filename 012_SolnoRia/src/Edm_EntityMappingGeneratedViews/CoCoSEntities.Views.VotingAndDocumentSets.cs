/*
 * Supplies Entity Framework with prebuilt mapping views: each GetView method returns a pair whose
 * key names a CoCoSEntities entity set and whose value is an Entity SQL query that builds that
 * set's entities from CoCoSDataAccessStoreContainer tables. Each query first reads one store table
 * in an inner SELECT, renaming every column with a Type_Property prefix. An outer SELECT VALUE
 * then passes those columns to the entity type's constructor. Foreign-key columns are not passed
 * as properties; RELATIONSHIP clauses turn them into references to related entity sets through
 * CREATEREF. The methods share no state, so their order does not matter; all but GetView112 read a
 * single table, while GetView112 joins three tables to rebuild an inheritance hierarchy.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.Data.Mapping;
    using System.Data.Metadata.Edm;
    
    public sealed partial class ViewsForBaseEntitySets1D33A5CB3CC5641205E8B19B3494A4DA899A6CC3F836F202517C025F7A6BB7BF : EntityViewContainer
    {
        /// <summary>
        /// Builds the VotingDetailSet view. Constructor arguments are positional, so the order of
        /// the T1 columns in the bracketed call must follow the property order of
        /// CoCoS.DataAccess.VotingDetail; adding or moving a property means changing both that list
        /// and the inner SELECT.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView99()
        {
            // Four references come from four store columns. VotingAgendaItem_Id points into
            // AgendaItemSet, typed as VotingAgendaItem, and VotedOption_Id points into
            // VotingOptionSet. VoteUser_Id and MeetingUserVotingDetail_VotingDetail_Id both point
            // into MeetingUserSet, through two different associations, so one vote row can
            // reference two MeetingUser entities. Each key is wrapped in ROW because a reference
            // key is a row, even when it has a single column.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.VotingDetailSet", @"
    SELECT VALUE -- Constructing VotingDetailSet
        [CoCoS.DataAccess.VotingDetail](T1.VotingDetail_Id, T1.VotingDetail_SystemUnitId, T1.VotingDetail_IsAuthorityVote, T1.VotingDetail_AuthorityByUserId, T1.VotingDetail_Weight, T1.VotingDetail_VoteTime) WITH 
        RELATIONSHIP(CREATEREF(CoCoSEntities.AgendaItemSet, ROW(T1.VotingDetailVotingAgendaItem_VotingAgendaItem_Id),[CoCoS.DataAccess.VotingAgendaItem]),[CoCoS.DataAccess.VotingDetailVotingAgendaItem],VotingDetail,VotingAgendaItem) 
        RELATIONSHIP(CREATEREF(CoCoSEntities.VotingOptionSet, ROW(T1.VotingOptionVotingDetail_VotingOption_Id),[CoCoS.DataAccess.VotingOption]),[CoCoS.DataAccess.VotingOptionVotingDetail],VotingDetail,VotingOption) 
        RELATIONSHIP(CREATEREF(CoCoSEntities.MeetingUserSet, ROW(T1.VotingDetailMeetingUser_MeetingUser_Id),[CoCoS.DataAccess.MeetingUser]),[CoCoS.DataAccess.VotingDetailMeetingUser],VotingDetail,MeetingUser) 
        RELATIONSHIP(CREATEREF(CoCoSEntities.MeetingUserSet, ROW(T1.MeetingUserVotingDetail_MeetingUser_Id),[CoCoS.DataAccess.MeetingUser]),[CoCoS.DataAccess.MeetingUserVotingDetail],VotingDetail,MeetingUser) 
    FROM (
        SELECT 
            T.Id AS VotingDetail_Id, 
            T.SystemUnitId AS VotingDetail_SystemUnitId, 
            T.IsAuthorityVote AS VotingDetail_IsAuthorityVote, 
            T.AuthorityByUserId AS VotingDetail_AuthorityByUserId, 
            T.Weight AS VotingDetail_Weight, 
            T.VoteTime AS VotingDetail_VoteTime, 
            True AS _from0, 
            T.VotingAgendaItem_Id AS VotingDetailVotingAgendaItem_VotingAgendaItem_Id, 
            T.VotedOption_Id AS VotingOptionVotingDetail_VotingOption_Id, 
            T.VoteUser_Id AS VotingDetailMeetingUser_MeetingUser_Id, 
            T.MeetingUserVotingDetail_VotingDetail_Id AS MeetingUserVotingDetail_MeetingUser_Id
        FROM CoCoSDataAccessStoreContainer.VotingDetailSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the VotingAgendaItemResultSet view, with three scalar properties (Id, Message,
        /// IsHungVoting) and two references.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView100()
        {
            // VotingAgendaItem_Id becomes a VotingAgendaItem reference inside AgendaItemSet, as in
            // GetView99, and VotingResultOption_Id becomes a VotingOption reference. The store
            // column names differ from the association names, so renaming a store column only
            // touches the inner SELECT, while the alias used in the RELATIONSHIP clause stays the
            // same.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.VotingAgendaItemResultSet", @"
    SELECT VALUE -- Constructing VotingAgendaItemResultSet
        [CoCoS.DataAccess.VotingAgendaItemResult](T1.VotingAgendaItemResult_Id, T1.VotingAgendaItemResult_Message, T1.VotingAgendaItemResult_IsHungVoting) WITH 
        RELATIONSHIP(CREATEREF(CoCoSEntities.AgendaItemSet, ROW(T1.VotingAgendaItemVotingAgendaItemResult_VotingAgendaItem_Id),[CoCoS.DataAccess.VotingAgendaItem]),[CoCoS.DataAccess.VotingAgendaItemVotingAgendaItemResult],VotingAgendaItemResult,VotingAgendaItem) 
        RELATIONSHIP(CREATEREF(CoCoSEntities.VotingOptionSet, ROW(T1.VotingOptionVotingAgendaItemResult_VotingOption_Id),[CoCoS.DataAccess.VotingOption]),[CoCoS.DataAccess.VotingOptionVotingAgendaItemResult],VotingAgendaItemResult,VotingOption) 
    FROM (
        SELECT 
            T.Id AS VotingAgendaItemResult_Id, 
            T.Message AS VotingAgendaItemResult_Message, 
            T.IsHungVoting AS VotingAgendaItemResult_IsHungVoting, 
            True AS _from0, 
            T.VotingAgendaItem_Id AS VotingAgendaItemVotingAgendaItemResult_VotingAgendaItem_Id, 
            T.VotingResultOption_Id AS VotingOptionVotingAgendaItemResult_VotingOption_Id
        FROM CoCoSDataAccessStoreContainer.VotingAgendaItemResultSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the VotingWeightSet view: Id, Count and Weight are scalar properties, and the
        /// rest are references back to a result.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView101()
        {
            // Three store columns (VotingAgendaItemResult_Total_Id, _Voted_Id and _NotVoted_Id)
            // all point into VotingAgendaItemResultSet, but through three separate associations
            // whose names differ only by the suffix none, 1 or 2. Only that pairing tells the
            // roles apart. Swapping two aliases in the inner SELECT would swap the roles without
            // any error.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.VotingWeightSet", @"
    SELECT VALUE -- Constructing VotingWeightSet
        [CoCoS.DataAccess.VotingWeight](T1.VotingWeight_Id, T1.VotingWeight_Count, T1.VotingWeight_Weight) WITH 
        RELATIONSHIP(CREATEREF(CoCoSEntities.VotingAgendaItemResultSet, ROW(T1.VotingAgendaItemResultVotingWeight_VotingAgendaItemResult_Id),[CoCoS.DataAccess.VotingAgendaItemResult]),[CoCoS.DataAccess.VotingAgendaItemResultVotingWeight],VotingWeight,VotingAgendaItemResult) 
        RELATIONSHIP(CREATEREF(CoCoSEntities.VotingAgendaItemResultSet, ROW(T1.VotingAgendaItemResultVotingWeight1_VotingAgendaItemResult_Id),[CoCoS.DataAccess.VotingAgendaItemResult]),[CoCoS.DataAccess.VotingAgendaItemResultVotingWeight1],VotingWeight,VotingAgendaItemResult) 
        RELATIONSHIP(CREATEREF(CoCoSEntities.VotingAgendaItemResultSet, ROW(T1.VotingAgendaItemResultVotingWeight2_VotingAgendaItemResult_Id),[CoCoS.DataAccess.VotingAgendaItemResult]),[CoCoS.DataAccess.VotingAgendaItemResultVotingWeight2],VotingWeight,VotingAgendaItemResult) 
    FROM (
        SELECT 
            T.Id AS VotingWeight_Id, 
            T.Count AS VotingWeight_Count, 
            T.Weight AS VotingWeight_Weight, 
            True AS _from0, 
            T.VotingAgendaItemResult_Total_Id AS VotingAgendaItemResultVotingWeight_VotingAgendaItemResult_Id, 
            T.VotingAgendaItemResult_Voted_Id AS VotingAgendaItemResultVotingWeight1_VotingAgendaItemResult_Id, 
            T.VotingAgendaItemResult_NotVoted_Id AS VotingAgendaItemResultVotingWeight2_VotingAgendaItemResult_Id
        FROM CoCoSDataAccessStoreContainer.VotingWeightSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the VotingOptionVoteDetailSet view; the entity's only scalar property is its Id,
        /// and everything else it carries is one of three references.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView102()
        {
            // Trace: a store row with VotingWeight_Id 7, VotingOption_Id 3 and
            // VotingAgendaItemResult_Id 12 yields an entity holding references keyed ROW(7) in
            // VotingWeightSet, ROW(3) in VotingOptionSet and ROW(12) in VotingAgendaItemResultSet.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.VotingOptionVoteDetailSet", @"
    SELECT VALUE -- Constructing VotingOptionVoteDetailSet
        [CoCoS.DataAccess.VotingOptionVoteDetail](T1.VotingOptionVoteDetail_Id) WITH 
        RELATIONSHIP(CREATEREF(CoCoSEntities.VotingWeightSet, ROW(T1.VotingWeightVotingOptionVoteDetail_VotingWeight_Id),[CoCoS.DataAccess.VotingWeight]),[CoCoS.DataAccess.VotingWeightVotingOptionVoteDetail],VotingOptionVoteDetail,VotingWeight) 
        RELATIONSHIP(CREATEREF(CoCoSEntities.VotingOptionSet, ROW(T1.VotingOptionVotingOptionVoteDetail_VotingOption_Id),[CoCoS.DataAccess.VotingOption]),[CoCoS.DataAccess.VotingOptionVotingOptionVoteDetail],VotingOptionVoteDetail,VotingOption) 
        RELATIONSHIP(CREATEREF(CoCoSEntities.VotingAgendaItemResultSet, ROW(T1.VotingAgendaItemResultVotingOptionVoteDetail_VotingAgendaItemResult_Id),[CoCoS.DataAccess.VotingAgendaItemResult]),[CoCoS.DataAccess.VotingAgendaItemResultVotingOptionVoteDetail],VotingOptionVoteDetail,VotingAgendaItemResult) 
    FROM (
        SELECT 
            T.Id AS VotingOptionVoteDetail_Id, 
            True AS _from0, 
            T.VotingWeight_Id AS VotingWeightVotingOptionVoteDetail_VotingWeight_Id, 
            T.VotingOption_Id AS VotingOptionVotingOptionVoteDetail_VotingOption_Id, 
            T.VotingAgendaItemResult_Id AS VotingAgendaItemResultVotingOptionVoteDetail_VotingAgendaItemResult_Id
        FROM CoCoSDataAccessStoreContainer.VotingOptionVoteDetailSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the AuthorityAssignedSet view, with four scalar properties and one reference.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView103()
        {
            // The lowercase store column voted keeps its spelling in both the alias and the
            // constructor list. VotingAgendaItemResult_Id is turned into the single reference to
            // VotingAgendaItemResultSet.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.AuthorityAssignedSet", @"
    SELECT VALUE -- Constructing AuthorityAssignedSet
        [CoCoS.DataAccess.AuthorityAssigned](T1.AuthorityAssigned_Id, T1.AuthorityAssigned_Present, T1.AuthorityAssigned_voted, T1.AuthorityAssigned_Register) WITH 
        RELATIONSHIP(CREATEREF(CoCoSEntities.VotingAgendaItemResultSet, ROW(T1.VotingAgendaItemResultAuthorityAssigned_VotingAgendaItemResult_Id),[CoCoS.DataAccess.VotingAgendaItemResult]),[CoCoS.DataAccess.VotingAgendaItemResultAuthorityAssigned],AuthorityAssigned,VotingAgendaItemResult) 
    FROM (
        SELECT 
            T.Id AS AuthorityAssigned_Id, 
            T.Present AS AuthorityAssigned_Present, 
            T.voted AS AuthorityAssigned_voted, 
            T.Register AS AuthorityAssigned_Register, 
            True AS _from0, 
            T.VotingAgendaItemResult_Id AS VotingAgendaItemResultAuthorityAssigned_VotingAgendaItemResult_Id
        FROM CoCoSDataAccessStoreContainer.AuthorityAssignedSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the ConferenceServiceSet view.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView104()
        {
            // IconResourceId stays a plain scalar property, while IconData_Id becomes a BinaryData
            // reference through BinaryDataConferenceService, so the two icon columns reach the
            // entity in different forms.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.ConferenceServiceSet", @"
    SELECT VALUE -- Constructing ConferenceServiceSet
        [CoCoS.DataAccess.ConferenceService](T1.ConferenceService_Id, T1.ConferenceService_Name, T1.ConferenceService_IconResourceId) WITH 
        RELATIONSHIP(CREATEREF(CoCoSEntities.BinaryDataSet, ROW(T1.BinaryDataConferenceService_BinaryData_Id),[CoCoS.DataAccess.BinaryData]),[CoCoS.DataAccess.BinaryDataConferenceService],ConferenceService,BinaryData) 
    FROM (
        SELECT 
            T.Id AS ConferenceService_Id, 
            T.Name AS ConferenceService_Name, 
            T.IconResourceId AS ConferenceService_IconResourceId, 
            True AS _from0, 
            T.IconData_Id AS BinaryDataConferenceService_BinaryData_Id
        FROM CoCoSDataAccessStoreContainer.ConferenceServiceSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the DocumentSet view: ten scalar properties plus references to Language and
        /// Meeting.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView105()
        {
            // MeetingId is passed as a scalar property, while the separate Meeting_Id column
            // builds the MeetingDocument reference. Because they come from two store columns, this
            // view does not keep the two in step. Language_Id becomes the DocumentLanguage
            // reference.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.DocumentSet", @"
    SELECT VALUE -- Constructing DocumentSet
        [CoCoS.DataAccess.Document](T1.Document_Id, T1.Document_Name, T1.Document_Size, T1.Document_MeetingId, T1.Document_FileName, T1.Document_Title, T1.Document_Description, T1.Document_Creator, T1.Document_Interested, T1.Document_Format) WITH 
        RELATIONSHIP(CREATEREF(CoCoSEntities.LanguageSet, ROW(T1.DocumentLanguage_Language_Id),[CoCoS.DataAccess.Language]),[CoCoS.DataAccess.DocumentLanguage],Document,Language) 
        RELATIONSHIP(CREATEREF(CoCoSEntities.MeetingSet, ROW(T1.MeetingDocument_Meeting_Id),[CoCoS.DataAccess.Meeting]),[CoCoS.DataAccess.MeetingDocument],Document,Meeting) 
    FROM (
        SELECT 
            T.Id AS Document_Id, 
            T.Name AS Document_Name, 
            T.Size AS Document_Size, 
            T.MeetingId AS Document_MeetingId, 
            T.FileName AS Document_FileName, 
            T.Title AS Document_Title, 
            T.Description AS Document_Description, 
            T.Creator AS Document_Creator, 
            T.Interested AS Document_Interested, 
            T.Format AS Document_Format, 
            True AS _from0, 
            T.Language_Id AS DocumentLanguage_Language_Id, 
            T.Meeting_Id AS MeetingDocument_Meeting_Id
        FROM CoCoSDataAccessStoreContainer.DocumentSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the TimeStampSet view: StartTime, EndTime and State as properties, plus one
        /// Meeting reference.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView106()
        {
            // Meeting_Id becomes the TimeStampMeeting reference into MeetingSet; no meeting id is
            // exposed as a scalar property here.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.TimeStampSet", @"
    SELECT VALUE -- Constructing TimeStampSet
        [CoCoS.DataAccess.TimeStamp](T1.TimeStamp_Id, T1.TimeStamp_StartTime, T1.TimeStamp_EndTime, T1.TimeStamp_State) WITH 
        RELATIONSHIP(CREATEREF(CoCoSEntities.MeetingSet, ROW(T1.TimeStampMeeting_Meeting_Id),[CoCoS.DataAccess.Meeting]),[CoCoS.DataAccess.TimeStampMeeting],TimeStamp,Meeting) 
    FROM (
        SELECT 
            T.Id AS TimeStamp_Id, 
            T.StartTime AS TimeStamp_StartTime, 
            T.EndTime AS TimeStamp_EndTime, 
            T.State AS TimeStamp_State, 
            True AS _from0, 
            T.Meeting_Id AS TimeStampMeeting_Meeting_Id
        FROM CoCoSDataAccessStoreContainer.TimeStampSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the OptionalFieldSet view, with one reference to the owning User.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView107()
        {
            // Key and Value are bracketed in the inner SELECT so that Entity SQL keywords can be
            // read as column names; Index is written without brackets. User_Id becomes the
            // UserOptionalField reference into UserSet.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.OptionalFieldSet", @"
    SELECT VALUE -- Constructing OptionalFieldSet
        [CoCoS.DataAccess.OptionalField](T1.OptionalField_Id, T1.OptionalField_Index, T1.OptionalField_Key, T1.OptionalField_Value, T1.OptionalField_IsTemplate) WITH 
        RELATIONSHIP(CREATEREF(CoCoSEntities.UserSet, ROW(T1.UserOptionalField_User_Id),[CoCoS.DataAccess.User]),[CoCoS.DataAccess.UserOptionalField],OptionalField,User) 
    FROM (
        SELECT 
            T.Id AS OptionalField_Id, 
            T.Index AS OptionalField_Index, 
            T.[Key] AS OptionalField_Key, 
            T.[Value] AS OptionalField_Value, 
            T.IsTemplate AS OptionalField_IsTemplate, 
            True AS _from0, 
            T.User_Id AS UserOptionalField_User_Id
        FROM CoCoSDataAccessStoreContainer.OptionalFieldSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the UserBadgeBehaviorSet view.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView108()
        {
            // There is no WITH clause, so UserId and MeetingId are only scalar values on the
            // entity, and no reference to a user or meeting is built from them.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.UserBadgeBehaviorSet", @"
    SELECT VALUE -- Constructing UserBadgeBehaviorSet
        [CoCoS.DataAccess.UserBadgeBehavior](T1.UserBadgeBehavior_Id, T1.UserBadgeBehavior_UserId, T1.UserBadgeBehavior_Action, T1.UserBadgeBehavior_TimeStamp, T1.UserBadgeBehavior_MeetingId)
    FROM (
        SELECT 
            T.Id AS UserBadgeBehavior_Id, 
            T.UserId AS UserBadgeBehavior_UserId, 
            T.Action AS UserBadgeBehavior_Action, 
            T.TimeStamp AS UserBadgeBehavior_TimeStamp, 
            T.MeetingId AS UserBadgeBehavior_MeetingId, 
            True AS _from0
        FROM CoCoSDataAccessStoreContainer.UserBadgeBehaviorSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the RoomSynopticNodeSet view: thirteen scalar properties and no relationships.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView109()
        {
            // RoomSynopticId and RoomNodeId are mapped as plain properties, not references. Any
            // link they stand for is not expressed in this view, so navigation to a synoptic or
            // room node is not built here.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.RoomSynopticNodeSet", @"
    SELECT VALUE -- Constructing RoomSynopticNodeSet
        [CoCoS.DataAccess.RoomSynopticNode](T1.RoomSynopticNode_Id, T1.RoomSynopticNode_X, T1.RoomSynopticNode_Y, T1.RoomSynopticNode_Z, T1.RoomSynopticNode_LabelLocation, T1.RoomSynopticNode_LabelFontSize, T1.RoomSynopticNode_LabelBackground, T1.RoomSynopticNode_SizeX, T1.RoomSynopticNode_SizeY, T1.RoomSynopticNode_RoomSynopticId, T1.RoomSynopticNode_RoomNodeId, T1.RoomSynopticNode_NodeIdFontSize, T1.RoomSynopticNode_Label)
    FROM (
        SELECT 
            T.Id AS RoomSynopticNode_Id, 
            T.X AS RoomSynopticNode_X, 
            T.Y AS RoomSynopticNode_Y, 
            T.Z AS RoomSynopticNode_Z, 
            T.LabelLocation AS RoomSynopticNode_LabelLocation, 
            T.LabelFontSize AS RoomSynopticNode_LabelFontSize, 
            T.LabelBackground AS RoomSynopticNode_LabelBackground, 
            T.SizeX AS RoomSynopticNode_SizeX, 
            T.SizeY AS RoomSynopticNode_SizeY, 
            T.RoomSynopticId AS RoomSynopticNode_RoomSynopticId, 
            T.RoomNodeId AS RoomSynopticNode_RoomNodeId, 
            T.NodeIdFontSize AS RoomSynopticNode_NodeIdFontSize, 
            T.Label AS RoomSynopticNode_Label, 
            True AS _from0
        FROM CoCoSDataAccessStoreContainer.RoomSynopticNodeSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the NameplateBitmapSet view.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView110()
        {
            // Order is bracketed in the inner SELECT because ORDER is an Entity SQL keyword.
            // BitmapPath is a scalar property alongside the BitmapData_Id reference into
            // BinaryDataSet, and UserId stays scalar.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.NameplateBitmapSet", @"
    SELECT VALUE -- Constructing NameplateBitmapSet
        [CoCoS.DataAccess.NameplateBitmap](T1.NameplateBitmap_Id, T1.NameplateBitmap_Order, T1.NameplateBitmap_BitmapPath, T1.NameplateBitmap_UserId) WITH 
        RELATIONSHIP(CREATEREF(CoCoSEntities.BinaryDataSet, ROW(T1.NameplateBitmapBinaryData_BinaryData_Id),[CoCoS.DataAccess.BinaryData]),[CoCoS.DataAccess.NameplateBitmapBinaryData],NameplateBitmap,BinaryData) 
    FROM (
        SELECT 
            T.Id AS NameplateBitmap_Id, 
            T.[Order] AS NameplateBitmap_Order, 
            T.BitmapPath AS NameplateBitmap_BitmapPath, 
            T.UserId AS NameplateBitmap_UserId, 
            True AS _from0, 
            T.BitmapData_Id AS NameplateBitmapBinaryData_BinaryData_Id
        FROM CoCoSDataAccessStoreContainer.NameplateBitmapSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the AdvancedSpeechTimerTemplateSet view: five scalar properties read straight
        /// from one table, with no relationships.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView111()
        {
            // RoomId is a plain property, so no Room reference is built for templates in this
            // view.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.AdvancedSpeechTimerTemplateSet", @"
    SELECT VALUE -- Constructing AdvancedSpeechTimerTemplateSet
        [CoCoS.DataAccess.AdvancedSpeechTimerTemplate](T1.AdvancedSpeechTimerTemplate_Id, T1.AdvancedSpeechTimerTemplate_Name, T1.AdvancedSpeechTimerTemplate_RoomId, T1.AdvancedSpeechTimerTemplate_IsDefault, T1.AdvancedSpeechTimerTemplate_IsInstant)
    FROM (
        SELECT 
            T.Id AS AdvancedSpeechTimerTemplate_Id, 
            T.Name AS AdvancedSpeechTimerTemplate_Name, 
            T.RoomId AS AdvancedSpeechTimerTemplate_RoomId, 
            T.IsDefault AS AdvancedSpeechTimerTemplate_IsDefault, 
            T.IsInstant AS AdvancedSpeechTimerTemplate_IsInstant, 
            True AS _from0
        FROM CoCoSDataAccessStoreContainer.AdvancedSpeechTimerTemplateSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the AdvancedSpeechTimerSettingsSet view, whose rows may be the base type or one
        /// of two derived types. Each derived type's extra columns sit in its own table sharing the
        /// base Id.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView112()
        {
            // The StringBuilder starts with room for 4450 characters; longer text only makes it
            // grow, so the number affects allocation, not the result.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(4450);
// T1 reads every base row, and T2 and T3 are LEFT OUTER JOINed on Id, so a base row survives with
// no derived match. A missing match leaves the flag NULL; the expression _fromN AND _fromN IS NOT
// NULL turns that into false, since NULL AND false is false. The CASE then picks the type: a row
// in neither table builds the base type; a row in the delegate table builds
// AdvancedDelegateSpeechTimerSettings, even if it is also in the group table; otherwise it builds
// group. Example: Id 5 only in the group table gives _from1 false and _from2 true, so it becomes
// AdvancedGroupSpeechTimerSettings.
builder.Append(@"
    SELECT VALUE -- Constructing AdvancedSpeechTimerSettingsSet
        CASE
            WHEN (NOT(T4._from1) AND NOT(T4._from2)) THEN [CoCoS.DataAccess.AdvancedSpeechTimerSettings](T4.AdvancedSpeechTimerSettings_Id, T4.AdvancedSpeechTimerSettings_SpeechTime, T4.AdvancedSpeechTimerSettings_WarningTime, T4.AdvancedSpeechTimerSettings_AutoSwitchOff, T4.AdvancedSpeechTimerSettings_IncludeChairman, T4.AdvancedSpeechTimerSettings_CanGoNegative, T4.AdvancedSpeechTimerSettings_CountDown)
            WHEN T4._from1 THEN [CoCoS.DataAccess.AdvancedDelegateSpeechTimerSettings](T4.AdvancedSpeechTimerSettings_Id, T4.AdvancedSpeechTimerSettings_SpeechTime, T4.AdvancedSpeechTimerSettings_WarningTime, T4.AdvancedSpeechTimerSettings_AutoSwitchOff, T4.AdvancedSpeechTimerSettings_IncludeChairman, T4.AdvancedSpeechTimerSettings_CanGoNegative, T4.AdvancedSpeechTimerSettings_CountDown, T4.AdvancedDelegateSpeechTimerSettings_UserId, T4.AdvancedDelegateSpeechTimerSettings_TemplateId, T4.AdvancedDelegateSpeechTimerSettings_ResetAfterTurnOff, T4.AdvancedDelegateSpeechTimerSettings_IndicationOnWarning)
            ELSE [CoCoS.DataAccess.AdvancedGroupSpeechTimerSettings](T4.AdvancedSpeechTimerSettings_Id, T4.AdvancedSpeechTimerSettings_SpeechTime, T4.AdvancedSpeechTimerSettings_WarningTime, T4.AdvancedSpeechTimerSettings_AutoSwitchOff, T4.AdvancedSpeechTimerSettings_IncludeChairman, T4.AdvancedSpeechTimerSettings_CanGoNegative, T4.AdvancedSpeechTimerSettings_CountDown, T4.AdvancedGroupSpeechTimerSettings_GroupId, T4.AdvancedGroupSpeechTimerSettings_CountForEverySpeaker, T4.AdvancedGroupSpeechTimerSettings_TemplateId)
        END
    FROM (
        SELECT T1.AdvancedSpeechTimerSettings_Id, T1.AdvancedSpeechTimerSettings_SpeechTime, T1.AdvancedSpeechTimerSettings_WarningTime, T1.AdvancedSpeechTimerSettings_AutoSwitchOff, T1.AdvancedSpeechTimerSettings_IncludeChairman, T1.AdvancedSpeechTimerSettings_CanGoNegative, T1.AdvancedSpeechTimerSettings_CountDown, T2.AdvancedDelegateSpeechTimerSettings_UserId, T2.AdvancedDelegateSpeechTimerSettings_TemplateId, T2.AdvancedDelegateSpeechTimerSettings_ResetAfterTurnOff, T2.AdvancedDelegateSpeechTimerSettings_IndicationOnWarning, T3.AdvancedGroupSpeechTimerSettings_GroupId, T3.AdvancedGroupSpeechTimerSettings_CountForEverySpeaker, T3.AdvancedGroupSpeechTimerSettings_TemplateId, T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1, (T3._from2 AND T3._from2 IS NOT NULL) AS _from2
        FROM  (
            SELECT 
                T.Id AS AdvancedSpeechTimerSettings_Id, 
                T.SpeechTime AS AdvancedSpeechTimerSettings_SpeechTime, 
                T.WarningTime AS AdvancedSpeechTimerSettings_WarningTime, 
                T.AutoSwitchOff AS AdvancedSpeechTimerSettings_AutoSwitchOff, 
                T.IncludeChairman AS AdvancedSpeechTimerSettings_IncludeChairman, 
                T.CanGoNegative AS AdvancedSpeechTimerSettings_CanGoNegative, 
                T.CountDown AS AdvancedSpeechTimerSettings_CountDown, 
                True AS _from0
            FROM CoCoSDataAccessStoreContainer.AdvancedSpeechTimerSettingsSet AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                T.Id AS AdvancedSpeechTimerSettings_Id, 
                T.UserId AS AdvancedDelegateSpeechTimerSettings_UserId, 
                T.TemplateId AS AdvancedDelegateSpeechTimerSettings_TemplateId, 
                T.ResetAfterTurnOff AS AdvancedDelegateSpeechTimerSettings_ResetAfterTurnOff, 
                T.IndicationOnWarning AS AdvancedDelegateSpeechTimerSettings_IndicationOnWarning, 
                True AS _from1
            FROM CoCoSDataAccessStoreContainer.AdvancedSpeechTimerSettingsSet_AdvancedDelegateSpeechTimerSettings AS T) AS T2
            ON T1.AdvancedSpeechTimerSettings_Id = T2.AdvancedSpeechTimerSettings_Id
            LEFT OUTER JOIN (
            SELECT 
                T.Id AS AdvancedSpeechTimerSettings_Id, 
                T.GroupId AS AdvancedGroupSpeechTimerSettings_GroupId, 
                T.CountForEverySpeaker AS AdvancedGroupSpeechTimerSettings_CountForEverySpeaker, 
                T.TemplateId AS AdvancedGroupSpeechTimerSettings_TemplateId, 
                True AS _from2
            FROM CoCoSDataAccessStoreContainer.AdvancedSpeechTimerSettingsSet_AdvancedGroupSpeechTimerSettings AS T) AS T3
            ON T1.AdvancedSpeechTimerSettings_Id = T3.AdvancedSpeechTimerSettings_Id
    ) AS T4");
            // One key covers the whole hierarchy: base, delegate and group settings all come back
            // through AdvancedSpeechTimerSettingsSet.
            return new System.Collections.Generic.KeyValuePair<string,string>("CoCoSEntities.AdvancedSpeechTimerSettingsSet", builder.ToString());
        }
    }
}
