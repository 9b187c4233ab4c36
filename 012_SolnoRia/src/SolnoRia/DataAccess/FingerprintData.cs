/*
 * Stores one fingerprint record per finger index for a user as an Entity Framework entity. Data
 * holds the template as a nullable string, and Index and UserId are required ints. Setters report
 * each write to the change tracker, the key only on a real change. The constructor starts
 * CoCoSEditState at Unchanged, and that state is serialized first in the WCF data contract.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// One finger (Index) of a delegate as scanner template data.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="FingerprintData")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class FingerprintData : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new FingerprintData object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="index">Initial value of the Index property.</param>
        /// <param name="userId">Initial value of the UserId property.</param>
        public static FingerprintData CreateFingerprintData(int id, int index, int userId)
        {
            // The factory sets the three non-nullable columns and leaves Data null until it is
            // assigned. For example, CreateFingerprintData(0, 2, 9) yields Index 2, UserId 9 and
            // no Data.
            FingerprintData fingerprintData = new FingerprintData();
            fingerprintData.Id = id;
            fingerprintData.Index = index;
            fingerprintData.UserId = userId;
            return fingerprintData;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed on another thread
            // between the check and the call cannot leave a null to invoke.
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
                // Only a real change of the key is reported. Setting 0 on a new object, whose
                // field is already 0, reports nothing.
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
        public string Data
        {
            get
            {
                return _Data;
            }
            set
            {
                this.ReportPropertyChanging("Data");
                // Data is accepted as null or any string; SetValidValue with true does not check
                // its content.
                _Data = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Data");
            }
        }
        private string _Data;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 4)]
        public int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                // Index has no bounds check here; any int, including a negative one, is stored.
                this.ReportPropertyChanging("Index");
                _Index = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Index");
            }
        }
        private int _Index;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 5)]
        public int UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                // UserId is a plain key value with no navigation property in this class, so the
                // user is not reached through this entity.
                this.ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UserId");
            }
        }
        private int _UserId;

        #endregion

        /// <summary>
        /// Order 1 serializes the edit state ahead of Id. It has no EdmScalarProperty attribute and
        /// so is not a column.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public FingerprintData()
        {
            // DataContractSerializer skips constructors, so this Unchanged start applies only to
            // instances created in code.
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
}
