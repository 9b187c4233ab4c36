using System;

namespace QuasaVo
{
    namespace Biometrics
    {
        public enum NBBiometricsStatus
        {
            None,
            Ok,
            Timeout,
            Canceled,
            BadQuality,
            TooFewMinutiae,
            MatchNotFound,
            LatentDetected,
            NeedMoreSamples
        }

        /// <summary>
        /// Finger position codes of ISO/IEC 19794 (0 unknown, 1-5 right thumb to little, 6-10 left);
        /// the value goes to the native library and the callers pass it on as an int.
        /// </summary>
        public enum NBBiometricsFingerPosition
        {
            Unknown, RightThumb, RightIndex, RightMiddle, RightRing, RightLittle,
            LeftThumb, LeftIndex, LeftMiddle, LeftRing, LeftLittle
        }

        /// <summary>
        /// Level the matcher works at; GetSecurityLevel reads its native threshold.
        /// </summary>
        public enum NBBiometricsSecurityLevel
        {
            Normal
        }

        public enum NBBiometricsTemplateType
        {
            Unknown,
            Proprietary,
            Iso,
            Ansi,
            IsoCompactCard
        }

        /// <summary>
        /// Sequential layout must match the native struct; reordering fields breaks marshalling.
        /// </summary>
        internal struct NBBiometricsTemplateTypeInfoData
        {
            public NBBiometricsTemplateType eTemplateType;
            /// <summary>
            /// Default bool marshalling is a four-byte Win32 BOOL.
            /// </summary>
            public bool bIsExtractionSupported;
            public bool bIsVerificationSupported;
            public bool bIsIdentificationSupported;
            public bool bIsConversionToSupported;
            public bool bIsConversionFromSupported;
            /// <summary>
            /// UIntPtr tracks the native size_t width on 32- and 64-bit processes.
            /// </summary>
            public UIntPtr stMaxTemplateSize;
        }
    }
}
