/*
 * Holds the PDF conversion settings. Four private properties each read and write one key through
 * the shared server settings helper, and each fills in a default when its key is missing. The
 * public Instance property bundles the four into a PdfConfigurations object that is built on first
 * read and then cached. Its setter replaces the cache and writes every field back. The two
 * allow-lists give the permitted DPI and compression-level choices.
 */
using System.Collections.Generic;
using SolnoRia;
using ServerShared.Configuration.Dto;

namespace ServerShared.Configuration
{
    public static class PdfConversionConfiguration
    {
        private static SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
        /// <summary>
        /// Cached DTO. It is null until Instance is first read or assigned; after that the getter
        /// returns this same object without reading the settings again.
        /// </summary>
        private static PdfConfigurations instance = null;

        private static bool PdfConversionEnabled
        {
            set { _settingsHelper.ChangeSetting("PDF_Conversion", value); }
            get
            {
                if (_settingsHelper.GetSetting("PDF_Conversion") == null)
                {
                    _settingsHelper.ChangeSetting("PDF_Conversion", false);
                }

                // bool.Parse accepts True or False in any case and throws FormatException on any
                // other stored text.
                return bool.Parse(_settingsHelper.GetSetting("PDF_Conversion"));
            }
        }

        private static int PdfImageDpi
        {
            set { _settingsHelper.ChangeSetting("PDF_Image_DPI", value); }
            get
            {
                if (_settingsHelper.GetSetting("PDF_Image_DPI") == null)
                {
                    // Defaults to 100 DPI, which is one of the values offered by PdfImageDpiAllow.
                    _settingsHelper.ChangeSetting("PDF_Image_DPI", 100);
                }

                return int.Parse(_settingsHelper.GetSetting("PDF_Image_DPI"));
            }
        }

        private static bool PdfImageCompressEnabled
        {
            set { _settingsHelper.ChangeSetting("PDF_Image_Compress", value); }
            get
            {
                if (_settingsHelper.GetSetting("PDF_Image_Compress") == null)
                {
                    _settingsHelper.ChangeSetting("PDF_Image_Compress", false);
                }

                return bool.Parse(_settingsHelper.GetSetting("PDF_Image_Compress"));
            }
        }

        private static int PdfImageCompressLevel
        {
            set { _settingsHelper.ChangeSetting("PDF_Image_Compress_Value", value); }
            get
            {
                if (_settingsHelper.GetSetting("PDF_Image_Compress_Value") == null)
                {
                    // Defaults to level 60, which appears in PdfCompressLevelAllow.
                    _settingsHelper.ChangeSetting("PDF_Image_Compress_Value", 60);
                }

                return int.Parse(_settingsHelper.GetSetting("PDF_Image_Compress_Value"));
            }
        }

        /// <summary>
        /// Each access builds a new list, so a caller that edits the returned list does not change
        /// what the next caller gets.
        /// </summary>
        public static List<int> PdfImageDpiAllow => new List<int> { 90, 96, 100, 110, 120 };

        public static List<int> PdfCompressLevelAllow => new List<int> { 50, 60, 70, 80, 90, 100 };

        public static PdfConfigurations Instance
        {
            get
            {
                // The four settings are read only once. Edits made on the returned object are not
                // written to the settings until the object is assigned back through the setter.
                if (instance == null)
                {
                    instance = new PdfConfigurations()
                    {
                        IsConversionEnabled = PdfConversionEnabled,
                        ImageDpi = PdfImageDpi,
                        IsCompressEnabled = PdfImageCompressEnabled,
                        ImageCompressLevel = PdfImageCompressLevel
                    };
                }

                return instance;
            }

            set
            {
                // The cache is updated before the four settings are written, so a read right after
                // the assignment returns the assigned object itself.
                instance = value;
                PdfConversionEnabled = value.IsConversionEnabled;
                PdfImageDpi = value.ImageDpi;
                PdfImageCompressEnabled = value.IsCompressEnabled;
                PdfImageCompressLevel = value.ImageCompressLevel;
            }
        }
    }
}
