/*
 * Health issue subtype for a lost central unit connection; it adds no members.
 */
using System.Runtime.Serialization;

namespace CoCon.Diagnostics.Models;

[DataContract]
public class CentralUnitConnectionLost : HealthIssue
{
}
