namespace SolnoRia.DataAccess
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="NetworkExtensionUnit")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class NetworkExtensionUnit : Unit, global::System.ComponentModel.INotifyPropertyChanged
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
            // The handler is copied to a local so a concurrent unsubscribe between the check and
            // the call cannot throw.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new NetworkExtensionUnit object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="roomId">Initial value of the RoomId property.</param>
        /// <param name="unitFamilyInfo">Initial value of the UnitFamilyInfo property.</param>
        /// <param name="unitTypeInfo">Initial value of the UnitTypeInfo property.</param>
        /// <param name="serialNumber">Initial value of the SerialNumber property.</param>
        /// <param name="wirelessCapability">Initial value of the WirelessCapability property.</param>
        /// <param name="systemUnitType">Initial value of the SystemUnitType property.</param>
        /// <param name="systemUnitId">Initial value of the SystemUnitId property.</param>
        /// <param name="initializationOrder">Initial value of the InitializationOrder property.</param>
        public static NetworkExtensionUnit CreateNetworkExtensionUnit(global::System.Guid id, global::System.Int32 roomId, global::System.String unitFamilyInfo, global::System.String unitTypeInfo, global::System.String serialNumber, global::System.Boolean wirelessCapability, global::System.String systemUnitType, global::System.Int32 systemUnitId, global::System.Int32 initializationOrder)
        {
            // The parameterless constructor here assigns no Id, so the factory's id argument is
            // the only key source shown.
            NetworkExtensionUnit networkExtensionUnit = new NetworkExtensionUnit();
            // Every column listed here must be set before saving, because these are the values the
            // factory requires.
            networkExtensionUnit.Id = id;
            networkExtensionUnit.RoomId = roomId;
            networkExtensionUnit.UnitFamilyInfo = unitFamilyInfo;
            networkExtensionUnit.UnitTypeInfo = unitTypeInfo;
            networkExtensionUnit.SerialNumber = serialNumber;
            networkExtensionUnit.WirelessCapability = wirelessCapability;
            networkExtensionUnit.SystemUnitType = systemUnitType;
            networkExtensionUnit.SystemUnitId = systemUnitId;
            networkExtensionUnit.InitializationOrder = initializationOrder;
            return networkExtensionUnit;
        }
        #endregion
        #region Navigation Properties

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public NetworkExtensionUnit()
        {

        }
    }
}
