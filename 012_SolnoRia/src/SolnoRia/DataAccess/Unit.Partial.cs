/*
 * Defines the unit entity that Entity Framework persists and that WCF sends between server and
 * clients, with known subclasses allowed to travel under the Unit contract. Each mapped scalar
 * property reports its changes to the framework's change tracking. Room and Seats are reached
 * through the relationship manager. Two values are not mapped to the database and live only in
 * memory and on the wire: a client-side edit state, which starts as Unchanged, and a runtime
 * State. State comes from a fault state and decides IsOffline. Capability flags are read as single
 * letters from UnitCapabilitiesInfo, and RemoveAdditionalInfo cuts the navigation links before a
 * unit is sent.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Data.Objects.DataClasses;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// The known types point to the different unit-types, so that they can be sent across WCF as a Unit.
    /// </summary>
    [Serializable]
    [EdmEntityType(NamespaceName = "CoCoS.DataAccess", Name = "Unit")]
    [DataContract(IsReference = true)]
    [KnownType(typeof(IDeskUnit))]
    [KnownType(typeof(MicrophoneUnit))]
    [KnownType(typeof(VoteUnit))]
    [KnownType(typeof(ChannelSelectorUnit))]
    [KnownType(typeof(ScreenUnit))]
    [KnownType(typeof(VideoInBoxUnit))]
    [KnownType(typeof(CentreUnit))]
    [KnownType(typeof(VideoOutBoxUnit))]
    [KnownType(typeof(NetworkExtensionUnit))]
    public class Unit : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the mapped columns; they are written only through the property
        /// setters, so each change passes through ReportPropertyChanging and ReportPropertyChanged.
        /// </summary>
        private Guid _Id;
        private int _RoomId;
        private string _UnitFamilyInfo;
        private string _UnitTypeInfo;
        private string _SerialNumber;
        private string _VersionInfo;
        private bool _WirelessCapability;
        private string _SystemMetadata;
        private string _SystemUnitType;
        private int _SystemUnitId;
        private string _UnitCapabilitiesInfo;
        private int _InitializationOrder;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises this class's PropertyChanged only when at least one handler is attached; the
        /// setters below notify through the entity framework's reporting calls rather than through
        /// this method.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Sets every non-nullable column. VersionInfo, SystemMetadata and UnitCapabilitiesInfo
        /// stay null because their columns allow null. A null string for a required column makes
        /// SetValidValue throw.
        /// </summary>
        public static Unit CreateUnit(Guid id, int roomId, string unitFamilyInfo, string unitTypeInfo, string serialNumber, Boolean wirelessCapability, string systemUnitType, int systemUnitId, int initializationOrder)
        {
            return new Unit
            {
                Id = id,
                RoomId = roomId,
                UnitFamilyInfo = unitFamilyInfo,
                UnitTypeInfo = unitTypeInfo,
                SerialNumber = serialNumber,
                WirelessCapability = wirelessCapability,
                SystemUnitType = systemUnitType,
                SystemUnitId = systemUnitId,
                InitializationOrder = initializationOrder
            };
        }

        /// <summary>
        /// Carries the client-side edit state as the first ordered data member; it has no
        /// EdmScalarProperty attribute, so it is not stored in the database.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        /// <summary>
        /// Object initializers such as the ones in CreateUnit and CopyThisInstance run after this
        /// constructor, so every unit built that way starts with the edit state Unchanged.
        /// </summary>
        public Unit()
        {
            CoCoSEditState = ObjectState.Unchanged;
        }

        #region Entity properties
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember(Order = 2)]
        public Guid Id
        {
            get { return _Id; }
            set
            {
                // Id is the entity key, and assigning the same key again raises no change
                // notifications; the other setters report every assignment, even when the value
                // does not change.
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 3)]
        public int RoomId
        {
            get { return _RoomId; }
            set
            {
                // Changing is reported before the field is written and changed after it, so the
                // tracker can capture the old value first.
                ReportPropertyChanging("RoomId");
                _RoomId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RoomId");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 4)]
        public string UnitFamilyInfo
        {
            get { return _UnitFamilyInfo; }
            set
            {
                ReportPropertyChanging("UnitFamilyInfo");
                // The false argument marks the column as required: a null value is rejected
                // instead of being stored.
                _UnitFamilyInfo = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("UnitFamilyInfo");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 5)]
        public string UnitTypeInfo
        {
            get { return _UnitTypeInfo; }
            set
            {
                ReportPropertyChanging("UnitTypeInfo");
                _UnitTypeInfo = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("UnitTypeInfo");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 6)]
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set
            {
                ReportPropertyChanging("SerialNumber");
                _SerialNumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SerialNumber");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 7)]
        public string VersionInfo
        {
            get { return _VersionInfo; }
            set
            {
                ReportPropertyChanging("VersionInfo");
                // The true argument allows null, matching IsNullable = true on the attribute.
                _VersionInfo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("VersionInfo");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 8)]
        public bool WirelessCapability
        {
            get { return _WirelessCapability; }
            set
            {
                ReportPropertyChanging("WirelessCapability");
                _WirelessCapability = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WirelessCapability");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 9)]
        public string SystemMetadata
        {
            get { return _SystemMetadata; }
            set
            {
                ReportPropertyChanging("SystemMetadata");
                // Nullable like VersionInfo, so it may be left unset.
                _SystemMetadata = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SystemMetadata");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 10)]
        public string SystemUnitType
        {
            get { return _SystemUnitType; }
            set
            {
                ReportPropertyChanging("SystemUnitType");
                _SystemUnitType = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SystemUnitType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 11)]
        public int SystemUnitId
        {
            get { return _SystemUnitId; }
            set
            {
                ReportPropertyChanging("SystemUnitId");
                _SystemUnitId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SystemUnitId");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 12)]
        public string UnitCapabilitiesInfo
        {
            get { return _UnitCapabilitiesInfo; }
            set
            {
                ReportPropertyChanging("UnitCapabilitiesInfo");
                // Null is allowed here, and the capability properties below then all return false.
                _UnitCapabilitiesInfo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UnitCapabilitiesInfo");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 13)]
        public int InitializationOrder
        {
            get { return _InitializationOrder; }
            set
            {
                ReportPropertyChanging("InitializationOrder");
                _InitializationOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InitializationOrder");
            }
        }
        #endregion

        #region Added for WCF Server/Client usage
        [DataMember(Order = 14)]
        [XmlIgnore]
        [SoapIgnore]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "RoomUnit", "Room")]
        public Room Room  
        {
            get 
            {
                // Resolves the related room through the RoomUnit relationship and its Room role;
                // Value is null when no room is related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Room>("CoCoS.DataAccess.RoomUnit", "Room").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Room>("CoCoS.DataAccess.RoomUnit", "Room").Value = value;
            }
        }

        [Browsable(false)]
        public EntityReference<Room> RoomReference
        {
            // Gives direct access to the reference object itself; the setter ignores null, so the
            // existing reference is kept.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Room>("CoCoS.DataAccess.RoomUnit", "Room"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Room>("CoCoS.DataAccess.RoomUnit", "Room", value);
                }
            }
        }


        [DataMember(Order = 15)]
        [XmlIgnore]
        [SoapIgnore]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "SeatUnit", "Seat")]
        public EntityCollection<Seat> Seats
        {
            get
            {
                // Returns the live related collection for the SeatUnit relationship, so adding to
                // it or removing from it changes the relationship itself.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Seat>("CoCoS.DataAccess.SeatUnit", "Seat");
            }
            set
            {
                // A null collection is ignored, leaving the current one in place.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Seat>("CoCoS.DataAccess.SeatUnit", "Seat", value);
                }
            }
        }

        /// <summary>
        /// Runtime state only: it has no EdmScalarProperty attribute, so it is not saved, and until
        /// it is assigned it holds the enum's default value.
        /// </summary>
        [DataMember]
        public UnitState State { get; set; }
        #endregion

        public void UpdateUnitState(FaultState faultState)
        {
            // An Active fault gives BROKEN, and any other fault state gives ONLINE; this method
            // never produces OFFLINE.
            State = faultState == FaultState.Active ? UnitState.BROKEN : UnitState.ONLINE;
        }
        #region WCF Client methods

        /// <summary>
        /// Used for making copies (e.g. for sending Unit definitions across clients), instead of IClonable interface. Seat unit property is not copied
        /// (if I desire that, make it deep cloning).
        /// </summary>
        public Unit CopyThisInstance()
        {
            // Copies every scalar column plus State into a new, unattached unit. Room, Seats and
            // CoCoSEditState are not copied, so the copy's edit state is Unchanged whatever the
            // source held.
            return new Unit
            {
                Id = Id,
                RoomId = RoomId,
                UnitFamilyInfo = UnitFamilyInfo,
                UnitTypeInfo = UnitTypeInfo,
                SerialNumber = SerialNumber,
                VersionInfo = VersionInfo,
                WirelessCapability = WirelessCapability,
                SystemMetadata = SystemMetadata,
                SystemUnitType = SystemUnitType,
                SystemUnitId = SystemUnitId,
                UnitCapabilitiesInfo = UnitCapabilitiesInfo,
                InitializationOrder = InitializationOrder,
                State = State
            };
        }

        #endregion

        #region WCF Methods
        /// <summary>
        /// Does nothing here; subclasses override it to save data of their own through the given
        /// context.
        /// </summary>
        public virtual void SaveAdditionalInfo(CoCoSEntities ctx) { }

        /// <summary>
        /// Unit is internally saved in databases, and when sending across WCF link, store reference is not sent, so reference property must be explicitly set to null
        /// </summary>
        public virtual void RemoveAdditionalInfo(CoCoSEntities ctx)
        {
            // Room and Seats are data members, so cutting both links keeps related entities from
            // being serialized along with the unit.
            Room = null;
            Seats.Clear();
        }

        /// <summary>
        /// BROKEN counts as offline as well, so any state other than these two is treated as
        /// reachable.
        /// </summary>
        public bool IsOffline
        {
            get
            {
                // Example: State OFFLINE or BROKEN gives true, and ONLINE gives false.
                return State == UnitState.BROKEN || State == UnitState.OFFLINE;
            }
        }

        #endregion

        #region Unit capability properties

        /// <summary>
        /// Each capability is the presence of one case-sensitive letter anywhere in
        /// UnitCapabilitiesInfo. For "VM", CanVoteCapability and CanMicrophoneCapability are true
        /// and the rest are false. These properties are not data members, so a receiver works them
        /// out from the transmitted string.
        /// </summary>
        public bool CanVoteCapability
        {
            get { return UnitCapabilitiesInfo != null && UnitCapabilitiesInfo.Contains("V"); }        
        }

        public bool CanNameplateCapability
        {
            // Checks for the letter N.
            get { return UnitCapabilitiesInfo != null && UnitCapabilitiesInfo.Contains("N"); }
        }

        public bool CanBadgeCapability
        {
            // Checks for the letter B.
            get { return UnitCapabilitiesInfo != null && UnitCapabilitiesInfo.Contains("B"); }
        }

        public bool CanMicrophoneCapability
        {
            // Checks for the letter M.
            get { return UnitCapabilitiesInfo != null && UnitCapabilitiesInfo.Contains("M"); }
        }

        public bool CanChairmanCapability
        {
            // Checks for the letter C.
            get { return UnitCapabilitiesInfo != null && UnitCapabilitiesInfo.Contains("C"); }
        }

        public bool CanVideoOutCapability
        {
            // Video out is marked by the letter S, not by a V, which is already used for voting.
            get { return UnitCapabilitiesInfo != null && UnitCapabilitiesInfo.Contains("S"); }
        }
        #endregion
    }
}
