// Data contracts of the room service, with the names and namespaces of its types (CoCon.Diagnostics.Events, CoCon.Diagnostics.Models, CoCon.Framework.Events.Application, CoCon.RoomManagement.Events, CoCon.RoomManagement.Models).
namespace CoCon.Client.Framework.Services.SystemHealth
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "HealthIssue", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Models")]
    [KnownType(typeof(UnitWentOffline))]
    [KnownType(typeof(CentralUnitConnectionLost))]
    [KnownType(typeof(UnitStateChanged))]
    [KnownType(typeof(CentralUnitConnectionChanged))]
    public partial class HealthIssue
    {
        /// <summary>
        /// OccurredEvent and ResolvedEvent are declared as ApplicationEvent. The serializer can
        /// read a UnitStateChanged or CentralUnitConnectionChanged into them only because
        /// HealthIssue lists those types as known types. An event type missing from that list fails
        /// to deserialize.
        /// </summary>
        [DataMember] public ApplicationEvent OccurredEvent { get; set; }
        [DataMember] public ApplicationEvent ResolvedEvent { get; set; }
    }

    [DataContract(Name = "CentralUnitConnectionLost", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Models")]
    public partial class CentralUnitConnectionLost : HealthIssue
    {
    }

    [DataContract(Name = "UnitWentOffline", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Models")]
    public partial class UnitWentOffline : HealthIssue
    {
    }

    [DataContract(Name = "UnitStateChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Events")]
    public partial class UnitStateChanged : ApplicationEvent
    {
        /// <summary>
        /// This Unit is a separate C# type from the one in the RoomInitialization namespace, but
        /// the two share a contract name and namespace.
        /// </summary>
        [DataMember] public Unit Unit { get; set; }
    }

    [DataContract(Name = "CentralUnitConnectionChanged", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Events")]
    public partial class CentralUnitConnectionChanged : ApplicationEvent
    {
        /// <summary>
        /// This is the only member added to the ApplicationEvent base, whose TimeStamp it inherits.
        /// </summary>
        [DataMember] public bool IsConnected { get; set; }
    }

    [DataContract(Name = "ApplicationEvent", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Framework.Events.Application")]
    public partial class ApplicationEvent
    {
        /// <summary>
        /// The TimeStamp element is read into a private DateTime, which the serializer can set
        /// despite its access.
        /// </summary>
        [DataMember(Name = "TimeStamp")] private DateTime TimeStampValue { get; set; }

        /// <summary>
        /// The implicit DateTime-to-DateTimeOffset conversion takes its offset from DateTime.Kind.
        /// Utc gives +00:00, while Local or Unspecified gets the offset of the machine running the
        /// client.
        /// </summary>
        public DateTimeOffset TimeStamp => TimeStampValue;
    }

    [DataContract(Name = "Unit", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class Unit
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Type { get; set; }
        [DataMember] public string Serial { get; set; }
        [DataMember] public UnitCapability[] Capabilities { get; set; }
        [DataMember] public ConnectionStatus ConnectionStatus { get; set; }
    }

    [DataContract(Name = "ConnectionStatus", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum ConnectionStatus
    {
        /// <summary>
        /// These names travel as the strings "Online" and "Offline", matching the enum of the same
        /// contract in RoomInitialization.
        /// </summary>
        [EnumMember] Online = 0,
        [EnumMember] Offline = 1,
    }

}
