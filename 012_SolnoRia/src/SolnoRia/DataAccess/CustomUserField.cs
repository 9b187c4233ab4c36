/*
 * Holds one custom field row as an Entity Framework entity. Id is its key, and DefaultName and
 * Value may be null. Each setter reports its change to the change tracker around the assignment.
 * An edit state outside the mapped columns is serialized first and starts as Unchanged.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// A named value of a delegate beyond the fixed user fields.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="CustomUserField")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class CustomUserField : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new CustomUserField object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        public static CustomUserField CreateCustomUserField(int id)
        {
            // Only Id is set, so DefaultName and Value stay null, which their nullable columns
            // allow.
            CustomUserField customUserField = new CustomUserField();
            // An id of 0 matches the fresh object's 0 and reports no change; any other id reports
            // one.
            customUserField.Id = id;
            return customUserField;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The local copy keeps a concurrent unsubscribe from nulling the handler between the
            // check and the call.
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
                // The guard skips the reports when the key is set to its current value.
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
        public string DefaultName
        {
            get
            {
                return _DefaultName;
            }
            set
            {
                this.ReportPropertyChanging("DefaultName");
                // With true, SetValidValue lets null through, as IsNullable=true allows;
                // DefaultName and Value have no equality guard, so even an equal value is
                // reported.
                _DefaultName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("DefaultName");
            }
        }
        private string _DefaultName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 4)]
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                this.ReportPropertyChanging("Value");
                _Value = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Value");
            }
        }
        private string _Value;

        #endregion

        /// <summary>
        /// Not a mapped column, as it has no EdmScalarPropertyAttribute; it is serialized at Order
        /// 1, before Id.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public CustomUserField()
        {
            // Every new instance, the factory's included, starts as Unchanged.
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
}
