using CoCon.Framework.Events.Application;
using CoCon.Interpretation.Models;
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Events
{
    /// <summary>
    /// Raised when a desk requests a slowdown.
    /// </summary>
    [DataContract(Name = "DeskSlowdownRequested", Namespace = ns.ns_manager.NS_CoCon)]
    public class DeskSlowndownRequested : DeskEvent
    {

    }
}
