// The data contracts of the system-health proxy that SystemHealth.Designer.cs refers to, following the room
// service's contracts (019, 051, 004): wire names and namespaces as the service sends them; members the processor
// does not read are kept in ExtensionData.
namespace SolnoRia.Processor.Services.SystemHealth {
    using System.Runtime.Serialization;

    /// <summary>
    /// The KnownType attributes let the serializer accept UnitStateChanged and
    /// CentralUnitConnectionChanged wherever an ApplicationEvent is expected.
    /// </summary>
    [DataContract(Name = "ApplicationEvent", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Framework.Events.Application")]
    [KnownType(typeof(UnitStateChanged))]
    [KnownType(typeof(CentralUnitConnectionChanged))]
    public class ApplicationEvent : IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public System.DateTime TimeStamp { get; set; }

        /// <summary>
        /// Only derived classes can raise PropertyChanged, through RaisePropertyChanged; the
        /// TimeStamp auto-property raises nothing.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            // With no subscribers the call does nothing.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Unit declares no DataMember, so every member it receives ends up in ExtensionData.
    /// </summary>
    [DataContract(Name = "Unit", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public class Unit : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
    }

    /// <summary>
    /// These two types add no members of their own. They exist so the wire names map to distinct
    /// types.
    /// </summary>
    [DataContract(Name = "UnitWentOffline", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Models")]
    public class UnitWentOffline : HealthIssue {
    }

    [DataContract(Name = "CentralUnitConnectionLost", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Models")]
    public class CentralUnitConnectionLost : HealthIssue {
    }

    /// <summary>
    /// This type does not derive from HealthIssue. Port is its only declared member, and anything
    /// else received lands in ExtensionData.
    /// </summary>
    [DataContract(Name = "SystemRequirementIssue", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Framework.SystemRequirement")]
    public class SystemRequirementIssue : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public int Port { get; set; }
    }
}
