/*
 * Stores one nameplate image entry as an Entity Framework entity with a Guid key, an integer
 * order, a required bitmap path and an optional user id. Scalar setters report each change to the
 * object context's change tracker around the field write, and the Id setter skips this when the
 * value is unchanged. The binary image and the User are navigation properties rather than fields.
 * Each getter asks the RelationshipManager for the reference named by a relationship and a target
 * role, so the related object is held by that manager and not by this class. CoCoSEditState is a
 * separate, unmapped flag that is set to Unchanged on construction.
 */
namespace SolnoRia.DataAccess
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="NameplateBitmap")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class NameplateBitmap : global::System.Data.Objects.DataClasses.EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler list is read once into a local, so an unsubscribe on another thread
            // between the test and the call cannot turn the invocation into a null call.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new NameplateBitmap object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="order">Initial value of the Order property.</param>
        /// <param name="bitmapPath">Initial value of the BitmapPath property.</param>
        public static NameplateBitmap CreateNameplateBitmap(global::System.Guid id, global::System.Int32 order, global::System.String bitmapPath)
        {
            // The parameterless constructor does not create a key, so Id is whatever the caller
            // passes; UserId, the bitmap data and the user stay unset.
            NameplateBitmap nameplateBitmap = new NameplateBitmap();
            nameplateBitmap.Id = id;
            nameplateBitmap.Order = order;
            // BitmapPath is non-nullable in the model, so a null bitmapPath throws from its setter
            // before the factory returns.
            nameplateBitmap.BitmapPath = bitmapPath;
            return nameplateBitmap;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// CoCoS Edit State
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public ObjectState CoCoSEditState
        {
            // The model does not map this flag and the change tracker is not told about it; it is
            // serialized through the data contract as member 1.
            get;
            set;
        }

        /// <summary>
        /// Trivial Constructor
        /// </summary>
        public NameplateBitmap()
        {
            // Objects made here or through the factory always begin Unchanged, whatever values
            // they are later given.
            CoCoSEditState = ObjectState.Unchanged;
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The equality test keeps a repeated assignment of the same Guid from reporting a
                // key change to the tracker.
                if (_Id != value)
                {
                    // Reporting before the write lets the tracker keep the old value; the report
                    // after the write marks Id as modified.
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Guid _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.Int32 Order
        {
            get
            {
                return _Order;
            }
            set
            {
                // Order is stored as given; nothing here checks it against other bitmaps, so
                // duplicate or negative values are kept.
                ReportPropertyChanging("Order");
                _Order = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Order");
            }
        }
        private global::System.Int32 _Order;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public global::System.String BitmapPath
        {
            get
            {
                return _BitmapPath;
            }
            set
            {
                ReportPropertyChanging("BitmapPath");
                // With isNullable false, SetValidValue throws a ConstraintException for null; an
                // empty string is accepted, and only null is rejected.
                _BitmapPath = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("BitmapPath");
            }
        }
        private global::System.String _BitmapPath;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public global::System.Nullable<global::System.Int32> UserId
        {
            // Nullable, so clearing the value with null is accepted and reported like any other
            // change.
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserId");
            }
        }
        private global::System.Nullable<global::System.Int32> _UserId;

        #endregion
    
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "NameplateBitmapBinaryData", "BinaryData")]
        public BinaryData BitmapData
        {
            // Returns the entity held by the NameplateBitmapBinaryData reference in its BinaryData
            // role, or null when that reference holds none; XmlIgnore and SoapIgnore keep it out
            // of XML and SOAP output, while DataMember keeps it in the data contract.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.NameplateBitmapBinaryData", "BinaryData").Value;
            }
            // Assigning through Value sets or replaces the related BinaryData inside the
            // relationship manager, and assigning null removes the relationship.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.NameplateBitmapBinaryData", "BinaryData").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<BinaryData> BitmapDataReference
        {
            // Gives the reference object itself, for loading or inspecting the relationship;
            // Browsable false hides it from property browsers.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.NameplateBitmapBinaryData", "BinaryData");
            }
            set
            {
                // A null assignment is ignored; a non-null reference is handed to
                // InitializeRelatedReference, which binds it to this entity's relationship
                // manager.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BinaryData>("CoCoS.DataAccess.NameplateBitmapBinaryData", "BinaryData", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "UserNameplateBitmap", "User")]
        public User User
        {
            get
            {
                // The same lookup as BitmapData, but through the UserNameplateBitmap relationship
                // and its User role.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserNameplateBitmap", "User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserNameplateBitmap", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<User> UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserNameplateBitmap", "User");
            }
            set
            {
                // Same null guard as BitmapDataReference: a null value leaves the existing
                // reference in place.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("CoCoS.DataAccess.UserNameplateBitmap", "User", value);
                }
            }
        }

        #endregion
    
    }
}
