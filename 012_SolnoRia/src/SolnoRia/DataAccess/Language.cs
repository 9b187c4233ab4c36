/*
 * Entity Framework entity for a language that meetings can take as their default and to which
 * documents and an icon binary are linked. Each scalar setter writes through the entity's
 * change-tracking reports; Id is the entity key, Name may not be null, and Description and ISO
 * may. CoCoSEditState is an edit marker carried through data-contract serialization but not part
 * of the EDM model, and the constructor sets it to Unchanged. Navigation properties hold no fields
 * of their own and read and write related entities through the relationship manager.
 */
using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SolnoRia.DataAccess;


namespace SolnoRia.DataAccess
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="Language")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Language : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Events
    
        /// <summary>
        /// Declared here and raised only by RaisePropertyChanged; the setters below report through
        /// ReportPropertyChanging/ReportPropertyChanged and do not raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The local copy keeps a handler removed between the null check and the call from
            // causing a NullReferenceException.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new Language object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="isDefaultLanguage">Initial value of the IsDefaultLanguage property.</param>
        public static Language CreateLanguage(global::System.Int32 id, global::System.String name, global::System.Boolean isDefaultLanguage)
        {
            // Goes through the constructor, so a factory-built language also starts with
            // CoCoSEditState Unchanged; Description, ISO and the icon stay unset.
            Language language = new Language();
            language.Id = id;
            language.Name = name;
            language.IsDefaultLanguage = isDefaultLanguage;
            return language;
        }

        #endregion

        #region ICoCoSEntityState

        /// <summary>
        /// Without an EdmScalarProperty attribute, Entity Framework does not persist this value;
        /// DataMember order 1 makes it serialize first, ahead of Id.
        /// </summary>
        [DataMemberAttribute(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new Language object.
        /// </summary>
        public Language()
        {
            // Objects built through this constructor start as Unchanged rather than the enum's
            // default value.
            CoCoSEditState = ObjectState.Unchanged;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute(Order=2)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Only a different value is reported, so assigning the current key again records
                // no change on the key property.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=3)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // Passing false makes SetValidValue reject null: assigning null throws a
                // ConstraintException, though a freshly constructed Language holds null until Name
                // is set.
                this._Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=4)]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                // Passing true allows null, so clearing Description is accepted; with no equality
                // check, every assignment reports a change.
                this._Description = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=5)]
        public global::System.Boolean IsDefaultLanguage
        {
            get
            {
                return _IsDefaultLanguage;
            }
            set
            {
                this.ReportPropertyChanging("IsDefaultLanguage");
                this._IsDefaultLanguage = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsDefaultLanguage");
            }
        }
        private global::System.Boolean _IsDefaultLanguage;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=6)]
        public global::System.String ISO
        {
            get
            {
                return _ISO;
            }
            set
            {
                this.ReportPropertyChanging("ISO");
                // Same rule as Description: null is allowed and every assignment is reported.
                this._ISO = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ISO");
            }
        }
        private global::System.String _ISO;

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// Gets the MeetingsDefaultLanguages
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order=7)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingLanguage", "Meeting")]
        public EntityCollection<Meeting> MeetingsDefaultLanguages
        {
            get
            {
                // Meetings whose default language this is, through the MeetingLanguage
                // association; the relationship manager is asked on each read.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Meeting>("CoCoS.DataAccess.MeetingLanguage", "Meeting");
            }
            set
            {
                // A null assignment is ignored; only a non-null collection replaces the
                // initialized one.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Meeting>("CoCoS.DataAccess.MeetingLanguage", "Meeting", value);
                }
            }
        }
    
        /// <summary>
        /// Gets or sets the IconData
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order=8)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "BinaryDataLanguage", "BinaryData")]
        public BinaryData IconData
        {
            get
            {
                // Returns the Value of the single-valued reference, which is null when no icon is
                // related or the reference has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataLanguage", "BinaryData").Value;
            }
            // Assigning Value sets the related BinaryData, and assigning null clears the link; to
            // load or inspect the reference itself use IconDataReference.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataLanguage", "BinaryData").Value = value;
            }
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the IconData EntityReference. Use the IconData property instead.
        /// </summary>
        [Browsable(false)]
        public EntityReference<BinaryData> IconDataReference
        {
            get
            {
                // Returns the EntityReference object itself, which allows calls such as Load or an
                // IsLoaded check that the IconData property cannot offer.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataLanguage", "BinaryData");
            }
            set
            {
                // Null is ignored; a non-null reference is passed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataLanguage", "BinaryData", value);
                }
            }
        }
    
        /// <summary>
        /// Gets the Documents
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order=9)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "DocumentLanguage", "Document")]
        public EntityCollection<Document> Documents
        {
            get
            {
                // Documents linked through the DocumentLanguage association, resolved through the
                // relationship manager on each read.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Document>("CoCoS.DataAccess.DocumentLanguage", "Document");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Document>("CoCoS.DataAccess.DocumentLanguage", "Document", value);
                }
            }
        }

        #endregion        
    }
        
    #endregion
    
    
}
