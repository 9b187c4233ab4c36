/*
 * Serializable snapshot of database, central unit and readiness flags returned by status queries.
 */
using System.Runtime.Serialization;

namespace CoCon.Diagnostics.Models;

[DataContract]
public class SystemStatus
{
    [DataMember]
    public bool IsDatabaseConnected { get; set; }

    [DataMember]
    public bool IsCentralUnitConnected { get; set; }

    [DataMember]
    public bool IsSystemReady { get; set; }
}
