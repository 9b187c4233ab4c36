/*
 * Converts raw capability input and output lists into the model form; DefaultPropertyFactory's
 * version returns null.
 */
using CoCon.RoomManagement.Data;

namespace CoCon.RoomManagement.Models
{
    public interface ICapabilityPropertyFactory
    {
        NodeCapabilityProperty GenerateCapabilityProperty(CapabilityProperty property);
    }
}
