/*
 * Shows a one-page print preview of a VotingAgendaItemPrint control built for the given PrintType,
 * and lets the user choose the printer. The constructor first sets ViewModel and renders the
 * document into Printfile through CreateDocument. It then initializes the XAML, fills the printer
 * list from the local print server, selects the default queue and binds the window to itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Markup;
using System.Windows.Media;
using SolnoRia.ClientControls.PrintPages.Print;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Print;
using Fluent;
using Microsoft.Win32;
using NLog;

namespace SolnoRia.ClientControls.PrintPages
{
  /// <summary>
  /// Interaction logic for PrintPreview.xaml
  /// </summary>
  public partial class PrintPreview : RibbonWindow,INotifyPropertyChanged
  {

        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(String propertyName)
        {
          var handler = PropertyChanged;
          if (handler != null)
          {
            handler(this,new PropertyChangedEventArgs(propertyName));
          }
        }




    public static readonly DependencyProperty PrintfileProperty =
                DependencyProperty.Register("Printfile", typeof(FixedDocument), typeof(PrintPreview));
        public static readonly DependencyProperty PrintersProperty =
            DependencyProperty.Register("Printers", typeof(List<string>), typeof(PrintPreview));
        

        public FixedDocument Printfile
        {
            get { return (FixedDocument)GetValue(PrintfileProperty); }
            set
            {
                SetValue(PrintfileProperty, value);
            }
        }

        public List<string> Printers
        {
            get { return (List<string>) GetValue(PrintersProperty); }
            set
            {
                SetValue(PrintersProperty, value);
            }
        }

        private ClientViewModel _ViewModel;
        public ClientViewModel ViewModel
        {
          get { return _ViewModel; }
          set
          {
            // While no view model is set, any value, including null, is stored and announced.
            // After that, a value that Equals the current one is ignored.
            if (_ViewModel != null && _ViewModel.Equals(value)) { return; }
            _ViewModel = value;
            RaisePropertyChanged("ViewModel");
          }
        }

        private bool m_IsLoading;
        public bool IsLoading
        {
          get { return m_IsLoading; }
          set
          {
            if (m_IsLoading == value)
            {
              return;
            }
            m_IsLoading = value;
            RaisePropertyChanged("IsLoading");
          }
        }

        public PrintPreview(ClientViewModel viewModel , PrintType type)
    {
      // ViewModel must be assigned before CreateDocument runs, because CreateDocument reads the
      // opened meeting's title from it.
      ViewModel = viewModel;
      VotingAgendaItemPrint print = new VotingAgendaItemPrint(viewModel,type);
      Printfile = CreateDocument(print);

     
      InitializeComponent();
      
      // Index of the default print queue; it stays 0 when no queue name matches.
      int defalult = 0;
      if (Printers == null)
      {
        Printers = new List<string>();
      }
       
      EnumeratedPrintQueueTypes[] enumerationFlags = { EnumeratedPrintQueueTypes.Local,
                                                       EnumeratedPrintQueueTypes.Connections }; 
      LocalPrintServer printServer = new LocalPrintServer();
      PrintQueueCollection printQueuesOnLocalServer = printServer.GetPrintQueues(enumerationFlags);
      foreach(PrintQueue p in printQueuesOnLocalServer)
      {
        Printers.Add(p.Name);
        if (p.Name == LocalPrintServer.GetDefaultPrintQueue().Name)
        {
          defalult = Printers.Count - 1;
        }
      }
      PrintList.SelectedIndex = defalult;
      
      DataContext = this;
    }
   
    private void PrintList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Relies on Printers and the list's items sharing the same order.
      myPrinters.SetDefaultPrinter(Printers.ElementAt(PrintList.SelectedIndex));
    }

    /// <summary>
    /// Produces a one-page A4 document labelled 1/1. The element's height is never measured, so
    /// only its top strip, 794 wide and 962 tall, is painted onto the canvas inside the
    /// BasePrintPage.
    /// </summary>
    public FixedDocument CreateDocument(FrameworkElement element)
    {
      const double A4_WIDTH = 794;
      const double A4_HEIGHT = 1123;
      Size pageSize = new Size(A4_WIDTH, A4_HEIGHT);

      var fixedDocument = new FixedDocument();
      fixedDocument.DocumentPaginator.PageSize = pageSize;

      var countPage = 1;

      // A fixed zero offset, so the Viewbox always starts at the top of the element.
      double i = 0;
      int pageNum = 1;

      var brush = new VisualBrush(element)
      {
        Stretch = Stretch.None,
        AlignmentX = AlignmentX.Left,
        AlignmentY = AlignmentY.Top,
        ViewboxUnits = BrushMappingMode.Absolute,
        TileMode = System.Windows.Media.TileMode.None,
        Viewbox = new Rect(0, i, A4_WIDTH, 962)
      };

      PageContent page = new PageContent();
      FixedPage page1 = new FixedPage();

      ((IAddChild)page).AddChild(page1);
      fixedDocument.Pages.Add(page);
      page1.Width = A4_WIDTH;
      page1.Height = A4_HEIGHT;

      Canvas vb1 = new Canvas();
      vb1.Width = A4_WIDTH;
      vb1.Height = 962;
      vb1.Background = brush;

      var basePage = new BasePrintPage();
      // Requires ViewModel, MeetingData and OpenedMeeting to be present; unlike
      // PreviewPages.splitpages, there is no null check here.
      basePage.settitle(ViewModel.MeetingData.OpenedMeeting.Title);
      basePage.Page = pageNum.ToString() + "/" + countPage.ToString();
      basePage.addcontent(vb1);
      page1.Children.Add(basePage);

      return fixedDocument;
    }
    }
}
