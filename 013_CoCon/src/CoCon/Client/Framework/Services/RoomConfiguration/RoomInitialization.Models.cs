// Data contracts of the room service, with the names and namespaces of its types (CoCon.RoomManagement.Models).
namespace CoCon.Client.Framework.Services.RoomConfiguration.RoomInitialization
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "Unit", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public partial class Unit
    {
        /// <summary>
        /// Id, Type and Serial travel under their property names, since DataMember gives no Name
        /// here. No Order is set, so the serializer writes the members alphabetically:
        /// Capabilities, ConnectionStatus, Id, Serial, Type.
        /// </summary>
        [DataMember] public int Id { get; set; }
        [DataMember] public string Type { get; set; }
        [DataMember] public string Serial { get; set; }
        [DataMember] public UnitCapability[] Capabilities { get; set; }
        /// <summary>
        /// This has the same contract name and namespace as the Unit in the SystemHealth namespace,
        /// so the same XML fills either C# type.
        /// </summary>
        [DataMember] public ConnectionStatus ConnectionStatus { get; set; }
    }

    [DataContract(Name = "ConnectionStatus", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum ConnectionStatus
    {
        /// <summary>
        /// EnumMember without a Value puts the member name on the wire, "Online" or "Offline", not
        /// 0 or 1. A name not listed here does not deserialize.
        /// </summary>
        [EnumMember] Online = 0,
        [EnumMember] Offline = 1,
    }

}
