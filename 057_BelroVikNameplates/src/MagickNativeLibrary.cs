using System;
using System.IO;
using System.Runtime.InteropServices;

namespace BelroVik.Nameplates
{
    /// <summary>
    /// Mono opens native libraries with their symbols global, and Magick.Native carries its own glib and fontconfig,
    /// which then clash with those libgdiplus (System.Drawing) loads. It is opened here first, bound to its own
    /// symbols, and its fontconfig reads the system's configuration. Windows needs neither.
    /// </summary>
    internal static class MagickNativeLibrary
    {
        private const int RTLD_NOW = 2;
        private const int RTLD_DEEPBIND = 8;

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string fileName, int flags);

        public static void Load()
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
                return;
            if (Environment.GetEnvironmentVariable("FONTCONFIG_FILE") == null)
                Environment.SetEnvironmentVariable("FONTCONFIG_FILE", "/etc/fonts/fonts.conf");
            var architecture = RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? "arm64" : "x64";
            dlopen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"libMagick.Native-Q8-{architecture}.dll.so"), RTLD_NOW | RTLD_DEEPBIND);
        }
    }
}
