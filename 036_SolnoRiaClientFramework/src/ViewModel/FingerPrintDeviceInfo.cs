/*
 * Holds one NBDevice, set at construction and replaceable later through the read-write Device
 * property.
 */
using QuasaVo.Devices;

namespace SolnoRia.ClientFramework.ViewModel
{
    public class FingerPrintDeviceInfo
    {
        private NBDevice _device;

        public NBDevice Device
        {
            get => _device;
            set => _device = value;
        }

        public FingerPrintDeviceInfo(NBDevice device)
        {
            Device = device;
        }
    }
}
