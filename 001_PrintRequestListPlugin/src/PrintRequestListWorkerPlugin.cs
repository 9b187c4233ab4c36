/*
 * Exposes a print action to the request list through MEF, giving a localized label, a *.pdf
 * extension and an icon, and printing by opening a modal preview of the requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ClientPluginShared;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Service;
using WPFLocalizeExtension.Extensions;

namespace PrintRequestListPlugin
{
    [Export("ImportExportRequestListPlugin", typeof(IRequestListPlugin))]
    public class PrintRequestListWorkerPlugin : IRequestListPlugin
    {
        public string Type
        {
            get
            {
                // Resolved again on each read, so the label follows the current localization.
                new LocTextExtension("Localization:Clients:Print").ResolveLocalizedValue(out var localText);
                return localText;
            }
        }

        public string FileExtension => "*.pdf";

        public ImageSource Source
        {
            get
            {
                BitmapImage bmp = new BitmapImage();
                bmp.BeginInit();
                // A new bitmap is loaded from the SharedResources assembly's pack URI on every
                // read.
                bmp.UriSource = new Uri("pack://application:,,,/SharedResources;component/images/135_24.png");
                bmp.EndInit();
                return bmp;
            }
        }

        public bool PrintRequestList(List<RequestItem> requestList, bool isSession, Meeting meeting, string filename)
        {
            var printpreview = new PrintPreview(requestList, isSession, meeting);
            // Blocks until the preview window closes.
            printpreview.ShowDialog();
            return true;
        }
    }
}
