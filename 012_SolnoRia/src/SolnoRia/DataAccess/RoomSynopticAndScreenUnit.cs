using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    #region "Entity types"
    /// <summary>
    /// CoCoS.DataAccess.RoomSynoptic Entity.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="RoomSynoptic")]
    [DataContractAttribute(IsReference=true)]
    public class RoomSynoptic : EntityObject, ICoCoSEntityState, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Event to indicate that a property value has changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The property setters report through ReportPropertyChanging and
            // ReportPropertyChanged, not through this method. This event is raised only where
            // RaisePropertyChanged is called.
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute(Order=1)]
        public ObjectState CoCoSEditState { get; set; }
        #region "Factory method"

        /// <summary>
        /// Create a new RoomSynoptic object.
        /// 
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="roomId">Initial value of the RoomId property.</param>
        public static RoomSynoptic CreateRoomSynoptic(global::System.Int32 id, global::System.Int32 roomId)
        {
            // Only Id and RoomId are set here. Everything else keeps its field default, for
            // example 1 for both background image sizes and false for IsMasterSynoptic.
            RoomSynoptic roomSynoptic = new RoomSynoptic();
            roomSynoptic.Id = id;
            roomSynoptic.RoomId = roomId;
            return roomSynoptic;
        }

        #endregion

        /// <summary>
        /// The CLR namespace differs from the model namespace CoCoS.DataAccess. EF maps this type
        /// through the names in the Edm attributes, so those names, not the C# names, have to match
        /// the model. DataContractSerializer does not run this constructor; it takes CoCoSEditState
        /// from the serialized member instead.
        /// </summary>
        public RoomSynoptic()
        {
            // CoCoSEditState has no Edm attribute, so the entity model never stores it. It lives
            // only in memory and travels only through serialization, as DataMember Order 1.
            CoCoSEditState = ObjectState.Unchanged;
        }

        #region "Primitive types"

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute(Order=2)]
        public global::System.Int32 Id
        {
            // The DataMember Order values fix the order of elements on the wire in this class and
            // the others. Renumbering them breaks exchange with peers built against the current
            // contract.
            get { return _Id; }
            set
            {
                // A change is reported only when the value really differs. EF refuses a reported
                // change to the key of a tracked entity, so assigning the same Id, as a copy may,
                // has to stay silent.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = value;
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=3)]
        public global::System.Int32 RoomId
        {
            get 
            { 
                return _RoomId; 
            }
            set
            {
                // Unlike Id, this is reported even when the value is unchanged. On a tracked
                // instance every assignment marks the property modified, and it is written on the
                // next save; the same holds for every other scalar setter in these classes.
                this.ReportPropertyChanging("RoomId");
                _RoomId = value;
                this.ReportPropertyChanged("RoomId");
            }
        }
        private global::System.Int32 _RoomId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=4)]
        public global::System.String BackgroundColor
        {
            get
            {
                return _BackgroundColor;
            }
            set
            {
                this.ReportPropertyChanging("BackgroundColor");
                _BackgroundColor = value;
                this.ReportPropertyChanged("BackgroundColor");
            }
        }
        private global::System.String _BackgroundColor;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=5)]
        public global::System.String BackgroundImagePath
        {
            get
            {
                return _BackgroundImagePath;
            }
            set
            {
                this.ReportPropertyChanging("BackgroundImagePath");
                _BackgroundImagePath = value;
                this.ReportPropertyChanged("BackgroundImagePath");
            }
        }
        private global::System.String _BackgroundImagePath;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=6)]
        public global::System.Double BackgroundImageOffsetX
        {
            get
            {
                return _BackgroundImageOffsetX;
            }
            set
            {
                this.ReportPropertyChanging("BackgroundImageOffsetX");
                _BackgroundImageOffsetX = value;
                this.ReportPropertyChanged("BackgroundImageOffsetX");
            }
        }
        private global::System.Double _BackgroundImageOffsetX;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=7)]
        public global::System.Double BackgroundImageOffsetY
        {
            get
            {
                return _BackgroundImageOffsetY;
            }
            set
            {
                this.ReportPropertyChanging("BackgroundImageOffsetY");
                _BackgroundImageOffsetY = value;
                this.ReportPropertyChanged("BackgroundImageOffsetY");
            }
        }
        private global::System.Double _BackgroundImageOffsetY;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=8)]
        public global::System.Double BackgroundImageSizeX
        {
            get
            {
                return _BackgroundImageSizeX;
            }
            set
            {
                this.ReportPropertyChanging("BackgroundImageSizeX");
                _BackgroundImageSizeX = value;
                this.ReportPropertyChanged("BackgroundImageSizeX");
            }
        }
        /// <summary>
        /// New instances start at 1 rather than 0 for both BackgroundImageSizeX and
        /// BackgroundImageSizeY. A materialized row overwrites this, and so does a deserialized
        /// payload, because DataContractSerializer skips field initializers.
        /// </summary>
        private global::System.Double _BackgroundImageSizeX = 1d;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=9)]
        public global::System.Double BackgroundImageSizeY
        {
            get
            {
                return _BackgroundImageSizeY;
            }
            set
            {
                this.ReportPropertyChanging("BackgroundImageSizeY");
                _BackgroundImageSizeY = value;
                this.ReportPropertyChanged("BackgroundImageSizeY");
            }
        }
        private global::System.Double _BackgroundImageSizeY = 1d;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=10)]
        public Nullable<global::System.Double> SynopticSizeX
        {
            get
            {
                return _SynopticSizeX;
            }
            set
            {
                this.ReportPropertyChanging("SynopticSizeX");
                _SynopticSizeX = value;
                this.ReportPropertyChanged("SynopticSizeX");
            }
        }
        private Nullable<global::System.Double> _SynopticSizeX;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=11)]
        public Nullable<global::System.Double> SynopticSizeY
        {
            get
            {
                return _SynopticSizeY;
            }
            set
            {
                this.ReportPropertyChanging("SynopticSizeY");
                _SynopticSizeY = value;
                this.ReportPropertyChanged("SynopticSizeY");
            }
        }
        private Nullable<global::System.Double> _SynopticSizeY;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=12)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                _Name = value;
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=13)]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                _Description = value;
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=14)]
        public global::System.Boolean IsMasterSynoptic
        {
            get
            {
                return _IsMasterSynoptic;
            }
            set
            {
                this.ReportPropertyChanging("IsMasterSynoptic");
                _IsMasterSynoptic = value;
                this.ReportPropertyChanged("IsMasterSynoptic");
            }
        }
        private global::System.Boolean _IsMasterSynoptic;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order=15)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "RoomRoomSynoptic", "Room")]
        public Room Room
        {
            // Navigation properties are skipped by the XML and SOAP serializers but sent by
            // DataContractSerializer. IsReference=true on the class lets the cycle between Room
            // and this synoptic be written once, instead of looping.
            get
            {
                // The relationship and role names are matched verbatim against the model, and a
                // misspelt one fails only at run time. Reading Value does not fetch the Room by
                // itself: unless lazy loading is on, or the query included it, it stays null until
                // RoomReference.Load() runs.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Room>("CoCoS.DataAccess.RoomRoomSynoptic", "Room").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Room>("CoCoS.DataAccess.RoomRoomSynoptic", "Room").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Room>("CoCoS.DataAccess.RoomRoomSynoptic", "Room");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place; the same
                // rule applies to every reference and collection setter in these classes.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Room>("CoCoS.DataAccess.RoomRoomSynoptic", "Room", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order=16)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingRoomRoomSynoptic", "MeetingRoom")]
        public EntityCollection<MeetingRoom> MeetingRooms
        {
            get
            {
                // The relationship manager creates the collection on first access, so this getter
                // does not return null. An empty collection means nothing is related or nothing
                // has been loaded yet.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MeetingRoom>("CoCoS.DataAccess.MeetingRoomRoomSynoptic", "MeetingRoom");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MeetingRoom>("CoCoS.DataAccess.MeetingRoomRoomSynoptic", "MeetingRoom", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order=17)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "BinaryDataRoomSynoptic1", "BinaryData")]
        public BinaryData BackgroundImageData
        {
            get
            {
                // The relationship name here is also matched verbatim against the model and has to
                // stay exactly as written.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataRoomSynoptic1", "BinaryData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataRoomSynoptic1", "BinaryData").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<BinaryData> BackgroundImageDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataRoomSynoptic1", "BinaryData");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataRoomSynoptic1", "BinaryData", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order=18)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "RoomSynopticRoomSynopticNode", "RoomSynopticNode")]
        public EntityCollection<RoomSynopticNode> RoomNodes
        {
            get
            {
                // The other end is RoomSynopticNode.RoomSynoptic over the same relationship.
                // Adding a node here sets that reference on the node, and setting the reference
                // adds the node here.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RoomSynopticNode>("CoCoS.DataAccess.RoomSynopticRoomSynopticNode", "RoomSynopticNode");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RoomSynopticNode>("CoCoS.DataAccess.RoomSynopticRoomSynopticNode", "RoomSynopticNode", value);
                }
            }
        }

        #endregion
        /// <summary>
        /// This method copies the given source instance and replaces the primitive datamembers by the source's ones
        /// </summary>
        public void CopyInstance(RoomSynoptic source)
        {
            // Id is not copied, so the target keeps its own key. Navigation properties and
            // CoCoSEditState are not copied either. RoomId is copied, which can point the target
            // at another room. Every assignment below is reported, so on a tracked target all
            // these columns are marked modified even where the values match. A null source throws
            // NullReferenceException.
            this.RoomId = source.RoomId;
            this.Name = source.Name;
            this.Description = source.Description;
            this.BackgroundColor = source.BackgroundColor;
            this.BackgroundImagePath = source.BackgroundImagePath;
            this.BackgroundImageOffsetX = source.BackgroundImageOffsetX;
            this.BackgroundImageOffsetY = source.BackgroundImageOffsetY;
            this.BackgroundImageSizeX = source.BackgroundImageSizeX;
            this.BackgroundImageSizeY = source.BackgroundImageSizeY;
            this.SynopticSizeX = source.SynopticSizeX;
            this.SynopticSizeY = source.SynopticSizeY;
            this.IsMasterSynoptic = source.IsMasterSynoptic;
        }
    }
    /// <summary>
    /// CoCoS.DataAccess.RoomSynopticNode Entity.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="RoomSynopticNode")]
    [DataContractAttribute(IsReference=true)]
    public class RoomSynopticNode : EntityObject, ICoCoSEntityState, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Event to indicate that a property value has changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute(Order=1)]
        public ObjectState CoCoSEditState { get; set; }
        #region "Factory method"

        /// <summary>
        /// Create a new RoomSynopticNode object.
        /// 
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="x">Initial value of the X property.</param>
        /// <param name="y">Initial value of the Y property.</param>
        /// <param name="sizeX">Initial value of the SizeX property.</param>
        /// <param name="sizeY">Initial value of the SizeY property.</param>
        /// <param name="roomSynopticId">Initial value of the RoomSynopticId property.</param>
        /// <param name="roomNodeId">Initial value of the RoomNodeId property.</param>
        /// <param name="nodeIdFontSize">Initial value of the NodeIdFontSize property.</param>
        /// <param name="label">Initial value of the Label property.</param>
        public static RoomSynopticNode CreateRoomSynopticNode(global::System.Guid id, global::System.Double x, global::System.Double y, global::System.Double sizeX, global::System.Double sizeY, global::System.Int32 roomSynopticId, global::System.Guid roomNodeId, global::System.Int32 nodeIdFontSize, global::System.String label)
        {
            // Label is required: passing null throws ConstraintException from its setter. Members
            // not passed, such as Z, LabelLocation and LabelFontSize, keep their defaults, and
            // LabelBackground keeps the text "false".
            RoomSynopticNode roomSynopticNode = new RoomSynopticNode();
            roomSynopticNode.Id = id;
            roomSynopticNode.X = x;
            roomSynopticNode.Y = y;
            roomSynopticNode.SizeX = sizeX;
            roomSynopticNode.SizeY = sizeY;
            roomSynopticNode.RoomSynopticId = roomSynopticId;
            roomSynopticNode.RoomNodeId = roomNodeId;
            roomSynopticNode.NodeIdFontSize = nodeIdFontSize;
            roomSynopticNode.Label = label;
            return roomSynopticNode;
        }

        #endregion

        public RoomSynopticNode()
        {
            // Same edit-state rule as RoomSynoptic: this type also starts as Unchanged, and the
            // value lives only in memory and in serialized payloads.
            CoCoSEditState = ObjectState.Unchanged;
        }

        #region "Primitive types"

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute(Order=2)]
        public global::System.Guid Id
        {
            get { return _Id; }
            set
            {
                // Same key guard as RoomSynoptic.Id: only a real change to a Guid key is reported.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = value;
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Guid _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=3)]
        public global::System.Double X
        {
            get
            {
                return _X;
            }
            set
            {
                this.ReportPropertyChanging("X");
                _X = value;
                this.ReportPropertyChanged("X");
            }
        }
        private global::System.Double _X;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=4)]
        public global::System.Double Y
        {
            get
            {
                return _Y;
            }
            set
            {
                this.ReportPropertyChanging("Y");
                _Y = value;
                this.ReportPropertyChanged("Y");
            }
        }
        private global::System.Double _Y;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=5)]
        public Nullable<global::System.Double> Z
        {
            get
            {
                return _Z;
            }
            set
            {
                this.ReportPropertyChanging("Z");
                _Z = value;
                this.ReportPropertyChanged("Z");
            }
        }
        private Nullable<global::System.Double> _Z;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=6)]
        public global::System.String LabelLocation
        {
            get
            {
                return _LabelLocation;
            }
            set
            {
                this.ReportPropertyChanging("LabelLocation");
                _LabelLocation = value;
                this.ReportPropertyChanged("LabelLocation");
            }
        }
        private global::System.String _LabelLocation;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=7)]
        public Nullable<global::System.Double> LabelFontSize
        {
            get
            {
                return _LabelFontSize;
            }
            set
            {
                this.ReportPropertyChanging("LabelFontSize");
                _LabelFontSize = value;
                this.ReportPropertyChanged("LabelFontSize");
            }
        }
        private Nullable<global::System.Double> _LabelFontSize;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=8)]
        public global::System.String LabelBackground
        {
            get
            {
                return _LabelBackground;
            }
            set
            {
                this.ReportPropertyChanging("LabelBackground");
                _LabelBackground = value;
                this.ReportPropertyChanged("LabelBackground");
            }
        }
        /// <summary>
        /// This is a string, not a bool. New instances start with the text "false", and because the
        /// column is nullable the setter also accepts null.
        /// </summary>
        private global::System.String _LabelBackground = "false";

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=9)]
        public global::System.Double SizeX
        {
            get
            {
                return _SizeX;
            }
            set
            {
                this.ReportPropertyChanging("SizeX");
                _SizeX = value;
                this.ReportPropertyChanged("SizeX");
            }
        }
        private global::System.Double _SizeX;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=10)]
        public global::System.Double SizeY
        {
            get
            {
                return _SizeY;
            }
            set
            {
                this.ReportPropertyChanging("SizeY");
                _SizeY = value;
                this.ReportPropertyChanged("SizeY");
            }
        }
        private global::System.Double _SizeY;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=11)]
        public global::System.Int32 RoomSynopticId
        {
            get 
            { 
                return _RoomSynopticId; 
            }
            set
            {
                this.ReportPropertyChanging("RoomSynopticId");
                _RoomSynopticId = value;
                this.ReportPropertyChanged("RoomSynopticId");
            }
        }
        private global::System.Int32 _RoomSynopticId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=12)]
        public global::System.Guid RoomNodeId
        {
            get 
            { 
                return _RoomNodeId; 
            }
            set
            {
                this.ReportPropertyChanging("RoomNodeId");
                _RoomNodeId = value;
                this.ReportPropertyChanged("RoomNodeId");
            }
        }
        private global::System.Guid _RoomNodeId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=13)]
        public global::System.Int32 NodeIdFontSize
        {
            get 
            { 
                return _NodeIdFontSize; 
            }
            set
            {
                this.ReportPropertyChanging("NodeIdFontSize");
                _NodeIdFontSize = value;
                this.ReportPropertyChanged("NodeIdFontSize");
            }
        }
        private global::System.Int32 _NodeIdFontSize;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=14)]
        public global::System.String Label
        {
            get
            {
                return _Label;
            }
            set
            {
                this.ReportPropertyChanging("Label");
                // SetValidValue with isNullable false throws ConstraintException for null, so
                // Label can never be null on this type. That covers the factory and CopyInstance
                // too. An empty string passes.
                _Label = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Label");
            }
        }
        private global::System.String _Label;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order=15)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "RoomSynopticRoomSynopticNode", "RoomSynoptic")]
        public RoomSynoptic RoomSynoptic
        {
            get
            {
                // Counterpart of RoomSynoptic.RoomNodes; both ends use the relationship
                // RoomSynopticRoomSynopticNode.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RoomSynoptic>("CoCoS.DataAccess.RoomSynopticRoomSynopticNode", "RoomSynoptic").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RoomSynoptic>("CoCoS.DataAccess.RoomSynopticRoomSynopticNode", "RoomSynoptic").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<RoomSynoptic> RoomSynopticReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RoomSynoptic>("CoCoS.DataAccess.RoomSynopticRoomSynopticNode", "RoomSynoptic");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RoomSynoptic>("CoCoS.DataAccess.RoomSynopticRoomSynopticNode", "RoomSynoptic", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order=16)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "RoomNodeRoomSynopticNode", "RoomNode")]
        public RoomNode RoomNode
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RoomNode>("CoCoS.DataAccess.RoomNodeRoomSynopticNode", "RoomNode").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RoomNode>("CoCoS.DataAccess.RoomNodeRoomSynopticNode", "RoomNode").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<RoomNode> RoomNodeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RoomNode>("CoCoS.DataAccess.RoomNodeRoomSynopticNode", "RoomNode");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RoomNode>("CoCoS.DataAccess.RoomNodeRoomSynopticNode", "RoomNode", value);
                }
            }
        }
        #endregion
        /// <summary>
        /// This method copies the given source instance and replaces the primitive datamembers by the source's ones
        /// </summary>
        public void CopyInstance(RoomSynopticNode source)
        {
            // Unlike RoomSynoptic.CopyInstance, this copies Id too. On a tracked target the source
            // must carry the same Id: the key setter throws for a different one, and its guard
            // passes over an equal one. A null source.Label makes the Label setter throw.
            // Navigation properties and CoCoSEditState are not copied.
            this.Id = source.Id;
            this.X = source.X;
            this.Y = source.Y;
            this.Z = source.Z;
            this.SizeX = source.SizeX;
            this.SizeY = source.SizeY;
            this.LabelLocation = source.LabelLocation;
            this.LabelFontSize = source.LabelFontSize;
            this.LabelBackground = source.LabelBackground;
            this.RoomSynopticId = source.RoomSynopticId;
            this.RoomNodeId = source.RoomNodeId;
            this.Label = source.Label;
            this.NodeIdFontSize = source.NodeIdFontSize;
        }
    }
    /// <summary>
    /// CoCoS.DataAccess.ScreenUnit Entity.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="ScreenUnit")]
    [DataContractAttribute(IsReference=true)]
    public class ScreenUnit : Unit, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Event to indicate that a property value has changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // As in the other entities, this event is raised only through RaisePropertyChanged.
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #region "Factory method"

        /// <summary>
        /// Create a new ScreenUnit object.
        /// 
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="roomId">Initial value of the RoomId property.</param>
        /// <param name="unitFamilyInfo">Initial value of the UnitFamilyInfo property.</param>
        /// <param name="unitTypeInfo">Initial value of the UnitTypeInfo property.</param>
        /// <param name="serialNumber">Initial value of the SerialNumber property.</param>
        /// <param name="wirelessCapability">Initial value of the WirelessCapability property.</param>
        /// <param name="systemUnitType">Initial value of the SystemUnitType property.</param>
        /// <param name="systemUnitId">Initial value of the SystemUnitId property.</param>
        /// <param name="initializationOrder">Initial value of the InitializationOrder property.</param>
        public static ScreenUnit CreateScreenUnit(global::System.Guid id, global::System.Int32 roomId, global::System.String unitFamilyInfo, global::System.String unitTypeInfo, global::System.String serialNumber, global::System.Boolean wirelessCapability, global::System.String systemUnitType, global::System.Int32 systemUnitId, global::System.Int32 initializationOrder)
        {
            // Sets only the members passed in. Any other member inherited from Unit keeps its
            // default value.
            ScreenUnit screenNode = new ScreenUnit();
            screenNode.Id = id;
            screenNode.RoomId = roomId;
            screenNode.UnitFamilyInfo = unitFamilyInfo;
            screenNode.UnitTypeInfo = unitTypeInfo;
            screenNode.SerialNumber = serialNumber;
            screenNode.WirelessCapability = wirelessCapability;
            screenNode.SystemUnitType = systemUnitType;
            screenNode.SystemUnitId = systemUnitId;
            screenNode.InitializationOrder = initializationOrder;
            return screenNode;
        }

        #endregion

    }

    #endregion
}
