/*
 * Supplies Entity Framework mapping views as pairs: the key names a table-side extent in the store
 * container, and the value is an Entity SQL query that rebuilds that extent's rows from the model
 * container's entity and association sets. Each GetViewN method is private, takes no input, shares
 * no state and can be called in any order; all it returns is a new pair. The queries follow three
 * patterns: plain projection of one entity set, a join that folds an association's key into the
 * owning table's row, and a TREAT plus IS OF (ONLY ...) filter that fills one table of a type
 * hierarchy. No two methods here return the same key.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.Data.Mapping;
    using System.Data.Metadata.Edm;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Support for read-only and queryable views of model entities and association sets and read/write views of store entities and association sets mapped by 'Mapping'
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets1D33A5CB3CC5641205E8B19B3494A4DA899A6CC3F836F202517C025F7A6BB7BF : EntityViewContainer
    {
        /// <summary>
        /// Builds the view for the user table; every column of a model user row is projected, and
        /// the picture foreign key is taken from the BinaryDataUser association rather than from
        /// the user entity.
        /// </summary>
        private KeyValuePair<string, string> GetView8()
        {
            // The capacity passed here is only the buffer's starting size; the query text alone
            // decides the returned string, so editing the text does not require changing this
            // number.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(4325);
            // The outer type constructor takes its arguments by position, so they must stay in the
            // store type's property order; reordering the SELECT list inside T1 alone changes
            // nothing, but reordering this list moves values into the wrong columns. The LEFT
            // OUTER JOIN keeps users with no picture association: for such a user T2 yields nulls,
            // so PictureData_Id is null and _from1 becomes null AND false, which is false. The
            // bracketed names are needed because they contain a dot.
            builder.Append("\r\n    SELECT VALUE -- Constructing UserSet\r\n        [CoCoS.DataAccess.Store.User" +
                    "Set](T3.UserSet_Id, T3.UserSet_PicturePath, T3.UserSet_Name, T3.UserSet_FirstNam" +
                    "e, T3.UserSet_DateCreated, T3.UserSet_DateLastModified, T3.UserSet_Street, T3.Us" +
                    "erSet_StreetNumber, T3.UserSet_PostCode, T3.UserSet_City, T3.UserSet_Country, T3" +
                    ".UserSet_BadgeNumber, T3.UserSet_Title, T3.UserSet_BadgeValidFrom, T3.UserSet_Ba" +
                    "dgeValidUntil, T3.UserSet_IsTemporary, T3.UserSet_UserId, T3.UserSet_ActiveFrom," +
                    " T3.UserSet_ActiveUntil, T3.UserSet_BirthDate, T3.UserSet_District, T3.UserSet_B" +
                    "iography, T3.UserSet_VotingWeight, T3.UserSet_HaveVotingRight, T3.UserSet_Voting" +
                    "RightByGroup, T3.UserSet_UserName, T3.UserSet_Password, T3.UserSet_Email, T3.Use" +
                    "rSet_PhoneNumber, T3.UserSet_Profile, T3.UserSet_PinId, T3.UserSet_NumericKeypad" +
                    "Data, T3.UserSet_MiddleName, T3.UserSet_BackupBadgeNumber, T3.UserSet_AuthorityB" +
                    "adgeNumber, T3.UserSet_DefaultNameplateLayout, T3.[UserSet.PictureData_Id])\r\n   " +
                    " FROM (\r\n        SELECT T1.UserSet_Id, T1.UserSet_PicturePath, T1.UserSet_Name, " +
                    "T1.UserSet_FirstName, T1.UserSet_DateCreated, T1.UserSet_DateLastModified, T1.Us" +
                    "erSet_Street, T1.UserSet_StreetNumber, T1.UserSet_PostCode, T1.UserSet_City, T1." +
                    "UserSet_Country, T1.UserSet_BadgeNumber, T1.UserSet_Title, T1.UserSet_BadgeValid" +
                    "From, T1.UserSet_BadgeValidUntil, T1.UserSet_IsTemporary, T1.UserSet_UserId, T1." +
                    "UserSet_ActiveFrom, T1.UserSet_ActiveUntil, T1.UserSet_BirthDate, T1.UserSet_Dis" +
                    "trict, T1.UserSet_Biography, T1.UserSet_VotingWeight, T1.UserSet_HaveVotingRight" +
                    ", T1.UserSet_VotingRightByGroup, T1.UserSet_UserName, T1.UserSet_Password, T1.Us" +
                    "erSet_Email, T1.UserSet_PhoneNumber, T1.UserSet_Profile, T1.UserSet_PinId, T1.Us" +
                    "erSet_NumericKeypadData, T1.UserSet_MiddleName, T1.UserSet_BackupBadgeNumber, T1" +
                    ".UserSet_AuthorityBadgeNumber, T1.UserSet_DefaultNameplateLayout, T2.[UserSet.Pi" +
                    "ctureData_Id], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1\r\n     " +
                    "   FROM  (\r\n            SELECT \r\n                T.Id AS UserSet_Id, \r\n         " +
                    "       T.PicturePath AS UserSet_PicturePath, \r\n                T.Name AS UserSet" +
                    "_Name, \r\n                T.FirstName AS UserSet_FirstName, \r\n                T.D" +
                    "ateCreated AS UserSet_DateCreated, \r\n                T.DateLastModified AS UserS" +
                    "et_DateLastModified, \r\n                T.Street AS UserSet_Street, \r\n           " +
                    "     T.StreetNumber AS UserSet_StreetNumber, \r\n                T.PostCode AS Use" +
                    "rSet_PostCode, \r\n                T.City AS UserSet_City, \r\n                T.Cou" +
                    "ntry AS UserSet_Country, \r\n                T.BadgeNumber AS UserSet_BadgeNumber," +
                    " \r\n                T.Title AS UserSet_Title, \r\n                T.BadgeValidFrom " +
                    "AS UserSet_BadgeValidFrom, \r\n                T.BadgeValidUntil AS UserSet_BadgeV" +
                    "alidUntil, \r\n                T.IsTemporary AS UserSet_IsTemporary, \r\n           " +
                    "     T.UserId AS UserSet_UserId, \r\n                T.ActiveFrom AS UserSet_Activ" +
                    "eFrom, \r\n                T.ActiveUntil AS UserSet_ActiveUntil, \r\n               " +
                    " T.BirthDate AS UserSet_BirthDate, \r\n                T.District AS UserSet_Distr" +
                    "ict, \r\n                T.Biography AS UserSet_Biography, \r\n                T.Vot" +
                    "ingWeight AS UserSet_VotingWeight, \r\n                T.HaveVotingRight AS UserSe" +
                    "t_HaveVotingRight, \r\n                T.VotingRightByGroup AS UserSet_VotingRight" +
                    "ByGroup, \r\n                T.UserName AS UserSet_UserName, \r\n                T.P" +
                    "assword AS UserSet_Password, \r\n                T.Email AS UserSet_Email, \r\n     " +
                    "           T.PhoneNumber AS UserSet_PhoneNumber, \r\n                T.Profile AS " +
                    "UserSet_Profile, \r\n                T.PinId AS UserSet_PinId, \r\n                T" +
                    ".NumericKeypadData AS UserSet_NumericKeypadData, \r\n                T.MiddleName " +
                    "AS UserSet_MiddleName, \r\n                T.BackupBadgeNumber AS UserSet_BackupBa" +
                    "dgeNumber, \r\n                T.AuthorityBadgeNumber AS UserSet_AuthorityBadgeNum" +
                    "ber, \r\n                T.DefaultNameplateLayout AS UserSet_DefaultNameplateLayou" +
                    "t, \r\n                True AS _from0\r\n            FROM CoCoSEntities.UserSet AS T" +
                    ") AS T1\r\n            LEFT OUTER JOIN (\r\n            SELECT \r\n                Key" +
                    "(T.User).Id AS UserSet_Id, \r\n                Key(T.BinaryData).Id AS [UserSet.Pi" +
                    "ctureData_Id], \r\n                True AS _from1\r\n            FROM CoCoSEntities." +
                    "BinaryDataUser AS T) AS T2\r\n            ON T1.UserSet_Id = T2.UserSet_Id\r\n    ) " +
                    "AS T3");
            // The key is the store-side extent this view rebuilds; it must match an extent of the
            // store container, and the query's result type must be that extent's element type.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UserSet", builder.ToString());
        }
        
        /// <summary>
        /// Builds the meeting-user table view, taking the speech-time settings key from the
        /// IndividualSpeechTimeSettingsMeetingUser association joined on the meeting user's Id.
        /// </summary>
        private KeyValuePair<string, string> GetView9()
        {
            // Rows come from every entity in MeetingUserSet, derived types included, because there
            // is no IS OF filter; their base columns land here while the subtype's extra columns
            // go to the _AuthorityMeetingUser view. Nameplate_Layout keeps a dotted alias, so it
            // is bracketed throughout. With the left outer join, a meeting user without a settings
            // link still yields one row, with the settings Id null and _from1 false.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.MeetingUserSet", "\r\n    SELECT VALUE -- Constructing MeetingUserSet\r\n        [CoCoS.DataAccess.Store.Meeti" +
                    "ngUserSet](T3.MeetingUserSet_Id, T3.MeetingUserSet_UserId, T3.MeetingUserSet_Use" +
                    "rProfileId, T3.MeetingUserSet_MeetingId, T3.MeetingUserSet_SeatId, T3.MeetingUse" +
                    "rSet_IsScheduled, T3.[MeetingUserSet.Nameplate_Layout], T3.MeetingUserSet_TotalS" +
                    "peechTimeUsed, T3.[MeetingUserSet.IndividualSpeechTimeSettings_Id])\r\n    FROM (\r\n" +
                    "        SELECT T1.MeetingUserSet_Id, T1.MeetingUserSet_UserId, T1.MeetingUserSet_Use" +
                    "rProfileId, T1.MeetingUserSet_MeetingId, T1.MeetingUserSet_SeatId, T1.MeetingUse" +
                    "rSet_IsScheduled, T1.[MeetingUserSet.Nameplate_Layout], T1.MeetingUserSet_TotalS" +
                    "peechTimeUsed, T2.[MeetingUserSet.IndividualSpeechTimeSettings_Id], T1._from0, (T" +
                    "2._from1 AND T2._from1 IS NOT NULL) AS _from1\r\n        FROM  (\r\n            SELECT" +
                    " \r\n                T.Id AS MeetingUserSet_Id, \r\n                T.UserId AS Meet" +
                    "ingUserSet_UserId, \r\n                T.UserProfileId AS MeetingUserSet_UserProfil" +
                    "eId, \r\n                T.MeetingId AS MeetingUserSet_MeetingId, \r\n                " +
                    "T.SeatId AS MeetingUserSet_SeatId, \r\n                T.IsScheduled AS MeetingUserS" +
                    "et_IsScheduled, \r\n                T.Nameplate_Layout AS [MeetingUserSet.Nameplate_" +
                    "Layout], \r\n                T.TotalSpeechTimeUsed AS MeetingUserSet_TotalSpeechT" +
                    "imeUsed, \r\n                True AS _from0\r\n            FROM CoCoSEntities.MeetingU" +
                    "serSet AS T) AS T1\r\n            LEFT OUTER JOIN (\r\n            SELECT \r\n               " +
                    " Key(T.MeetingUser).Id AS MeetingUserSet_Id, \r\n                Key(T.IndividualSpe" +
                    "echTimeSettings).Id AS [MeetingUserSet.IndividualSpeechTimeSettings_Id], \r\n        " +
                    "        True AS _from1\r\n            FROM CoCoSEntities.IndividualSpeechTimeSettin" +
                    "gsMeetingUser AS T) AS T2\r\n            ON T1.MeetingUserSet_Id = T2.MeetingUserSet_" +
                    "Id\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds the table that holds only the extra columns of the AuthorityMeetingUser subtype,
        /// keyed by the same Id as the base meeting-user row.
        /// </summary>
        private KeyValuePair<string, string> GetView10()
        {
            // IS OF (ONLY ...) keeps entities whose exact type is AuthorityMeetingUser, so a type
            // derived further from it would not be placed here. TREAT is needed to reach
            // properties that the base type lacks; after the filter it cannot come back null for a
            // kept row. T.Id is read without TREAT because the key is declared on the base type.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.MeetingUserSet_AuthorityMeetingUser", "\r\n    SELECT VALUE -- Constructing MeetingUserSet_AuthorityMeetingUser\r\n        [CoCoS." +
                    "DataAccess.Store.MeetingUserSet_AuthorityMeetingUser](T1.[MeetingUserSet_Authori" +
                    "tyMeetingUser.AuthorityBadgeNum], T1.[MeetingUserSet_AuthorityMeetingUser.Author" +
                    "itiedUserId], T1.[MeetingUserSet_AuthorityMeetingUser.UseBadge], T1.[MeetingUser" +
                    "Set_AuthorityMeetingUser.Id])\r\n    FROM (\r\n        SELECT \r\n            TREAT(T AS" +
                    " [CoCoS.DataAccess.AuthorityMeetingUser]).AuthorityBadgeNum AS [MeetingUserSet_A" +
                    "uthorityMeetingUser.AuthorityBadgeNum], \r\n            TREAT(T AS [CoCoS.DataAcces" +
                    "s.AuthorityMeetingUser]).AuthoritiedUserId AS [MeetingUserSet_AuthorityMeetingUs" +
                    "er.AuthoritiedUserId], \r\n            TREAT(T AS [CoCoS.DataAccess.AuthorityMeetingU" +
                    "ser]).UseBadge AS [MeetingUserSet_AuthorityMeetingUser.UseBadge], \r\n            T." +
                    "Id AS [MeetingUserSet_AuthorityMeetingUser.Id], \r\n            True AS _from0\r\n       " +
                    " FROM CoCoSEntities.MeetingUserSet AS T\r\n        WHERE T IS OF (ONLY [CoCoS.DataAcc" +
                    "ess.AuthorityMeetingUser])\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the room-node base table by projecting each RoomNodeSet entity one to one, with
        /// no join and no type filter.
        /// </summary>
        private KeyValuePair<string, string> GetView11()
        {
            // All entities of the set pass through, Seat and IBooth included, so each of them gets
            // a base row here; _from0 is projected but not passed to the constructor, so only the
            // five named columns reach the store row.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.RoomNodeSet", "\r\n    SELECT VALUE -- Constructing RoomNodeSet\r\n        [CoCoS.DataAccess.Store.RoomN" +
                    "odeSet](T1.RoomNodeSet_Id, T1.RoomNodeSet_Name, T1.RoomNodeSet_Description, T1.Ro" +
                    "omNodeSet_Type, T1.RoomNodeSet_IsIntercom)\r\n    FROM (\r\n        SELECT \r\n            " +
                    "T.Id AS RoomNodeSet_Id, \r\n            T.Name AS RoomNodeSet_Name, \r\n            T" +
                    ".Description AS RoomNodeSet_Description, \r\n            T.Type AS RoomNodeSet_Typ" +
                    "e, \r\n            T.IsIntercom AS RoomNodeSet_IsIntercom, \r\n            True AS _fr" +
                    "om0\r\n        FROM CoCoSEntities.RoomNodeSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the Seat subtype table from the same room-node set, carrying only the Seat-only
        /// properties plus the shared Id.
        /// </summary>
        private KeyValuePair<string, string> GetView12()
        {
            // For a seat with Id 7, this view gives one row with Id 7 and its priority, number and
            // sensitivity offset, while the room-node view above gives the matching base row with
            // Id 7; the two rows are tied together only by that equal Id. The ONLY filter leaves
            // out any type derived from Seat.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.RoomNodeSet_Seat", "\r\n    SELECT VALUE -- Constructing RoomNodeSet_Seat\r\n        [CoCoS.DataAccess.Store.RoomN" +
                    "odeSet_Seat](T1.[RoomNodeSet_Seat.SpeakPriority], T1.[RoomNodeSet_Seat.Number], " +
                    "T1.[RoomNodeSet_Seat.SensitivityOffset], T1.[RoomNodeSet_Seat.Id])\r\n    FROM (\r\n  " +
                    "      SELECT \r\n            TREAT(T AS [CoCoS.DataAccess.Seat]).SpeakPriority AS [Ro" +
                    "omNodeSet_Seat.SpeakPriority], \r\n            TREAT(T AS [CoCoS.DataAccess.Seat]).N" +
                    "umber AS [RoomNodeSet_Seat.Number], \r\n            TREAT(T AS [CoCoS.DataAccess.Seat" +
                    "]).SensitivityOffset AS [RoomNodeSet_Seat.SensitivityOffset], \r\n            T.Id A" +
                    "S [RoomNodeSet_Seat.Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.R" +
                    "oomNodeSet AS T\r\n        WHERE T IS OF (ONLY [CoCoS.DataAccess.Seat])\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the IBooth subtype table, which holds only the booth's Order and its Id.
        /// </summary>
        private KeyValuePair<string, string> GetView13()
        {
            // Order is written as [Order] because ORDER is a reserved word in Entity SQL; removing
            // the brackets turns the property access into a syntax error when the view is parsed.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.RoomNodeSet_IBooth", "\r\n    SELECT VALUE -- Constructing RoomNodeSet_IBooth\r\n        [CoCoS.DataAccess.Store.RoomN" +
                    "odeSet_IBooth](T1.[RoomNodeSet_IBooth.Order], T1.[RoomNodeSet_IBooth.Id])\r\n    FRO" +
                    "M (\r\n        SELECT \r\n            TREAT(T AS [CoCoS.DataAccess.IBooth]).[Order] AS" +
                    " [RoomNodeSet_IBooth.Order], \r\n            T.Id AS [RoomNodeSet_IBooth.Id], \r\n      " +
                    "      True AS _from0\r\n        FROM CoCoSEntities.RoomNodeSet AS T\r\n        WHERE T" +
                    " IS OF (ONLY [CoCoS.DataAccess.IBooth])\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the room-synoptic table view, where the background image key comes from the
        /// BinaryDataRoomSynoptic1 association and not from the entity itself.
        /// </summary>
        private KeyValuePair<string, string> GetView14()
        {
            // As in the user view, this capacity only sizes the initial buffer and has no effect
            // on the returned text.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2606);
            // Same shape as the user view: T1 projects every scalar column of the synoptic entity,
            // T2 reads the association's two end keys, and the left outer join on the synoptic Id
            // keeps synoptics that have no image, giving a null image Id and _from1 false. The
            // association's end is named RoomSynoptic, so its key is read as
            // Key(T.RoomSynoptic).Id.
            builder.Append("\r\n    SELECT VALUE -- Constructing RoomSynopticSet\r\n        [CoCoS.DataAccess.St" +
                    "ore.RoomSynopticSet](T3.RoomSynopticSet_Id, T3.RoomSynopticSet_RoomId, T3.RoomSy" +
                    "nopticSet_BackgroundColor, T3.RoomSynopticSet_BackgroundImagePath, T3.RoomSynopt" +
                    "icSet_BackgroundImageOffsetX, T3.RoomSynopticSet_BackgroundImageOffsetY, T3.Room" +
                    "SynopticSet_BackgroundImageSizeX, T3.RoomSynopticSet_BackgroundImageSizeY, T3.Ro" +
                    "omSynopticSet_SynopticSizeX, T3.RoomSynopticSet_SynopticSizeY, T3.RoomSynopticSe" +
                    "t_Name, T3.RoomSynopticSet_Description, T3.RoomSynopticSet_IsMasterSynoptic, T3.[" +
                    "RoomSynopticSet.BackgroundImageData_Id])\r\n    FROM (\r\n        SELECT T1.RoomSyn" +
                    "opticSet_Id, T1.RoomSynopticSet_RoomId, T1.RoomSynopticSet_BackgroundColor, T1.R" +
                    "oomSynopticSet_BackgroundImagePath, T1.RoomSynopticSet_BackgroundImageOffsetX, T" +
                    "1.RoomSynopticSet_BackgroundImageOffsetY, T1.RoomSynopticSet_BackgroundImageSize" +
                    "X, T1.RoomSynopticSet_BackgroundImageSizeY, T1.RoomSynopticSet_SynopticSizeX, T1" +
                    ".RoomSynopticSet_SynopticSizeY, T1.RoomSynopticSet_Name, T1.RoomSynopticSet_Desc" +
                    "ription, T1.RoomSynopticSet_IsMasterSynoptic, T2.[RoomSynopticSet.BackgroundImag" +
                    "eData_Id], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1\r\n        F" +
                    "ROM  (\r\n            SELECT \r\n                T.Id AS RoomSynopticSet_Id, \r\n     " +
                    "           T.RoomId AS RoomSynopticSet_RoomId, \r\n                T.BackgroundCol" +
                    "or AS RoomSynopticSet_BackgroundColor, \r\n                T.BackgroundImagePath A" +
                    "S RoomSynopticSet_BackgroundImagePath, \r\n                T.BackgroundImageOffset" +
                    "X AS RoomSynopticSet_BackgroundImageOffsetX, \r\n                T.BackgroundImage" +
                    "OffsetY AS RoomSynopticSet_BackgroundImageOffsetY, \r\n                T.Backgroun" +
                    "dImageSizeX AS RoomSynopticSet_BackgroundImageSizeX, \r\n                T.Backgro" +
                    "undImageSizeY AS RoomSynopticSet_BackgroundImageSizeY, \r\n                T.Synop" +
                    "ticSizeX AS RoomSynopticSet_SynopticSizeX, \r\n                T.SynopticSizeY AS " +
                    "RoomSynopticSet_SynopticSizeY, \r\n                T.Name AS RoomSynopticSet_Name," +
                    " \r\n                T.Description AS RoomSynopticSet_Description, \r\n             " +
                    "   T.IsMasterSynoptic AS RoomSynopticSet_IsMasterSynoptic, \r\n                Tru" +
                    "e AS _from0\r\n            FROM CoCoSEntities.RoomSynopticSet AS T) AS T1\r\n            " +
                    "LEFT OUTER JOIN (\r\n            SELECT \r\n                Key(T.RoomSynoptic).Id AS" +
                    " RoomSynopticSet_Id, \r\n                Key(T.BinaryData).Id AS [RoomSynopticSet.Ba" +
                    "ckgroundImageData_Id], \r\n                True AS _from1\r\n            FROM CoCoSEn" +
                    "tities.BinaryDataRoomSynoptic1 AS T) AS T2\r\n            ON T1.RoomSynopticSet_Id =" +
                    " T2.RoomSynopticSet_Id\r\n    ) AS T3");
            // The key is the store extent RoomSynopticSet; the association extent name used inside
            // the query is on the model side and is not what the key refers to.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.RoomSynopticSet", builder.ToString());
        }
        
        /// <summary>
        /// Builds the meeting-room table view from the MeetingMeetingRoom association joined with
        /// the meeting-room entities, so the row carries its meeting's Id as a foreign key.
        /// </summary>
        private KeyValuePair<string, string> GetView15()
        {
            // Here an INNER JOIN is used, with the association on the left, so a meeting room
            // appears in this view only if it has a meeting link; a room with none yields no row.
            // The Id is read from the association side, while the other columns come from the
            // entity side; both are equal through the join condition. Because both sides must
            // match, _from0 and _from1 are passed through without the IS NOT NULL wrapper used
            // after outer joins.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.MeetingRoomSet", "\r\n    SELECT VALUE -- Constructing MeetingRoomSet\r\n        [CoCoS.DataAccess.Store.Meeti" +
                    "ngRoomSet](T3.MeetingRoomSet_Id, T3.MeetingRoomSet_IsMasterRoom, T3.MeetingRoomSe" +
                    "t_SynopticOffsetX, T3.MeetingRoomSet_SynopticOffsetY, T3.MeetingRoomSet_DefaultS" +
                    "ynopticId, T3.MeetingRoomSet_RoomId, T3.[MeetingRoomSet.Meeting_Id])\r\n    FROM (\r\n " +
                    "       SELECT T1.MeetingRoomSet_Id, T2.MeetingRoomSet_IsMasterRoom, T2.MeetingRoomSe" +
                    "t_SynopticOffsetX, T2.MeetingRoomSet_SynopticOffsetY, T2.MeetingRoomSet_DefaultSy" +
                    "nopticId, T2.MeetingRoomSet_RoomId, T1.[MeetingRoomSet.Meeting_Id], T2._from0, T1" +
                    "._from1\r\n        FROM  (\r\n            SELECT \r\n                Key(T.MeetingRoom)." +
                    "Id AS MeetingRoomSet_Id, \r\n                Key(T.Meeting).Id AS [MeetingRoomSet.Me" +
                    "eting_Id], \r\n                True AS _from1\r\n            FROM CoCoSEntities.Meet" +
                    "ingMeetingRoom AS T) AS T1\r\n            INNER JOIN (\r\n            SELECT \r\n        " +
                    "        T.Id AS MeetingRoomSet_Id, \r\n                T.IsMasterRoom AS MeetingRoom" +
                    "Set_IsMasterRoom, \r\n                T.SynopticOffsetX AS MeetingRoomSet_SynopticOf" +
                    "fsetX, \r\n                T.SynopticOffsetY AS MeetingRoomSet_SynopticOffsetY, \r\n  " +
                    "              T.DefaultSynopticId AS MeetingRoomSet_DefaultSynopticId, \r\n           " +
                    "     T.RoomId AS MeetingRoomSet_RoomId, \r\n                True AS _from0\r\n            " +
                    "FROM CoCoSEntities.MeetingRoomSet AS T) AS T2\r\n            ON T1.MeetingRoomSet_Id =" +
                    " T2.MeetingRoomSet_Id\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds the unit base table by projecting every UnitSet entity, derived unit types
        /// included, with no join.
        /// </summary>
        private KeyValuePair<string, string> GetView16()
        {
            // Each derived unit view below adds a row keyed by the same Id for its exact type, so
            // a unit of a derived type has a row here and one in its own table. Changing the
            // argument order in the constructor moves values between columns, because the
            // arguments are matched by position.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UnitSet", "\r\n    SELECT VALUE -- Constructing UnitSet\r\n        [CoCoS.DataAccess.Store.UnitSe" +
                    "t](T1.UnitSet_Id, T1.UnitSet_RoomId, T1.UnitSet_UnitFamilyInfo, T1.UnitSet_UnitTy" +
                    "peInfo, T1.UnitSet_SerialNumber, T1.UnitSet_VersionInfo, T1.UnitSet_WirelessCapab" +
                    "ility, T1.UnitSet_SystemMetadata, T1.UnitSet_SystemUnitType, T1.UnitSet_SystemUn" +
                    "itId, T1.UnitSet_UnitCapabilitiesInfo, T1.UnitSet_InitializationOrder)\r\n    FROM (" +
                    "\r\n        SELECT \r\n            T.Id AS UnitSet_Id, \r\n            T.RoomId AS UnitSe" +
                    "t_RoomId, \r\n            T.UnitFamilyInfo AS UnitSet_UnitFamilyInfo, \r\n            T." +
                    "UnitTypeInfo AS UnitSet_UnitTypeInfo, \r\n            T.SerialNumber AS UnitSet_Serial" +
                    "Number, \r\n            T.VersionInfo AS UnitSet_VersionInfo, \r\n            T.Wire" +
                    "lessCapability AS UnitSet_WirelessCapability, \r\n            T.SystemMetadata AS Un" +
                    "itSet_SystemMetadata, \r\n            T.SystemUnitType AS UnitSet_SystemUnitType, \r\n   " +
                    "         T.SystemUnitId AS UnitSet_SystemUnitId, \r\n            T.UnitCapabilitiesI" +
                    "nfo AS UnitSet_UnitCapabilitiesInfo, \r\n            T.InitializationOrder AS UnitSet" +
                    "_InitializationOrder, \r\n            True AS _from0\r\n        FROM CoCoSEntities.Uni" +
                    "tSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the IDeskUnit subtype table with its Name and Order and the shared Id.
        /// </summary>
        private KeyValuePair<string, string> GetView17()
        {
            // As with IBooth, Order needs brackets as a reserved word; Name is read through TREAT,
            // so it is the IDeskUnit's own property and not a column of the base unit row.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UnitSet_IDeskUnit", "\r\n    SELECT VALUE -- Constructing UnitSet_IDeskUnit\r\n        [CoCoS.DataAccess.Store.Unit" +
                    "Set_IDeskUnit](T1.[UnitSet_IDeskUnit.Name], T1.[UnitSet_IDeskUnit.Order], T1.[Uni" +
                    "tSet_IDeskUnit.Id])\r\n    FROM (\r\n        SELECT \r\n            TREAT(T AS [CoCoS.Data" +
                    "Access.IDeskUnit]).Name AS [UnitSet_IDeskUnit.Name], \r\n            TREAT(T AS [CoCoS" +
                    ".DataAccess.IDeskUnit]).[Order] AS [UnitSet_IDeskUnit.Order], \r\n            T.Id AS" +
                    " [UnitSet_IDeskUnit.Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.Un" +
                    "itSet AS T\r\n        WHERE T IS OF (ONLY [CoCoS.DataAccess.IDeskUnit])\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the MicrophoneUnit table; the type adds no column besides the key, so each row
        /// records only that the unit with this Id is exactly of this type.
        /// </summary>
        private KeyValuePair<string, string> GetView18()
        {
            // The ONLY filter excludes units of any type derived from MicrophoneUnit; those would
            // be missing from this table even though they still get a base unit row.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UnitSet_MicrophoneUnit", "\r\n    SELECT VALUE -- Constructing UnitSet_MicrophoneUnit\r\n        [CoCoS.DataAccess.Store.Unit" +
                    "Set_MicrophoneUnit](T1.[UnitSet_MicrophoneUnit.Id])\r\n    FROM (\r\n        SELECT \r" +
                    "\n            T.Id AS [UnitSet_MicrophoneUnit.Id], \r\n            True AS _from0\r\n  " +
                    "      FROM CoCoSEntities.UnitSet AS T\r\n        WHERE T IS OF (ONLY [CoCoS.DataAccess" +
                    ".MicrophoneUnit])\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the VoteUnit table, which like the microphone table holds only the Id of units
        /// whose exact type is VoteUnit.
        /// </summary>
        private KeyValuePair<string, string> GetView19()
        {
            // No TREAT is needed, since the only value read is the base key; the filter alone
            // decides which units appear.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UnitSet_VoteUnit", "\r\n    SELECT VALUE -- Constructing UnitSet_VoteUnit\r\n        [CoCoS.DataAccess.Store.UnitS" +
                    "et_VoteUnit](T1.[UnitSet_VoteUnit.Id])\r\n    FROM (\r\n        SELECT \r\n            T.Id " +
                    "AS [UnitSet_VoteUnit.Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.U" +
                    "nitSet AS T\r\n        WHERE T IS OF (ONLY [CoCoS.DataAccess.VoteUnit])\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the ChannelSelectorUnit table, keyed only by Id and restricted to that exact
        /// type.
        /// </summary>
        private KeyValuePair<string, string> GetView20()
        {
            // The string is split at arbitrary points, including in the middle of words, but C#
            // joins the literals back into one Entity SQL query, so the split points do not
            // matter.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UnitSet_ChannelSelectorUnit", "\r\n    SELECT VALUE -- Constructing" +
                    " UnitSet_ChannelSelectorUnit\r\n        [CoCoS.DataAccess.Store.UnitSet_ChannelSelect" +
                    "orUnit](T1.[UnitSet_ChannelSelectorUnit.Id])\r\n    FROM (\r\n        SELECT \r\n        " +
                    "    T.Id AS [UnitSet_ChannelSelectorUnit.Id], \r\n            True AS _from0\r\n        F" +
                    "ROM CoCoSEntities.UnitSet AS T\r\n        WHERE T IS OF (ONLY [CoCoS.DataAccess.Channe" +
                    "lSelectorUnit])\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the ScreenUnit table with only the Id of units whose exact type is ScreenUnit.
        /// </summary>
        private KeyValuePair<string, string> GetView21()
        {
            // A unit of a type derived from ScreenUnit fails IS OF (ONLY ...) and has no row here.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UnitSet_ScreenUnit", "\r\n    SELECT VALUE -- Constructing UnitSe" +
                    "t_ScreenUnit\r\n        [CoCoS.DataAccess.Store.UnitSet_ScreenUnit](T1.[UnitSet_Scr" +
                    "eenUnit.Id])\r\n    FROM (\r\n        SELECT \r\n            T.Id AS [UnitSet_ScreenUnit.I" +
                    "d], \r\n            True AS _from0\r\n        FROM CoCoSEntities.UnitSet AS T\r\n        WH" +
                    "ERE T IS OF (ONLY [CoCoS.DataAccess.ScreenUnit])\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the VideoInBoxUnit table, holding only the Id of units of that exact type.
        /// </summary>
        private KeyValuePair<string, string> GetView22()
        {
            // Same one-column, type-filtered shape as the other unit views; _from0 is projected
            // but not passed to the constructor.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UnitSet_VideoInBoxUnit", "\r\n    SELECT VALUE -- Constructing Un" +
                    "itSet_VideoInBoxUnit\r\n        [CoCoS.DataAccess.Store.UnitSet_VideoInBoxUnit](T1.[Uni" +
                    "tSet_VideoInBoxUnit.Id])\r\n    FROM (\r\n        SELECT \r\n            T.Id AS [UnitSe" +
                    "t_VideoInBoxUnit.Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.Un" +
                    "itSet AS T\r\n        WHERE T IS OF (ONLY [CoCoS.DataAccess.VideoInBoxUnit])\r\n    ) AS" +
                    " T1");
        }
        
        /// <summary>
        /// Builds the CentreUnit table from units whose exact type is CentreUnit, carrying only the
        /// Id.
        /// </summary>
        private KeyValuePair<string, string> GetView23()
        {
            // Rows here and in the base unit view share the Id, which is how a centre unit's base
            // columns and its type row are tied together.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UnitSet_CentreUnit", "\r\n    SELECT VALUE -- Constructing UnitS" +
                    "et_CentreUnit\r\n        [CoCoS.DataAccess.Store.UnitSet_CentreUnit](T1.[UnitSet_Cen" +
                    "treUnit.Id])\r\n    FROM (\r\n        SELECT \r\n            T.Id AS [UnitSet_CentreUnit." +
                    "Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.UnitSet AS T\r\n        WHE" +
                    "RE T IS OF (ONLY [CoCoS.DataAccess.CentreUnit])\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the VideoOutBoxUnit table, keyed only by Id for units of that exact type.
        /// </summary>
        private KeyValuePair<string, string> GetView24()
        {
            // Mirrors the VideoInBoxUnit view apart from the type named in the filter and the
            // constructor, so the two stay separate tables.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UnitSet_VideoOutBoxUnit", "\r\n    SELECT VALUE -- Constructing Un" +
                    "itSet_VideoOutBoxUnit\r\n        [CoCoS.DataAccess.Store.UnitSet_VideoOutBoxUnit](T1.[Un" +
                    "itSet_VideoOutBoxUnit.Id])\r\n    FROM (\r\n        SELECT \r\n            T.Id AS [Unit" +
                    "Set_VideoOutBoxUnit.Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.U" +
                    "nitSet AS T\r\n        WHERE T IS OF (ONLY [CoCoS.DataAccess.VideoOutBoxUnit])\r\n    ) AS" +
                    " T1");
        }
        
        /// <summary>
        /// Builds the NetworkExtensionUnit table, holding the Id of each unit whose exact type is
        /// NetworkExtensionUnit.
        /// </summary>
        private KeyValuePair<string, string> GetView25()
        {
            // Like the other unit subtype views, it reads nothing but the key, so the base unit
            // view is where this type's shared properties are stored.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UnitSet_NetworkExtensionUnit", "\r\n    SELECT VALUE -- Constructin" +
                    "g UnitSet_NetworkExtensionUnit\r\n        [CoCoS.DataAccess.Store.UnitSet_NetworkExte" +
                    "nsionUnit](T1.[UnitSet_NetworkExtensionUnit.Id])\r\n    FROM (\r\n        SELECT \r\n     " +
                    "       T.Id AS [UnitSet_NetworkExtensionUnit.Id], \r\n            True AS _from0\r\n    " +
                    "    FROM CoCoSEntities.UnitSet AS T\r\n        WHERE T IS OF (ONLY [CoCoS.DataAccess.N" +
                    "etworkExtensionUnit])\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the binary-data table by projecting each BinaryDataSet entity's Id, Data and
        /// Type; the picture and background image keys in the user and synoptic views point to rows
        /// of this table.
        /// </summary>
        private KeyValuePair<string, string> GetView26()
        {
            // There is no join or type filter, so every binary data entity yields exactly one row,
            // whether or not any user or synoptic refers to it.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.BinaryDataSet", "\r\n    SELECT VALUE -- Constructing BinaryDa" +
                    "taSet\r\n        [CoCoS.DataAccess.Store.BinaryDataSet](T1.BinaryDataSet_Id, T1.Bina" +
                    "ryDataSet_Data, T1.BinaryDataSet_Type)\r\n    FROM (\r\n        SELECT \r\n            T.I" +
                    "d AS BinaryDataSet_Id, \r\n            T.Data AS BinaryDataSet_Data, \r\n            T.T" +
                    "ype AS BinaryDataSet_Type, \r\n            True AS _from0\r\n        FROM CoCoSEntities" +
                    ".BinaryDataSet AS T\r\n    ) AS T1");
        }
    }
}
