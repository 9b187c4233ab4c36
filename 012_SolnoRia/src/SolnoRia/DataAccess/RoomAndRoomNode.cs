/*
 * Defines two Entity Framework entity classes for data contract serialization: a concrete Room and
 * an abstract RoomNode base. Each scalar property keeps a private backing field and wraps every
 * assignment between ReportPropertyChanging and ReportPropertyChanged, so the object context's
 * change tracker sees the old value before it is replaced and marks the property modified
 * afterwards. Navigation properties hold no fields of their own; they ask the entity's
 * RelationshipManager for the collection or reference named by a relationship and a target role.
 * Both classes also carry a CoCoSEditState marker and a PropertyChanged event of their own, and
 * order their data members so the marker is serialized first and the key second.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
	#region Room
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="Room")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public class Room : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new Room EntityObject.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="name">Initial value of the Name property.</param>
		/// <param name="delegateShowSpeakerList">Initial value of the DelegateShowSpeakerList property.</param>
		/// <param name="delegateShowRequestList">Initial value of the DelegateShowRequestList property.</param>
		/// <param name="delegateShowReplyList">Initial value of the DelegateShowReplyList property.</param>
		/// <param name="chairpersonShowSpeakerList">Initial value of the ChairpersonShowSpeakerList property.</param>
		/// <param name="chairpersonShowRequestList">Initial value of the ChairpersonShowRequestList property.</param>
		/// <param name="chairpersonShowReplyList">Initial value of the ChairpersonShowReplyList property.</param>
		public static Room CreateRoom(global::System.Int32 id, global::System.String name, global::System.Boolean delegateShowSpeakerList, global::System.Boolean delegateShowRequestList, global::System.Boolean delegateShowReplyList, global::System.Boolean chairpersonShowSpeakerList, global::System.Boolean chairpersonShowRequestList, global::System.Boolean chairpersonShowReplyList)
		{
			// CreateRoom fills only the non-nullable columns: the key, the name and the six
			// list-visibility flags. Description, Number, the settings strings, ServerGUID and the
			// other nullable values stay null. Every assignment goes through the property setters,
			// so each one passes through change reporting.
			Room room = new Room();
			// A new Room starts with Id 0, so passing id 0 meets the setter's equality check and
			// no change is reported; any other id is reported as a change.
			room.Id = id;
			// Name is non-nullable: its setter calls SetValidValue with false, which throws a
			// ConstraintException for null. A null name therefore makes CreateRoom fail instead of
			// producing a room without a name.
			room.Name = name;
			room.DelegateShowSpeakerList = delegateShowSpeakerList;
			room.DelegateShowRequestList = delegateShowRequestList;
			room.DelegateShowReplyList = delegateShowReplyList;
			room.ChairpersonShowSpeakerList = chairpersonShowSpeakerList;
			room.ChairpersonShowRequestList = chairpersonShowRequestList;
			room.ChairpersonShowReplyList = chairpersonShowReplyList;
			// The returned room is not attached to any context, and its CoCoSEditState is
			// Unchanged because the constructor set it.
			return room;
		}

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// This event is raised only by RaisePropertyChanged. The scalar setters below report their
        /// changes through ReportPropertyChanged instead.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The delegate is copied to a local before the null check. If another thread removes
            // the last handler between the check and the call, the local copy still holds a
            // handler, so no null delegate is invoked.
            PropertyChangedEventHandler changed = PropertyChanged;
            if (changed != null)
            {
                // The sender is this entity, and the name is passed through unchecked, so callers
                // must supply the exact property name for bindings to match.
                changed(this, new PropertyChangedEventArgs(propertyName)); 
            }
        }

        #endregion

        #region ICoCoSEditState
        /// <summary>
        /// This property has no EdmScalarProperty attribute, so it is not mapped to a column and
        /// Entity Framework neither loads nor saves it. It only travels with the serialized entity,
        /// and Order 1 writes it ahead of the key.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState{ get; set; }


        #endregion
        #region Primitive Properties
        public Room()
        {
            // The data contract serializer does not run constructors when it rebuilds an entity. A
            // deserialized room therefore keeps the CoCoSEditState it was sent with; only rooms
            // built in code start as Unchanged.
            CoCoSEditState = ObjectState.Unchanged;
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute(Order = 2)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Id is the entity key. The equality check skips change reporting when the same
                // key is assigned again, because reporting a key change on an entity that a
                // context is tracking makes Entity Framework throw.
                if (_Id != value)
                {
                    // ReportPropertyChanging must run before the field is overwritten so the
                    // change tracker can record the original value. ReportPropertyChanged then
                    // marks the property as modified.
                    this.ReportPropertyChanging("Id");
                    // For a non-nullable value type, SetValidValue returns the value unchanged.
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// Holds 0 until a key is assigned.
        /// </summary>
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 3)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Unlike Id, this setter has no equality check, so assigning the same text again
                // still goes through change reporting.
                this.ReportPropertyChanging("Name");
                // The false argument matches IsNullable=false: only null is rejected, and an empty
                // string is stored like any other text.
                _Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 4)]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                // The true argument matches IsNullable=true, so assigning null is accepted and
                // clears the description.
                _Description = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 5)]
        public global::System.String Number
        {
            get
            {
                return _Number;
            }
            set
            {
                this.ReportPropertyChanging("Number");
                _Number = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Number");
            }
        }
        private global::System.String _Number;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 6)]
        public global::System.String LocationDescription
        {
            get
            {
                return _LocationDescription;
            }
            set
            {
                this.ReportPropertyChanging("LocationDescription");
                _LocationDescription = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("LocationDescription");
            }
        }
        private global::System.String _LocationDescription;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 7)]
        public global::System.String State
        {
            get
            {
                return _State;
            }
            set
            {
                this.ReportPropertyChanging("State");
                _State = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("State");
            }
        }
        private global::System.String _State;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 8)]
        public global::System.String Settings
        {
            get { return _Settings; }
            set
            {
                this.ReportPropertyChanging("Settings");
                // Settings is held as a single nullable string. This setter does no parsing or
                // format check, so whatever text is assigned is stored and serialized as it is.
                _Settings = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Settings");
            }
        }
        private global::System.String _Settings;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 9)]
        public global::System.String Crudstamps
        {
            get { return _Crudstamps; }
            set
            {
                this.ReportPropertyChanging("Crudstamps");
                // The value is stored exactly as supplied; no setter in this class builds or
                // updates it.
                _Crudstamps = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Crudstamps");
            }
        }
        private global::System.String _Crudstamps;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 10)]
        public global::System.String Settings_CPU
        {
            get
            {
                return _Settings_CPU;
            }
            set
            {
                this.ReportPropertyChanging("Settings_CPU");
                // Same nullable-string pattern as Settings, serialized at Order 10 directly after
                // Crudstamps.
                _Settings_CPU = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Settings_CPU");
            }
        }
        private global::System.String _Settings_CPU;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 11)]
        public global::System.String AccessPoints
        {
            get
            {
                return _AccessPoints;
            }
            set
            {
                this.ReportPropertyChanging("AccessPoints");
                // AccessPoints is also one nullable string; any structure inside it is not
                // examined here.
                _AccessPoints = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("AccessPoints");
            }
        }
        private global::System.String _AccessPoints;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 12)]
        public global::System.Nullable<global::System.Guid> ServerGUID
        {
            get
            {
                return _ServerGUID;
            }
            set
            {
                this.ReportPropertyChanging("ServerGUID");
                // The nullable-Guid overload of SetValidValue returns the value unchanged, so null
                // is stored as null, in line with IsNullable=true.
                _ServerGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ServerGUID");
            }
        }
        private global::System.Nullable<global::System.Guid> _ServerGUID;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 13)]
        public global::System.String UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                this.ReportPropertyChanging("UserName");
                // The string is stored and serialized exactly as assigned, like the other nullable
                // strings of this entity.
                _UserName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("UserName");
            }
        }
        private global::System.String _UserName;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 14)]
        public global::System.String Password
        {
            get
            {
                return _Password;
            }
            set
            {
                this.ReportPropertyChanging("Password");
                _Password = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Password");
            }
        }
        private global::System.String _Password;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 15)]
        public global::System.String CustomerCode
        {
            get
            {
                return _CustomerCode;
            }
            set
            {
                this.ReportPropertyChanging("CustomerCode");
                // Nullable string with no checks in the setter; null clears it.
                _CustomerCode = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("CustomerCode");
            }
        }
        private global::System.String _CustomerCode;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 16)]
        public global::System.Nullable<global::System.Int32> DefaultBadgeWriter
        {
            get
            {
                return _DefaultBadgeWriter;
            }
            set
            {
                this.ReportPropertyChanging("DefaultBadgeWriter");
                // The nullable-int overload passes both null and numbers through unchanged; the
                // setter applies no range check.
                _DefaultBadgeWriter = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DefaultBadgeWriter");
            }
        }
        /// <summary>
        /// The explicit null initializer gives the same starting value the field would have by
        /// default.
        /// </summary>
        private global::System.Nullable<global::System.Int32> _DefaultBadgeWriter = null;

        /// <summary>
        /// Allow a delegate to view the Speaker list
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 17)]
        public global::System.Boolean DelegateShowSpeakerList
        {
            get
            {
                return _DelegateShowSpeakerList;
            }
            set
            {
                this.ReportPropertyChanging("DelegateShowSpeakerList");
                // This is a non-nullable bool, so it always holds true or false. A room built with
                // the parameterless constructor keeps false for all six flags until CreateRoom or
                // a caller sets them.
                _DelegateShowSpeakerList = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DelegateShowSpeakerList");
            }
        }
        private global::System.Boolean _DelegateShowSpeakerList;
    
        /// <summary>
        /// Allow a delegate to view the Request list
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 18)]
        public global::System.Boolean DelegateShowRequestList
        {
            get
            {
                return _DelegateShowRequestList;
            }
            set
            {
                this.ReportPropertyChanging("DelegateShowRequestList");
                // Same pattern as DelegateShowSpeakerList; the six flags take data member Orders
                // 17 to 22 in sequence.
                _DelegateShowRequestList = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DelegateShowRequestList");
            }
        }
        private global::System.Boolean _DelegateShowRequestList;
    
        /// <summary>
        /// Allow a delegate to view the Reply list
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 19)]
        public global::System.Boolean DelegateShowReplyList
        {
            get
            {
                return _DelegateShowReplyList;
            }
            set
            {
                this.ReportPropertyChanging("DelegateShowReplyList");
                _DelegateShowReplyList = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DelegateShowReplyList");
            }
        }
        private global::System.Boolean _DelegateShowReplyList;

        /// <summary>
        /// Allow a Chairperson to view the Speaker list
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order = 20)]
        public global::System.Boolean ChairpersonShowSpeakerList
        {
            get
            {
                return _ChairpersonShowSpeakerList;
            }
            set
            {
                this.ReportPropertyChanging("ChairpersonShowSpeakerList");
                // The chairperson flags are independent of the delegate flags; setting one pair
                // does not change the other.
                _ChairpersonShowSpeakerList = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ChairpersonShowSpeakerList");
            }
        }
        private global::System.Boolean _ChairpersonShowSpeakerList;

        /// <summary>
        /// Allow a Chairperson to view the Request list
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order = 21)]
        public global::System.Boolean ChairpersonShowRequestList
        {
            get
            {
                return _ChairpersonShowRequestList;
            }
            set
            {
                this.ReportPropertyChanging("ChairpersonShowRequestList");
                _ChairpersonShowRequestList = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ChairpersonShowRequestList");
            }
        }
        private global::System.Boolean _ChairpersonShowRequestList;

        /// <summary>
        /// Allow a Chairperson to view the Reply list
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order = 22)]
        public global::System.Boolean ChairpersonShowReplyList
        {
            get
            {
                return _ChairpersonShowReplyList;
            }
            set
            {
                this.ReportPropertyChanging("ChairpersonShowReplyList");
                _ChairpersonShowReplyList = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ChairpersonShowReplyList");
            }
        }
        private global::System.Boolean _ChairpersonShowReplyList;

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 23)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "RoomRoomSynoptic", "RoomSynoptic")]
        public EntityCollection<RoomSynoptic> RoomSynoptics
        {
            // XmlIgnore and SoapIgnore keep this collection out of XML and SOAP serialization,
            // while DataMember still includes it in data contract serialization. IsReference on
            // the class lets related entities that point back to this room be written once instead
            // of looping.
            get
            {
                // The collection comes from the relationship manager for relationship
                // RoomRoomSynoptic and target role RoomSynoptic. Its contents are whatever has
                // been loaded or attached so far; nothing here queries the database.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RoomSynoptic>("CoCoS.DataAccess.RoomRoomSynoptic", "RoomSynoptic");
            }
            set
            {
                // A null assignment is ignored and the current collection stays in place. A
                // non-null collection is handed to InitializeRelatedCollection, which connects a
                // collection arriving from deserialization to this entity.
                if((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RoomSynoptic>("CoCoS.DataAccess.RoomRoomSynoptic", "RoomSynoptic", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 24)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "RoomUnit", "Unit")]
        public EntityCollection<Unit> Units
        {
            get
            {
                // Same pattern as RoomSynoptics, for relationship RoomUnit and role Unit.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Unit>("CoCoS.DataAccess.RoomUnit", "Unit");
            }
            set
            {
                if((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Unit>("CoCoS.DataAccess.RoomUnit", "Unit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 25)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingRoomRoom", "MeetingRoom")]
        public EntityCollection<MeetingRoom> MeetingRooms
        {
            get
            {
                // The relationship name MeetingRoomRoom and the role MeetingRoom must match the
                // model's association exactly, or the relationship manager cannot resolve them.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MeetingRoom>("CoCoS.DataAccess.MeetingRoomRoom", "MeetingRoom");
            }
            set
            {
                if((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MeetingRoom>("CoCoS.DataAccess.MeetingRoomRoom", "MeetingRoom", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 26)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "RoomAdvancedSpeechTimerTemplate", "AdvancedSpeechTimerTemplate")]
        public EntityCollection<AdvancedSpeechTimerTemplate> AdvancedSpeechTimerTemplates
        {
            get
            {
                // Same collection pattern, for relationship RoomAdvancedSpeechTimerTemplate and
                // role AdvancedSpeechTimerTemplate.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AdvancedSpeechTimerTemplate>("CoCoS.DataAccess.RoomAdvancedSpeechTimerTemplate", "AdvancedSpeechTimerTemplate");
            }
            set
            {
                if((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AdvancedSpeechTimerTemplate>("CoCoS.DataAccess.RoomAdvancedSpeechTimerTemplate", "AdvancedSpeechTimerTemplate", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 27)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "CustomButtonRoom", "CustomButton")]
        public EntityCollection<CustomButton> CustomButtons
        {
            get
            {
                // Same collection pattern; here the association is named with the other entity
                // first, CustomButtonRoom.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CustomButton>("CoCoS.DataAccess.CustomButtonRoom", "CustomButton");
            }
            set
            {
                if((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CustomButton>("CoCoS.DataAccess.CustomButtonRoom", "CustomButton", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 28)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "CustomLabelRoom", "CustomLabel")]
        public EntityCollection<CustomLabel> CustomLabels
        {
            get
            {
                // Same collection pattern for CustomLabelRoom; a null assignment is ignored, as it
                // is for the other collections.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CustomLabel>("CoCoS.DataAccess.CustomLabelRoom", "CustomLabel");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CustomLabel>("CoCoS.DataAccess.CustomLabelRoom", "CustomLabel", value);
                }
            }
        }
     
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 29)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "BinaryDataRoom", "BinaryData")]
        public BinaryData DefaultNameplate
        {
            get
            {
                // Returns the Value of a single-valued reference. It is null both when no
                // BinaryData is related and when the related one has not been loaded yet; calling
                // Load on DefaultNameplateReference fetches it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataRoom", "BinaryData").Value;
            }
            // Assigning a BinaryData makes it the related end of BinaryDataRoom. Unlike the
            // collection setters, null is not ignored here: it is assigned and removes the
            // relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataRoom", "BinaryData").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<BinaryData> DefaultNameplateReference
        {
            get
            {
                // Exposes the EntityReference itself so callers can Load it, check IsLoaded or
                // read its EntityKey without fetching the entity. Browsable(false) hides it from
                // property grids, and it has no DataMember, so it is not serialized separately
                // from DefaultNameplate.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataRoom", "BinaryData");
            }
            set
            {
                // As with the collections, a null assignment is ignored and a non-null reference
                // is connected through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataRoom", "BinaryData", value);
                }
            }
        }

        #endregion

    }
	#endregion
	
	#region RoomNode
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="RoomNode")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
    [KnownType(typeof(Seat))]
    [KnownType(typeof(IBooth))]
    public abstract class RoomNode : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged

        /// <summary>
        /// Same own event as on Room, raised only by RaisePropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The local copy guards against a handler being removed between the null check and the
            // call.
            PropertyChangedEventHandler changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName)); 
            }
        }

        #endregion
        #region ICoCoSEditState
        /// <summary>
        /// Not mapped by Entity Framework; Order 1 serializes it ahead of the Guid key.
        /// </summary>
        [DataMemberAttribute(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }


        #endregion
        #region Primitive Properties
        /// <summary>
        /// RoomNode is abstract, so this constructor runs only as part of a subclass constructor.
        /// KnownType on the class lists Seat and IBooth so the data contract serializer accepts
        /// those runtime types where a RoomNode is declared.
        /// </summary>
        public RoomNode()
        {
            // As on Room, deserialized nodes skip this and keep the marker they were sent with.
            CoCoSEditState = ObjectState.Unchanged;
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute(Order = 2)]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The Guid key uses the same guard as Room.Id: assigning an equal Guid, for
                // example through Copy, reports nothing.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    // The change is reported only when the Guid actually differs, with the same
                    // Changing, assign, Changed order as the other setters.
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// The field is Guid.Empty until assigned, and nothing in this class generates a new Guid.
        /// </summary>
        private global::System.Guid _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 3)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // Unlike Room.Name, a node's Name allows null, because SetValidValue is called
                // with true.
                _Name = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 4)]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 5)]
        public global::System.String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                this.ReportPropertyChanging("Type");
                // Type is a plain nullable string set by callers; this class never derives it from
                // the node's runtime class.
                _Type = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Type");
            }
        }
        private global::System.String _Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order = 6)]
        public global::System.Boolean IsIntercom
        {
            get
            {
                return _IsIntercom;
            }
            set
            {
                this.ReportPropertyChanging("IsIntercom");
                // Non-nullable bool, so it is false until set.
                _IsIntercom = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsIntercom");
            }
        }
        private global::System.Boolean _IsIntercom;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 7)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "RoomNodeRoomSynopticNode", "RoomSynopticNode")]
        public EntityCollection<RoomSynopticNode> RoomSynopticNodes
        {
            get
            {
                // Relationship RoomNodeRoomSynopticNode with target role RoomSynopticNode; the
                // contents reflect only what has been loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RoomSynopticNode>("CoCoS.DataAccess.RoomNodeRoomSynopticNode", "RoomSynopticNode");
            }
            set
            {
                // A null assignment is ignored; a non-null collection is connected to this node.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RoomSynopticNode>("CoCoS.DataAccess.RoomNodeRoomSynopticNode", "RoomSynopticNode", value);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copy overwrites four scalars of the target: Id, Name, Description and Type. IsIntercom,
        /// CoCoSEditState and RoomSynopticNodes are not copied. It is virtual so subclasses can
        /// override it, for example to copy their own fields as well. A null target throws a
        /// NullReferenceException at the first assignment.
        /// </summary>
        public virtual void Copy(RoomNode roomNodeCopyTo)
        {
            // The Id goes through the target's setter. If the keys are already equal, nothing is
            // reported; otherwise the target reports a key change, which Entity Framework rejects
            // when a context is tracking the target.
            roomNodeCopyTo.Id = this.Id;
            // Each assignment goes through the target's setters, so a tracked target records these
            // values as modifications even when they equal what it already held. Null strings are
            // copied as null.
            roomNodeCopyTo.Name = this.Name;
            roomNodeCopyTo.Description = this.Description;
            roomNodeCopyTo.Type = this.Type;
        }

        #endregion
    }
	#endregion

}
