/*
 * Application event announcing a newly recorded health issue, which it carries as a data member.
 */
using System.Runtime.Serialization;
using CoCon.Diagnostics.Models;
using CoCon.Framework.Events.Application;

namespace CoCon.Diagnostics.Events;

[DataContract]
public class HealthIssueOccurred : ApplicationEvent
{
    [DataMember]
    public HealthIssue HealthIssue { get; set; }
}
