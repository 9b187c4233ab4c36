/*
 * Runs the NB wrapper without the native NBBiometrics library, and checks how native error codes
 * become exceptions. Non-public members are reached through reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using QuasaVo.Devices;
using QuasaVo.System;
using Xunit;

namespace QuasaVo.Tests
{
    public class NBWrapperTests
    {
        // No scanner driver is installed here, so every native call meets a missing NBBiometrics.
        [Fact]
        public void WithoutTheNativeLibraryDevicesRaiseDllNotFoundAndKeepNoHandlers()
        {
            NBDevicesDeviceChangedEventHandler handler = (s, e) => { };

            Assert.Throws<DllNotFoundException>(() => NBDevices.Initialize(handler, handler));
            // After Initialize fails, the private static DeviceAddedEvent field is still null, so
            // the handlers passed in were not kept.
            Assert.Null(typeof(NBDevices).GetField("DeviceAddedEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            // Reading the IsInitialized property goes to native code as well, so it raises the
            // same exception.
            Assert.Throws<DllNotFoundException>(() => NBDevices.IsInitialized);
            Assert.Throws<DllNotFoundException>(() => NBDevices.Terminate());
        }

        [Fact]
        public void EachNativeErrorCodeBecomesAnExceptionCarryingThatCode()
        {
            var getException = typeof(NBErrors).GetMethod("GetException", BindingFlags.NonPublic | BindingFlags.Static);
            // GetException returns the exception for a code and message rather than throwing it.
            Func<int, Exception> raise = code => (Exception)getException.Invoke(null, new object[] { code, "native message" });

            // Every public constant on NBErrors except Ok is taken as an error code.
            var codes = typeof(NBErrors).GetFields().Where(f => f.IsLiteral && f.Name != "Ok").Select(f => (int)f.GetValue(null)).ToList();
            // -999 matches none of the constants, so it exercises the fallback path.
            foreach (var code in codes.Concat(new[] { -999 }))
            {
                var error = raise(code);
                Assert.Equal(code, ((IQuasaVoException)error).Code);
                Assert.Equal("native message", error.Message);
            }
            // Each known code maps to its own exception type: there are as many distinct types as
            // codes.
            Assert.Equal(codes.Count, codes.Select(c => raise(c).GetType()).Distinct().Count());

            Assert.IsType<NBIONoDevicesException>(raise(NBErrors.ErrorIONoDevices));
            Assert.IsAssignableFrom<IOException>(raise(NBErrors.ErrorIODeviceBusy));
            Assert.IsAssignableFrom<ArgumentException>(raise(NBErrors.ErrorIndexOutOfRange));
            Assert.IsAssignableFrom<TimeoutException>(raise(NBErrors.ErrorTimeout));
            // An unknown code gives exactly the base QuasaVoException, not a subclass.
            Assert.IsType<QuasaVoException>(raise(-999));
        }
    }
}
