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
