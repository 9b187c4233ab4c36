/*
 * Represents a meeting document as an Entity Framework entity with nullable string columns, a
 * required MeetingId, and three relationships: an optional Language, a collection of AgendaItems
 * and the owning Meeting. Scalar setters report each write to the change tracker. Navigation
 * properties read and write through the entity's RelationshipManager, using the model's
 * relationship and role names. CopyNewInstance builds a detached copy bound to another meeting,
 * setting both the MeetingId column and the Meeting reference. Relationships are left out of XML
 * and SOAP serialization but included in the WCF data contract, which keeps object identity
 * because of IsReference.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// A document of a meeting, optionally in a language and attached to agenda items.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="Document")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Document : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new Document object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="meetingId">Initial value of the MeetingId property.</param>
        public static Document CreateDocument(int id, int meetingId)
        {
            // Only Id and MeetingId are required. Every string column starts null and no
            // relationship is set.
            Document document = new Document();
            document.Id = id;
            document.MeetingId = meetingId;
            return document;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The event delegate is read once into a local, so a subscriber removed on another
            // thread between the test and the call cannot cause a null invocation.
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
                // A same-value assignment to the key is skipped, so the factory's Id = 0 on a new
                // object sends no change to the tracker.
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
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // The true argument tells SetValidValue the column is nullable, so null is stored.
                // With false, a null would throw a ConstraintException.
                _Name = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 4)]
        public string Size
        {
            get
            {
                return _Size;
            }
            set
            {
                this.ReportPropertyChanging("Size");
                // Size is stored as a string, so no numeric check happens here; whatever text is
                // assigned is kept.
                _Size = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Size");
            }
        }
        private string _Size;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 5)]
        public int MeetingId
        {
            get
            {
                return _MeetingId;
            }
            set
            {
                // MeetingId carries the meeting's key as a plain column. CopyNewInstance sets it
                // alongside the Meeting reference so the two match.
                this.ReportPropertyChanging("MeetingId");
                _MeetingId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MeetingId");
            }
        }
        private int _MeetingId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 6)]
        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                this.ReportPropertyChanging("FileName");
                // FileName, like every string column in this class, takes null or any text; no
                // path or extension check is made here.
                _FileName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("FileName");
            }
        }
        private string _FileName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 7)]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                this.ReportPropertyChanging("Title");
                _Title = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Title");
            }
        }
        private string _Title;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 8)]
        public string Description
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
        private string _Description;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 9)]
        public string Creator
        {
            get
            {
                return _Creator;
            }
            set
            {
                this.ReportPropertyChanging("Creator");
                _Creator = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Creator");
            }
        }
        private string _Creator;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 10)]
        public string Interested
        {
            get
            {
                return _Interested;
            }
            set
            {
                this.ReportPropertyChanging("Interested");
                _Interested = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Interested");
            }
        }
        private string _Interested;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 11)]
        public string Format
        {
            get
            {
                return _Format;
            }
            set
            {
                this.ReportPropertyChanging("Format");
                _Format = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Format");
            }
        }
        private string _Format;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 12)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "DocumentLanguage", "Language")]
        public Language Language
        {
            get
            {
                // Returns the Value of the DocumentLanguage reference. It is null when no language
                // is related or the reference has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Language>("CoCoS.DataAccess.DocumentLanguage", "Language").Value;
            }
            // Assigning Value on the EntityReference replaces any related language; assigning null
            // removes the relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Language>("CoCoS.DataAccess.DocumentLanguage", "Language").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<Language> LanguageReference
        {
            get
            {
                // The relationship name and role strings must match the model's DocumentLanguage
                // association; a mismatch surfaces as an exception from the RelationshipManager at
                // run time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Language>("CoCoS.DataAccess.DocumentLanguage", "Language");
            }
            set
            {
                // A null assignment is ignored and the existing reference stays in place. A
                // non-null one is handed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Language>("CoCoS.DataAccess.DocumentLanguage", "Language", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 13)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "DocumentAgendaItem", "AgendaItem")]
        public EntityCollection<AgendaItem> AgendaItems
        {
            get
            {
                // Returns the live EntityCollection for DocumentAgendaItem. Adding or removing
                // items on it changes the relationship directly, and it may be empty until loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AgendaItem>("CoCoS.DataAccess.DocumentAgendaItem", "AgendaItem");
            }
            set
            {
                // Null is ignored here as well. A non-null collection is passed to
                // InitializeRelatedCollection rather than copied item by item.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AgendaItem>("CoCoS.DataAccess.DocumentAgendaItem", "AgendaItem", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 14)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingDocument", "Meeting")]
        public Meeting Meeting
        {
            get
            {
                // Returns the owning meeting, or null when the MeetingDocument reference has no
                // value loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.MeetingDocument", "Meeting").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.MeetingDocument", "Meeting").Value = value;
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
                // Exposes the EntityReference itself so callers can call Load or check IsLoaded.
                // BrowsableAttribute(false) hides it from property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.MeetingDocument", "Meeting");
            }
            set
            {
                // Null is ignored, so the reference object obtained from the RelationshipManager
                // is never replaced by nothing.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Meeting>("CoCoS.DataAccess.MeetingDocument", "Meeting", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Order 1 puts the edit state first in the data contract, ahead of Id at 2. Without an
        /// EdmScalarProperty attribute it is not a mapped column.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public Document()
        {
            // Runs for code-built documents, including each copy made by CopyNewInstance.
            // Deserialized documents skip constructors and keep the serialized state.
            CoCoSEditState = ObjectState.Unchanged;
        }

        /// <summary>
        /// Builds an unsaved copy of this document for the given meeting. Id is not copied; the
        /// language is shared, the agenda items are left to the caller.
        /// </summary>
        public Document CopyNewInstance(Meeting meeting)
        {
            // meeting must not be null, since meeting.Id is read to fill MeetingId. The source's
            // own Meeting and MeetingId are not read. Example: copying into a meeting with Id 7
            // yields MeetingId 7, Meeting set to that same object, Id 0 and an empty AgendaItems
            // collection. CoCoSEditState is Unchanged from the constructor rather than taken from
            // the source.
            return new Document
            {
                Name = Name,
                Size = Size,
                MeetingId = meeting.Id,
                FileName = FileName,
                Title = Title,
                Description = Description,
                Creator = Creator,
                Interested = Interested,
                Format = Format,
                Language = Language,
                Meeting = meeting
            };
        }
    }
}
