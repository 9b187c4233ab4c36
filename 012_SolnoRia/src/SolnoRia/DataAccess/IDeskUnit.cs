/*
 * Maps an interpreter desk unit onto a Unit entity with an optional Name, a required Order and the
 * IBooths end of the IBoothIDeskUnit association. IBooth.IDeskUnits is the other end, making the
 * link many-to-many. Scalar setters report changes to the change tracker around each field write,
 * and the booth collection is fetched from the RelationshipManager rather than stored.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// An interpreter desk unit, placed in interpreter booths.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="IDeskUnit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class IDeskUnit : Unit, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new IDeskUnit object.
        /// </summary>
        /// <param name="order">Initial value of the Order property.</param>
        public static IDeskUnit CreateIDeskUnit(int order)
        {
            // Sets only Order; Name stays null, which its setter allows, and members inherited
            // from Unit keep their defaults.
            IDeskUnit iDeskUnit = new IDeskUnit();
            iDeskUnit.Order = order;
            return iDeskUnit;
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 2)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // true as the second argument allows null here, unlike Group.Name, which passes
                // false and so rejects null.
                _Name = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 3)]
        public int Order
        {
            get
            {
                return _Order;
            }
            set
            {
                this.ReportPropertyChanging("Order");
                // Every write is reported, even one that repeats the current value.
                _Order = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Order");
            }
        }
        private int _Order;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 4)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "IBoothIDeskUnit", "IBooth")]
        public EntityCollection<IBooth> IBooths
        {
            get
            {
                // The same association as IBooth.IDeskUnits, seen from the unit's end; the role
                // string "IBooth" names the target end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<IBooth>("CoCoS.DataAccess.IBoothIDeskUnit", "IBooth");
            }
            set
            {
                // Null is ignored, so the relationship manager keeps the collection it already
                // holds.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<IBooth>("CoCoS.DataAccess.IBoothIDeskUnit", "IBooth", value);
                }
            }
        }

        #endregion
    }
}
