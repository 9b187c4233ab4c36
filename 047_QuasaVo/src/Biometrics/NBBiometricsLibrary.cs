namespace QuasaVo.Biometrics
{
    using QuasaVo.System;
    using global::System;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// <para>Provides information about NBBiometrics library.</para>
    /// <para>This class cannot be inherited.</para>
    /// </summary>
    public static class NBBiometricsLibrary
    {
        #region Imports

        /// <summary>
        /// The native call fills a version struct by pointer; StdCall must match the export or the
        /// stack is unbalanced on return.
        /// </summary>
        [DllImport("NBBiometrics", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBBiometricsLibraryGetVersion(out NBVersionData psVersion);

        #endregion

        #region Properties

        /// <summary>
        /// <para>Gets the version of the NBBiometrics library.</para>
        /// </summary>
        public static Version Version
        {
            get 
            {
                NBVersionData version;
                // A nonzero status is turned into an exception before the struct is read, so a
                // failed call never yields a half-filled version.
                NBErrors.RequireNoErr(NBBiometricsLibraryGetVersion(out version));
                return version.ToVersion();
            }
        }

        #endregion

        #region Events
        #endregion
    }
}
