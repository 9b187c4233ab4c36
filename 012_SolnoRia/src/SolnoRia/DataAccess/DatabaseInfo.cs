/*
 * Holds the database's version row as an Entity Framework entity. Id is its key, and Version and
 * VersionInfo are nullable strings whose setters report each change to the change tracker.
 * CoCoSEntitiesHelper.CreateNewDatabase adds one such row with Version set to DB_VERSION and
 * VersionInfo set to "Version " followed by it. Its version checks read the first row's Version.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// The version of the database schema, one row.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="DatabaseInfo")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class DatabaseInfo : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new DatabaseInfo object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        public static DatabaseInfo CreateDatabaseInfo(int id)
        {
            // The factory sets only Id and leaves Version null; CreateNewDatabase instead builds
            // its row with an initializer, which leaves Id at 0.
            DatabaseInfo databaseInfo = new DatabaseInfo();
            databaseInfo.Id = id;
            return databaseInfo;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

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
                // No change is reported when the key is set to the value it already has.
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
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                this.ReportPropertyChanging("Version");
                // Null passes, as IsNullable=true allows; UpdateDatabaseToCurrentVersion treats
                // null, or any value other than DB_VERSION, as a version it cannot update from.
                _Version = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Version");
            }
        }
        private string _Version;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 4)]
        public string VersionInfo
        {
            get
            {
                return _VersionInfo;
            }
            set
            {
                this.ReportPropertyChanging("VersionInfo");
                // VersionInfo is only written, as "Version 1.0" for DB_VERSION "1.0"; no check in
                // CoCoSEntitiesHelper reads it.
                _VersionInfo = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("VersionInfo");
            }
        }
        private string _VersionInfo;

        #endregion

        /// <summary>
        /// Outside the mapped columns; it is serialized first, at Order 1.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public DatabaseInfo()
        {
            // So the row that CreateNewDatabase adds also starts as Unchanged.
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
}
