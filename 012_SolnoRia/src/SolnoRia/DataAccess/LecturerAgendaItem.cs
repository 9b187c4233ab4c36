/*
 * Entity Framework agenda item type that adds a collection of lecturing users to AgendaItem.
 * CopyNewInstance creates a fresh item through the three-argument copy overload and then links it
 * to the same User entities. PropertiesEquals extends the base comparison by checking that both
 * items hold the same user Ids in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SolnoRia.DataAccess;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="LecturerAgendaItem")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class LecturerAgendaItem : AgendaItem, INotifyPropertyChanged
    {
        #region Events
    
        public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new LecturerAgendaItem object.
        /// </summary>
        /// <param name="id">Initial value of Id.</param>
        /// <param name="title">Initial value of Title.</param>
        /// <param name="description">Initial value of Description.</param>
        /// <param name="state">Initial value of State.</param>
        /// <param name="sequence">Initial value of Sequence.</param>
        /// <param name="agendaId">Initial value of AgendaId.</param>
        public static LecturerAgendaItem CreateLecturerAgendaItem(global::System.Int32 id, global::System.String title, global::System.String description, global::System.String state, global::System.Decimal sequence, global::System.Int32 agendaId)
        {
            LecturerAgendaItem lecturerAgendaItem = new LecturerAgendaItem();
            lecturerAgendaItem.Id = id;
            lecturerAgendaItem.Title = title;
            lecturerAgendaItem.Description = description;
            lecturerAgendaItem.State = state;
            lecturerAgendaItem.Sequence = sequence;
            lecturerAgendaItem.AgendaId = agendaId;
            return lecturerAgendaItem;
        }

        #endregion

        #region Navigation Properties


        /// <summary>
        /// Gets the Users
        /// </summary>
        [DataMemberAttribute(Order=1)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "UserLecturerAgendaItem", "User")]
        [XmlIgnore]
        [SoapIgnore]
        public EntityCollection<User> Users
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<User>("CoCoS.DataAccess.UserLecturerAgendaItem", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<User>("CoCoS.DataAccess.UserLecturerAgendaItem", "User", value);
                }
            }
        }

        #endregion

        public override AgendaItem CopyNewInstance(Agenda agenda, Meeting meeting)
        {
            // The three-argument overload gets this item as its source; the user links are added
            // here afterwards, since only this subclass has Users.
            var instance = new LecturerAgendaItem();
            instance.CopyNewInstance(this, agenda, meeting);

            // copy user
            if (this.Users != null)
            {
                foreach (var user in this.Users)
                {
                    // The existing User entities are added, not copies, so the source and the new
                    // item end up related to the same users.
                    instance.Users.Add(user);
                }
            }

            return instance;
        }

        public override bool PropertiesEquals(object obj)
        {
            if (obj == null)
                return false;

            // The as-cast turns any other type, including a different AgendaItem subtype, into
            // null and so into false.
            var target = obj as LecturerAgendaItem;

            if (target == null)
                return false;

            // The base comparison runs first, and && skips the user check once it has failed.
            return base.PropertiesEquals(obj) && IsLectureUsersEquals(this.Users, target.Users);
        }

        /// <summary>
        /// Compares by Id only: both Id lists are sorted and then compared element by element, so
        /// order does not matter but duplicates and counts do. For example, source Ids 3,1 and
        /// target 1,3 both become 1,3 and match, while 1,1,3 against 1,3 does not. Two empty
        /// collections match, and a null collection makes Select throw ArgumentNullException. Only
        /// users currently in memory are compared.
        /// </summary>
        public bool IsLectureUsersEquals(ICollection<User> source, ICollection<User> target)
        {
            // check ids
            var sortedSourceIds = source.Select(x => x.Id).OrderBy(x => x);
            var sortedTargetIds = target.Select(x => x.Id).OrderBy(x => x);

            // check equals ignoring the order
            return sortedSourceIds.SequenceEqual(sortedTargetIds);
        }
    }
}
