/*
 * Creates the statistics export settings for Word, XML, readable XML and PDF, each seeded with a
 * stored folder path, and exposes them as properties that raise change notifications. The
 * constructor calls InitExportFormat, which builds each format object, reads its path setting from
 * the shared settings helper, and applies the path only when that folder exists. The licence flag
 * is set from outside the class.
 */
using System;
using System.Windows.Threading;
using SolnoRia.ClientFramework.Model;
using System.IO;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// This class is used for the statistics Export settings.
    /// </summary>
    public class ExportStatisticVM : ViewModelBase
    {
        private bool _IsConfigureableImportExportLicensed;
        /// <summary>
        /// Gets or sets whether the ConfigureableImportExportModule license is valid.
        /// </summary>
        public bool IsConfigureableImportExportLicensed
        {
            get { return _IsConfigureableImportExportLicensed; }
            set
            {
                // Returns early on an unchanged value, so bindings only get a notification on a
                // real change.
                if (_IsConfigureableImportExportLicensed == value) return;
                _IsConfigureableImportExportLicensed = value;
                RaisePropertyChanged("IsConfigureableImportExportLicensed");
            }
        }

        private WordExportFormat _WordExport;

        public WordExportFormat WordExport
        {
            get { return _WordExport; }
            set
            {
                // The early return needs a non-null current value, so the first assignment from
                // null always notifies; later, an equal value (by Equals) is ignored.
                if ((_WordExport != null) && (_WordExport.Equals(value))) return;
                _WordExport = value;
                RaisePropertyChanged("WordExport");
            }
        }

        private ExportFormat _XMLExport;

        public ExportFormat XMLExport
        {
            get { return _XMLExport; }
            set
            {
                if ((_XMLExport != null) && (_XMLExport.Equals(value))) return;
                _XMLExport = value;
                RaisePropertyChanged("XMLExport");
            }
        }

        private ExportFormat _ReadableXmlExport;

        public ExportFormat ReadableXmlExport
        {
            get { return _ReadableXmlExport; }
            set
            {
                if ((_ReadableXmlExport != null) && (_ReadableXmlExport.Equals(value))) return;
                _ReadableXmlExport = value;
                RaisePropertyChanged("ReadableXmlExport");
            }
        }

        private PDFExportFormat _PDFExport;

        public PDFExportFormat PDFExport
        {
            get { return _PDFExport; }
            set
            {
                if ((_PDFExport != null) && (_PDFExport.Equals(value))) return;
                _PDFExport = value;
                RaisePropertyChanged("PDFExport");
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the helper is ready when
        /// InitExportFormat runs.
        /// </summary>
        private SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL);
        /// <summary>
        /// The dispatcher goes to the base class.
        /// </summary>
        public ExportStatisticVM(Dispatcher uiDispatcher) : base(uiDispatcher)
        {
            InitExportFormat();
        }

        private void InitExportFormat()
        {
            WordExport = new WordExportFormat();
            string word_path = _settingsHelper.GetSetting("StatisticWordPath");
            // Directory.Exists returns false for a null, empty or missing path, so an absent or
            // stale setting leaves the new object's default ExportPath.
            if (Directory.Exists(word_path))
            {
                // The path is set on the object already assigned to the property, so this step
                // raises no WordExport notification.
                WordExport.ExportPath = word_path;
            }

            XMLExport = new ExportFormat();
            string xml_path = _settingsHelper.GetSetting("StatisticXMLPath");
            if (Directory.Exists(xml_path))
            {
                XMLExport.ExportPath = xml_path;
            }

            ReadableXmlExport = new ExportFormat();
            string readable_xmls_path = _settingsHelper.GetSetting("StatisticReadableXmlPath");
            if (Directory.Exists(readable_xmls_path))
            {
                ReadableXmlExport.ExportPath = readable_xmls_path;
            }

            PDFExport = new PDFExportFormat();
            string pdf_path = _settingsHelper.GetSetting("StatisticPDFPath");
            if (Directory.Exists(pdf_path))
            {
                PDFExport.ExportPath = pdf_path;
            }
        }
    }
}
