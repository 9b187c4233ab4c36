/*
 * Declares the delegate type for device-changed event handlers.
 */
namespace QuasaVo
{
    namespace Devices
    {
        public delegate void NBDevicesDeviceChangedEventHandler(
            object sender,
            NBDevicesDeviceChangedEventArgs args);
    }
}
