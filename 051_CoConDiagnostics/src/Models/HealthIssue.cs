/*
 * Base of all health issues: it stores the event that raised the issue and, once resolved, the
 * event that resolved it. KnownType lists the subtypes and event types the serializer must accept.
 */
using System.Runtime.Serialization;
using CoCon.Diagnostics.Events;
using CoCon.Framework.Events.Application;
using CoCon.RoomManagement.Events;

namespace CoCon.Diagnostics.Models;

[DataContract]
[KnownType(typeof(UnitWentOffline))]
[KnownType(typeof(CentralUnitConnectionLost))]
[KnownType(typeof(UnitStateChanged))]
[KnownType(typeof(CentralUnitConnectionChanged))]
public abstract class HealthIssue
{
    [DataMember]
    public ApplicationEvent OccurredEvent { get; set; }

    [DataMember]
    public ApplicationEvent ResolvedEvent { get; set; }

    /// <summary>
    /// Derived and not serialized; clients infer it from ResolvedEvent.
    /// </summary>
    [IgnoreDataMember]
    public bool IsResolved => ResolvedEvent != null;
}
