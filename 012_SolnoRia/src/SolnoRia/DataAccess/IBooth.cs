/*
 * Maps an interpreter booth onto a RoomNode entity that adds a required Order and the IDeskUnits
 * end of the IBoothIDeskUnit association. Both ends of that association are collections, so the
 * booth–unit link is many-to-many. CopyInstance overwrites this booth's identity and descriptive
 * fields from another booth and leaves its unit links as they are.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// An interpreter booth of the room, holding interpreter desk units.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="IBooth")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class IBooth : RoomNode, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new IBooth object.
        /// </summary>
        /// <param name="order">Initial value of the Order property.</param>
        public static IBooth CreateIBooth(int order)
        {
            IBooth iBooth = new IBooth();
            // Members inherited from RoomNode, such as Name and Type, keep their defaults.
            iBooth.Order = order;
            return iBooth;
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 2)]
        public int Order
        {
            get
            {
                return _Order;
            }
            set
            {
                // Every assignment is reported, including one that repeats the current value.
                this.ReportPropertyChanging("Order");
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
        [DataMemberAttribute(Order = 3)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "IBoothIDeskUnit", "IDeskUnit")]
        public EntityCollection<IDeskUnit> IDeskUnits
        {
            get
            {
                // Read from the RelationshipManager each time, with no backing field. Because
                // IDeskUnit.IBooths is the other end of the same association, adding a unit here
                // also lists this booth in that unit's IBooths.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<IDeskUnit>("CoCoS.DataAccess.IBoothIDeskUnit", "IDeskUnit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<IDeskUnit>("CoCoS.DataAccess.IBoothIDeskUnit", "IDeskUnit", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Copies only identity and descriptive fields, as Seat.CopyInstance does; the desk units stay.
        /// </summary>
        public void CopyInstance(IBooth source)
        {
            // Id is copied too, so afterwards this booth carries the source's key. A null source
            // fails with NullReferenceException on this first read, before anything is written.
            Id = source.Id;
            Name = source.Name;
            Description = source.Description;
            Type = source.Type;
            IsIntercom = source.IsIntercom;
            Order = source.Order;
        }
    }
}
