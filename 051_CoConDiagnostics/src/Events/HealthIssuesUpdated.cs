/*
 * Application event with no data, published after health issues are cleared.
 */
using System.Runtime.Serialization;

namespace CoCon.Diagnostics.Events;

[DataContract]
public class HealthIssuesUpdated : Framework.Events.Application.ApplicationEvent
{
}
