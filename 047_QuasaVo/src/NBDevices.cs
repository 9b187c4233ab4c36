/*
 * Defines the device enums and the scan-format info struct: scan statuses, connection and encoding
 * choices, finger positions and detection modes, image types, LED, power and stop states, security
 * models and device models. Members without explicit values number from zero in declaration order,
 * so inserting or reordering one shifts every later value; scan status, LED state and device type
 * pin theirs explicitly.
 */
namespace QuasaVo
{
    namespace Devices
    {
        /// <summary>
        /// The preview callbacks take this by ref, so a callback can overwrite it. Values 0 to 8
        /// run consecutively, and Empty onward starts a separate range at 0x1000; all of those
        /// share the 0x1000 bit and the enum has no Flags attribute, so compare members by
        /// equality, not bit masks.
        /// </summary>
        public enum NBDeviceScanStatus
        {
            None                            = 0,
            Ok                              = 1,
            Canceled                        = 2,
            Timeout                         = 3,
            NoFinger                        = 4,
            NotRemoved                      = 5,
            BadQuality                      = 6,
            BadSize                         = 7,
            Spoof                           = 8,
            Empty                           = 0x1000,
            Done                            = 0x1001,
            LiftFinger                      = 0x1002,
            WaitForSensorInitialization     = 0x1004,
            PutFingerOnSensor               = 0x1008,
            KeepFingerOnSensor              = 0x1010,
            WaitForDataProcessing           = 0x1020,
            SpoofDetected                   = 0x1040
        }

        public enum NBDeviceConnectionType
        {
            Unknown,
            Usb,
            Spi
        }

        public enum NBDeviceEncodeFormat
        {
            Iso010,
            Iso010Jpeg2000,
            Iso010Jpeg2000Aadhaar,
            Iso020,
            Iso020Jpeg2000,
            Iso010WSQ,
            Iso020WSQ,
            WSQ
        }

        /// <summary>
        /// Finger position written into the ISO image record by ConvertImage (ISO/IEC 19794 codes).
        /// </summary>
        public enum NBDeviceFingerPosition
        {
            Unknown, RightThumb, RightIndex, RightMiddle, RightRing, RightLittle,
            LeftThumb, LeftIndex, LeftMiddle, LeftRing, LeftLittle
        }

        public enum NBDeviceFingerDetectType
        {
            Baseline,
            Enhanced,
            Quick,
            LastWake
        }

        /// <summary>
        /// Unknown is 0, the default of an unset field, and NFIQ is 1.
        /// </summary>
        public enum NBDeviceImageQualityAlgorithm
        {
            Unknown,
            NFIQ
        }

        public enum NBDeviceImageType
        {
            Default,
            Raw,
            CompensatedRaw,
            Legacy, 
            Enhanced
        }

        /// <summary>
        /// The explicit values leave 2, 3 and 5 unnamed, so an int cast from elsewhere can match no
        /// member, and ToString then prints the bare number.
        /// </summary>
        public enum NBDeviceLedState
        {
            Off,
            FingerOnRequested,
            InScan = 4,
            Custom = 6
        }

        /// <summary>
        /// Numbered 0 to 13 in order with FormatCustom last; adding new formats after it keeps the
        /// existing values.
        /// </summary>
        public enum NBDeviceScanFormat
        {
            Format12x17,
            Format12x16,
            FormatPartial,
            Format12x12,
            Format12x17_500,
            Format12x16_500,
            FormatPartial_500,
            Format12x12_500,
            FormatQuarterPartial,
            FormatQuarterPartial_500,
            Format15x20_500,
            FormatPartialNative_500,
            FormatQuarterPartialNative_500,
            FormatCustom,
        }

        /// <summary>
        /// Field order and types fix the sequential layout C# gives structs by default, with the
        /// byte tag last; reordering or retyping a field changes that layout.
        /// </summary>
        internal struct NBDeviceScanFormatInfoData
        {
            public NBDeviceScanFormat eScanFormat;
            public NBDeviceScanFormatType eScanFormatType;
            public uint uiLeft;
            public uint uiBottom;
            public uint uiWidth;
            public uint uiHeight;
            public uint uiHorizontalResolution;
            public uint uiVerticalResolution;
            public byte uiFormatTag;
        }

        public enum NBDeviceScanFormatType
        {
            Native,
            Upscaled,
            Downscaled,
            OpticalEquivalent
        }

        public enum NBDeviceState
        {
            NotConnected,
            NotAwake,
            Awake
        }

        public enum NBDeviceStopMode
        {
            ContinuousFingerDetection,
            HardStop,
            CountedFingerDetection
        }

        public enum NBDeviceSecurityModel
        {
            ModelNone,
            Model65100,
            Model65200CakOnly,
            Model65200CakCdk
        }

        /// <summary>
        /// Backed by int with codes grouped by hundreds: names ending in S from 100, names ending
        /// in U from 200, and the 65100U and 65200U models at 300 and 301.
        /// </summary>
        public enum NBDeviceType : int
        {
            Unknown = 0,
            NB1010S = 100,
            NB1020S = 101,
            NB2020S = 102,
            NB2021S = 103,
            NB2022S = 104,
            NB2034S = 105,
            NB2023S = 106,
            NB2033S = 107,
            NB65210S = 108,
            NB1010U = 200,
            NB1020U = 201,
            NB2020U = 202,
            NB2024U = 203,
            NB3023U = 204,
            NB2023U = 205,
            NB65100U = 300,
            NB65200U = 301
        }
    }
}
