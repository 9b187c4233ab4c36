using CoCon.Framework.Events.Application;
using CoCon.Interpretation.Models;
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Events
{
    /// <summary>
    /// Raised when a desk slowdown ends.
    /// </summary>
    [DataContract(Name = "DeskSlowdownEnded", Namespace = ns.ns_manager.NS_CoCon)]
    public class DeskSlowdownEnded : DeskEvent
    {

    }
}
