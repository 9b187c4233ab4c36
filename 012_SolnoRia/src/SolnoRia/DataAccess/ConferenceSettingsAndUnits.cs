/*
 * Defines Entity Framework entity classes for an ObjectContext-based model: an assigned-authority
 * record, a binary blob, centre and channel-selector units derived from Unit, a conference
 * service, conference settings and a custom button. Each mapped scalar setter in these classes
 * calls ReportPropertyChanging, stores the value through StructuralObject.SetValidValue, then
 * calls ReportPropertyChanged, so the change tracker sees every assignment. Navigation properties
 * delegate to the RelationshipManager using relationship and role name strings that must match the
 * model. The classes deriving directly from EntityObject also carry a CoCoSEditState flag that the
 * constructor sets to Unchanged. Hand-written helpers copy values into new instances, and
 * ConferenceSettings turns its nullable columns into a MicrophoneGlobalSettings object.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="AuthorityAssigned")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class AuthorityAssigned : EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AuthorityAssigned object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="present">Initial value of the Present property.</param>
        /// <param name="voted">Initial value of the voted property.</param>
        /// <param name="register">Initial value of the Register property.</param>
        public static AuthorityAssigned CreateAuthorityAssigned(int id, int present, int voted, int register)
        {
            // The factory assigns each value through the public setters rather than the backing
            // fields, so the values pass SetValidValue and raise change notifications. Passing id
            // 0 leaves Id untouched, because the Id setter skips values equal to the current
            // default of 0.
            AuthorityAssigned authorityAssigned = new AuthorityAssigned();
            authorityAssigned.Id = id;
            authorityAssigned.Present = present;
            authorityAssigned.voted = voted;
            authorityAssigned.Register = register;
            return authorityAssigned;
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises this class's own PropertyChanged event. The mapped setters below call
        /// ReportPropertyChanged instead, and this method does not call that.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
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
                // Only a real change to the key is reported. Assigning the same Id again, such as
                // 0 on a fresh object, is a no-op rather than a reported key change, which Entity
                // Framework rejects on a tracked entity.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    // For a non-nullable int, SetValidValue has nothing to reject and simply
                    // returns the value.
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
        public int Present
        {
            get
            {
                return _Present;
            }
            set
            {
                // Unlike Id, this setter reports a change even when the new value equals the old
                // one, so assigning 5 over 5 still produces a changing and a changed notification.
                this.ReportPropertyChanging("Present");
                _Present = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Present");
            }
        }
        private int _Present;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 4)]
        public int voted
        {
            get
            {
                return _voted;
            }
            set
            {
                this.ReportPropertyChanging("voted");
                _voted = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("voted");
            }
        }
        private int _voted;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 5)]
        public int Register
        {
            get
            {
                return _Register;
            }
            set
            {
                this.ReportPropertyChanging("Register");
                _Register = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Register");
            }
        }
        private int _Register;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 6)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemResultAuthorityAssigned", "VotingAgendaItemResult")]
        public VotingAgendaItemResult VotingAgendaItemResult
        {
            get
            {
                // Reads the single related VotingAgendaItemResult through the relationship
                // manager. It is null when nothing is related or the reference has not been
                // loaded. The setter assigns Value on the same reference, which updates the
                // relationship on both ends.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultAuthorityAssigned", "VotingAgendaItemResult").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultAuthorityAssigned", "VotingAgendaItemResult").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<VotingAgendaItemResult> VotingAgendaItemResultReference
        {
            get
            {
                // Returns the EntityReference object itself, which callers can use to load or
                // inspect the relationship rather than just reading the related entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultAuthorityAssigned", "VotingAgendaItemResult");
            }
            set
            {
                // A null assignment is ignored, leaving the existing reference in place. A
                // non-null reference is wired in with InitializeRelatedReference under the same
                // relationship and role names that the getter uses.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultAuthorityAssigned", "VotingAgendaItemResult", value);
                }
            }
        }

        #endregion
    
        #region Additional actions
        /// <summary>
        /// Builds a detached copy with the same Present, voted and Register counts. The related
        /// VotingAgendaItemResult is not copied, and CoCoSEditState comes from the constructor as
        /// Unchanged, not from this object.
        /// </summary>
        public AuthorityAssigned ToNewObject()
        {
            AuthorityAssigned aa = new AuthorityAssigned();
            // The copy keeps key 0, so it is not tied to the source row's key. Because 0 is
            // already the default, the Id setter's guard reports no change.
            aa.Id = 0;
            aa.Present = this.Present;
            aa.voted = this.voted;
            aa.Register = this.Register;
            return aa;
        }
        #endregion

        /// <summary>
        /// Serialized first, ahead of the mapped members that start at Order 2. Its setter does not
        /// call ReportPropertyChanging, so changing it is not reported to the change tracker.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }
        public AuthorityAssigned()
        {
            // New instances, including ones built by the factory and ToNewObject, start as
            // Unchanged until a caller sets another state.
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="BinaryData")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class BinaryData : EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new BinaryData object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="data">Initial value of the Data property.</param>
        public static BinaryData CreateBinaryData(int id, byte[] data)
        {
            // Data is non-nullable, so calling the factory with a null array throws from the Data
            // setter before the object is returned.
            BinaryData binaryData = new BinaryData();
            binaryData.Id = id;
            binaryData.Data = data;
            return binaryData;
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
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
                if (_Id != value)
                {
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
        public byte[] Data
        {
            get
            {
                // The getter returns the field through GetValidValue rather than directly, as the
                // byte-array pattern of these entity classes requires.
                return StructuralObject.GetValidValue(_Data);
            }
            set
            {
                this.ReportPropertyChanging("Data");
                // The false argument marks Data as non-nullable, so assigning null throws instead
                // of storing it. This is why Update substitutes an empty array for a missing
                // value.
                _Data = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Data");
            }
        }
        private byte[] _Data;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 4)]
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                this.ReportPropertyChanging("Type");
                // The true argument allows null here, matching IsNullable=true on the attribute.
                _Type = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Type");
            }
        }
        private string _Type;

        #endregion


        #region Additional actions
        /// <summary>
        /// Copies Data and Type from source but keeps this object's Id. A null source throws
        /// NullReferenceException, and a source whose Data is null is rejected by the Data setter.
        /// </summary>
        public void CopyInstance(BinaryData source)
        {
            this.Data = source.Data;
            this.Type = source.Type;
        }

        /// <summary>
        /// Unlike CopyInstance, this tolerates a null argument or null members by falling back to
        /// empty values, so the non-nullable Data setter never receives null.
        /// </summary>
        public void Update(BinaryData target)
        {
            // Example: a null target, or a target with Type null, gives Type "". A target with
            // Type "png" gives "png".
            this.Type = (target == null) ? "" : (target.Type ?? "");
            // A null target or null Data becomes a zero-length array, which passes the
            // non-nullable check in the Data setter.
            this.Data = (target == null) ? new byte[0] : (target.Data ?? new byte[0]); 
        }
        #endregion

        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public BinaryData()
        {
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="CentreUnit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class CentreUnit : Unit, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new CentreUnit object.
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
        public static CentreUnit CreateCentreUnit(global::System.Guid id, int roomId, string unitFamilyInfo, string unitTypeInfo, string serialNumber, bool wirelessCapability, string systemUnitType, int systemUnitId, int initializationOrder)
        {
            // Sets only the values the factory takes. Members that are not listed, such as
            // VersionInfo, keep whatever the Unit base constructor leaves.
            CentreUnit centreUnit = new CentreUnit();
            centreUnit.Id = id;
            centreUnit.RoomId = roomId;
            centreUnit.UnitFamilyInfo = unitFamilyInfo;
            centreUnit.UnitTypeInfo = unitTypeInfo;
            centreUnit.SerialNumber = serialNumber;
            centreUnit.WirelessCapability = wirelessCapability;
            centreUnit.SystemUnitType = systemUnitType;
            centreUnit.SystemUnitId = systemUnitId;
            centreUnit.InitializationOrder = initializationOrder;
            return centreUnit;
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Additional actions


        public CentreUnit() : base()
        {
        }

        public CentreUnit(string serialNumber, string unitType, int roomId) : base()
        {
            // A fresh Guid key is generated for each call, so two units built from the same serial
            // number still get distinct Ids.
            this.Id = Guid.NewGuid();
            // The family string is fixed to the literal "uniCOS" for every unit built through this
            // constructor, whatever unitType says.
            this.UnitFamilyInfo = "uniCOS";
            this.RoomId = roomId;
            this.UnitTypeInfo = unitType;
            this.SerialNumber = serialNumber;

            // These three members are set to empty strings rather than left null, so the object
            // has concrete values for them before it is saved.
            this.VersionInfo = string.Empty;
            this.UnitCapabilitiesInfo = string.Empty;
            this.SystemMetadata = string.Empty;

            this.WirelessCapability = false;
            // SystemUnitType mirrors the unitType argument. For example, unitType "X" gives both
            // UnitTypeInfo and SystemUnitType the value "X".
            this.SystemUnitType = unitType;
            // SystemUnitId and InitializationOrder start at 0, and WirelessCapability at false.
            // Callers set real values afterwards if they need them.
            this.SystemUnitId = 0;
            this.InitializationOrder = 0;
        }

        /// <summary>
        /// The override adds nothing beyond the base behaviour for the given context. Extra
        /// per-unit saving would go here, before or after the base call.
        /// </summary>
        public override void SaveAdditionalInfo(CoCoSEntities ctx)
        {
            base.SaveAdditionalInfo(ctx);
        }

        /// <summary>
        /// Like SaveAdditionalInfo, this only forwards to the base implementation with the same
        /// context.
        /// </summary>
        public override void RemoveAdditionalInfo(CoCoSEntities ctx)
        {
            base.RemoveAdditionalInfo(ctx);
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="ChannelSelectorUnit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ChannelSelectorUnit : Unit, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ChannelSelectorUnit object.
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
        public static ChannelSelectorUnit CreateChannelSelectorUnit(global::System.Guid id, int roomId, string unitFamilyInfo, string unitTypeInfo, string serialNumber, bool wirelessCapability, string systemUnitType, int systemUnitId, int initializationOrder)
        {
            // Mirrors the CentreUnit factory with the same nine required values, using the
            // parameterless constructor and then the public setters.
            ChannelSelectorUnit channelSelectorUnit = new ChannelSelectorUnit();
            channelSelectorUnit.Id = id;
            channelSelectorUnit.RoomId = roomId;
            channelSelectorUnit.UnitFamilyInfo = unitFamilyInfo;
            channelSelectorUnit.UnitTypeInfo = unitTypeInfo;
            channelSelectorUnit.SerialNumber = serialNumber;
            channelSelectorUnit.WirelessCapability = wirelessCapability;
            channelSelectorUnit.SystemUnitType = systemUnitType;
            channelSelectorUnit.SystemUnitId = systemUnitId;
            channelSelectorUnit.InitializationOrder = initializationOrder;
            return channelSelectorUnit;
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// The only instance constructor. It adds nothing to Unit's, so all values come from the
        /// factory or the caller.
        /// </summary>
        public ChannelSelectorUnit() : base()
        {
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="ConferenceService")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ConferenceService : EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ConferenceService object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static ConferenceService CreateConferenceService(int id, string name)
        {
            // Name is non-nullable, so a null name throws from its setter. IconResourceId and
            // IconData are left unset.
            ConferenceService conferenceService = new ConferenceService();
            conferenceService.Id = id;
            conferenceService.Name = name;
            return conferenceService;
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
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
                if (_Id != value)
                {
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
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // The false argument makes Name required, so assigning null throws.
                _Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 4)]
        public string IconResourceId
        {
            get
            {
                return _IconResourceId;
            }
            set
            {
                this.ReportPropertyChanging("IconResourceId");
                // Nullable, so null is stored as is.
                _IconResourceId = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("IconResourceId");
            }
        }
        private string _IconResourceId;
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 5)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "ServiceMeeting", "Meeting")]
        public EntityCollection<Meeting> Meetings
        {
            get
            {
                // Returns the collection of meetings tied to this service through the
                // ServiceMeeting relationship. The setter ignores null and otherwise hands the
                // collection to InitializeRelatedCollection under the same names.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Meeting>("CoCoS.DataAccess.ServiceMeeting", "Meeting");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Meeting>("CoCoS.DataAccess.ServiceMeeting", "Meeting", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 6)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "BinaryDataConferenceService", "BinaryData")]
        public BinaryData IconData
        {
            get
            {
                // Reads the single related BinaryData holding the icon through the
                // BinaryDataConferenceService relationship. It is null when no icon is related or
                // the reference has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataConferenceService", "BinaryData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataConferenceService", "BinaryData").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<BinaryData> IconDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataConferenceService", "BinaryData");
            }
            set
            {
                // A null assignment is ignored. A non-null reference is attached with
                // InitializeRelatedReference under the same relationship and role names as the
                // getter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataConferenceService", "BinaryData", value);
                }
            }
        }

        #endregion
    
        #region Additional actions
        public ConferenceService CopyThisInstance()
        {
            // Unlike AuthorityAssigned.ToNewObject, this keeps the source Id. IconData on the copy
            // points to the same BinaryData object rather than a duplicate, while IconResourceId
            // and Meetings are not carried over.
            return new ConferenceService { Id = this.Id, Name = this.Name, IconData = this.IconData };
        }
        #endregion

        /// <summary>
        /// Serialized first, before Id at Order 2. It lives outside the mapped properties and is
        /// not reported to the change tracker.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }
        public ConferenceService()
        {
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="ConferenceSettings")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ConferenceSettings : EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ConferenceSettings object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="allowSwitchOffMic">Initial value of the AllowSwitchOffMic property.</param>
        /// <param name="nextPersonToSpeakIndication">Initial value of the NextPersonToSpeakIndication property.</param>
        public static ConferenceSettings CreateConferenceSettings(int id, bool allowSwitchOffMic, bool nextPersonToSpeakIndication)
        {
            // Only the key and the two required bools are set. The nullable settings and
            // EnabledReply keep their defaults (null and false).
            ConferenceSettings conferenceSettings = new ConferenceSettings();
            conferenceSettings.Id = id;
            conferenceSettings.AllowSwitchOffMic = allowSwitchOffMic;
            conferenceSettings.NextPersonToSpeakIndication = nextPersonToSpeakIndication;
            return conferenceSettings;
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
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
                if (_Id != value)
                {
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 3)]
        public string Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                this.ReportPropertyChanging("Mode");
                // The mode is stored as free text and may be null. ToGlobalSettings turns it into
                // a MicMode value.
                _Mode = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Mode");
            }
        }
        private string _Mode;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 4)]
        public Nullable<int> NumberOfSpeakers
        {
            get
            {
                return _NumberOfSpeakers;
            }
            set
            {
                this.ReportPropertyChanging("NumberOfSpeakers");
                // Null means no count was stored. ToGlobalSettings passes it on unchanged instead
                // of replacing it with a default.
                _NumberOfSpeakers = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NumberOfSpeakers");
            }
        }
        private Nullable<int> _NumberOfSpeakers;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 5)]
        public Nullable<bool> AllowCancelRequest
        {
            get
            {
                return _AllowCancelRequest;
            }
            set
            {
                this.ReportPropertyChanging("AllowCancelRequest");
                _AllowCancelRequest = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AllowCancelRequest");
            }
        }
        private Nullable<bool> _AllowCancelRequest;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 6)]
        public Nullable<bool> AllowOverride
        {
            get
            {
                return _AllowOverride;
            }
            set
            {
                this.ReportPropertyChanging("AllowOverride");
                _AllowOverride = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AllowOverride");
            }
        }
        private Nullable<bool> _AllowOverride;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 7)]
        public Nullable<int> ActivationType
        {
            get
            {
                return _ActivationType;
            }
            set
            {
                this.ReportPropertyChanging("ActivationType");
                _ActivationType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ActivationType");
            }
        }
        private Nullable<int> _ActivationType;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 8)]
        public bool AllowSwitchOffMic
        {
            get
            {
                return _AllowSwitchOffMic;
            }
            set
            {
                this.ReportPropertyChanging("AllowSwitchOffMic");
                // Non-nullable bool, unlike AllowCancelRequest and AllowOverride, so
                // ToGlobalSettings copies it directly without a null fallback.
                _AllowSwitchOffMic = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AllowSwitchOffMic");
            }
        }
        private bool _AllowSwitchOffMic;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 9)]
        public bool EnabledReply
        {
            get
            {
                return _EnabledReply;
            }
            set
            {
                this.ReportPropertyChanging("EnabledReply");
                _EnabledReply = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EnabledReply");
            }
        }
        private bool _EnabledReply;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 10)]
        public bool NextPersonToSpeakIndication
        {
            get
            {
                return _NextPersonToSpeakIndication;
            }
            set
            {
                this.ReportPropertyChanging("NextPersonToSpeakIndication");
                _NextPersonToSpeakIndication = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NextPersonToSpeakIndication");
            }
        }
        private bool _NextPersonToSpeakIndication;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 11)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "ConferenceSettingsMeeting", "Meeting")]
        public EntityCollection<Meeting> Meetings
        {
            get
            {
                // Returns the meetings that use these settings through the
                // ConferenceSettingsMeeting relationship. The setter ignores null and otherwise
                // initializes the collection under the same names.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Meeting>("CoCoS.DataAccess.ConferenceSettingsMeeting", "Meeting");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Meeting>("CoCoS.DataAccess.ConferenceSettingsMeeting", "Meeting", value);
                }
            }
        }

        #endregion
    
        #region Additional actions
        public ConferenceSettings CopyNewInstance()
        {
            // Copies all eight setting values but not the key, so the copy's Id stays 0, and not
            // Meetings. CoCoSEditState is Unchanged from the constructor.
            return new ConferenceSettings() { Mode = this.Mode, NumberOfSpeakers = this.NumberOfSpeakers, AllowCancelRequest = this.AllowCancelRequest,
            AllowOverride = this.AllowOverride, ActivationType = this.ActivationType, AllowSwitchOffMic = this.AllowSwitchOffMic, EnabledReply = this.EnabledReply,
            NextPersonToSpeakIndication = this.NextPersonToSpeakIndication};
        }

        public MicrophoneGlobalSettings ToGlobalSettings()
        {
            MicMode mode;
            // TryParse with no ignore-case argument matches member names case-sensitively. A null
            // Mode, or text such as "Foo" that names no member, fails and falls back to
            // MicMode.Unknown. A numeric string parses even if no member has that value.
            if (!Enum.TryParse<MicMode>(this.Mode, out mode))
            {
                mode = MicMode.Unknown;
            }
            var settings = new MicrophoneGlobalSettings();

            // Each nullable setting gets a fixed fallback. Example: ActivationType null,
            // AllowCancelRequest true and AllowOverride null give ActivatedType cast from 0,
            // DelegateCancelRequestAllowed true and OverrideOption false. NumberOfSpeakers is
            // passed as is, so null stays null, and the three non-nullable bools are copied
            // directly.
            settings.ConferenceMode = new OperationMode()
            {
                Mode = mode, MaximumAllowedActive = this.NumberOfSpeakers, ActivatedType = (ActivatedType)(this.ActivationType.HasValue ? this.ActivationType.Value : 0),
                DelegateCancelRequestAllowed = this.AllowCancelRequest.HasValue? this.AllowCancelRequest.Value:false,
                OverrideOption = this.AllowOverride.HasValue ? this.AllowOverride.Value : false,
                DelegateSwitchOffMicAllowed = this.AllowSwitchOffMic, Nextpersonspeak = this.NextPersonToSpeakIndication,
                EnableReply = this.EnabledReply
            };

            // Only ConferenceMode is filled in. Any other members of MicrophoneGlobalSettings keep
            // whatever its constructor gives them.
            return settings;
        }
        #endregion

        /// <summary>
        /// Serialized before Id and the other mapped members. It is not reported to the change
        /// tracker.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }
        public ConferenceSettings()
        {
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="CustomButton")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class CustomButton : EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new CustomButton object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="text">Initial value of the Text property.</param>
        /// <param name="fontColorHex">Initial value of the FontColorHex property.</param>
        /// <param name="backgroundColorHex">Initial value of the BackgroundColorHex property.</param>
        /// <param name="state">Initial value of the State property.</param>
        /// <param name="roomId">Initial value of the RoomId property.</param>
        /// <param name="index">Initial value of the Index property.</param>
        public static CustomButton CreateCustomButton(int id, string text, string fontColorHex, string backgroundColorHex, bool state, int roomId, int index)
        {
            // All six non-key values are required. A null text or colour string throws from its
            // setter before the button is returned.
            CustomButton customButton = new CustomButton();
            customButton.Id = id;
            customButton.Text = text;
            customButton.FontColorHex = fontColorHex;
            customButton.BackgroundColorHex = backgroundColorHex;
            customButton.State = state;
            customButton.RoomId = roomId;
            customButton.Index = index;
            return customButton;
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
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
                if (_Id != value)
                {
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
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                this.ReportPropertyChanging("Text");
                // The false argument makes Text required, so assigning null throws.
                _Text = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Text");
            }
        }
        private string _Text;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 4)]
        public string FontColorHex
        {
            get
            {
                return _FontColorHex;
            }
            set
            {
                this.ReportPropertyChanging("FontColorHex");
                // The colour strings are stored as given. Nothing here checks that they are valid
                // hex, only that they are not null.
                _FontColorHex = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("FontColorHex");
            }
        }
        private string _FontColorHex;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 5)]
        public string BackgroundColorHex
        {
            get
            {
                return _BackgroundColorHex;
            }
            set
            {
                this.ReportPropertyChanging("BackgroundColorHex");
                _BackgroundColorHex = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("BackgroundColorHex");
            }
        }
        private string _BackgroundColorHex;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 6)]
        public bool State
        {
            get
            {
                return _State;
            }
            set
            {
                this.ReportPropertyChanging("State");
                // Like the other non-key setters, this reports a change even when the same value
                // is assigned again.
                _State = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("State");
            }
        }
        private bool _State;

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

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 8)]
        public int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                this.ReportPropertyChanging("Index");
                // Index is stored as given. Nothing here checks its range or whether another
                // button in the same room has the same index.
                _Index = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Index");
            }
        }
        private int _Index;
    
        #endregion

        /// <summary>
        /// Serialized first, with Order 1. It is kept apart from the mapped columns and is not
        /// reported to the change tracker.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }
        public CustomButton()
        {
            // New buttons, including those built by the factory, start as Unchanged.
            CoCoSEditState = ObjectState.Unchanged;
        }

    }
}
