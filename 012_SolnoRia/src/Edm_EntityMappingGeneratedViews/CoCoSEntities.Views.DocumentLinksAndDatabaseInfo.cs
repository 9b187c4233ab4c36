#pragma warning disable 1591

namespace Edm_EntityMappingGeneratedViews
{
    
    public sealed partial class ViewsForBaseEntitySets1D33A5CB3CC5641205E8B19B3494A4DA899A6CC3F836F202517C025F7A6BB7BF : System.Data.Mapping.EntityViewContainer
    {
        
        /// <summary>
        /// Builds the VotingDetailMeetingUser association from VotingDetailSet alone. The row's own
        /// Id becomes the VotingDetail end, and its VoteUser_Id column becomes the MeetingUser end,
        /// so the link is held as a foreign key on the voting detail table.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView164()
        {
            // The query nests several levels. The innermost SELECT renames the two key columns,
            // the next one wraps the second key in CreateRef against MeetingUserSet, and the one
            // above wraps the first key against VotingDetailSet. SELECT VALUE then builds the
            // association from the two refs. A row with Id 7 and VoteUser_Id 3 links VotingDetail
            // 7 to MeetingUser 3, while a row whose VoteUser_Id is NULL is filtered out and yields
            // no association.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingDetailMeetingUser", "\r\n    SELECT VALUE -- Constructing VotingDetailMeetingUser\r\n        [CoCoS.DataAccess.VotingDetailMeetingUser](T3.VotingDetailMeetingUser_VotingDetail, T3.VotingDetailMeetingUser_MeetingUser)\r\n    FROM (\r\n        SELECT -- Constructing VotingDetail\r\n            CreateRef(CoCoSEntities.VotingDetailSet, row(T2.VotingDetailMeetingUser_VotingDetail_Id), [CoCoS.DataAccess.VotingDetail]) AS VotingDetailMeetingUser_VotingDetail, \r\n            T2.VotingDetailMeetingUser_MeetingUser\r\n        FROM (\r\n            SELECT -- Constructing MeetingUser\r\n                T1.VotingDetailMeetingUser_VotingDetail_Id, \r\n                CreateRef(CoCoSEntities.MeetingUserSet, row(T1.VotingDetailMeetingUser_MeetingUser_Id), [CoCoS.DataAccess.MeetingUser]) AS VotingDetailMeetingUser_MeetingUser\r\n            FROM (\r\n                SELECT \r\n                    T.Id AS VotingDetailMeetingUser_VotingDetail_Id, \r\n                    T.VoteUser_Id AS VotingDetailMeetingUser_MeetingUser_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.VotingDetailSet AS T\r\n                WHERE T.VoteUser_Id IS NOT NULL\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Reads AuthorityAssignedSet, so the AuthorityAssigned end is the row's own Id and the
        /// VotingAgendaItemResult end comes from its VotingAgendaItemResult_Id column.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView165()
        {
            // The IS NOT NULL filter drops assignments that carry no result id. Renaming either
            // column in the store schema must also be done inside this string, which the C#
            // compiler treats as plain text and does not check.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.VotingAgendaItemResultAuthorityAssigned", "\r\n    SELECT VALUE -- Constructing VotingAgendaItemResultAuthorityAssigned\r\n        [CoCoS.DataAccess.VotingAgendaItemResultAuthorityAssigned](T3.VotingAgendaItemResultAuthorityAssigned_VotingAgendaItemResult, T3.VotingAgendaItemResultAuthorityAssigned_AuthorityAssigned)\r\n    FROM (\r\n        SELECT -- Constructing VotingAgendaItemResult\r\n            CreateRef(CoCoSEntities.VotingAgendaItemResultSet, row(T2.VotingAgendaItemResultAuthorityAssigned_VotingAgendaItemResult_Id), [CoCoS.DataAccess.VotingAgendaItemResult]) AS VotingAgendaItemResultAuthorityAssigned_VotingAgendaItemResult, \r\n            T2.VotingAgendaItemResultAuthorityAssigned_AuthorityAssigned\r\n        FROM (\r\n            SELECT -- Constructing AuthorityAssigned\r\n                T1.VotingAgendaItemResultAuthorityAssigned_VotingAgendaItemResult_Id, \r\n                CreateRef(CoCoSEntities.AuthorityAssignedSet, row(T1.VotingAgendaItemResultAuthorityAssigned_AuthorityAssigned_Id), [CoCoS.DataAccess.AuthorityAssigned]) AS VotingAgendaItemResultAuthorityAssigned_AuthorityAssigned\r\n            FROM (\r\n                SELECT \r\n                    T.VotingAgendaItemResult_Id AS VotingAgendaItemResultAuthorityAssigned_VotingAgendaItemResult_Id, \r\n                    T.Id AS VotingAgendaItemResultAuthorityAssigned_AuthorityAssigned_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.AuthorityAssignedSet AS T\r\n                WHERE T.VotingAgendaItemResult_Id IS NOT NULL\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds MeetingUserVotingDetail from VotingDetailSet. The row Id is the VotingDetail end,
        /// and the MeetingUser end is read from the column MeetingUserVotingDetail_VotingDetail_Id.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView166()
        {
            // This view and GetView164 both relate VotingDetail and MeetingUser, but through
            // different store columns: VoteUser_Id there and
            // MeetingUserVotingDetail_VotingDetail_Id here. A row can therefore appear in either
            // association, both or neither, depending on which of those columns is non-null.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.MeetingUserVotingDetail", "\r\n    SELECT VALUE -- Constructing MeetingUserVotingDetail\r\n        [CoCoS.DataAccess.MeetingUserVotingDetail](T3.MeetingUserVotingDetail_MeetingUser, T3.MeetingUserVotingDetail_VotingDetail)\r\n    FROM (\r\n        SELECT -- Constructing MeetingUser\r\n            CreateRef(CoCoSEntities.MeetingUserSet, row(T2.MeetingUserVotingDetail_MeetingUser_Id), [CoCoS.DataAccess.MeetingUser]) AS MeetingUserVotingDetail_MeetingUser, \r\n            T2.MeetingUserVotingDetail_VotingDetail\r\n        FROM (\r\n            SELECT -- Constructing VotingDetail\r\n                T1.MeetingUserVotingDetail_MeetingUser_Id, \r\n                CreateRef(CoCoSEntities.VotingDetailSet, row(T1.MeetingUserVotingDetail_VotingDetail_Id), [CoCoS.DataAccess.VotingDetail]) AS MeetingUserVotingDetail_VotingDetail\r\n            FROM (\r\n                SELECT \r\n                    T.MeetingUserVotingDetail_VotingDetail_Id AS MeetingUserVotingDetail_MeetingUser_Id, \r\n                    T.Id AS MeetingUserVotingDetail_VotingDetail_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.VotingDetailSet AS T\r\n                WHERE T.MeetingUserVotingDetail_VotingDetail_Id IS NOT NULL\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds BinaryDataLanguage from LanguageSet. Each language row points at binary data
        /// through IconData_Id, which becomes the BinaryData end, and its own Id becomes the
        /// Language end.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView167()
        {
            // Languages whose IconData_Id is NULL are filtered out and get no BinaryDataLanguage
            // row. For language 2 with IconData_Id 12, the pair is (BinaryData 12, Language 2).
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.BinaryDataLanguage", "\r\n    SELECT VALUE -- Constructing BinaryDataLanguage\r\n        [CoCoS.DataAccess.BinaryDataLanguage](T3.BinaryDataLanguage_BinaryData, T3.BinaryDataLanguage_Language)\r\n    FROM (\r\n        SELECT -- Constructing BinaryData\r\n            CreateRef(CoCoSEntities.BinaryDataSet, row(T2.BinaryDataLanguage_BinaryData_Id), [CoCoS.DataAccess.BinaryData]) AS BinaryDataLanguage_BinaryData, \r\n            T2.BinaryDataLanguage_Language\r\n        FROM (\r\n            SELECT -- Constructing Language\r\n                T1.BinaryDataLanguage_BinaryData_Id, \r\n                CreateRef(CoCoSEntities.LanguageSet, row(T1.BinaryDataLanguage_Language_Id), [CoCoS.DataAccess.Language]) AS BinaryDataLanguage_Language\r\n            FROM (\r\n                SELECT \r\n                    T.IconData_Id AS BinaryDataLanguage_BinaryData_Id, \r\n                    T.Id AS BinaryDataLanguage_Language_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.LanguageSet AS T\r\n                WHERE T.IconData_Id IS NOT NULL\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds DocumentLanguage from DocumentSet, using the document's own Id and its
        /// Language_Id foreign key as the two ends.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView168()
        {
            // Only documents with a non-null Language_Id produce an association row, so a document
            // without a language simply has no DocumentLanguage entry.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.DocumentLanguage", "\r\n    SELECT VALUE -- Constructing DocumentLanguage\r\n        [CoCoS.DataAccess.DocumentLanguage](T3.DocumentLanguage_Document, T3.DocumentLanguage_Language)\r\n    FROM (\r\n        SELECT -- Constructing Document\r\n            CreateRef(CoCoSEntities.DocumentSet, row(T2.DocumentLanguage_Document_Id), [CoCoS.DataAccess.Document]) AS DocumentLanguage_Document, \r\n            T2.DocumentLanguage_Language\r\n        FROM (\r\n            SELECT -- Constructing Language\r\n                T1.DocumentLanguage_Document_Id, \r\n                CreateRef(CoCoSEntities.LanguageSet, row(T1.DocumentLanguage_Language_Id), [CoCoS.DataAccess.Language]) AS DocumentLanguage_Language\r\n            FROM (\r\n                SELECT \r\n                    T.Id AS DocumentLanguage_Document_Id, \r\n                    T.Language_Id AS DocumentLanguage_Language_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.DocumentSet AS T\r\n                WHERE T.Language_Id IS NOT NULL\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds DocumentAgendaItem from the separate store table DocumentAgendaItem. Its
        /// Documents_Id and AgendaItems_Id columns each hold one side, so this is a many-to-many
        /// link kept in a join table.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView169()
        {
            // There is no WHERE clause, so every row of the join table becomes one association.
            // The number of document-to-agenda-item links equals the number of rows in that table.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.DocumentAgendaItem", "\r\n    SELECT VALUE -- Constructing DocumentAgendaItem\r\n        [CoCoS.DataAccess.DocumentAgendaItem](T3.DocumentAgendaItem_Document, T3.DocumentAgendaItem_AgendaItem)\r\n    FROM (\r\n        SELECT -- Constructing Document\r\n            CreateRef(CoCoSEntities.DocumentSet, row(T2.DocumentAgendaItem_Document_Id), [CoCoS.DataAccess.Document]) AS DocumentAgendaItem_Document, \r\n            T2.DocumentAgendaItem_AgendaItem\r\n        FROM (\r\n            SELECT -- Constructing AgendaItem\r\n                T1.DocumentAgendaItem_Document_Id, \r\n                CreateRef(CoCoSEntities.AgendaItemSet, row(T1.DocumentAgendaItem_AgendaItem_Id), [CoCoS.DataAccess.AgendaItem]) AS DocumentAgendaItem_AgendaItem\r\n            FROM (\r\n                SELECT \r\n                    T.Documents_Id AS DocumentAgendaItem_Document_Id, \r\n                    T.AgendaItems_Id AS DocumentAgendaItem_AgendaItem_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.DocumentAgendaItem AS T\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds ServiceMeeting from the ServiceMeeting join table, mapping Services_Id to a
        /// ConferenceService ref and Meetings_Id to a Meeting ref.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView170()
        {
            // The Service end is created in ConferenceServiceSet with type ConferenceService, so
            // the end name and the entity set name differ. Nothing is filtered, so each join-table
            // row yields one link.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.ServiceMeeting", "\r\n    SELECT VALUE -- Constructing ServiceMeeting\r\n        [CoCoS.DataAccess.ServiceMeeting](T3.ServiceMeeting_Service, T3.ServiceMeeting_Meeting)\r\n    FROM (\r\n        SELECT -- Constructing Service\r\n            CreateRef(CoCoSEntities.ConferenceServiceSet, row(T2.ServiceMeeting_Service_Id), [CoCoS.DataAccess.ConferenceService]) AS ServiceMeeting_Service, \r\n            T2.ServiceMeeting_Meeting\r\n        FROM (\r\n            SELECT -- Constructing Meeting\r\n                T1.ServiceMeeting_Service_Id, \r\n                CreateRef(CoCoSEntities.MeetingSet, row(T1.ServiceMeeting_Meeting_Id), [CoCoS.DataAccess.Meeting]) AS ServiceMeeting_Meeting\r\n            FROM (\r\n                SELECT \r\n                    T.Services_Id AS ServiceMeeting_Service_Id, \r\n                    T.Meetings_Id AS ServiceMeeting_Meeting_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.ServiceMeeting AS T\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds MeetingDocument from DocumentSet, using Meeting_Id for the Meeting end and the
        /// document's own Id for the Document end.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView171()
        {
            // Unlike the DocumentLanguage view, no IS NOT NULL filter is applied here. Every
            // DocumentSet row therefore produces one MeetingDocument association.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.MeetingDocument", "\r\n    SELECT VALUE -- Constructing MeetingDocument\r\n        [CoCoS.DataAccess.MeetingDocument](T3.MeetingDocument_Meeting, T3.MeetingDocument_Document)\r\n    FROM (\r\n        SELECT -- Constructing Meeting\r\n            CreateRef(CoCoSEntities.MeetingSet, row(T2.MeetingDocument_Meeting_Id), [CoCoS.DataAccess.Meeting]) AS MeetingDocument_Meeting, \r\n            T2.MeetingDocument_Document\r\n        FROM (\r\n            SELECT -- Constructing Document\r\n                T1.MeetingDocument_Meeting_Id, \r\n                CreateRef(CoCoSEntities.DocumentSet, row(T1.MeetingDocument_Document_Id), [CoCoS.DataAccess.Document]) AS MeetingDocument_Document\r\n            FROM (\r\n                SELECT \r\n                    T.Meeting_Id AS MeetingDocument_Meeting_Id, \r\n                    T.Id AS MeetingDocument_Document_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.DocumentSet AS T\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds TimeStampMeeting from TimeStampSet, with the time stamp's Id and its Meeting_Id
        /// forming the two ends.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView172()
        {
            // Time stamps whose Meeting_Id is NULL are excluded, so only time stamps attached to a
            // meeting appear in this association.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.TimeStampMeeting", "\r\n    SELECT VALUE -- Constructing TimeStampMeeting\r\n        [CoCoS.DataAccess.TimeStampMeeting](T3.TimeStampMeeting_TimeStamp, T3.TimeStampMeeting_Meeting)\r\n    FROM (\r\n        SELECT -- Constructing TimeStamp\r\n            CreateRef(CoCoSEntities.TimeStampSet, row(T2.TimeStampMeeting_TimeStamp_Id), [CoCoS.DataAccess.TimeStamp]) AS TimeStampMeeting_TimeStamp, \r\n            T2.TimeStampMeeting_Meeting\r\n        FROM (\r\n            SELECT -- Constructing Meeting\r\n                T1.TimeStampMeeting_TimeStamp_Id, \r\n                CreateRef(CoCoSEntities.MeetingSet, row(T1.TimeStampMeeting_Meeting_Id), [CoCoS.DataAccess.Meeting]) AS TimeStampMeeting_Meeting\r\n            FROM (\r\n                SELECT \r\n                    T.Id AS TimeStampMeeting_TimeStamp_Id, \r\n                    T.Meeting_Id AS TimeStampMeeting_Meeting_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.TimeStampSet AS T\r\n                WHERE T.Meeting_Id IS NOT NULL\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds UserOptionalField from OptionalFieldSet. Each optional field row carries a
        /// User_Id, and the field's own Id is the OptionalField end.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView173()
        {
            // Rows with a NULL User_Id are skipped. A field with User_Id 5 and Id 9 gives the pair
            // (User 5, OptionalField 9).
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.UserOptionalField", "\r\n    SELECT VALUE -- Constructing UserOptionalField\r\n        [CoCoS.DataAccess.UserOptionalField](T3.UserOptionalField_User, T3.UserOptionalField_OptionalField)\r\n    FROM (\r\n        SELECT -- Constructing User\r\n            CreateRef(CoCoSEntities.UserSet, row(T2.UserOptionalField_User_Id), [CoCoS.DataAccess.User]) AS UserOptionalField_User, \r\n            T2.UserOptionalField_OptionalField\r\n        FROM (\r\n            SELECT -- Constructing OptionalField\r\n                T1.UserOptionalField_User_Id, \r\n                CreateRef(CoCoSEntities.OptionalFieldSet, row(T1.UserOptionalField_OptionalField_Id), [CoCoS.DataAccess.OptionalField]) AS UserOptionalField_OptionalField\r\n            FROM (\r\n                SELECT \r\n                    T.User_Id AS UserOptionalField_User_Id, \r\n                    T.Id AS UserOptionalField_OptionalField_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.OptionalFieldSet AS T\r\n                WHERE T.User_Id IS NOT NULL\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds IBoothIDeskUnit from the IBoothIDeskUnit join table, with IBooths_Id as one end
        /// and IDeskUnits_Id as the other.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView174()
        {
            // The refs are created in RoomNodeSet and UnitSet with IBooth and IDeskUnit as their
            // types, so the set names differ from the end types. Every join-table row becomes one
            // link because nothing is filtered.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.IBoothIDeskUnit", "\r\n    SELECT VALUE -- Constructing IBoothIDeskUnit\r\n        [CoCoS.DataAccess.IBoothIDeskUnit](T3.IBoothIDeskUnit_IBooth, T3.IBoothIDeskUnit_IDeskUnit)\r\n    FROM (\r\n        SELECT -- Constructing IBooth\r\n            CreateRef(CoCoSEntities.RoomNodeSet, row(T2.IBoothIDeskUnit_IBooth_Id), [CoCoS.DataAccess.IBooth]) AS IBoothIDeskUnit_IBooth, \r\n            T2.IBoothIDeskUnit_IDeskUnit\r\n        FROM (\r\n            SELECT -- Constructing IDeskUnit\r\n                T1.IBoothIDeskUnit_IBooth_Id, \r\n                CreateRef(CoCoSEntities.UnitSet, row(T1.IBoothIDeskUnit_IDeskUnit_Id), [CoCoS.DataAccess.IDeskUnit]) AS IBoothIDeskUnit_IDeskUnit\r\n            FROM (\r\n                SELECT \r\n                    T.IBooths_Id AS IBoothIDeskUnit_IBooth_Id, \r\n                    T.IDeskUnits_Id AS IBoothIDeskUnit_IDeskUnit_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.IBoothIDeskUnit AS T\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds NameplateBitmapBinaryData from NameplateBitmapSet, pairing each bitmap's Id with
        /// its BitmapData_Id.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView175()
        {
            // No null filter is present, so each NameplateBitmapSet row yields exactly one
            // association with its binary data.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.NameplateBitmapBinaryData", "\r\n    SELECT VALUE -- Constructing NameplateBitmapBinaryData\r\n        [CoCoS.DataAccess.NameplateBitmapBinaryData](T3.NameplateBitmapBinaryData_NameplateBitmap, T3.NameplateBitmapBinaryData_BinaryData)\r\n    FROM (\r\n        SELECT -- Constructing NameplateBitmap\r\n            CreateRef(CoCoSEntities.NameplateBitmapSet, row(T2.NameplateBitmapBinaryData_NameplateBitmap_Id), [CoCoS.DataAccess.NameplateBitmap]) AS NameplateBitmapBinaryData_NameplateBitmap, \r\n            T2.NameplateBitmapBinaryData_BinaryData\r\n        FROM (\r\n            SELECT -- Constructing BinaryData\r\n                T1.NameplateBitmapBinaryData_NameplateBitmap_Id, \r\n                CreateRef(CoCoSEntities.BinaryDataSet, row(T1.NameplateBitmapBinaryData_BinaryData_Id), [CoCoS.DataAccess.BinaryData]) AS NameplateBitmapBinaryData_BinaryData\r\n            FROM (\r\n                SELECT \r\n                    T.Id AS NameplateBitmapBinaryData_NameplateBitmap_Id, \r\n                    T.BitmapData_Id AS NameplateBitmapBinaryData_BinaryData_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.NameplateBitmapSet AS T\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds BinaryDataConferenceService from ConferenceServiceSet, taking IconData_Id as the
        /// BinaryData end and the service's Id as the ConferenceService end.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView176()
        {
            // Services whose IconData_Id is NULL are left out, the same rule GetView167 applies to
            // languages.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.BinaryDataConferenceService", "\r\n    SELECT VALUE -- Constructing BinaryDataConferenceService\r\n        [CoCoS.DataAccess.BinaryDataConferenceService](T3.BinaryDataConferenceService_BinaryData, T3.BinaryDataConferenceService_ConferenceService)\r\n    FROM (\r\n        SELECT -- Constructing BinaryData\r\n            CreateRef(CoCoSEntities.BinaryDataSet, row(T2.BinaryDataConferenceService_BinaryData_Id), [CoCoS.DataAccess.BinaryData]) AS BinaryDataConferenceService_BinaryData, \r\n            T2.BinaryDataConferenceService_ConferenceService\r\n        FROM (\r\n            SELECT -- Constructing ConferenceService\r\n                T1.BinaryDataConferenceService_BinaryData_Id, \r\n                CreateRef(CoCoSEntities.ConferenceServiceSet, row(T1.BinaryDataConferenceService_ConferenceService_Id), [CoCoS.DataAccess.ConferenceService]) AS BinaryDataConferenceService_ConferenceService\r\n            FROM (\r\n                SELECT \r\n                    T.IconData_Id AS BinaryDataConferenceService_BinaryData_Id, \r\n                    T.Id AS BinaryDataConferenceService_ConferenceService_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.ConferenceServiceSet AS T\r\n                WHERE T.IconData_Id IS NOT NULL\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds BinaryDataRoom from RoomSet, where the BinaryData end comes from the room's
        /// DefaultNameplate_Id column.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView177()
        {
            // Rooms without a DefaultNameplate_Id are filtered out. A room with Id 4 and
            // DefaultNameplate_Id 20 yields (BinaryData 20, Room 4).
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.BinaryDataRoom", "\r\n    SELECT VALUE -- Constructing BinaryDataRoom\r\n        [CoCoS.DataAccess.BinaryDataRoom](T3.BinaryDataRoom_BinaryData, T3.BinaryDataRoom_Room)\r\n    FROM (\r\n        SELECT -- Constructing BinaryData\r\n            CreateRef(CoCoSEntities.BinaryDataSet, row(T2.BinaryDataRoom_BinaryData_Id), [CoCoS.DataAccess.BinaryData]) AS BinaryDataRoom_BinaryData, \r\n            T2.BinaryDataRoom_Room\r\n        FROM (\r\n            SELECT -- Constructing Room\r\n                T1.BinaryDataRoom_BinaryData_Id, \r\n                CreateRef(CoCoSEntities.RoomSet, row(T1.BinaryDataRoom_Room_Id), [CoCoS.DataAccess.Room]) AS BinaryDataRoom_Room\r\n            FROM (\r\n                SELECT \r\n                    T.DefaultNameplate_Id AS BinaryDataRoom_BinaryData_Id, \r\n                    T.Id AS BinaryDataRoom_Room_Id, \r\n                    True AS _from0\r\n                FROM CoCoSDataAccessStoreContainer.RoomSet AS T\r\n                WHERE T.DefaultNameplate_Id IS NOT NULL\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Unlike the association views, this key names a store-side extent. The query reads the
        /// conceptual CoCoSEntities.DatabaseInfoSet and constructs store rows of
        /// CoCoS.DataAccess.Store.DatabaseInfoSet, describing how entity data maps down to the
        /// table.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView178()
        {
            // Id, Version and VersionInfo are copied one to one, with no filter or conversion. The
            // type-constructor arguments follow the property order of the store type, so that
            // order must be kept if properties change.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.DatabaseInfoSet", "\r\n    SELECT VALUE -- Constructing DatabaseInfoSet\r\n        [CoCoS.DataAccess.Store.DatabaseInfoSet](T1.DatabaseInfoSet_Id, T1.DatabaseInfoSet_Version, T1.DatabaseInfoSet_VersionInfo)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS DatabaseInfoSet_Id, \r\n            T.Version AS DatabaseInfoSet_Version, \r\n            T.VersionInfo AS DatabaseInfoSet_VersionInfo, \r\n            True AS _from0\r\n        FROM CoCoSEntities.DatabaseInfoSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// The reverse of GetView178: keyed by the conceptual set, it reads the store table and
        /// constructs CoCoS.DataAccess.DatabaseInfo entities. The two views must stay in step when
        /// a column is added or renamed.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView179()
        {
            // Each store row becomes one DatabaseInfo entity carrying the same three values.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.DatabaseInfoSet", "\r\n    SELECT VALUE -- Constructing DatabaseInfoSet\r\n        [CoCoS.DataAccess.DatabaseInfo](T1.DatabaseInfo_Id, T1.DatabaseInfo_Version, T1.DatabaseInfo_VersionInfo)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS DatabaseInfo_Id, \r\n            T.Version AS DatabaseInfo_Version, \r\n            T.VersionInfo AS DatabaseInfo_VersionInfo, \r\n            True AS _from0\r\n        FROM CoCoSDataAccessStoreContainer.DatabaseInfoSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Store-side view for DatabaseOptionsSet, built from the conceptual set in the same way
        /// GetView178 builds DatabaseInfoSet, but with the columns BadgeOption, MaxBadgeNumber and
        /// IsRequestSession.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView180()
        {
            // The four columns pass through unchanged and unfiltered, in the order the store
            // type's constructor takes them.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.DatabaseOptionsSet", "\r\n    SELECT VALUE -- Constructing DatabaseOptionsSet\r\n        [CoCoS.DataAccess.Store.DatabaseOptionsSet](T1.DatabaseOptionsSet_Id, T1.DatabaseOptionsSet_BadgeOption, T1.DatabaseOptionsSet_MaxBadgeNumber, T1.DatabaseOptionsSet_IsRequestSession)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS DatabaseOptionsSet_Id, \r\n            T.BadgeOption AS DatabaseOptionsSet_BadgeOption, \r\n            T.MaxBadgeNumber AS DatabaseOptionsSet_MaxBadgeNumber, \r\n            T.IsRequestSession AS DatabaseOptionsSet_IsRequestSession, \r\n            True AS _from0\r\n        FROM CoCoSEntities.DatabaseOptionsSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Conceptual view for DatabaseOptionsSet. It reads the store table and constructs
        /// CoCoS.DataAccess.DatabaseOptions entities, mirroring GetView180 column for column.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView181()
        {
            // Adding or renaming an options column needs the same change here and in GetView180,
            // otherwise the two directions of the mapping no longer agree.
            return new System.Collections.Generic.KeyValuePair<string, string>("CoCoSEntities.DatabaseOptionsSet", "\r\n    SELECT VALUE -- Constructing DatabaseOptionsSet\r\n        [CoCoS.DataAccess.DatabaseOptions](T1.DatabaseOptions_Id, T1.DatabaseOptions_BadgeOption, T1.DatabaseOptions_MaxBadgeNumber, T1.DatabaseOptions_IsRequestSession)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS DatabaseOptions_Id, \r\n            T.BadgeOption AS DatabaseOptions_BadgeOption, \r\n            T.MaxBadgeNumber AS DatabaseOptions_MaxBadgeNumber, \r\n            T.IsRequestSession AS DatabaseOptions_IsRequestSession, \r\n            True AS _from0\r\n        FROM CoCoSDataAccessStoreContainer.DatabaseOptionsSet AS T\r\n    ) AS T1");
        }
    }
}
#pragma warning restore 1591
