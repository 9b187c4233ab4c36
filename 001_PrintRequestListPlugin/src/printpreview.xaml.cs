/*
 * Shows a print preview of a request list and prints it. The constructor measures the list's full
 * height in a hidden copy, slices a visible copy into fixed pages of 962 units each wrapped in a
 * BasePage frame, then fills the printer list and preselects the system default queue. Picking a
 * printer in the list sets it as the Windows default printer, and the Print handler sends the
 * prepared document to the queue named in the list with the ticket from the print dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Markup;
using System.Windows.Media;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Service;
using Fluent;
using PrintDialog = System.Windows.Controls.PrintDialog;
using PrintQueue = System.Printing.PrintQueue;

namespace PrintRequestListPlugin
{
    /// <summary>
    /// Interaction logic for PrintPreview.xaml
    /// </summary>
    public partial class PrintPreview : RibbonWindow, INotifyPropertyChanged
    {
        public static readonly DependencyProperty PrintfileProperty =
            DependencyProperty.Register(
                "Printfile",
                typeof(FixedDocument),
                typeof(PrintPreview));

        public static readonly DependencyProperty PrintersProperty =
            DependencyProperty.Register(
                "Printers",
                typeof(List<string>),
                typeof(PrintPreview));

        /// <summary>
        /// Full laid-out height of the request list, read once in the constructor and used as the
        /// slicing limit.
        /// </summary>
        private double _height;

        private Meeting _openedmeeting;

        private bool m_IsLoading;

        /// <summary>
        /// プリントファイル
        /// </summary>
        public FixedDocument Printfile
        {
            get => (FixedDocument)GetValue(PrintfileProperty);
            set => SetValue(PrintfileProperty, value);
        }

        /// <summary>
        /// プリンター一覧
        /// </summary>
        public List<string> Printers
        {
            get => (List<string>)GetValue(PrintersProperty);
            set => SetValue(PrintersProperty, value);
        }

        public bool IsLoading
        {
            get => m_IsLoading;
            set
            {
                // Skips the notification when the value is unchanged.
                if (m_IsLoading == value)
                {
                    return;
                }
                m_IsLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        public PrintPreview(List<RequestItem> requestItems, bool isSession, Meeting meeting)
        {
            // Must be set before splitpages, which reads it for each page title.
            _openedmeeting = meeting;
            var requestListPrintControl = new RequestListPrintControl(requestItems, isSession, meeting);
            var requestListPrintControl2 = new RequestListPrintControl(requestItems, isSession, meeting)
            {
                Visibility = Visibility.Hidden
            };
            // A second, hidden copy is shown in a measuring window so WPF lays it out; its
            // DesiredSize is read before the window closes.
            var measureWindow = new GetPrintPageHeight(requestListPrintControl2);
            measureWindow.Show();
            _height = requestListPrintControl2.DesiredSize.Height;
            measureWindow.Close();

            Printfile = splitpages(requestListPrintControl, _height);
            InitializeComponent();
            var pd = new System.Drawing.Printing.PrintDocument();
            var PrinterIndex = 0;
            // Printers has no default value, so the list is created here before queues are added.
            if (Printers == null)
            {
                Printers = new List<string>();
            }
            EnumeratedPrintQueueTypes[] queue = {EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections};
            var printServer = new LocalPrintServer();
            var queues = printServer.GetPrintQueues(queue);
            foreach (var s in queues)
            {
                Printers.Add(s.Name);
                // The default queue's position becomes the initial selection; if no name matches,
                // the first printer is selected.
                if (s.Name == LocalPrintServer.GetDefaultPrintQueue().Name)
                {
                    PrinterIndex = Printers.Count - 1;
                }
            }
            PrintList.SelectedIndex = PrinterIndex;
            DataContext = this;
        }

        private void PrintList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Relies on the combo box items following the order of Printers; the chosen name
            // becomes the current user's Windows default printer.
            myPrinters.SetDefaultPrinter(Printers.ElementAt(PrintList.SelectedIndex));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler to a local so an unsubscribe between the check and the call cannot
        /// cause a null call.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Slices the element vertically into 962-unit bands, one per page, until the band start
        /// reaches height; for height 2000, bands start at 0, 962 and 1924, giving three pages
        /// labelled 1/3 to 3/3. A height of zero yields an empty document.
        /// </summary>
        public FixedDocument splitpages(FrameworkElement element, double height)
        {
            var pageSize = new Size(794, 1123);
            var document = new FixedDocument();
            document.DocumentPaginator.PageSize = pageSize;
            var pagecount = (int)Math.Ceiling(height / 962);
            double currentHeight = 0;

            var n = 0;

            while (currentHeight < height)
            {
                n++;
                // The brush paints the element itself, not a copy, with Viewbox in absolute units
                // selecting this page's band at natural size from the top left.
                var sourceBrush =
                    new VisualBrush(element)
                    {
                        Stretch = Stretch.None,
                        AlignmentX = AlignmentX.Left,
                        AlignmentY = AlignmentY.Top,
                        ViewboxUnits = BrushMappingMode.Absolute,
                        TileMode = TileMode.None,
                        Viewbox = new Rect(0, currentHeight, 794, 962)
                    };

                var pageContent = new PageContent();
                var fixedPage = new FixedPage();
                ((IAddChild)pageContent).AddChild(fixedPage);
                document.Pages.Add(pageContent);
                fixedPage.Width = 794;
                fixedPage.Height = 1123;

                var page = new Canvas
                {
                    Width = 794,
                    Height = 962,
                    Background = sourceBrush
                };

                var BasePage = new BasePage();

                // With no meeting, the title stays at its null default.
                if (_openedmeeting != null)
                {
                    BasePage.settitle(_openedmeeting.Title);
                }

                BasePage.Page = n.ToString() + '/' + pagecount.ToString();
                BasePage.addcontent(page);

                fixedPage.Children.Add(BasePage);

                currentHeight += 962;
            }
            return document;
        }

        private void Print(object sender, RoutedEventArgs e)
        {
            PrintDialog printDialog1 = new PrintDialog();
            var dialogResult = printDialog1.ShowDialog();
            if (dialogResult == true)
            {
                // The queue is matched by the name picked in the combo box. The printer chosen
                // inside the dialog otherwise only supplies the print ticket.
                var printQueue =
                    new LocalPrintServer()
                        .GetPrintQueues(new[] {EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections})
                        .FirstOrDefault((p) => p.Name == PrintList.SelectedItem?.ToString())
                    ?? printDialog1.PrintQueue;
                // If no queue has that name, the queue chosen in the dialog is used.
                var xpsWriter = PrintQueue.CreateXpsDocumentWriter(printQueue);
                // Writes the whole fixed document synchronously, using the print ticket from the
                // dialog.
                xpsWriter.Write(Printfile, printDialog1.PrintTicket);
            }
        }
    }
    /// <summary>
    /// SetDefaultPrinter from winspool.drv sets the current user's default printer by name and
    /// returns false on failure, with the error code kept for Marshal.GetLastWin32Error.
    /// </summary>
    public static class myPrinters
    {
        [System.Runtime.InteropServices.DllImport("winspool.drv", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern bool SetDefaultPrinter(string Name);
    }
}
