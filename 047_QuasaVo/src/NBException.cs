/*
 * Declares an interface exposing an integer code, and a single native library name shared by the
 * system, device and biometric imports.
 */
using QuasaVo.Devices;

namespace QuasaVo
{
    namespace System
    {
        public interface IQuasaVoException
        {
            int Code { get; }
        }
        
        internal static class NBImports
        {
            internal const string SystemDllName = "NBBiometrics";
            internal const string DevicesDllName = "NBBiometrics";
            internal const string BiometricsDllName = "NBBiometrics";
        }
    }
}
