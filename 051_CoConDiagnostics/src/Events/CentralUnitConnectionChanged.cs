/*
 * Application event that carries whether the central unit is connected, serialized through its one
 * data member.
 */
using System.Runtime.Serialization;

namespace CoCon.Diagnostics.Events;

[DataContract]
public class CentralUnitConnectionChanged : Framework.Events.Application.ApplicationEvent
{
    [DataMember]
    public bool IsConnected { get; set; }

    public CentralUnitConnectionChanged(bool isConnected)
    {
        IsConnected = isConnected;
    }
}
