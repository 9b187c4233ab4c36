/*
 * Supplies Entity Framework mapping views as pairs of an extent name and an Entity SQL query. Each
 * private GetView method builds one pair. Methods keyed by a CoCoSDataAccessStoreContainer set
 * describe a store table in terms of the CoCoSEntities conceptual sets: they either copy an
 * entity's columns or, for link sets, read the key of each association end. Methods keyed by a
 * CoCoSEntities set work the other way round, building conceptual entities from store rows and
 * attaching relationship references from foreign-key columns. The methods share no state and can
 * be called in any order, and each call returns a new pair built from constant text.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.Collections.Generic;
    using System.Data.Mapping;

    /// <summary>
    /// Implements a storage set of EntityViews.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets1D33A5CB3CC5641205E8B19B3494A4DA899A6CC3F836F202517C025F7A6BB7BF : EntityViewContainer
    {
        /// <summary>
        /// Maps the store CustomLabelSet table from the conceptual CustomLabelSet set. The Key of
        /// the pair names the extent being defined, and the Value is the query. The inner SELECT
        /// renames each property with a CustomLabelSet_ prefix, and the outer SELECT VALUE passes
        /// those aliases to the store type constructor. Entity SQL type constructors are
        /// positional, so the argument list must keep the member order of the store type.
        /// </summary>
        private KeyValuePair<string, string> GetView61()
        {
            // The CRLFs and indentation in the query are whitespace to Entity SQL. However, "--
            // Constructing CustomLabelSet" is a line comment that ends at the next CRLF. Removing
            // that line break would comment out the type constructor that follows it and break the
            // query.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.CustomLabelSet", "\r\n    SELECT VALUE -- Constructing CustomLabelSet\r\n        [CoCoS.DataAccess.Store.CustomLabelSet](T1.CustomLabelSet_Id, T1.CustomLabelSet_Text, T1.CustomLabelSet_FontColorHex, T1.CustomLabelSet_RoomId, T1.CustomLabelSet_Index)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS CustomLabelSet_Id, \r\n            T.Text AS CustomLabelSet_Text, \r\n            T.FontColorHex AS CustomLabelSet_FontColorHex, \r\n            T.RoomId AS CustomLabelSet_RoomId, \r\n            T.Index AS CustomLabelSet_Index, \r\n            True AS _from0\r\n        FROM CoCoSEntities.CustomLabelSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store VoteParticipantSet table by copying four scalar properties one-to-one.
        /// VotingAgendaItemId and MeetingUserId are read as plain properties of the conceptual
        /// entity, not through association keys, so no Key() call appears here.
        /// </summary>
        private KeyValuePair<string, string> GetView62()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.VoteParticipantSet", "\r\n    SELECT VALUE -- Constructing VoteParticipantSet\r\n        [CoCoS.DataAccess.Store.VoteParticipantSet](T1.VoteParticipantSet_Id, T1.VoteParticipantSet_VotingAgendaItemId, T1.VoteParticipantSet_MeetingUserId, T1.VoteParticipantSet_SeatNumber)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS VoteParticipantSet_Id, \r\n            T.VotingAgendaItemId AS VoteParticipantSet_VotingAgendaItemId, \r\n            T.MeetingUserId AS VoteParticipantSet_MeetingUserId, \r\n            T.SeatNumber AS VoteParticipantSet_SeatNumber, \r\n            True AS _from0\r\n        FROM CoCoSEntities.VoteParticipantSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store MeetingSeatDetailSet table from the conceptual set with the same
        /// one-to-one copy. Each of the four properties gets a MeetingSeatDetailSet_ alias, and the
        /// constructor consumes those aliases in the same order.
        /// </summary>
        private KeyValuePair<string, string> GetView63()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.MeetingSeatDetailSet", "\r\n    SELECT VALUE -- Constructing MeetingSeatDetailSet\r\n        [CoCoS.DataAccess.Store.MeetingSeatDetailSet](T1.MeetingSeatDetailSet_Id, T1.MeetingSeatDetailSet_SeatNumber, T1.MeetingSeatDetailSet_MeetingId, T1.MeetingSeatDetailSet_SensitivityOffset)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS MeetingSeatDetailSet_Id, \r\n            T.SeatNumber AS MeetingSeatDetailSet_SeatNumber, \r\n            T.MeetingId AS MeetingSeatDetailSet_MeetingId, \r\n            T.SensitivityOffset AS MeetingSeatDetailSet_SensitivityOffset, \r\n            True AS _from0\r\n        FROM CoCoSEntities.MeetingSeatDetailSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store DelegateLoginBehaviorSet table. Its six columns match the
        /// DelegateLogoutBehaviorSet view below. The two queries are separate strings, so a column
        /// change made to one entity type has to be repeated by hand in the other query.
        /// </summary>
        private KeyValuePair<string, string> GetView64()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.DelegateLoginBehaviorSet", "\r\n    SELECT VALUE -- Constructing DelegateLoginBehaviorSet\r\n        [CoCoS.DataAccess.Store.DelegateLoginBehaviorSet](T1.DelegateLoginBehaviorSet_Id, T1.DelegateLoginBehaviorSet_TimeStamp, T1.DelegateLoginBehaviorSet_MeetingUserId, T1.DelegateLoginBehaviorSet_MeetingId, T1.DelegateLoginBehaviorSet_SeatNumber, T1.DelegateLoginBehaviorSet_Type)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS DelegateLoginBehaviorSet_Id, \r\n            T.TimeStamp AS DelegateLoginBehaviorSet_TimeStamp, \r\n            T.MeetingUserId AS DelegateLoginBehaviorSet_MeetingUserId, \r\n            T.MeetingId AS DelegateLoginBehaviorSet_MeetingId, \r\n            T.SeatNumber AS DelegateLoginBehaviorSet_SeatNumber, \r\n            T.Type AS DelegateLoginBehaviorSet_Type, \r\n            True AS _from0\r\n        FROM CoCoSEntities.DelegateLoginBehaviorSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store DelegateLogoutBehaviorSet table. It copies Id, TimeStamp, MeetingUserId,
        /// MeetingId, SeatNumber and Type one-to-one. If a property is added to the conceptual
        /// type, it must appear both in the inner SELECT and, at the matching position, in the
        /// constructor.
        /// </summary>
        private KeyValuePair<string, string> GetView65()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.DelegateLogoutBehaviorSet", "\r\n    SELECT VALUE -- Constructing DelegateLogoutBehaviorSet\r\n        [CoCoS.DataAccess.Store.DelegateLogoutBehaviorSet](T1.DelegateLogoutBehaviorSet_Id, T1.DelegateLogoutBehaviorSet_TimeStamp, T1.DelegateLogoutBehaviorSet_MeetingUserId, T1.DelegateLogoutBehaviorSet_MeetingId, T1.DelegateLogoutBehaviorSet_SeatNumber, T1.DelegateLogoutBehaviorSet_Type)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS DelegateLogoutBehaviorSet_Id, \r\n            T.TimeStamp AS DelegateLogoutBehaviorSet_TimeStamp, \r\n            T.MeetingUserId AS DelegateLogoutBehaviorSet_MeetingUserId, \r\n            T.MeetingId AS DelegateLogoutBehaviorSet_MeetingId, \r\n            T.SeatNumber AS DelegateLogoutBehaviorSet_SeatNumber, \r\n            T.Type AS DelegateLogoutBehaviorSet_Type, \r\n            True AS _from0\r\n        FROM CoCoSEntities.DelegateLogoutBehaviorSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store AgendaItemSessionSet table, copying the start and end times and the
        /// owning agenda item id unchanged. No conversion happens here, so whatever values the
        /// conceptual entity holds are passed straight into the store row.
        /// </summary>
        private KeyValuePair<string, string> GetView66()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.AgendaItemSessionSet", "\r\n    SELECT VALUE -- Constructing AgendaItemSessionSet\r\n        [CoCoS.DataAccess.Store.AgendaItemSessionSet](T1.AgendaItemSessionSet_Id, T1.AgendaItemSessionSet_StartTime, T1.AgendaItemSessionSet_EndTime, T1.AgendaItemSessionSet_AgendaItemId)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS AgendaItemSessionSet_Id, \r\n            T.StartTime AS AgendaItemSessionSet_StartTime, \r\n            T.EndTime AS AgendaItemSessionSet_EndTime, \r\n            T.AgendaItemId AS AgendaItemSessionSet_AgendaItemId, \r\n            True AS _from0\r\n        FROM CoCoSEntities.AgendaItemSessionSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store MicrophoneRequestSet table. Here the constructor takes MeetingId before
        /// SeatNumber, following this store type's member order.
        /// </summary>
        private KeyValuePair<string, string> GetView67()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.MicrophoneRequestSet", "\r\n    SELECT VALUE -- Constructing MicrophoneRequestSet\r\n        [CoCoS.DataAccess.Store.MicrophoneRequestSet](T1.MicrophoneRequestSet_Id, T1.MicrophoneRequestSet_TimeStamp, T1.MicrophoneRequestSet_MeetingUserId, T1.MicrophoneRequestSet_MeetingId, T1.MicrophoneRequestSet_SeatNumber)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS MicrophoneRequestSet_Id, \r\n            T.TimeStamp AS MicrophoneRequestSet_TimeStamp, \r\n            T.MeetingUserId AS MicrophoneRequestSet_MeetingUserId, \r\n            T.MeetingId AS MicrophoneRequestSet_MeetingId, \r\n            T.SeatNumber AS MicrophoneRequestSet_SeatNumber, \r\n            True AS _from0\r\n        FROM CoCoSEntities.MicrophoneRequestSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store MicrophoneSpeakBehaviorSet table. Unlike the MicrophoneRequestSet view,
        /// SeatNumber comes before MeetingId in the constructor. Each argument list follows its own
        /// type's member order, so copying a list from one view to another can silently swap values
        /// of the same type.
        /// </summary>
        private KeyValuePair<string, string> GetView68()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.MicrophoneSpeakBehaviorSet", "\r\n    SELECT VALUE -- Constructing MicrophoneSpeakBehaviorSet\r\n        [CoCoS.DataAccess.Store.MicrophoneSpeakBehaviorSet](T1.MicrophoneSpeakBehaviorSet_Id, T1.MicrophoneSpeakBehaviorSet_StartTime, T1.MicrophoneSpeakBehaviorSet_EndTime, T1.MicrophoneSpeakBehaviorSet_MeetingUserId, T1.MicrophoneSpeakBehaviorSet_SeatNumber, T1.MicrophoneSpeakBehaviorSet_MeetingId)\r\n    FROM (\r\n        SELECT \r\n            T.Id AS MicrophoneSpeakBehaviorSet_Id, \r\n            T.StartTime AS MicrophoneSpeakBehaviorSet_StartTime, \r\n            T.EndTime AS MicrophoneSpeakBehaviorSet_EndTime, \r\n            T.MeetingUserId AS MicrophoneSpeakBehaviorSet_MeetingUserId, \r\n            T.SeatNumber AS MicrophoneSpeakBehaviorSet_SeatNumber, \r\n            T.MeetingId AS MicrophoneSpeakBehaviorSet_MeetingId, \r\n            True AS _from0\r\n        FROM CoCoSEntities.MicrophoneSpeakBehaviorSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store link table between voting options and voting agenda items from the
        /// conceptual association set. Each association instance T holds references to its two
        /// ends, and Key(T.End).Id extracts the Id from each reference. For example, a link between
        /// option 3 and agenda item 12 becomes the store row (3, 12).
        /// </summary>
        private KeyValuePair<string, string> GetView69()
        {
            // The aliases contain a dot, so they must be bracketed both where they are defined and
            // where the constructor reads them. The bracketed names must match exactly on both
            // sides.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.VotingOptionVotingAgendaItem", "\r\n    SELECT VALUE -- Constructing VotingOptionVotingAgendaItem\r\n        [CoCoS.DataAccess.Store.VotingOptionVotingAgendaItem](T1.[VotingOptionVotingAgendaItem.VotingOptions_Id], T1.[VotingOptionVotingAgendaItem.VotingAgendaItems_Id])\r\n    FROM (\r\n        SELECT \r\n            Key(T.VotingOption).Id AS [VotingOptionVotingAgendaItem.VotingOptions_Id], \r\n            Key(T.VotingAgendaItem).Id AS [VotingOptionVotingAgendaItem.VotingAgendaItems_Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.VotingOptionVotingAgendaItem AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store UserLecturerAgendaItem link table. The User end key fills the Users_Id
        /// column and the LecturerAgendaItem end key fills the LecturerAgendaItems_Id column, in
        /// that order.
        /// </summary>
        private KeyValuePair<string, string> GetView70()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UserLecturerAgendaItem", "\r\n    SELECT VALUE -- Constructing UserLecturerAgendaItem\r\n        [CoCoS.DataAccess.Store.UserLecturerAgendaItem](T1.[UserLecturerAgendaItem.Users_Id], T1.[UserLecturerAgendaItem.LecturerAgendaItems_Id])\r\n    FROM (\r\n        SELECT \r\n            Key(T.User).Id AS [UserLecturerAgendaItem.Users_Id], \r\n            Key(T.LecturerAgendaItem).Id AS [UserLecturerAgendaItem.LecturerAgendaItems_Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.UserLecturerAgendaItem AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store UserGroup link table from the User and Group ends of the conceptual
        /// association.
        /// </summary>
        private KeyValuePair<string, string> GetView71()
        {
            // Group is bracketed because GROUP is an Entity SQL reserved word. Without the
            // brackets, T.Group would not parse as a member access.
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.UserGroup", "\r\n    SELECT VALUE -- Constructing UserGroup\r\n        [CoCoS.DataAccess.Store.UserGroup](T1.[UserGroup.Users_Id], T1.[UserGroup.Groups_Id])\r\n    FROM (\r\n        SELECT \r\n            Key(T.User).Id AS [UserGroup.Users_Id], \r\n            Key(T.[Group]).Id AS [UserGroup.Groups_Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.UserGroup AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store SeatUnit link table, pairing the key of the Seat end with the key of the
        /// Unit end.
        /// </summary>
        private KeyValuePair<string, string> GetView72()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.SeatUnit", "\r\n    SELECT VALUE -- Constructing SeatUnit\r\n        [CoCoS.DataAccess.Store.SeatUnit](T1.[SeatUnit.Seats_Id], T1.[SeatUnit.Units_Id])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Seat).Id AS [SeatUnit.Seats_Id], \r\n            Key(T.Unit).Id AS [SeatUnit.Units_Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.SeatUnit AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store MeetingUserGroup link table. As in UserGroup, the Group end is escaped as
        /// [Group] because of the reserved word.
        /// </summary>
        private KeyValuePair<string, string> GetView73()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.MeetingUserGroup", "\r\n    SELECT VALUE -- Constructing MeetingUserGroup\r\n        [CoCoS.DataAccess.Store.MeetingUserGroup](T1.[MeetingUserGroup.MeetingUsers_Id], T1.[MeetingUserGroup.Groups_Id])\r\n    FROM (\r\n        SELECT \r\n            Key(T.MeetingUser).Id AS [MeetingUserGroup.MeetingUsers_Id], \r\n            Key(T.[Group]).Id AS [MeetingUserGroup.Groups_Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.MeetingUserGroup AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store MeetingUserMeetingGroup link table. MeetingGroup is not a reserved word,
        /// so its end needs no brackets, while the dotted aliases still do.
        /// </summary>
        private KeyValuePair<string, string> GetView74()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.MeetingUserMeetingGroup", "\r\n    SELECT VALUE -- Constructing MeetingUserMeetingGroup\r\n        [CoCoS.DataAccess.Store.MeetingUserMeetingGroup](T1.[MeetingUserMeetingGroup.MeetingUsers_Id], T1.[MeetingUserMeetingGroup.MeetingGroups_Id])\r\n    FROM (\r\n        SELECT \r\n            Key(T.MeetingUser).Id AS [MeetingUserMeetingGroup.MeetingUsers_Id], \r\n            Key(T.MeetingGroup).Id AS [MeetingUserMeetingGroup.MeetingGroups_Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.MeetingUserMeetingGroup AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store VotingTemplateVotingOption link table. The alias names, such as
        /// VotingTemplate_Id and VotingOptions_Id, must be written exactly as the constructor
        /// references them. A mismatch in spelling or plurality makes the query fail to resolve.
        /// </summary>
        private KeyValuePair<string, string> GetView75()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.VotingTemplateVotingOption", "\r\n    SELECT VALUE -- Constructing VotingTemplateVotingOption\r\n        [CoCoS.DataAccess.Store.VotingTemplateVotingOption](T1.[VotingTemplateVotingOption.VotingTemplate_Id], T1.[VotingTemplateVotingOption.VotingOptions_Id])\r\n    FROM (\r\n        SELECT \r\n            Key(T.VotingTemplate).Id AS [VotingTemplateVotingOption.VotingTemplate_Id], \r\n            Key(T.VotingOption).Id AS [VotingTemplateVotingOption.VotingOptions_Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.VotingTemplateVotingOption AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store DocumentAgendaItem link table from the Document and AgendaItem ends of
        /// the conceptual association.
        /// </summary>
        private KeyValuePair<string, string> GetView76()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.DocumentAgendaItem", "\r\n    SELECT VALUE -- Constructing DocumentAgendaItem\r\n        [CoCoS.DataAccess.Store.DocumentAgendaItem](T1.[DocumentAgendaItem.Documents_Id], T1.[DocumentAgendaItem.AgendaItems_Id])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Document).Id AS [DocumentAgendaItem.Documents_Id], \r\n            Key(T.AgendaItem).Id AS [DocumentAgendaItem.AgendaItems_Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.DocumentAgendaItem AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store ServiceMeeting link table. The Service end key comes first and the
        /// Meeting end key second, matching the constructor arguments.
        /// </summary>
        private KeyValuePair<string, string> GetView77()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.ServiceMeeting", "\r\n    SELECT VALUE -- Constructing ServiceMeeting\r\n        [CoCoS.DataAccess.Store.ServiceMeeting](T1.[ServiceMeeting.Services_Id], T1.[ServiceMeeting.Meetings_Id])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Service).Id AS [ServiceMeeting.Services_Id], \r\n            Key(T.Meeting).Id AS [ServiceMeeting.Meetings_Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.ServiceMeeting AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps the store IBoothIDeskUnit link table from the IBooth and IDeskUnit ends. Both end
        /// keys are read through Key(...).Id, like the other link views.
        /// </summary>
        private KeyValuePair<string, string> GetView78()
        {
            return new KeyValuePair<string, string>("CoCoSDataAccessStoreContainer.IBoothIDeskUnit", "\r\n    SELECT VALUE -- Constructing IBoothIDeskUnit\r\n        [CoCoS.DataAccess.Store.IBoothIDeskUnit](T1.[IBoothIDeskUnit.IBooths_Id], T1.[IBoothIDeskUnit.IDeskUnits_Id])\r\n    FROM (\r\n        SELECT \r\n            Key(T.IBooth).Id AS [IBoothIDeskUnit.IBooths_Id], \r\n            Key(T.IDeskUnit).Id AS [IBoothIDeskUnit.IDeskUnits_Id], \r\n            True AS _from0\r\n        FROM CoCoSEntities.IBoothIDeskUnit AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Builds conceptual Room entities from the store RoomSet table, the opposite direction to
        /// the views above. The Key is the CoCoSEntities extent, and the query reads FROM the store
        /// container.
        /// </summary>
        private KeyValuePair<string, string> GetView79()
        {
            // WITH RELATIONSHIP attaches a reference for the BinaryDataRoom association without
            // loading the BinaryData entity. For a store row whose DefaultNameplate_Id is 7,
            // CREATEREF builds a reference to the BinaryData with key 7 in BinaryDataSet.
            // Settings_CPU is given the dotted alias [Room.Settings_CPU] and must be read back
            // under that bracketed name.
            return new KeyValuePair<string, string>("CoCoSEntities.RoomSet", "\r\n    SELECT VALUE -- Constructing RoomSet\r\n        [CoCoS.DataAccess.Room](T1.Room_Id, T1.Room_Name, T1.Room_Description, T1.Room_Number, T1.Room_LocationDescription, T1.Room_State, T1.Room_Settings, T1.Room_Crudstamps, T1.[Room.Settings_CPU], T1.Room_AccessPoints, T1.Room_ServerGUID, T1.Room_UserName, T1.Room_Password, T1.Room_CustomerCode, T1.Room_DefaultBadgeWriter) WITH \r\n        RELATIONSHIP(CREATEREF(CoCoSEntities.BinaryDataSet, ROW(T1.BinaryDataRoom_BinaryData_Id),[CoCoS.DataAccess.BinaryData]),[CoCoS.DataAccess.BinaryDataRoom],Room,BinaryData) \r\n    FROM (\r\n        SELECT \r\n            T.Id AS Room_Id, \r\n            T.Name AS Room_Name, \r\n            T.Description AS Room_Description, \r\n            T.Number AS Room_Number, \r\n            T.LocationDescription AS Room_LocationDescription, \r\n            T.State AS Room_State, \r\n            T.Settings AS Room_Settings, \r\n            T.Crudstamps AS Room_Crudstamps, \r\n            T.Settings_CPU AS [Room.Settings_CPU], \r\n            T.AccessPoints AS Room_AccessPoints, \r\n            T.ServerGUID AS Room_ServerGUID, \r\n            T.UserName AS Room_UserName, \r\n            T.Password AS Room_Password, \r\n            T.CustomerCode AS Room_CustomerCode, \r\n            T.DefaultBadgeWriter AS Room_DefaultBadgeWriter, \r\n            True AS _from0, \r\n            T.DefaultNameplate_Id AS BinaryDataRoom_BinaryData_Id\r\n        FROM CoCoSDataAccessStoreContainer.RoomSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Builds the conceptual MeetingSet view from the store MeetingSet table. Because the query
        /// is long, it is assembled from many fixed fragments instead of a single literal. The
        /// resulting string is the plain concatenation of those fragments, in order.
        /// </summary>
        private KeyValuePair<string, string> GetView80()
        {
            // The capacity only presizes the buffer so the appends do not reallocate. If the text
            // grows past it, the StringBuilder expands itself, so the number does not limit the
            // query length.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(5336);
            // Fragments break at arbitrary points, often inside an identifier, as with
            // Meeting_IsTemplateMeet followed by ing. When editing, change the joined text and
            // make sure every identifier still reads whole across each fragment boundary.
            builder.Append("\r\n    SELECT VALUE -- Constructing MeetingSet\r\n        [CoCoS.DataAccess.Meeting");
            builder.Append("](T1.Meeting_Id, T1.Meeting_Title, T1.Meeting_Description, T1.Meeting_Start, T1.");
            builder.Append("Meeting_End, T1.Meeting_State, T1.Meeting_IsTemporary, T1.Meeting_IsTemplateMeet");
            builder.Append("ing, T1.Meeting_DefaultLanguageId, T1.Meeting_MeetingTime, T1.Meeting_WantedMeet");
            builder.Append("ingTime, T1.Meeting_TCastCode, T1.Meeting_IsTCasted, T1.Meeting_TcastProfileInde");
            builder.Append("x, T1.Meeting_IsTitleEditable, T1.Meeting_AgendaItemEditOption, T1.Meeting_IsPri");
            builder.Append("nt, T1.Meeting_VoteMaster, T1.Meeting_IsVoteMasterUsed, T1.Meeting_ShowSeatNames");
            builder.Append(", T1.Meeting_ShowDelegateNames, T1.Meeting_ShowGroupNames, T1.Meeting_MeetingAut");
            builder.Append("henticationMod, T1.Meeting_MeetingAuthenticationType, T1.Meeting_IsAutostartTemp");
            builder.Append("lateMeeting, T1.Meeting_NameplateEnabled, T1.Meeting_FrontBitmap, T1.Meeting_Bac");
            builder.Append("kBitmap, T1.[Meeting.Nameplate_Layout], T1.Meeting_CoconAuthenticationMode, T1.M");
            builder.Append("eeting_LoginAuthenticationType, T1.Meeting_UseInstantAdvancedSpeechTimer, T1.Mee");
            // The WITH clause attaches six relationship references to each Meeting. Each reference
            // is built from a foreign-key alias selected in the inner query and names the
            // association and its two roles.
            builder.Append("ting_IsParticipantMandatory) WITH \r\n        RELATIONSHIP(CREATEREF(CoCoSEntities");
            builder.Append(".ConferenceSettingsSet, ROW(T1.ConferenceSettingsMeeting_ConferenceSettings_Id),");
            builder.Append("[CoCoS.DataAccess.ConferenceSettings]),[CoCoS.DataAccess.ConferenceSettingsMeeti");
            builder.Append("ng],Meeting,ConferenceSettings) \r\n        RELATIONSHIP(CREATEREF(CoCoSEntities.S");
            builder.Append("peechTimeSettingsSet, ROW(T1.IndividualSpeechTimeSettingsMeeting_IndividualSpeec");
            builder.Append("hTimeSettings_Id),[CoCoS.DataAccess.IndividualSpeechTimeSettings]),[CoCoS.DataAc");
            builder.Append("cess.IndividualSpeechTimeSettingsMeeting],Meeting,IndividualSpeechTimeSettings) ");
            // Five of the six references target CoCoSEntities.SpeechTimeSettingsSet, yet each
            // names a different entity type as CREATEREF's third argument. That argument sets the
            // type of the reference, so the same set yields individual, meeting, group,
            // agenda-item and voting time settings.
            builder.Append("\r\n        RELATIONSHIP(CREATEREF(CoCoSEntities.SpeechTimeSettingsSet, ROW(T1.Mee");
            builder.Append("tingSpeechTimeSettingsMeeting_MeetingSpeechTimeSettings_Id),[CoCoS.DataAccess.Me");
            builder.Append("etingSpeechTimeSettings]),[CoCoS.DataAccess.MeetingSpeechTimeSettingsMeeting],Me");
            builder.Append("eting,MeetingSpeechTimeSettings) \r\n        RELATIONSHIP(CREATEREF(CoCoSEntities.");
            builder.Append("SpeechTimeSettingsSet, ROW(T1.GroupSpeechTimeSettingsMeeting_GroupSpeechTimeSett");
            builder.Append("ings_Id),[CoCoS.DataAccess.GroupSpeechTimeSettings]),[CoCoS.DataAccess.GroupSpee");
            builder.Append("chTimeSettingsMeeting],Meeting,GroupSpeechTimeSettings) \r\n        RELATIONSHIP(C");
            builder.Append("REATEREF(CoCoSEntities.SpeechTimeSettingsSet, ROW(T1.AgendaItemSpeechTimeSetting");
            builder.Append("sMeeting_AgendaItemSpeechTimeSettings_Id),[CoCoS.DataAccess.AgendaItemSpeechTime");
            builder.Append("Settings]),[CoCoS.DataAccess.AgendaItemSpeechTimeSettingsMeeting],Meeting,Agenda");
            builder.Append("ItemSpeechTimeSettings) \r\n        RELATIONSHIP(CREATEREF(CoCoSEntities.SpeechTim");
            builder.Append("eSettingsSet, ROW(T1.VotingAgendaTimeSettingMeeting_VotingAgendaTimeSetting_Id),");
            builder.Append("[CoCoS.DataAccess.VotingAgendaTimeSettings]),[CoCoS.DataAccess.VotingAgendaTimeS");
            // The inner SELECT renames every store column with a Meeting_ prefix. The outer
            // constructor reads the columns only through these aliases.
            builder.Append("ettingMeeting],Meeting,VotingAgendaTimeSetting) \r\n    FROM (\r\n        SELECT \r\n            ");
            builder.Append("T.Id AS Meeting_Id, \r\n            T.Title AS Meeting_Title, \r\n            ");
            builder.Append("T.Description AS Meeting_Description, \r\n            T.Start AS Meeting_Star");
            // End is bracketed as T.[End] because END is an Entity SQL reserved word. The alias
            // Meeting_End needs no escaping.
            builder.Append("t, \r\n            T.[End] AS Meeting_End, \r\n            T.State AS Meeting_State,");
            builder.Append(" \r\n            T.IsTemporary AS Meeting_IsTemporary, \r\n            T.IsTemplateM");
            builder.Append("eeting AS Meeting_IsTemplateMeeting, \r\n            T.DefaultLanguageId AS Meetin");
            builder.Append("g_DefaultLanguageId, \r\n            T.MeetingTime AS Meeting_MeetingTime, \r\n            ");
            builder.Append("T.WantedMeetingTime AS Meeting_WantedMeetingTime, \r\n            T.TCastCo");
            builder.Append("de AS Meeting_TCastCode, \r\n            T.IsTCasted AS Meeting_IsTCasted, \r\n            ");
            builder.Append("T.TcastProfileIndex AS Meeting_TcastProfileIndex, \r\n            T.IsTitle");
            builder.Append("Editable AS Meeting_IsTitleEditable, \r\n            T.AgendaItemEditOption AS Mee");
            builder.Append("ting_AgendaItemEditOption, \r\n            T.IsPrint AS Meeting_IsPrint, \r\n            ");
            builder.Append("T.VoteMaster AS Meeting_VoteMaster, \r\n            T.IsVoteMasterUsed AS Mee");
            builder.Append("ting_IsVoteMasterUsed, \r\n            T.ShowSeatNames AS Meeting_ShowSeatNames, \r\n");
            builder.Append("            T.ShowDelegateNames AS Meeting_ShowDelegateNames, \r\n            T.S");
            builder.Append("howGroupNames AS Meeting_ShowGroupNames, \r\n            T.MeetingAuthenticationMo");
            builder.Append("d AS Meeting_MeetingAuthenticationMod, \r\n            T.MeetingAuthenticationType");
            builder.Append(" AS Meeting_MeetingAuthenticationType, \r\n            T.IsAutostartTemplateMeetin");
            builder.Append("g AS Meeting_IsAutostartTemplateMeeting, \r\n            T.NameplateEnabled AS Mee");
            builder.Append("ting_NameplateEnabled, \r\n            T.FrontBitmap AS Meeting_FrontBitmap, \r\n      ");
            builder.Append("      T.BackBitmap AS Meeting_BackBitmap, \r\n            T.Nameplate_Layout AS");
            // Nameplate_Layout is given the dotted alias [Meeting.Nameplate_Layout], which the
            // constructor reads under exactly that bracketed name.
            builder.Append(" [Meeting.Nameplate_Layout], \r\n            T.CoconAuthenticationMode AS Meeting_");
            builder.Append("CoconAuthenticationMode, \r\n            T.LoginAuthenticationType AS Meeting_Logi");
            builder.Append("nAuthenticationType, \r\n            T.UseInstantAdvancedSpeechTimer AS Meeting_Us");
            builder.Append("eInstantAdvancedSpeechTimer, \r\n            T.IsParticipantMandatory AS Meeting_I");
            // The six _Id columns after _from0 feed the ROW(...) arguments of the RELATIONSHIP
            // clauses, not the constructor. Renaming one of them requires the same change in its
            // ROW reference.
            builder.Append("sParticipantMandatory, \r\n            True AS _from0, \r\n            T.ConferenceS");
            builder.Append("ettings_Id AS ConferenceSettingsMeeting_ConferenceSettings_Id, \r\n            T.I");
            builder.Append("ndividualSpeechTimeSettings_Id AS IndividualSpeechTimeSettingsMeeting_Individual");
            builder.Append("SpeechTimeSettings_Id, \r\n            T.MeetingSpeechTimeSettings_Id AS MeetingSp");
            builder.Append("eechTimeSettingsMeeting_MeetingSpeechTimeSettings_Id, \r\n            T.GroupSpeec");
            builder.Append("hTimeSettings_Id AS GroupSpeechTimeSettingsMeeting_GroupSpeechTimeSettings_Id, \r\n");
            builder.Append("            T.AgendaItemSpeechTimeSettings_Id AS AgendaItemSpeechTimeSettingsMe");
            builder.Append("eting_AgendaItemSpeechTimeSettings_Id, \r\n            T.VotingAgendaTimeSettings_");
            builder.Append("Id AS VotingAgendaTimeSettingMeeting_VotingAgendaTimeSetting_Id\r\n        FROM Co");
            // The inner query reads the store MeetingSet table, closing the derived table T1 that
            // both the constructor and the relationship clauses read from.
            builder.Append("CoSDataAccessStoreContainer.MeetingSet AS T\r\n    ) AS T1");
            // The assembled text is turned into a string once and paired with the conceptual
            // MeetingSet extent name.
            return new KeyValuePair<string, string>("CoCoSEntities.MeetingSet", builder.ToString());
        }

        /// <summary>
        /// Builds conceptual Language entities from the store LanguageSet table and attaches the
        /// BinaryDataLanguage relationship.
        /// </summary>
        private KeyValuePair<string, string> GetView81()
        {
            // The store column IconData_Id becomes the key of the related BinaryData. For example,
            // a language row with IconData_Id 4 gets a reference to the BinaryData with key 4
            // under the Language and BinaryData roles. Language_ISO is copied unchanged.
            return new KeyValuePair<string, string>("CoCoSEntities.LanguageSet", "\r\n    SELECT VALUE -- Constructing LanguageSet\r\n        [CoCoS.DataAccess.Language](T1.Language_Id, T1.Language_Name, T1.Language_Description, T1.Language_IsDefaultLanguage, T1.Language_ISO) WITH \r\n        RELATIONSHIP(CREATEREF(CoCoSEntities.BinaryDataSet, ROW(T1.BinaryDataLanguage_BinaryData_Id),[CoCoS.DataAccess.BinaryData]),[CoCoS.DataAccess.BinaryDataLanguage],Language,BinaryData) \r\n    FROM (\r\n        SELECT \r\n            T.Id AS Language_Id, \r\n            T.Name AS Language_Name, \r\n            T.Description AS Language_Description, \r\n            T.IsDefaultLanguage AS Language_IsDefaultLanguage, \r\n            T.ISO AS Language_ISO, \r\n            True AS _from0, \r\n            T.IconData_Id AS BinaryDataLanguage_BinaryData_Id\r\n        FROM CoCoSDataAccessStoreContainer.LanguageSet AS T\r\n    ) AS T1");
        }
    }
}
