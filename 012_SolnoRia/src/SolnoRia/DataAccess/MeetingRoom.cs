/*
 * Holds one meeting-room row as an Entity Framework entity: an integer key, a master-room flag,
 * two double offsets, a required RoomId and an optional DefaultSynopticId, plus navigation to one
 * Meeting, one Room and an optional RoomSynoptic exposed as DefaultSynoptic. Scalar setters report
 * each change through the base class so an attached object context can track it, and navigation
 * members go through the relationship manager inherited from EntityObject. Data contract
 * serialization writes the edit state first and then members in their Order values, with object
 * references preserved; navigation properties are left out of XML and SOAP serialization.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// A room used by a meeting, with the synoptic shown for it and its offset.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="MeetingRoom")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class MeetingRoom : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new MeetingRoom object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="isMasterRoom">Initial value of the IsMasterRoom property.</param>
        /// <param name="synopticOffsetX">Initial value of the SynopticOffsetX property.</param>
        /// <param name="synopticOffsetY">Initial value of the SynopticOffsetY property.</param>
        /// <param name="roomId">Initial value of the RoomId property.</param>
        public static MeetingRoom CreateMeetingRoom(int id, bool isMasterRoom, double synopticOffsetX, double synopticOffsetY, int roomId)
        {
            // Only the five non-nullable columns are set, so DefaultSynopticId starts null and no
            // synoptic is related until one is assigned; each assignment goes through its setter
            // and fires the change reports.
            MeetingRoom meetingRoom = new MeetingRoom();
            meetingRoom.Id = id;
            meetingRoom.IsMasterRoom = isMasterRoom;
            meetingRoom.SynopticOffsetX = synopticOffsetX;
            meetingRoom.SynopticOffsetY = synopticOffsetY;
            meetingRoom.RoomId = roomId;
            return meetingRoom;
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised only by RaisePropertyChanged; the column setters report through the base class
        /// ReportPropertyChanged and do not invoke this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Reading the delegate into a local once keeps the null check and the call on the same
            // value even if subscribers change in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute(Order = 2)]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Equal values are skipped only here, for the key; the other setters send change
                // reports on every assignment, including a repeat of the current value.
                if (_Id != value)
                {
                    // The Changing report has to come before the field write so the change tracker
                    // can capture the original value, and Changed after it marks the property
                    // modified.
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 3)]
        public bool IsMasterRoom
        {
            get
            {
                return _IsMasterRoom;
            }
            set
            {
                this.ReportPropertyChanging("IsMasterRoom");
                _IsMasterRoom = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsMasterRoom");
            }
        }
        private bool _IsMasterRoom;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 4)]
        public double SynopticOffsetX
        {
            get
            {
                return _SynopticOffsetX;
            }
            // This setter applies no range check of its own, so negative or large offsets are
            // stored as given and callers decide what they mean.
            set
            {
                this.ReportPropertyChanging("SynopticOffsetX");
                _SynopticOffsetX = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SynopticOffsetX");
            }
        }
        private double _SynopticOffsetX;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 5)]
        public double SynopticOffsetY
        {
            get
            {
                return _SynopticOffsetY;
            }
            set
            {
                this.ReportPropertyChanging("SynopticOffsetY");
                _SynopticOffsetY = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SynopticOffsetY");
            }
        }
        private double _SynopticOffsetY;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 6)]
        public Nullable<int> DefaultSynopticId
        {
            get
            {
                return _DefaultSynopticId;
            }
            // Declared IsNullable=true, so null is an accepted value here, unlike the other scalar
            // columns; the factory never sets it, leaving it null on new rooms.
            set
            {
                this.ReportPropertyChanging("DefaultSynopticId");
                _DefaultSynopticId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DefaultSynopticId");
            }
        }
        private Nullable<int> _DefaultSynopticId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 7)]
        public int RoomId
        {
            get
            {
                return _RoomId;
            }
            set
            {
                this.ReportPropertyChanging("RoomId");
                _RoomId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("RoomId");
            }
        }
        private int _RoomId;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 8)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingMeetingRoom", "Meeting")]
        public Meeting Meeting
        {
            // Returns the Value of the reference, null when no Meeting is related or it is not
            // loaded; assigning it replaces the relationship end rather than writing a column of
            // this class.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.MeetingMeetingRoom", "Meeting").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.MeetingMeetingRoom", "Meeting").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<Meeting> MeetingReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.MeetingMeetingRoom", "Meeting");
            }
            set
            {
                // Null is ignored so the current reference stays; a non-null EntityReference is
                // installed for the association named in the call.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Meeting>("CoCoS.DataAccess.MeetingMeetingRoom", "Meeting", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 9)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingRoomRoom", "Room")]
        public Room Room
        {
            // Returns null when no Room is related or loaded; the RoomId column is a separate
            // member read directly from its own field.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Room>("CoCoS.DataAccess.MeetingRoomRoom", "Room").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Room>("CoCoS.DataAccess.MeetingRoomRoom", "Room").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<Room> RoomReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Room>("CoCoS.DataAccess.MeetingRoomRoom", "Room");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Room>("CoCoS.DataAccess.MeetingRoomRoom", "Room", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 10)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingRoomRoomSynoptic", "RoomSynoptic")]
        public RoomSynoptic DefaultSynoptic
        {
            // The property name differs from the role name RoomSynoptic; the relationship manager
            // finds the end by the relationship and role strings, so those must match the model
            // while the property name is free. Returns null when no synoptic is related or it has
            // not been loaded.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RoomSynoptic>("CoCoS.DataAccess.MeetingRoomRoomSynoptic", "RoomSynoptic").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RoomSynoptic>("CoCoS.DataAccess.MeetingRoomRoomSynoptic", "RoomSynoptic").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<RoomSynoptic> DefaultSynopticReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RoomSynoptic>("CoCoS.DataAccess.MeetingRoomRoomSynoptic", "RoomSynoptic");
            }
            set
            {
                // Same null guard as the other reference setters: assigning null never clears the
                // default synoptic relation.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RoomSynoptic>("CoCoS.DataAccess.MeetingRoomRoomSynoptic", "RoomSynoptic", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Serialized first at Order 1, before the key; this edit state is separate from the Entity
        /// Framework EntityState, and none of the setters in this class update it.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public MeetingRoom()
        {
            // New instances and those from CreateMeetingRoom start as Unchanged;
            // DataContractSerializer skips constructors, so deserialized rooms carry the
            // transmitted state, or the enum default if none was sent.
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
}
