/*
 * Fallback factory that ignores its input and always returns null, so the capability gets no
 * property object.
 */
using CoCon.RoomManagement.Data;

namespace CoCon.RoomManagement.Models
{
    public class DefaultPropertyFactory : ICapabilityPropertyFactory
    {
        public NodeCapabilityProperty GenerateCapabilityProperty(CapabilityProperty property)
        {
            return null;
        }
    }
}
