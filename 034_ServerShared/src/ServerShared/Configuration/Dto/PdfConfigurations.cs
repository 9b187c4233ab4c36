using System.Runtime.Serialization;

namespace ServerShared.Configuration.Dto
{
    /// <summary>
    /// DTO, contains all PDF conversion configuration values.
    /// </summary>
    [DataContract]
    public class PdfConfigurations
    {
        /// <summary>
        /// True if PDF conversion is enabled, false otherwise.
        /// </summary>
        [DataMember]
        public bool IsConversionEnabled { get; set; }

        /// <summary>
        /// PDF image DPI.
        /// </summary>
        [DataMember]
        public int ImageDpi { get; set; }

        /// <summary>
        /// True if image compression is enabled, false otherwise.
        /// </summary>
        [DataMember]
        public bool IsCompressEnabled { get; set; }

        /// <summary>
        /// Image compression level.
        /// </summary>
        [DataMember]
        public int ImageCompressLevel { get; set; }
    }
}
