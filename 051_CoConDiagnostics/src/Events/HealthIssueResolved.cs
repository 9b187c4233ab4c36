/*
 * Application event announcing that a recorded health issue now has a resolving event.
 */
using System.Runtime.Serialization;
using CoCon.Diagnostics.Models;
using CoCon.Framework.Events.Application;

namespace CoCon.Diagnostics.Events;

[DataContract]
public class HealthIssueResolved : ApplicationEvent
{
    [DataMember]
    public HealthIssue HealthIssue { get; set; }
}
