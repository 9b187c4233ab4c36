using System;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="MicrophoneUnit")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class MicrophoneUnit : Unit, global::System.ComponentModel.INotifyPropertyChanged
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
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new MicrophoneUnit object.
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
        public static MicrophoneUnit CreateMicrophoneUnit(global::System.Guid id, global::System.Int32 roomId, global::System.String unitFamilyInfo, global::System.String unitTypeInfo, global::System.String serialNumber, global::System.Boolean wirelessCapability, global::System.String systemUnitType, global::System.Int32 systemUnitId, global::System.Int32 initializationOrder)
        {
            // Calling the parameterless constructor first gives a fresh Guid, which the id
            // argument then overwrites.
            MicrophoneUnit microphoneUnit = new MicrophoneUnit();
            microphoneUnit.Id = id;
            microphoneUnit.RoomId = roomId;
            microphoneUnit.UnitFamilyInfo = unitFamilyInfo;
            microphoneUnit.UnitTypeInfo = unitTypeInfo;
            microphoneUnit.SerialNumber = serialNumber;
            microphoneUnit.WirelessCapability = wirelessCapability;
            microphoneUnit.SystemUnitType = systemUnitType;
            microphoneUnit.SystemUnitId = systemUnitId;
            microphoneUnit.InitializationOrder = initializationOrder;
            return microphoneUnit;
        }
        #endregion
        #region Navigation Properties

        #endregion
        #region UnHandled Properties

        /// <summary>
        /// 预计剩余发言时间
        /// </summary>
        public TimeSpan SpeechTimeRemaining { get; set; }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public MicrophoneUnit()
        {
            // Each new unit gets a random Guid key, so units built through this constructor never
            // collide on Id.
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="roomId"></param>
        /// <param name="systemUnitId"></param>
        public MicrophoneUnit(UnitProperties properties, int roomId, int systemUnitId) : this()
        {
            // Any failure while reading properties, such as a null properties argument, is logged
            // and swallowed; the unit then keeps its new Id with whatever fields were already set.
            try
            {
                UnitFamilyInfo = properties.unitFamilyInfo ?? "";
                UnitTypeInfo = properties.unitTypeInfo ?? "";
                VersionInfo = properties.versionInfo ?? "";
                SerialNumber = properties.serialNumber ?? "";
                // SystemUnitType is filled from the same unitTypeInfo source as UnitTypeInfo.
                SystemUnitType = properties.unitTypeInfo ?? "";
                SystemMetadata = properties.metaData ?? "";
                WirelessCapability = properties.capabilities.HasFlag(UnitCapabilities.wirelessCapability);
                UnitCapabilitiesInfo = GetMicCapabilityStr(properties.capabilities);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, ex.Message);
            }

            // RoomId and SystemUnitId are set outside the try block, so they are assigned even
            // when reading the properties fails.
            RoomId = roomId;
            SystemUnitId = systemUnitId;
        }

        /// <summary>
        /// 获取麦克风固件信息
        /// </summary>
        /// <param name="capabilities">固件信息</param>
        /// <returns></returns>
        public static string GetMicCapabilityStr(UnitCapabilities capabilities)
        {
            // The result joins one code per flag present; for example microphone plus chairman plus
            // LCD gives "MCLCD". No flags gives an empty string.
            string temp = "";
            if (capabilities.HasFlag(UnitCapabilities.microphoneCapability))
                temp += "M"; //Microphone/LineIn
            if (capabilities.HasFlag(UnitCapabilities.chairmanCapability))
                temp += "C"; //Chairman
            // "V" and "V5" are exclusive; when votingCapability is set, voting5Capability is not checked.
            if (capabilities.HasFlag(UnitCapabilities.votingCapability))
                temp += "V"; //Voting
            else if (capabilities.HasFlag(UnitCapabilities.voting5Capability))
                temp += "V5"; //5.0 Voting
            if (capabilities.HasFlag(UnitCapabilities.InterpreterDeskCapability))
                temp += "I"; //Interpreter desk
            if (capabilities.HasFlag(UnitCapabilities.badgeCapability))
                temp += "B"; //Badge
            if (capabilities.HasFlag(UnitCapabilities.LCDCapability))
                temp += "LCD"; //LCD
            return temp;
        }
    }
}
