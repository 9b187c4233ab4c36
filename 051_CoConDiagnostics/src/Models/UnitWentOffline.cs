/*
 * Health issue subtype for a unit that went offline; it adds no members.
 */
using System.Runtime.Serialization;

namespace CoCon.Diagnostics.Models;

[DataContract]
public class UnitWentOffline : HealthIssue
{
}
