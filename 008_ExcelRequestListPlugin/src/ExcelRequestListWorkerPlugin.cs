/*
 * A MEF export that offers Excel output as an IRequestListPlugin: it supplies a localized type
 * name, a file filter and an icon. PrintRequestList hands the list to ExcelExporter and then opens
 * the saved file.
 */
using SolnoRia;
using ClientPluginShared;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Service;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ExcelRequestListPlugin
{
    [Export("ImportExportRequestListPlugin", typeof(IRequestListPlugin))]
    public class ExcelRequestListWorkerPlugin : IRequestListPlugin
    {
        public string Type => LocalTextHelper.GetLocText("Excel");

        public string FileExtension => "*.xlsx";

        public ImageSource Source
        {
            get
            {
                try
                {
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    // The pack URI loads the image from the SharedResources assembly; any failure
                    // while loading gives a null icon instead of an exception.
                    image.UriSource = new Uri("pack://application:,,,/SharedResources;component/images/excel.gif");
                    image.EndInit();

                    return image;
                }
                catch (Exception)
                {
                    return null;
                }
            }

        }


        public bool PrintRequestList(List<RequestItem> requestList, bool isSession, Meeting meeting, string filename)
        {
            // The file is saved wherever ExcelExporter.Save chooses, not at filename, and
            // isSession and meeting are not read. Process.Start opens the file in the app the
            // shell associates with it.
            Process.Start(ExcelExporter.Save(requestList));
            return true;

        }


    }



}
