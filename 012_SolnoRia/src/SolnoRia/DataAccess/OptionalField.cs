/*
 * Keeps one key and value pair as an Entity Framework entity: an integer key, a position Index, a
 * required Key string, an optional Value string and an IsTemplate flag, with an optional User
 * through a navigation reference. Key and Value differ only in the isNullable flag passed to
 * SetValidValue. As a result, a null Key is rejected with an exception while a null Value is
 * stored. Each mapped setter reports the change to the change tracker before and after the write,
 * and CoCoSEditState sits outside the model and starts as Unchanged.
 */
namespace SolnoRia.DataAccess
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="OptionalField")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class OptionalField : global::System.Data.Objects.DataClasses.EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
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
            // The local copy guards against the last handler being removed between the null test
            // and the call.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new OptionalField object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="index">Initial value of the Index property.</param>
        /// <param name="key">Initial value of the Key property.</param>
        public static OptionalField CreateOptionalField(global::System.Int32 id, global::System.Int32 index, global::System.String key)
        {
            // Value, IsTemplate and User are left at null, false and unset; only the key and the
            // two required members are filled.
            OptionalField optionalField = new OptionalField();
            optionalField.Id = id;
            optionalField.Index = index;
            // A null key throws here, because the Key setter does not allow null.
            optionalField.Key = key;
            return optionalField;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// CoCoS Edit State
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public ObjectState CoCoSEditState
        {
            // Not part of the model and not reported to the tracker; only data contract
            // serialization carries it.
            get;
            set;
        }

        /// <summary>
        /// Trivial Constructor
        /// </summary>
        public OptionalField()
        {
            // The state is Unchanged for every new object until a caller sets it.
            CoCoSEditState = ObjectState.Unchanged;
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Assigning the current key again skips both reports, so the entity is not marked
                // as having a changed key.
                if (_Id != value)
                {
                    // The change is announced before the field is overwritten so the tracker can
                    // still read the old value.
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.Int32 Index
        {
            get
            {
                return _Index;
            }
            set
            {
                // Index is stored without any check for range or for duplicates among other
                // fields.
                ReportPropertyChanging("Index");
                _Index = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Index");
            }
        }
        private global::System.Int32 _Index;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public global::System.String Key
        {
            get
            {
                return _Key;
            }
            set
            {
                // isNullable false makes SetValidValue throw a ConstraintException on null; an
                // empty string still passes.
                ReportPropertyChanging("Key");
                _Key = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Key");
            }
        }
        private global::System.String _Key;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public global::System.String Value
        {
            get
            {
                return _Value;
            }
            set
            {
                ReportPropertyChanging("Value");
                // isNullable true lets null through, so a field can exist with a key and no value.
                _Value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Value");
            }
        }
        private global::System.String _Value;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public global::System.Boolean IsTemplate
        {
            get
            {
                return _IsTemplate;
            }
            set
            {
                // IsTemplate is false on a new object, because neither the constructor nor the
                // factory sets it.
                ReportPropertyChanging("IsTemplate");
                _IsTemplate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsTemplate");
            }
        }
        private global::System.Boolean _IsTemplate;

        #endregion
    
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "UserOptionalField", "User")]
        public User User
        {
            get
            {
                // Reads the User held by the UserOptionalField reference, or null when that
                // reference holds none.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserOptionalField", "User").Value;
            }
            // Setting Value on the reference links this field to the given user, and null removes
            // the link.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserOptionalField", "User").Value = value;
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
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserOptionalField", "User");
            }
            set
            {
                // A null reference is ignored, and any other is bound to this entity through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("CoCoS.DataAccess.UserOptionalField", "User", value);
                }
            }
        }

        #endregion
    
    }
}
