/*
 * Holds the database-wide option row as an Entity Framework entity. Each scalar property reads a
 * private backing field. On set, it wraps the write in ReportPropertyChanging and
 * ReportPropertyChanged so the object context's change tracker records it. CreateDatabaseOptions
 * fills the two non-nullable columns and leaves BadgeOption and MaxBadgeNumber null. The class is
 * also a WCF data contract: CoCoSEditState is serialized first, and the constructor sets it to
 * Unchanged.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// Database-wide options: the badge option, the highest badge number given and whether
    /// microphone requests run in sessions. One row.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="DatabaseOptions")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class DatabaseOptions : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new DatabaseOptions object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="isRequestSession">Initial value of the IsRequestSession property.</param>
        public static DatabaseOptions CreateDatabaseOptions(int id, bool isRequestSession)
        {
            // new runs the constructor, so the returned object already has CoCoSEditState set to
            // Unchanged, and the factory leaves it that way.
            DatabaseOptions databaseOptions = new DatabaseOptions();
            databaseOptions.Id = id;
            databaseOptions.IsRequestSession = isRequestSession;
            return databaseOptions;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The delegate is copied to a local before the null test. A subscriber removed on
            // another thread between the test and the call then cannot leave a null delegate to
            // invoke.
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
                // Assigning the key its current value reports nothing. For example, the factory's
                // Id = 0 on a fresh object, whose _Id is already 0, skips both reports.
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
        public Nullable<int> BadgeOption
        {
            get
            {
                return _BadgeOption;
            }
            set
            {
                // Unlike Id, this setter reports a change on every assignment, even of the same
                // value. Null is accepted because the column is nullable.
                this.ReportPropertyChanging("BadgeOption");
                _BadgeOption = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BadgeOption");
            }
        }
        private Nullable<int> _BadgeOption;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 4)]
        public Nullable<int> MaxBadgeNumber
        {
            get
            {
                return _MaxBadgeNumber;
            }
            set
            {
                this.ReportPropertyChanging("MaxBadgeNumber");
                _MaxBadgeNumber = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MaxBadgeNumber");
            }
        }
        private Nullable<int> _MaxBadgeNumber;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 5)]
        public bool IsRequestSession
        {
            get
            {
                return _IsRequestSession;
            }
            set
            {
                // SetValidValue for a bool returns the value as given; the call keeps this write
                // on the same path as the other columns.
                this.ReportPropertyChanging("IsRequestSession");
                _IsRequestSession = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsRequestSession");
            }
        }
        private bool _IsRequestSession;

        #endregion

        /// <summary>
        /// Order 1 puts the edit state ahead of Id and the columns in the serialized contract. It
        /// carries no EdmScalarProperty attribute, so it is not mapped to a column.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public DatabaseOptions()
        {
            // DataContractSerializer does not run constructors, so a deserialized object takes
            // this value from the stream. Unchanged is only the starting value for objects built
            // in code.
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
}
