/*
 * Builds, for several store-side entity sets, an Entity SQL query that rebuilds that set's rows
 * from conceptual entity sets and association sets. Each private method covers one set and returns
 * a pair of the container-qualified extent name and the query text. Most queries start from the
 * matching conceptual set, copy its scalar columns under prefixed aliases, and LEFT OUTER JOIN
 * association sets to pick up foreign-key columns. The outer SELECT VALUE then passes everything
 * to the store type's constructor. The methods share no state, each call produces a fresh string,
 * and being private they are callable only from within this partial class derived from
 * EntityViewContainer.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Metadata.Edm;
    using System.Data.Mapping;
    
    public sealed partial class ViewsForBaseEntitySets1D33A5CB3CC5641205E8B19B3494A4DA899A6CC3F836F202517C025F7A6BB7BF : EntityViewContainer
    {
        /// <summary>
        /// Produces the view for the voting-template store set: every row of the conceptual
        /// VotingTemplateSet is kept, and the key of its AgendaItemSpeechTimeSettings association
        /// end is attached when one exists. The query text is built in a StringBuilder and then
        /// paired with the extent name.
        /// </summary>
        private KeyValuePair<string, string> GetView38()
        {
            // The capacity is only an initial size hint; if the appended text is longer the
            // builder grows, so editing the query without adjusting this number changes no result.
            global::System.Text.StringBuilder builder = new System.Text.StringBuilder(6690);
            // T1 supplies every scalar column and a constant _from0 of True, and the LEFT OUTER
            // JOIN keeps templates with no association row. Example: template Id 4 with no match
            // gets a null settings key, and (T2._from1 AND T2._from1 IS NOT NULL) becomes NULL AND
            // false, which is false rather than null. With an association row pairing 4 to
            // settings 9, the key slot gets 9 and _from1 is true. The constructor arguments are
            // positional, so their order must follow the store type's property order.
            builder.Append(@"
    SELECT VALUE -- Constructing VotingTemplateSet
        [CoCoS.DataAccess.Store.VotingTemplateSet](T3.VotingTemplateSet_Id, T3.VotingTemplateSet_NrOfVotingOption, T3.VotingTemplateSet_IsCorrection, T3.VotingTemplateSet_IsOutcomeEnable, T3.VotingTemplateSet_WithBadge, T3.VotingTemplateSet_IsQuorumEnable, T3.VotingTemplateSet_IsQuorumAbsolute, T3.VotingTemplateSet_QuorumValue, T3.VotingTemplateSet_QuorumDeterminedBy, T3.VotingTemplateSet_IsMajorityEnable, T3.VotingTemplateSet_IsMajorityAbsolute, T3.VotingTemplateSet_MajorityValue, T3.VotingTemplateSet_HungVoteSetting, T3.VotingTemplateSet_Title, T3.VotingTemplateSet_BadgeOption, T3.VotingTemplateSet_SeeIndividualVoteResultOption, T3.VotingTemplateSet_SeeOverallVoteResultOption, T3.VotingTemplateSet_IsOperatorIndicate, T3.VotingTemplateSet_IsSignageIndicate, T3.VotingTemplateSet_VotePanelIndicateChoice, T3.VotingTemplateSet_AllocateAbstainOption, T3.VotingTemplateSet_AllocateAbstainVoteIndex, T3.VotingTemplateSet_IsVotingChoiceNumber, T3.VotingTemplateSet_PassMsg, T3.VotingTemplateSet_HungMsg, T3.VotingTemplateSet_FailMsg, T3.VotingTemplateSet_IsPrint, T3.VotingTemplateSet_IsEnableQuorumMsg, T3.VotingTemplateSet_QuorumFailedMsg, T3.VotingTemplateSet_MajorityOption, T3.VotingTemplateSet_IsVotingWithPin, T3.VotingTemplateSet_IsMajorityAchievedDetailsEnabled, T3.VotingTemplateSet_IsIncludingVotingWeight, T3.VotingTemplateSet_IsUnanimous, T3.VotingTemplateSet_IsMultipleSelectionEnabled, T3.VotingTemplateSet_MultipleSelectionNumber, T3.VotingTemplateSet_IsDefault, T3.VotingTemplateSet_IsReLoginBeforeVote, T3.[VotingTemplateSet.AgendaItemSpeechTimeSettings_Id])
    FROM (
        SELECT T1.VotingTemplateSet_Id, T1.VotingTemplateSet_NrOfVotingOption, T1.VotingTemplateSet_IsCorrection, T1.VotingTemplateSet_IsOutcomeEnable, T1.VotingTemplateSet_WithBadge, T1.VotingTemplateSet_IsQuorumEnable, T1.VotingTemplateSet_IsQuorumAbsolute, T1.VotingTemplateSet_QuorumValue, T1.VotingTemplateSet_QuorumDeterminedBy, T1.VotingTemplateSet_IsMajorityEnable, T1.VotingTemplateSet_IsMajorityAbsolute, T1.VotingTemplateSet_MajorityValue, T1.VotingTemplateSet_HungVoteSetting, T1.VotingTemplateSet_Title, T1.VotingTemplateSet_BadgeOption, T1.VotingTemplateSet_SeeIndividualVoteResultOption, T1.VotingTemplateSet_SeeOverallVoteResultOption, T1.VotingTemplateSet_IsOperatorIndicate, T1.VotingTemplateSet_IsSignageIndicate, T1.VotingTemplateSet_VotePanelIndicateChoice, T1.VotingTemplateSet_AllocateAbstainOption, T1.VotingTemplateSet_AllocateAbstainVoteIndex, T1.VotingTemplateSet_IsVotingChoiceNumber, T1.VotingTemplateSet_PassMsg, T1.VotingTemplateSet_HungMsg, T1.VotingTemplateSet_FailMsg, T1.VotingTemplateSet_IsPrint, T1.VotingTemplateSet_IsEnableQuorumMsg, T1.VotingTemplateSet_QuorumFailedMsg, T1.VotingTemplateSet_MajorityOption, T1.VotingTemplateSet_IsVotingWithPin, T1.VotingTemplateSet_IsMajorityAchievedDetailsEnabled, T1.VotingTemplateSet_IsIncludingVotingWeight, T1.VotingTemplateSet_IsUnanimous, T1.VotingTemplateSet_IsMultipleSelectionEnabled, T1.VotingTemplateSet_MultipleSelectionNumber, T1.VotingTemplateSet_IsDefault, T1.VotingTemplateSet_IsReLoginBeforeVote, T2.[VotingTemplateSet.AgendaItemSpeechTimeSettings_Id], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1
        FROM  (
            SELECT 
                T.Id AS VotingTemplateSet_Id, 
                T.NrOfVotingOption AS VotingTemplateSet_NrOfVotingOption, 
                T.IsCorrection AS VotingTemplateSet_IsCorrection, 
                T.IsOutcomeEnable AS VotingTemplateSet_IsOutcomeEnable, 
                T.WithBadge AS VotingTemplateSet_WithBadge, 
                T.IsQuorumEnable AS VotingTemplateSet_IsQuorumEnable, 
                T.IsQuorumAbsolute AS VotingTemplateSet_IsQuorumAbsolute, 
                T.QuorumValue AS VotingTemplateSet_QuorumValue, 
                T.QuorumDeterminedBy AS VotingTemplateSet_QuorumDeterminedBy, 
                T.IsMajorityEnable AS VotingTemplateSet_IsMajorityEnable, 
                T.IsMajorityAbsolute AS VotingTemplateSet_IsMajorityAbsolute, 
                T.MajorityValue AS VotingTemplateSet_MajorityValue, 
                T.HungVoteSetting AS VotingTemplateSet_HungVoteSetting, 
                T.Title AS VotingTemplateSet_Title, 
                T.BadgeOption AS VotingTemplateSet_BadgeOption, 
                T.SeeIndividualVoteResultOption AS VotingTemplateSet_SeeIndividualVoteResultOption, 
                T.SeeOverallVoteResultOption AS VotingTemplateSet_SeeOverallVoteResultOption, 
                T.IsOperatorIndicate AS VotingTemplateSet_IsOperatorIndicate, 
                T.IsSignageIndicate AS VotingTemplateSet_IsSignageIndicate, 
                T.VotePanelIndicateChoice AS VotingTemplateSet_VotePanelIndicateChoice, 
                T.AllocateAbstainOption AS VotingTemplateSet_AllocateAbstainOption, 
                T.AllocateAbstainVoteIndex AS VotingTemplateSet_AllocateAbstainVoteIndex, 
                T.IsVotingChoiceNumber AS VotingTemplateSet_IsVotingChoiceNumber, 
                T.PassMsg AS VotingTemplateSet_PassMsg, 
                T.HungMsg AS VotingTemplateSet_HungMsg, 
                T.FailMsg AS VotingTemplateSet_FailMsg, 
                T.IsPrint AS VotingTemplateSet_IsPrint, 
                T.IsEnableQuorumMsg AS VotingTemplateSet_IsEnableQuorumMsg, 
                T.QuorumFailedMsg AS VotingTemplateSet_QuorumFailedMsg, 
                T.MajorityOption AS VotingTemplateSet_MajorityOption, 
                T.IsVotingWithPin AS VotingTemplateSet_IsVotingWithPin, 
                T.IsMajorityAchievedDetailsEnabled AS VotingTemplateSet_IsMajorityAchievedDetailsEnabled, 
                T.IsIncludingVotingWeight AS VotingTemplateSet_IsIncludingVotingWeight, 
                T.IsUnanimous AS VotingTemplateSet_IsUnanimous, 
                T.IsMultipleSelectionEnabled AS VotingTemplateSet_IsMultipleSelectionEnabled, 
                T.MultipleSelectionNumber AS VotingTemplateSet_MultipleSelectionNumber, 
                T.IsDefault AS VotingTemplateSet_IsDefault, 
                T.IsReLoginBeforeVote AS VotingTemplateSet_IsReLoginBeforeVote, 
                True AS _from0
            FROM CoCoSEntities.VotingTemplateSet AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingTemplate).Id AS VotingTemplateSet_Id, 
                Key(T.AgendaItemSpeechTimeSettings).Id AS [VotingTemplateSet.AgendaItemSpeechTimeSettings_Id], 
                True AS _from1
            FROM CoCoSEntities.AgendaItemSpeechTimeSettingsVotingTemplate AS T) AS T2
            ON T1.VotingTemplateSet_Id = T2.VotingTemplateSet_Id
    ) AS T3");

            // The key names the same store set that the query's SELECT VALUE constructs, qualified
            // by the store container; the value is the finished query text.
            return new KeyValuePair<string, string>(@"CoCoSDataAccessStoreContainer.VotingTemplateSet", builder.ToString());
        }
        
        /// <summary>
        /// Produces the authority view, the only one here that uses INNER JOINs. An authority id
        /// yields a row only when it appears in AuthorityUser, in UserAuthority and in the
        /// conceptual AuthoritySet. For example, id 5 with AuthorityUser (5 to user 7) and
        /// UserAuthority (5 to user 9) gives UserTo 7 and UserFrom 9, but if id 5 is missing from
        /// UserAuthority no row is produced at all.
        /// </summary>
        private KeyValuePair<string, string> GetView39()
        {
            // As in the other builder-based views, this number only sizes the initial buffer and
            // does not limit the query length.
            global::System.Text.StringBuilder builder = new System.Text.StringBuilder(2663);
            // AuthorityUser (T1) drives the joins and supplies both the id and UserTo_Id,
            // UserAuthority (T2) supplies UserFrom_Id, and AuthoritySet (T3) supplies the scalar
            // time, badge and meeting-id columns. The meeting link is then added through a LEFT
            // OUTER JOIN on AuthorityBadgeMeeting, so a missing meeting association leaves
            // [AuthoritySet.Meeting_Id] null and _from1 false instead of dropping the row.
            builder.Append(@"
    SELECT VALUE -- Constructing AuthoritySet
        [CoCoS.DataAccess.Store.AuthoritySet](T6.AuthoritySet_Id, T6.AuthoritySet_StartTime, T6.AuthoritySet_EndTime, T6.AuthoritySet_BadgeNumber, T6.AuthoritySet_IsTimePeriod, T6.AuthoritySet_UseBadge, T6.AuthoritySet_MeetingId, T6.[AuthoritySet.Meeting_Id], T6.[AuthoritySet.UserFrom_Id], T6.[AuthoritySet.UserTo_Id])
    FROM (
        SELECT T4.AuthoritySet_Id, T4.AuthoritySet_StartTime, T4.AuthoritySet_EndTime, T4.AuthoritySet_BadgeNumber, T4.AuthoritySet_IsTimePeriod, T4.AuthoritySet_UseBadge, T4.AuthoritySet_MeetingId, T5.[AuthoritySet.Meeting_Id], T4.[AuthoritySet.UserFrom_Id], T4.[AuthoritySet.UserTo_Id], T4._from0, (T5._from1 AND T5._from1 IS NOT NULL) AS _from1, T4._from2, T4._from3
        FROM  (
            SELECT T1.AuthoritySet_Id, T3.AuthoritySet_StartTime, T3.AuthoritySet_EndTime, T3.AuthoritySet_BadgeNumber, T3.AuthoritySet_IsTimePeriod, T3.AuthoritySet_UseBadge, T3.AuthoritySet_MeetingId, T2.[AuthoritySet.UserFrom_Id], T1.[AuthoritySet.UserTo_Id], T3._from0, T2._from2, T1._from3
            FROM  (
                SELECT 
                    Key(T.Authority).Id AS AuthoritySet_Id, 
                    Key(T.User).Id AS [AuthoritySet.UserTo_Id], 
                    True AS _from3
                FROM CoCoSEntities.AuthorityUser AS T) AS T1
                INNER JOIN (
                SELECT 
                    Key(T.Authority).Id AS AuthoritySet_Id, 
                    Key(T.User).Id AS [AuthoritySet.UserFrom_Id], 
                    True AS _from2
                FROM CoCoSEntities.UserAuthority AS T) AS T2
                ON T1.AuthoritySet_Id = T2.AuthoritySet_Id
                INNER JOIN (
                SELECT 
                    T.Id AS AuthoritySet_Id, 
                    T.StartTime AS AuthoritySet_StartTime, 
                    T.EndTime AS AuthoritySet_EndTime, 
                    T.BadgeNumber AS AuthoritySet_BadgeNumber, 
                    T.IsTimePeriod AS AuthoritySet_IsTimePeriod, 
                    T.UseBadge AS AuthoritySet_UseBadge, 
                    T.MeetingId AS AuthoritySet_MeetingId, 
                    True AS _from0
                FROM CoCoSEntities.AuthoritySet AS T) AS T3
                ON T1.AuthoritySet_Id = T3.AuthoritySet_Id) AS T4
            LEFT OUTER JOIN (
            SELECT 
                Key(T.AuthorityBadge).Id AS AuthoritySet_Id, 
                Key(T.Meeting).Id AS [AuthoritySet.Meeting_Id], 
                True AS _from1
            FROM CoCoSEntities.AuthorityBadgeMeeting AS T) AS T5
            ON T4.AuthoritySet_Id = T5.AuthoritySet_Id
    ) AS T6");

            // Pairs the authority query with its container-qualified extent name.
            return new KeyValuePair<string, string>(@"CoCoSDataAccessStoreContainer.AuthoritySet", builder.ToString());
        }
        
        /// <summary>
        /// Produces the voting-detail view: each conceptual VotingDetailSet row is kept and
        /// extended through four independent LEFT OUTER JOINs, one per association set. Each join
        /// adds a single related key: agenda item, meeting user of MeetingUserVotingDetail, vote
        /// user and voted option.
        /// </summary>
        private KeyValuePair<string, string> GetView40()
        {
            // Initial buffer size only; the builder grows if the query text exceeds it.
            global::System.Text.StringBuilder builder = new System.Text.StringBuilder(3030);
            // The join order (T2 agenda item, T3 MeetingUserVotingDetail, T4 vote user, T5 voted
            // option) differs from the constructor slot order, which is agenda item, voted option,
            // vote user, then MeetingUserVotingDetail. The _fromN numbers follow the slots, not
            // the aliases: T5 yields _from2, T4 yields _from3 and T3 yields _from4. When adding or
            // moving a join, both the select list and the constructor call need updating in
            // matching positions. A detail with only a voted-option row gets that key and nulls in
            // the other three slots.
            builder.Append(@"
    SELECT VALUE -- Constructing VotingDetailSet
        [CoCoS.DataAccess.Store.VotingDetailSet](T6.VotingDetailSet_Id, T6.VotingDetailSet_SystemUnitId, T6.VotingDetailSet_IsAuthorityVote, T6.VotingDetailSet_AuthorityByUserId, T6.VotingDetailSet_Weight, T6.VotingDetailSet_VoteTime, T6.[VotingDetailSet.VotingAgendaItem_Id], T6.[VotingDetailSet.VotedOption_Id], T6.[VotingDetailSet.VoteUser_Id], T6.[VotingDetailSet.MeetingUserVotingDetail_VotingDetail_Id])
    FROM (
        SELECT T1.VotingDetailSet_Id, T1.VotingDetailSet_SystemUnitId, T1.VotingDetailSet_IsAuthorityVote, T1.VotingDetailSet_AuthorityByUserId, T1.VotingDetailSet_Weight, T1.VotingDetailSet_VoteTime, T2.[VotingDetailSet.VotingAgendaItem_Id], T5.[VotingDetailSet.VotedOption_Id], T4.[VotingDetailSet.VoteUser_Id], T3.[VotingDetailSet.MeetingUserVotingDetail_VotingDetail_Id], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1, (T5._from2 AND T5._from2 IS NOT NULL) AS _from2, (T4._from3 AND T4._from3 IS NOT NULL) AS _from3, (T3._from4 AND T3._from4 IS NOT NULL) AS _from4
        FROM  (
            SELECT 
                T.Id AS VotingDetailSet_Id, 
                T.SystemUnitId AS VotingDetailSet_SystemUnitId, 
                T.IsAuthorityVote AS VotingDetailSet_IsAuthorityVote, 
                T.AuthorityByUserId AS VotingDetailSet_AuthorityByUserId, 
                T.Weight AS VotingDetailSet_Weight, 
                T.VoteTime AS VotingDetailSet_VoteTime, 
                True AS _from0
            FROM CoCoSEntities.VotingDetailSet AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingDetail).Id AS VotingDetailSet_Id, 
                Key(T.VotingAgendaItem).Id AS [VotingDetailSet.VotingAgendaItem_Id], 
                True AS _from1
            FROM CoCoSEntities.VotingDetailVotingAgendaItem AS T) AS T2
            ON T1.VotingDetailSet_Id = T2.VotingDetailSet_Id
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingDetail).Id AS VotingDetailSet_Id, 
                Key(T.MeetingUser).Id AS [VotingDetailSet.MeetingUserVotingDetail_VotingDetail_Id], 
                True AS _from4
            FROM CoCoSEntities.MeetingUserVotingDetail AS T) AS T3
            ON T1.VotingDetailSet_Id = T3.VotingDetailSet_Id
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingDetail).Id AS VotingDetailSet_Id, 
                Key(T.MeetingUser).Id AS [VotingDetailSet.VoteUser_Id], 
                True AS _from3
            FROM CoCoSEntities.VotingDetailMeetingUser AS T) AS T4
            ON T1.VotingDetailSet_Id = T4.VotingDetailSet_Id
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingDetail).Id AS VotingDetailSet_Id, 
                Key(T.VotingOption).Id AS [VotingDetailSet.VotedOption_Id], 
                True AS _from2
            FROM CoCoSEntities.VotingOptionVotingDetail AS T) AS T5
            ON T1.VotingDetailSet_Id = T5.VotingDetailSet_Id
    ) AS T6");

            // Returns the voting-detail view keyed by its store extent name.
            return new KeyValuePair<string, string>(@"CoCoSDataAccessStoreContainer.VotingDetailSet", builder.ToString());
        }
        
        /// <summary>
        /// Produces the agenda-item-result view. The query is a single verbatim literal returned
        /// directly rather than built in a StringBuilder, and the result is the same kind of pair.
        /// </summary>
        private KeyValuePair<string, string> GetView41()
        {
            // Every conceptual VotingAgendaItemResultSet row keeps its Message and IsHungVoting
            // columns. Two LEFT OUTER JOINs add the related agenda item key and the result option
            // key. Example: result 12 linked to agenda item 3 but to no option yields (12,
            // message, flag, 3, null), with _from1 true and _from2 false.
            return new KeyValuePair<string, string>(@"CoCoSDataAccessStoreContainer.VotingAgendaItemResultSet", @"
    SELECT VALUE -- Constructing VotingAgendaItemResultSet
        [CoCoS.DataAccess.Store.VotingAgendaItemResultSet](T4.VotingAgendaItemResultSet_Id, T4.VotingAgendaItemResultSet_Message, T4.VotingAgendaItemResultSet_IsHungVoting, T4.[VotingAgendaItemResultSet.VotingAgendaItem_Id], T4.[VotingAgendaItemResultSet.VotingResultOption_Id])
    FROM (
        SELECT T1.VotingAgendaItemResultSet_Id, T1.VotingAgendaItemResultSet_Message, T1.VotingAgendaItemResultSet_IsHungVoting, T2.[VotingAgendaItemResultSet.VotingAgendaItem_Id], T3.[VotingAgendaItemResultSet.VotingResultOption_Id], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1, (T3._from2 AND T3._from2 IS NOT NULL) AS _from2
        FROM  (
            SELECT 
                T.Id AS VotingAgendaItemResultSet_Id, 
                T.Message AS VotingAgendaItemResultSet_Message, 
                T.IsHungVoting AS VotingAgendaItemResultSet_IsHungVoting, 
                True AS _from0
            FROM CoCoSEntities.VotingAgendaItemResultSet AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingAgendaItemResult).Id AS VotingAgendaItemResultSet_Id, 
                Key(T.VotingAgendaItem).Id AS [VotingAgendaItemResultSet.VotingAgendaItem_Id], 
                True AS _from1
            FROM CoCoSEntities.VotingAgendaItemVotingAgendaItemResult AS T) AS T2
            ON T1.VotingAgendaItemResultSet_Id = T2.VotingAgendaItemResultSet_Id
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingAgendaItemResult).Id AS VotingAgendaItemResultSet_Id, 
                Key(T.VotingOption).Id AS [VotingAgendaItemResultSet.VotingResultOption_Id], 
                True AS _from2
            FROM CoCoSEntities.VotingOptionVotingAgendaItemResult AS T) AS T3
            ON T1.VotingAgendaItemResultSet_Id = T3.VotingAgendaItemResultSet_Id
    ) AS T4");
        }
        
        /// <summary>
        /// Produces the voting-weight view. Three association sets connect the same two ends,
        /// VotingWeight and VotingAgendaItemResult, and each feeds a different column. The
        /// unsuffixed set fills VotingAgendaItemResult_Total_Id, the set ending in 2 fills
        /// NotVoted_Id, and the set ending in 1 fills Voted_Id.
        /// </summary>
        private KeyValuePair<string, string> GetView42()
        {
            // Capacity hint only; it has no effect on the returned query text.
            global::System.Text.StringBuilder builder = new System.Text.StringBuilder(2249);
            // Because each association set is joined separately on the weight id, a weight row
            // with links in all three sets gets three independent result keys. A weight with no
            // links keeps its Count and Weight and gets null in all three key slots.
            builder.Append(@"
    SELECT VALUE -- Constructing VotingWeightSet
        [CoCoS.DataAccess.Store.VotingWeightSet](T5.VotingWeightSet_Id, T5.VotingWeightSet_Count, T5.VotingWeightSet_Weight, T5.[VotingWeightSet.VotingAgendaItemResult_Total_Id], T5.[VotingWeightSet.VotingAgendaItemResult_Voted_Id], T5.[VotingWeightSet.VotingAgendaItemResult_NotVoted_Id])
    FROM (
        SELECT T1.VotingWeightSet_Id, T1.VotingWeightSet_Count, T1.VotingWeightSet_Weight, T2.[VotingWeightSet.VotingAgendaItemResult_Total_Id], T4.[VotingWeightSet.VotingAgendaItemResult_Voted_Id], T3.[VotingWeightSet.VotingAgendaItemResult_NotVoted_Id], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1, (T4._from2 AND T4._from2 IS NOT NULL) AS _from2, (T3._from3 AND T3._from3 IS NOT NULL) AS _from3
        FROM  (
            SELECT 
                T.Id AS VotingWeightSet_Id, 
                T.Count AS VotingWeightSet_Count, 
                T.Weight AS VotingWeightSet_Weight, 
                True AS _from0
            FROM CoCoSEntities.VotingWeightSet AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingWeight).Id AS VotingWeightSet_Id, 
                Key(T.VotingAgendaItemResult).Id AS [VotingWeightSet.VotingAgendaItemResult_Total_Id], 
                True AS _from1
            FROM CoCoSEntities.VotingAgendaItemResultVotingWeight AS T) AS T2
            ON T1.VotingWeightSet_Id = T2.VotingWeightSet_Id
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingWeight).Id AS VotingWeightSet_Id, 
                Key(T.VotingAgendaItemResult).Id AS [VotingWeightSet.VotingAgendaItemResult_NotVoted_Id], 
                True AS _from3
            FROM CoCoSEntities.VotingAgendaItemResultVotingWeight2 AS T) AS T3
            ON T1.VotingWeightSet_Id = T3.VotingWeightSet_Id
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingWeight).Id AS VotingWeightSet_Id, 
                Key(T.VotingAgendaItemResult).Id AS [VotingWeightSet.VotingAgendaItemResult_Voted_Id], 
                True AS _from2
            FROM CoCoSEntities.VotingAgendaItemResultVotingWeight1 AS T) AS T4
            ON T1.VotingWeightSet_Id = T4.VotingWeightSet_Id
    ) AS T5");

            // Returns the voting-weight view keyed by its store extent name.
            return new KeyValuePair<string, string>(@"CoCoSDataAccessStoreContainer.VotingWeightSet", builder.ToString());
        }
        
        /// <summary>
        /// Produces the option-vote-detail view, which starts from an association set rather than a
        /// conceptual entity set. Only detail ids that appear in
        /// VotingAgendaItemResultVotingOptionVoteDetail produce rows, and the id itself is read
        /// through Key(...) on that association's VotingOptionVoteDetail end.
        /// </summary>
        private KeyValuePair<string, string> GetView43()
        {
            // _from2 comes from the driving T1 and is always True, so it is passed through
            // unwrapped. _from0 and _from1 come from outer-joined sets and are wrapped so a
            // missing match yields false. Example: detail 8 with a result link and an option link
            // but no weight link gives VotingWeight_Id null, _from0 false and _from1 true.
            return new KeyValuePair<string, string>(@"CoCoSDataAccessStoreContainer.VotingOptionVoteDetailSet", @"
    SELECT VALUE -- Constructing VotingOptionVoteDetailSet
        [CoCoS.DataAccess.Store.VotingOptionVoteDetailSet](T4.VotingOptionVoteDetailSet_Id, T4.[VotingOptionVoteDetailSet.VotingWeight_Id], T4.[VotingOptionVoteDetailSet.VotingOption_Id], T4.[VotingOptionVoteDetailSet.VotingAgendaItemResult_Id])
    FROM (
        SELECT T1.VotingOptionVoteDetailSet_Id, T3.[VotingOptionVoteDetailSet.VotingWeight_Id], T2.[VotingOptionVoteDetailSet.VotingOption_Id], T1.[VotingOptionVoteDetailSet.VotingAgendaItemResult_Id], (T3._from0 AND T3._from0 IS NOT NULL) AS _from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1, T1._from2
        FROM  (
            SELECT 
                Key(T.VotingOptionVoteDetail).Id AS VotingOptionVoteDetailSet_Id, 
                Key(T.VotingAgendaItemResult).Id AS [VotingOptionVoteDetailSet.VotingAgendaItemResult_Id], 
                True AS _from2
            FROM CoCoSEntities.VotingAgendaItemResultVotingOptionVoteDetail AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingOptionVoteDetail).Id AS VotingOptionVoteDetailSet_Id, 
                Key(T.VotingOption).Id AS [VotingOptionVoteDetailSet.VotingOption_Id], 
                True AS _from1
            FROM CoCoSEntities.VotingOptionVotingOptionVoteDetail AS T) AS T2
            ON T1.VotingOptionVoteDetailSet_Id = T2.VotingOptionVoteDetailSet_Id
            LEFT OUTER JOIN (
            SELECT 
                Key(T.VotingOptionVoteDetail).Id AS VotingOptionVoteDetailSet_Id, 
                Key(T.VotingWeight).Id AS [VotingOptionVoteDetailSet.VotingWeight_Id], 
                True AS _from0
            FROM CoCoSEntities.VotingWeightVotingOptionVoteDetail AS T) AS T3
            ON T1.VotingOptionVoteDetailSet_Id = T3.VotingOptionVoteDetailSet_Id
    ) AS T4");
        }
        
        /// <summary>
        /// Produces the authority-assigned view, returned as a direct literal: each conceptual
        /// AuthorityAssignedSet row keeps its Present, voted and Register columns.
        /// </summary>
        private KeyValuePair<string, string> GetView44()
        {
            // The single LEFT OUTER JOIN on VotingAgendaItemResultAuthorityAssigned attaches the
            // related result key, so unlinked rows remain with a null key and _from1 false. The
            // lowercase voted property name is used as written in both the inner select and the
            // constructor argument.
            return new KeyValuePair<string, string>(@"CoCoSDataAccessStoreContainer.AuthorityAssignedSet", @"
    SELECT VALUE -- Constructing AuthorityAssignedSet
        [CoCoS.DataAccess.Store.AuthorityAssignedSet](T3.AuthorityAssignedSet_Id, T3.AuthorityAssignedSet_Present, T3.AuthorityAssignedSet_voted, T3.AuthorityAssignedSet_Register, T3.[AuthorityAssignedSet.VotingAgendaItemResult_Id])
    FROM (
        SELECT T1.AuthorityAssignedSet_Id, T1.AuthorityAssignedSet_Present, T1.AuthorityAssignedSet_voted, T1.AuthorityAssignedSet_Register, T2.[AuthorityAssignedSet.VotingAgendaItemResult_Id], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1
        FROM  (
            SELECT 
                T.Id AS AuthorityAssignedSet_Id, 
                T.Present AS AuthorityAssignedSet_Present, 
                T.voted AS AuthorityAssignedSet_voted, 
                T.Register AS AuthorityAssignedSet_Register, 
                True AS _from0
            FROM CoCoSEntities.AuthorityAssignedSet AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.AuthorityAssigned).Id AS AuthorityAssignedSet_Id, 
                Key(T.VotingAgendaItemResult).Id AS [AuthorityAssignedSet.VotingAgendaItemResult_Id], 
                True AS _from1
            FROM CoCoSEntities.VotingAgendaItemResultAuthorityAssigned AS T) AS T2
            ON T1.AuthorityAssignedSet_Id = T2.AuthorityAssignedSet_Id
    ) AS T3");
        }
    }
}
