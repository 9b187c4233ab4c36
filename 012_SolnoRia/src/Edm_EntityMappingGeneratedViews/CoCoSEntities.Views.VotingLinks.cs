/*
 * Supplies Entity Framework query views that rebuild conceptual associations from store tables:
 * each private method returns a pair whose key names an association set and whose value is an
 * Entity SQL query over tables in CoCoSDataAccessStoreContainer. Every query has the same shape.
 * An innermost SELECT renames an Id column and a foreign key column of one store table. The middle
 * layer wraps the second end's key in CreateRef, the outer layer does the same for the first end,
 * and SELECT VALUE passes the two refs to the association constructor. The methods read no fields
 * and share no state, so call order does not matter and each call returns an equal pair.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    using System.Data.Metadata.Edm;
    
    public sealed partial class ViewsForBaseEntitySets1D33A5CB3CC5641205E8B19B3494A4DA899A6CC3F836F202517C025F7A6BB7BF : EntityViewContainer
    {
        /// <summary>
        /// Reads two key columns from the VotingTemplateVotingOption store table and has no WHERE
        /// clause, so every row of that table yields one association, with neither key filtered.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView148()
        {
            // Trace for a row with VotingTemplate_Id 7 and VotingOptions_Id 3: T1 is (7, 3, True),
            // T2 keeps 7 and turns 3 into a ref to VotingOptionSet key 3, and T3 turns 7 into a
            // ref to VotingTemplateSet key 7. The constructor gets the template ref first. The
            // store column is the plural VotingOptions_Id, but only the alias is used above T1, so
            // a column rename touches just the innermost SELECT.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingTemplateVotingOption", @"
    SELECT VALUE -- Constructing VotingTemplateVotingOption
        [CoCoS.DataAccess.VotingTemplateVotingOption](T3.VotingTemplateVotingOption_VotingTemplate, T3.VotingTemplateVotingOption_VotingOption)
    FROM (
        SELECT -- Constructing VotingTemplate
            CreateRef(CoCoSEntities.VotingTemplateSet, row(T2.VotingTemplateVotingOption_VotingTemplate_Id), [CoCoS.DataAccess.VotingTemplate]) AS VotingTemplateVotingOption_VotingTemplate, 
            T2.VotingTemplateVotingOption_VotingOption
        FROM (
            SELECT -- Constructing VotingOption
                T1.VotingTemplateVotingOption_VotingTemplate_Id, 
                CreateRef(CoCoSEntities.VotingOptionSet, row(T1.VotingTemplateVotingOption_VotingOption_Id), [CoCoS.DataAccess.VotingOption]) AS VotingTemplateVotingOption_VotingOption
            FROM (
                SELECT 
                    T.VotingTemplate_Id AS VotingTemplateVotingOption_VotingTemplate_Id, 
                    T.VotingOptions_Id AS VotingTemplateVotingOption_VotingOption_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.VotingTemplateVotingOption AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// Builds the template-to-settings association from the
        /// SpeechTimeSettingsSet_VotingAgendaTimeSettings table. Its Id is the settings key and its
        /// VotingTemplate_Id is the template key. Rows with a NULL VotingTemplate_Id are dropped,
        /// so settings without a template take part in no association.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView149()
        {
            // The settings ref points into entity set SpeechTimeSettingsSet but names type
            // VotingAgendaTimeSettings. CreateRef needs that type to be the set's element type or
            // one derived from it. A table row with Id 4 therefore refers to key 4 in
            // SpeechTimeSettingsSet, not to a set of its own, and that key has to be unique across
            // the whole set.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingTemplateVotingAgendaTimeSettings", @"
    SELECT VALUE -- Constructing VotingTemplateVotingAgendaTimeSettings
        [CoCoS.DataAccess.VotingTemplateVotingAgendaTimeSettings](T3.VotingTemplateVotingAgendaTimeSettings_VotingTemplate, T3.VotingTemplateVotingAgendaTimeSettings_VotingAgendaTimeSettings)
    FROM (
        SELECT -- Constructing VotingTemplate
            CreateRef(CoCoSEntities.VotingTemplateSet, row(T2.VotingTemplateVotingAgendaTimeSettings_VotingTemplate_Id), [CoCoS.DataAccess.VotingTemplate]) AS VotingTemplateVotingAgendaTimeSettings_VotingTemplate, 
            T2.VotingTemplateVotingAgendaTimeSettings_VotingAgendaTimeSettings
        FROM (
            SELECT -- Constructing VotingAgendaTimeSettings
                T1.VotingTemplateVotingAgendaTimeSettings_VotingTemplate_Id, 
                CreateRef(CoCoSEntities.SpeechTimeSettingsSet, row(T1.VotingTemplateVotingAgendaTimeSettings_VotingAgendaTimeSettings_Id), [CoCoS.DataAccess.VotingAgendaTimeSettings]) AS VotingTemplateVotingAgendaTimeSettings_VotingAgendaTimeSettings
            FROM (
                SELECT 
                    T.VotingTemplate_Id AS VotingTemplateVotingAgendaTimeSettings_VotingTemplate_Id, 
                    T.Id AS VotingTemplateVotingAgendaTimeSettings_VotingAgendaTimeSettings_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.SpeechTimeSettingsSet_VotingAgendaTimeSettings AS T
                WHERE T.VotingTemplate_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// The AuthorityBadgeMeeting association comes from AuthoritySet rows. Id is the badge end
        /// key and Meeting_Id is the meeting end key, and the WHERE clause keeps only rows that
        /// point at a meeting.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView150()
        {
            // The badge end is built against AuthoritySet with type Authority, although the role
            // is called AuthorityBadge. A row with Id 9 and Meeting_Id 2 yields refs to
            // AuthoritySet key 9 and MeetingSet key 2. A row with Id 10 and a NULL Meeting_Id
            // yields nothing.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.AuthorityBadgeMeeting", @"
    SELECT VALUE -- Constructing AuthorityBadgeMeeting
        [CoCoS.DataAccess.AuthorityBadgeMeeting](T3.AuthorityBadgeMeeting_AuthorityBadge, T3.AuthorityBadgeMeeting_Meeting)
    FROM (
        SELECT -- Constructing AuthorityBadge
            CreateRef(CoCoSEntities.AuthoritySet, row(T2.AuthorityBadgeMeeting_AuthorityBadge_Id), [CoCoS.DataAccess.Authority]) AS AuthorityBadgeMeeting_AuthorityBadge, 
            T2.AuthorityBadgeMeeting_Meeting
        FROM (
            SELECT -- Constructing Meeting
                T1.AuthorityBadgeMeeting_AuthorityBadge_Id, 
                CreateRef(CoCoSEntities.MeetingSet, row(T1.AuthorityBadgeMeeting_Meeting_Id), [CoCoS.DataAccess.Meeting]) AS AuthorityBadgeMeeting_Meeting
            FROM (
                SELECT 
                    T.Id AS AuthorityBadgeMeeting_AuthorityBadge_Id, 
                    T.Meeting_Id AS AuthorityBadgeMeeting_Meeting_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.AuthoritySet AS T
                WHERE T.Meeting_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// UserAuthority reads AuthoritySet, taking UserFrom_Id as the user key and Id as the
        /// authority key. Unlike GetView150 on the same table, it has no WHERE clause, so no row is
        /// filtered out before the refs are built.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView151()
        {
            // The user ref is built in the outer layer, so it is the constructor's first argument
            // and matches the role order in the SELECT VALUE line. Swapping the layers without
            // swapping the constructor arguments would hand each role the wrong kind of ref.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.UserAuthority", @"
    SELECT VALUE -- Constructing UserAuthority
        [CoCoS.DataAccess.UserAuthority](T3.UserAuthority_User, T3.UserAuthority_Authority)
    FROM (
        SELECT -- Constructing User
            CreateRef(CoCoSEntities.UserSet, row(T2.UserAuthority_User_Id), [CoCoS.DataAccess.User]) AS UserAuthority_User, 
            T2.UserAuthority_Authority
        FROM (
            SELECT -- Constructing Authority
                T1.UserAuthority_User_Id, 
                CreateRef(CoCoSEntities.AuthoritySet, row(T1.UserAuthority_Authority_Id), [CoCoS.DataAccess.Authority]) AS UserAuthority_Authority
            FROM (
                SELECT 
                    T.UserFrom_Id AS UserAuthority_User_Id, 
                    T.Id AS UserAuthority_Authority_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.AuthoritySet AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// AuthorityUser reads the same AuthoritySet table, this time through UserTo_Id, with Id as
        /// the authority key. Together with GetView151, each AuthoritySet row feeds two
        /// associations: one through UserFrom_Id and one through UserTo_Id.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView152()
        {
            // Here the authority ref is outermost, so the authority comes first. A row with Id 4,
            // UserFrom_Id 8 and UserTo_Id 11 gives UserAuthority(user 8, authority 4) in
            // GetView151 and AuthorityUser(authority 4, user 11) here. The two views differ in the
            // column read, in end order and in the UserTo/UserFrom pick.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.AuthorityUser", @"
    SELECT VALUE -- Constructing AuthorityUser
        [CoCoS.DataAccess.AuthorityUser](T3.AuthorityUser_Authority, T3.AuthorityUser_User)
    FROM (
        SELECT -- Constructing Authority
            CreateRef(CoCoSEntities.AuthoritySet, row(T2.AuthorityUser_Authority_Id), [CoCoS.DataAccess.Authority]) AS AuthorityUser_Authority, 
            T2.AuthorityUser_User
        FROM (
            SELECT -- Constructing User
                T1.AuthorityUser_Authority_Id, 
                CreateRef(CoCoSEntities.UserSet, row(T1.AuthorityUser_User_Id), [CoCoS.DataAccess.User]) AS AuthorityUser_User
            FROM (
                SELECT 
                    T.Id AS AuthorityUser_Authority_Id, 
                    T.UserTo_Id AS AuthorityUser_User_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.AuthoritySet AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// Links results to agenda items through the VotingAgendaItem_Id column of
        /// VotingAgendaItemResultSet. Result rows where it is NULL belong to no agenda item and are
        /// left out.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView153()
        {
            // The agenda item end refers to AgendaItemSet with type VotingAgendaItem, so the key
            // is resolved in AgendaItemSet rather than in a set named after VotingAgendaItem.
            // GetView154 does the same. A result with Id 15 and VotingAgendaItem_Id 6 becomes
            // (AgendaItemSet key 6, VotingAgendaItemResultSet key 15).
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingAgendaItemVotingAgendaItemResult", @"
    SELECT VALUE -- Constructing VotingAgendaItemVotingAgendaItemResult
        [CoCoS.DataAccess.VotingAgendaItemVotingAgendaItemResult](T3.VotingAgendaItemVotingAgendaItemResult_VotingAgendaItem, T3.VotingAgendaItemVotingAgendaItemResult_VotingAgendaItemResult)
    FROM (
        SELECT -- Constructing VotingAgendaItem
            CreateRef(CoCoSEntities.AgendaItemSet, row(T2.VotingAgendaItemVotingAgendaItemResult_VotingAgendaItem_Id), [CoCoS.DataAccess.VotingAgendaItem]) AS VotingAgendaItemVotingAgendaItemResult_VotingAgendaItem, 
            T2.VotingAgendaItemVotingAgendaItemResult_VotingAgendaItemResult
        FROM (
            SELECT -- Constructing VotingAgendaItemResult
                T1.VotingAgendaItemVotingAgendaItemResult_VotingAgendaItem_Id, 
                CreateRef(CoCoSEntities.VotingAgendaItemResultSet, row(T1.VotingAgendaItemVotingAgendaItemResult_VotingAgendaItemResult_Id), [CoCoS.DataAccess.VotingAgendaItemResult]) AS VotingAgendaItemVotingAgendaItemResult_VotingAgendaItemResult
            FROM (
                SELECT 
                    T.VotingAgendaItem_Id AS VotingAgendaItemVotingAgendaItemResult_VotingAgendaItem_Id, 
                    T.Id AS VotingAgendaItemVotingAgendaItemResult_VotingAgendaItemResult_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.VotingAgendaItemResultSet AS T
                WHERE T.VotingAgendaItem_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// Reads VotingDetailSet, using Id as the detail key and VotingAgendaItem_Id as the agenda
        /// item key. Details without an agenda item are filtered out by the WHERE clause.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView154()
        {
            // The detail ref is built outermost, so it is the constructor's first argument even
            // though the agenda item is the referenced side. The agenda item ref goes into
            // AgendaItemSet, as in GetView153.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingDetailVotingAgendaItem", @"
    SELECT VALUE -- Constructing VotingDetailVotingAgendaItem
        [CoCoS.DataAccess.VotingDetailVotingAgendaItem](T3.VotingDetailVotingAgendaItem_VotingDetail, T3.VotingDetailVotingAgendaItem_VotingAgendaItem)
    FROM (
        SELECT -- Constructing VotingDetail
            CreateRef(CoCoSEntities.VotingDetailSet, row(T2.VotingDetailVotingAgendaItem_VotingDetail_Id), [CoCoS.DataAccess.VotingDetail]) AS VotingDetailVotingAgendaItem_VotingDetail, 
            T2.VotingDetailVotingAgendaItem_VotingAgendaItem
        FROM (
            SELECT -- Constructing VotingAgendaItem
                T1.VotingDetailVotingAgendaItem_VotingDetail_Id, 
                CreateRef(CoCoSEntities.AgendaItemSet, row(T1.VotingDetailVotingAgendaItem_VotingAgendaItem_Id), [CoCoS.DataAccess.VotingAgendaItem]) AS VotingDetailVotingAgendaItem_VotingAgendaItem
            FROM (
                SELECT 
                    T.Id AS VotingDetailVotingAgendaItem_VotingDetail_Id, 
                    T.VotingAgendaItem_Id AS VotingDetailVotingAgendaItem_VotingAgendaItem_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.VotingDetailSet AS T
                WHERE T.VotingAgendaItem_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// Reads VotingTemplateSet and keeps only templates whose AgendaItemSpeechTimeSettings_Id
        /// is set. The foreign key lives on the template row, yet the settings end is built in the
        /// outer layer, so it is the constructor's first argument.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView155()
        {
            // The settings ref uses SpeechTimeSettingsSet with type AgendaItemSpeechTimeSettings,
            // the same entity set that GetView149 uses for VotingAgendaTimeSettings. Refs from
            // both views share that set's key space. A template with Id 30 and
            // AgendaItemSpeechTimeSettings_Id 4 becomes (SpeechTimeSettingsSet key 4,
            // VotingTemplateSet key 30).
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.AgendaItemSpeechTimeSettingsVotingTemplate", @"
    SELECT VALUE -- Constructing AgendaItemSpeechTimeSettingsVotingTemplate
        [CoCoS.DataAccess.AgendaItemSpeechTimeSettingsVotingTemplate](T3.AgendaItemSpeechTimeSettingsVotingTemplate_AgendaItemSpeechTimeSettings, T3.AgendaItemSpeechTimeSettingsVotingTemplate_VotingTemplate)
    FROM (
        SELECT -- Constructing AgendaItemSpeechTimeSettings
            CreateRef(CoCoSEntities.SpeechTimeSettingsSet, row(T2.AgendaItemSpeechTimeSettingsVotingTemplate_AgendaItemSpeechTimeSettings_Id), [CoCoS.DataAccess.AgendaItemSpeechTimeSettings]) AS AgendaItemSpeechTimeSettingsVotingTemplate_AgendaItemSpeechTimeSettings, 
            T2.AgendaItemSpeechTimeSettingsVotingTemplate_VotingTemplate
        FROM (
            SELECT -- Constructing VotingTemplate
                T1.AgendaItemSpeechTimeSettingsVotingTemplate_AgendaItemSpeechTimeSettings_Id, 
                CreateRef(CoCoSEntities.VotingTemplateSet, row(T1.AgendaItemSpeechTimeSettingsVotingTemplate_VotingTemplate_Id), [CoCoS.DataAccess.VotingTemplate]) AS AgendaItemSpeechTimeSettingsVotingTemplate_VotingTemplate
            FROM (
                SELECT 
                    T.AgendaItemSpeechTimeSettings_Id AS AgendaItemSpeechTimeSettingsVotingTemplate_AgendaItemSpeechTimeSettings_Id, 
                    T.Id AS AgendaItemSpeechTimeSettingsVotingTemplate_VotingTemplate_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.VotingTemplateSet AS T
                WHERE T.AgendaItemSpeechTimeSettings_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// This is the first of three views over VotingWeightSet. Each one reads a different
        /// foreign key column into the same VotingAgendaItemResult role. This one uses
        /// VotingAgendaItemResult_Total_Id and drops weights where it is NULL.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView156()
        {
            // Take a weight row with Id 5, Total_Id 12, Voted_Id NULL and NotVoted_Id 12. It
            // appears here and in GetView158, both times pointing at result 12, but not in
            // GetView157. The three association sets are separate, so one weight can relate to a
            // result in more than one role.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingAgendaItemResultVotingWeight", @"
    SELECT VALUE -- Constructing VotingAgendaItemResultVotingWeight
        [CoCoS.DataAccess.VotingAgendaItemResultVotingWeight](T3.VotingAgendaItemResultVotingWeight_VotingAgendaItemResult, T3.VotingAgendaItemResultVotingWeight_VotingWeight)
    FROM (
        SELECT -- Constructing VotingAgendaItemResult
            CreateRef(CoCoSEntities.VotingAgendaItemResultSet, row(T2.VotingAgendaItemResultVotingWeight_VotingAgendaItemResult_Id), [CoCoS.DataAccess.VotingAgendaItemResult]) AS VotingAgendaItemResultVotingWeight_VotingAgendaItemResult, 
            T2.VotingAgendaItemResultVotingWeight_VotingWeight
        FROM (
            SELECT -- Constructing VotingWeight
                T1.VotingAgendaItemResultVotingWeight_VotingAgendaItemResult_Id, 
                CreateRef(CoCoSEntities.VotingWeightSet, row(T1.VotingAgendaItemResultVotingWeight_VotingWeight_Id), [CoCoS.DataAccess.VotingWeight]) AS VotingAgendaItemResultVotingWeight_VotingWeight
            FROM (
                SELECT 
                    T.VotingAgendaItemResult_Total_Id AS VotingAgendaItemResultVotingWeight_VotingAgendaItemResult_Id, 
                    T.Id AS VotingAgendaItemResultVotingWeight_VotingWeight_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.VotingWeightSet AS T
                WHERE T.VotingAgendaItemResult_Total_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// Matches GetView156 except that it reads VotingAgendaItemResult_Voted_Id. The trailing 1
        /// on the set, type and alias names keeps this association apart from the Total one.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView157()
        {
            // Only the column in the innermost SELECT and in the WHERE clause differ from
            // GetView156. The aliases carry the 1 suffix throughout and must match the role names
            // this constructor expects.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingAgendaItemResultVotingWeight1", @"
    SELECT VALUE -- Constructing VotingAgendaItemResultVotingWeight1
        [CoCoS.DataAccess.VotingAgendaItemResultVotingWeight1](T3.VotingAgendaItemResultVotingWeight1_VotingAgendaItemResult, T3.VotingAgendaItemResultVotingWeight1_VotingWeight)
    FROM (
        SELECT -- Constructing VotingAgendaItemResult
            CreateRef(CoCoSEntities.VotingAgendaItemResultSet, row(T2.VotingAgendaItemResultVotingWeight1_VotingAgendaItemResult_Id), [CoCoS.DataAccess.VotingAgendaItemResult]) AS VotingAgendaItemResultVotingWeight1_VotingAgendaItemResult, 
            T2.VotingAgendaItemResultVotingWeight1_VotingWeight
        FROM (
            SELECT -- Constructing VotingWeight
                T1.VotingAgendaItemResultVotingWeight1_VotingAgendaItemResult_Id, 
                CreateRef(CoCoSEntities.VotingWeightSet, row(T1.VotingAgendaItemResultVotingWeight1_VotingWeight_Id), [CoCoS.DataAccess.VotingWeight]) AS VotingAgendaItemResultVotingWeight1_VotingWeight
            FROM (
                SELECT 
                    T.VotingAgendaItemResult_Voted_Id AS VotingAgendaItemResultVotingWeight1_VotingAgendaItemResult_Id, 
                    T.Id AS VotingAgendaItemResultVotingWeight1_VotingWeight_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.VotingWeightSet AS T
                WHERE T.VotingAgendaItemResult_Voted_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// The third view over VotingWeightSet. It reads VotingAgendaItemResult_NotVoted_Id and
        /// drops weights where that column is NULL. The 2 suffix separates it from the Total and
        /// Voted views.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView158()
        {
            // Traces as in GetView156. A weight with Id 5 and NotVoted_Id 12 gives
            // (VotingAgendaItemResultSet key 12, VotingWeightSet key 5), with the result ref first
            // because it is built outermost.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingAgendaItemResultVotingWeight2", @"
    SELECT VALUE -- Constructing VotingAgendaItemResultVotingWeight2
        [CoCoS.DataAccess.VotingAgendaItemResultVotingWeight2](T3.VotingAgendaItemResultVotingWeight2_VotingAgendaItemResult, T3.VotingAgendaItemResultVotingWeight2_VotingWeight)
    FROM (
        SELECT -- Constructing VotingAgendaItemResult
            CreateRef(CoCoSEntities.VotingAgendaItemResultSet, row(T2.VotingAgendaItemResultVotingWeight2_VotingAgendaItemResult_Id), [CoCoS.DataAccess.VotingAgendaItemResult]) AS VotingAgendaItemResultVotingWeight2_VotingAgendaItemResult, 
            T2.VotingAgendaItemResultVotingWeight2_VotingWeight
        FROM (
            SELECT -- Constructing VotingWeight
                T1.VotingAgendaItemResultVotingWeight2_VotingAgendaItemResult_Id, 
                CreateRef(CoCoSEntities.VotingWeightSet, row(T1.VotingAgendaItemResultVotingWeight2_VotingWeight_Id), [CoCoS.DataAccess.VotingWeight]) AS VotingAgendaItemResultVotingWeight2_VotingWeight
            FROM (
                SELECT 
                    T.VotingAgendaItemResult_NotVoted_Id AS VotingAgendaItemResultVotingWeight2_VotingAgendaItemResult_Id, 
                    T.Id AS VotingAgendaItemResultVotingWeight2_VotingWeight_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.VotingWeightSet AS T
                WHERE T.VotingAgendaItemResult_NotVoted_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// Reads VotingAgendaItemResultSet again, this time through VotingResultOption_Id. A result
        /// row that has both VotingAgendaItem_Id and VotingResultOption_Id therefore appears in
        /// this view and in GetView153.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView159()
        {
            // The option ref is built outermost and so comes first, although the key sits on the
            // result row. A result with Id 15 and VotingResultOption_Id 3 becomes (VotingOptionSet
            // key 3, VotingAgendaItemResultSet key 15). Results without an option are dropped.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingOptionVotingAgendaItemResult", @"
    SELECT VALUE -- Constructing VotingOptionVotingAgendaItemResult
        [CoCoS.DataAccess.VotingOptionVotingAgendaItemResult](T3.VotingOptionVotingAgendaItemResult_VotingOption, T3.VotingOptionVotingAgendaItemResult_VotingAgendaItemResult)
    FROM (
        SELECT -- Constructing VotingOption
            CreateRef(CoCoSEntities.VotingOptionSet, row(T2.VotingOptionVotingAgendaItemResult_VotingOption_Id), [CoCoS.DataAccess.VotingOption]) AS VotingOptionVotingAgendaItemResult_VotingOption, 
            T2.VotingOptionVotingAgendaItemResult_VotingAgendaItemResult
        FROM (
            SELECT -- Constructing VotingAgendaItemResult
                T1.VotingOptionVotingAgendaItemResult_VotingOption_Id, 
                CreateRef(CoCoSEntities.VotingAgendaItemResultSet, row(T1.VotingOptionVotingAgendaItemResult_VotingAgendaItemResult_Id), [CoCoS.DataAccess.VotingAgendaItemResult]) AS VotingOptionVotingAgendaItemResult_VotingAgendaItemResult
            FROM (
                SELECT 
                    T.VotingResultOption_Id AS VotingOptionVotingAgendaItemResult_VotingOption_Id, 
                    T.Id AS VotingOptionVotingAgendaItemResult_VotingAgendaItemResult_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.VotingAgendaItemResultSet AS T
                WHERE T.VotingResultOption_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// Links details to the option that was voted, through VotedOption_Id of VotingDetailSet.
        /// Details with no voted option take part in no association here, while GetView154 still
        /// covers their agenda item link.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView160()
        {
            // A detail with Id 40 and VotedOption_Id 3 becomes (VotingOptionSet key 3,
            // VotingDetailSet key 40), with the option first because it is built in the outer
            // layer.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingOptionVotingDetail", @"
    SELECT VALUE -- Constructing VotingOptionVotingDetail
        [CoCoS.DataAccess.VotingOptionVotingDetail](T3.VotingOptionVotingDetail_VotingOption, T3.VotingOptionVotingDetail_VotingDetail)
    FROM (
        SELECT -- Constructing VotingOption
            CreateRef(CoCoSEntities.VotingOptionSet, row(T2.VotingOptionVotingDetail_VotingOption_Id), [CoCoS.DataAccess.VotingOption]) AS VotingOptionVotingDetail_VotingOption, 
            T2.VotingOptionVotingDetail_VotingDetail
        FROM (
            SELECT -- Constructing VotingDetail
                T1.VotingOptionVotingDetail_VotingOption_Id, 
                CreateRef(CoCoSEntities.VotingDetailSet, row(T1.VotingOptionVotingDetail_VotingDetail_Id), [CoCoS.DataAccess.VotingDetail]) AS VotingOptionVotingDetail_VotingDetail
            FROM (
                SELECT 
                    T.VotedOption_Id AS VotingOptionVotingDetail_VotingOption_Id, 
                    T.Id AS VotingOptionVotingDetail_VotingDetail_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.VotingDetailSet AS T
                WHERE T.VotedOption_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// This is the first of three views over VotingOptionVoteDetailSet. It reads
        /// VotingWeight_Id as the weight key and Id as the vote detail key, and drops rows without
        /// a weight.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView161()
        {
            // The weight ref is built outermost, so it is the first constructor argument. A vote
            // detail with Id 20 and VotingWeight_Id 5 becomes (VotingWeightSet key 5,
            // VotingOptionVoteDetailSet key 20).
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingWeightVotingOptionVoteDetail", @"
    SELECT VALUE -- Constructing VotingWeightVotingOptionVoteDetail
        [CoCoS.DataAccess.VotingWeightVotingOptionVoteDetail](T3.VotingWeightVotingOptionVoteDetail_VotingWeight, T3.VotingWeightVotingOptionVoteDetail_VotingOptionVoteDetail)
    FROM (
        SELECT -- Constructing VotingWeight
            CreateRef(CoCoSEntities.VotingWeightSet, row(T2.VotingWeightVotingOptionVoteDetail_VotingWeight_Id), [CoCoS.DataAccess.VotingWeight]) AS VotingWeightVotingOptionVoteDetail_VotingWeight, 
            T2.VotingWeightVotingOptionVoteDetail_VotingOptionVoteDetail
        FROM (
            SELECT -- Constructing VotingOptionVoteDetail
                T1.VotingWeightVotingOptionVoteDetail_VotingWeight_Id, 
                CreateRef(CoCoSEntities.VotingOptionVoteDetailSet, row(T1.VotingWeightVotingOptionVoteDetail_VotingOptionVoteDetail_Id), [CoCoS.DataAccess.VotingOptionVoteDetail]) AS VotingWeightVotingOptionVoteDetail_VotingOptionVoteDetail
            FROM (
                SELECT 
                    T.VotingWeight_Id AS VotingWeightVotingOptionVoteDetail_VotingWeight_Id, 
                    T.Id AS VotingWeightVotingOptionVoteDetail_VotingOptionVoteDetail_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.VotingOptionVoteDetailSet AS T
                WHERE T.VotingWeight_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// Reads VotingOptionVoteDetailSet through VotingOption_Id. Rows where that column is NULL
        /// are dropped before any ref is built.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView162()
        {
            // A vote detail with Id 20 and VotingOption_Id 3 becomes (VotingOptionSet key 3,
            // VotingOptionVoteDetailSet key 20). The option ref sits in the outer layer to match
            // the constructor's first role.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingOptionVotingOptionVoteDetail", @"
    SELECT VALUE -- Constructing VotingOptionVotingOptionVoteDetail
        [CoCoS.DataAccess.VotingOptionVotingOptionVoteDetail](T3.VotingOptionVotingOptionVoteDetail_VotingOption, T3.VotingOptionVotingOptionVoteDetail_VotingOptionVoteDetail)
    FROM (
        SELECT -- Constructing VotingOption
            CreateRef(CoCoSEntities.VotingOptionSet, row(T2.VotingOptionVotingOptionVoteDetail_VotingOption_Id), [CoCoS.DataAccess.VotingOption]) AS VotingOptionVotingOptionVoteDetail_VotingOption, 
            T2.VotingOptionVotingOptionVoteDetail_VotingOptionVoteDetail
        FROM (
            SELECT -- Constructing VotingOptionVoteDetail
                T1.VotingOptionVotingOptionVoteDetail_VotingOption_Id, 
                CreateRef(CoCoSEntities.VotingOptionVoteDetailSet, row(T1.VotingOptionVotingOptionVoteDetail_VotingOptionVoteDetail_Id), [CoCoS.DataAccess.VotingOptionVoteDetail]) AS VotingOptionVotingOptionVoteDetail_VotingOptionVoteDetail
            FROM (
                SELECT 
                    T.VotingOption_Id AS VotingOptionVotingOptionVoteDetail_VotingOption_Id, 
                    T.Id AS VotingOptionVotingOptionVoteDetail_VotingOptionVoteDetail_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.VotingOptionVoteDetailSet AS T
                WHERE T.VotingOption_Id IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        /// <summary>
        /// Reads VotingOptionVoteDetailSet through VotingAgendaItemResult_Id. Unlike GetView161 and
        /// GetView162 on the same table, it has no WHERE clause, so no row is filtered before the
        /// refs are built.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView163()
        {
            // A row with Id 20, VotingWeight_Id 5, VotingOption_Id 3 and VotingAgendaItemResult_Id
            // 12 shows up in all three views on this table. Here it becomes
            // (VotingAgendaItemResultSet key 12, VotingOptionVoteDetailSet key 20), with the
            // result ref first.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingAgendaItemResultVotingOptionVoteDetail", @"
    SELECT VALUE -- Constructing VotingAgendaItemResultVotingOptionVoteDetail
        [CoCoS.DataAccess.VotingAgendaItemResultVotingOptionVoteDetail](T3.VotingAgendaItemResultVotingOptionVoteDetail_VotingAgendaItemResult, T3.VotingAgendaItemResultVotingOptionVoteDetail_VotingOptionVoteDetail)
    FROM (
        SELECT -- Constructing VotingAgendaItemResult
            CreateRef(CoCoSEntities.VotingAgendaItemResultSet, row(T2.VotingAgendaItemResultVotingOptionVoteDetail_VotingAgendaItemResult_Id), [CoCoS.DataAccess.VotingAgendaItemResult]) AS VotingAgendaItemResultVotingOptionVoteDetail_VotingAgendaItemResult, 
            T2.VotingAgendaItemResultVotingOptionVoteDetail_VotingOptionVoteDetail
        FROM (
            SELECT -- Constructing VotingOptionVoteDetail
                T1.VotingAgendaItemResultVotingOptionVoteDetail_VotingAgendaItemResult_Id, 
                CreateRef(CoCoSEntities.VotingOptionVoteDetailSet, row(T1.VotingAgendaItemResultVotingOptionVoteDetail_VotingOptionVoteDetail_Id), [CoCoS.DataAccess.VotingOptionVoteDetail]) AS VotingAgendaItemResultVotingOptionVoteDetail_VotingOptionVoteDetail
            FROM (
                SELECT 
                    T.VotingAgendaItemResult_Id AS VotingAgendaItemResultVotingOptionVoteDetail_VotingAgendaItemResult_Id, 
                    T.Id AS VotingAgendaItemResultVotingOptionVoteDetail_VotingOptionVoteDetail_Id, 
                    True AS _from0
                FROM CoCoSDataAccessStoreContainer.VotingOptionVoteDetailSet AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
    }
}
