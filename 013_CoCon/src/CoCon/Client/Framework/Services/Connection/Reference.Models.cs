// Data contracts of the room service, with the names and namespaces of its types (CoCon.Diagnostics.Models).
namespace CoCon.Client.Framework.Services.Connection
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "SystemStatus", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Diagnostics.Models")]
    public partial class SystemStatus
    {
        [DataMember] public bool IsDatabaseConnected { get; set; }
        [DataMember] public bool IsCentralUnitConnected { get; set; }
        [DataMember] public bool IsSystemReady { get; set; }
    }

}
