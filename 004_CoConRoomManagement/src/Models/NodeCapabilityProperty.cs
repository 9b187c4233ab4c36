/*
 * Model form of capability inputs and outputs; VideoRoutingPropertyFactory fills it with video
 * subtypes.
 */
using System.Collections.Generic;
using CoCon.RoomManagement.Data;

namespace CoCon.RoomManagement.Models
{
    public class NodeCapabilityProperty
    {
        public ICollection<CapabilityInput> Inputs { get; set; }
        public ICollection<CapabilityOutput> Outputs { get; set; }
    }
}
