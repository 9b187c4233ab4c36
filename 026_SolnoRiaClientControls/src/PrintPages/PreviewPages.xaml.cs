/*
 * Shows a print preview window for one of several meeting report types and lets the user choose
 * the printer. The constructor picks a report control from the PrintType and measures a hidden
 * second copy to learn the full content height. It then passes the visible copy and that height to
 * splitpages, which cuts the control into A4 fixed pages stored in Printfile. The measured height
 * is kept in _height and reused when SelectedSortIndex changes, because a sort change rebuilds the
 * document through the SelectedSortIndexChanged event. The printer list is filled from the local
 * print server, and the chosen entry is passed to myPrinters.SetDefaultPrinter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Markup;
using System.Windows.Media;
using SolnoRia.ClientControls.PrintPages.Print;
using SolnoRia.ClientControls.PrintPages.PrintEntire;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Print;
using Fluent;
using Microsoft.Win32;
using NLog;

namespace SolnoRia.ClientControls.PrintPages
{
    using SolnoRia.ClientFramework.Service;
  /// <summary>
  /// Interaction logic for PreviewPages.xaml
  /// </summary>
  public partial class PreviewPages : RibbonWindow,INotifyPropertyChanged
  {
    private static readonly Logger _Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The dependency properties back the public wrappers below so XAML can bind to them; the
        /// constructor makes the window its own DataContext at the end.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
          DependencyProperty.Register("ViewModel", typeof (ClientViewModel), typeof (PreviewPages), new PropertyMetadata(null));

        public static readonly DependencyProperty PrintfileProperty =
            DependencyProperty.Register("Printfile", typeof(FixedDocument), typeof(PreviewPages));
        public static readonly DependencyProperty PrintersProperty =
            DependencyProperty.Register("Printers", typeof(List<string>), typeof(PreviewPages));
        /// <summary>
        /// Defaults to Elect until the constructor assigns the requested type.
        /// </summary>
        public static readonly DependencyProperty TypeOfPrintProperty=
            DependencyProperty.Register("TypeOfPrint", typeof(PrintType),typeof(PreviewPages),new PropertyMetadata(PrintType.Elect)  );

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        protected void RaisePropertyChanged(String propertyName)
        {
          var handler = PropertyChanged;
          if (handler != null)
          {
            handler(this,new PropertyChangedEventArgs(propertyName));
          }
        }


    public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set {             
                SetValue(ViewModelProperty, value);
                
            }
        }
    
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
            get { return (List<string>)GetValue(PrintersProperty); }
            set
            {
                SetValue(PrintersProperty, value);
            }
        }



    private int _SelectedSortIndex;
    /// <summary>
    /// A plain CLR property with change notification. Besides raising PropertyChanged, it fires
    /// SelectedSortIndexChanged, which rebuilds Printfile once the constructor has subscribed.
    /// Assigning the current value does nothing.
    /// </summary>
    public int SelectedSortIndex
        {
            get { return _SelectedSortIndex; }
            set
            {
                if (_SelectedSortIndex == value)
                {
                    return;
                }
                _SelectedSortIndex = value;
                RaisePropertyChanged("SelectedSortIndex");
                OnSelectedSortIndexChanged();
            }
        }
        
    public delegate void SelectedSortIndexChangedHandler();

    public event SelectedSortIndexChangedHandler SelectedSortIndexChanged;

    protected void OnSelectedSortIndexChanged()
    {
            if (SelectedSortIndexChanged != null) { SelectedSortIndexChanged(); }
    }


        public PrintType TypeOfPrint
        {
            get { return (PrintType)GetValue(TypeOfPrintProperty); }
            set
            {
                SetValue(TypeOfPrintProperty, value);
            }
        }

        private bool m_IsLoading;
        /// <summary>
        /// Set back to false when the view model's busy task completes; no shown code in this class
        /// sets it to true.
        /// </summary>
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

        /// <summary>
        /// The full content height, measured once in the constructor and passed to every later
        /// splitpages call.
        /// </summary>
        private double _height;
        public PreviewPages(ClientViewModel viewModel, PrintType type, int selectedSortIndex)
    {
      InitializeComponent();
            
      ViewModel = viewModel;
      // Dispatcher.Invoke runs the assignment on this window's thread, whichever thread raises
      // BusyTaskCompleted.
      ViewModel.BusyTaskHandler.BusyTaskCompleted += delegate (object sender, EventArgs args)
      {
        Dispatcher.Invoke(() => IsLoading = false);
      };

      // This is assigned before the handler subscription at the end of the constructor, so the
      // first value does not trigger a rebuild. The index is cast directly to ResultSortType
      // below.
      SelectedSortIndex = selectedSortIndex;
      TypeOfPrint = type;

      // Vote, Elect and Discussion share one page type, which receives the print type itself.
      if (TypeOfPrint == PrintType.Vote || TypeOfPrint == PrintType.Elect||TypeOfPrint==PrintType.Discussion)
      {
        VoteResultPrintPage print =new VoteResultPrintPage(ViewModel,(ResultSortType)SelectedSortIndex,TypeOfPrint);
        // The hidden second instance is used only for measuring. After the
        // CalculatePrintPageHeight window hosting it is shown and closed, its DesiredSize height
        // becomes the height that splitpages slices the visible instance by.
        VoteResultPrintPage print2 = new VoteResultPrintPage(ViewModel, (ResultSortType)SelectedSortIndex, TypeOfPrint)
        {
            Visibility = Visibility.Hidden
                        };
        var view = new CalculatePrintPageHeight(print2);
        view.Show();
      _height = print2.DesiredSize.Height;
        view.Close();

        Printfile = splitpages(print,_height);
                // RgbSort is made visible for every type except AttendDevice.
                RgbSort.Visibility = Visibility.Visible;

            }
      else if (TypeOfPrint == PrintType.Entire)
      {
        ViewModel.Authority.GetRelatedAuthorities();
        EntireAgendaPrint print = new EntireAgendaPrint(ViewModel, ViewModel.MeetingData.OpenedMeeting, (ResultSortType)SelectedSortIndex);
        EntireAgendaPrint print2 = new EntireAgendaPrint(ViewModel, ViewModel.MeetingData.OpenedMeeting, (ResultSortType)SelectedSortIndex)
        {
            Visibility = Visibility.Hidden
        };


        var view = new CalculatePrintPageHeight(print2);
        view.Show();
        var height2 = print2.DesiredSize.Height;
        view.Close();
        _height = height2;


        Printfile = splitpages(print,_height);
                RgbSort.Visibility = Visibility.Visible;

            }
      else if (TypeOfPrint == PrintType.AttendeeFinish)
      {
        FinishMeetingPrintPage print = new FinishMeetingPrintPage(ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems, ViewModel.MeetingData.OpenedMeeting.MeetingUsers, (ResultSortType)SelectedSortIndex);
        FinishMeetingPrintPage print2 = new FinishMeetingPrintPage(ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems, ViewModel.MeetingData.OpenedMeeting.MeetingUsers, (ResultSortType)SelectedSortIndex)
        {
            Visibility = Visibility.Hidden
        };


        var view = new CalculatePrintPageHeight(print2);
        view.Show();
        _height = print2.DesiredSize.Height;
        view.Close();

        Printfile = splitpages(print,_height);
                RgbSort.Visibility = Visibility.Visible;

            }
      else if (TypeOfPrint == PrintType.AttendDevice)
      {
        // The badge logs come from the constructor argument viewModel, which is the same object
        // just assigned to ViewModel.
        UserBadgeBehaviorPrintPage print = new UserBadgeBehaviorPrintPage(ViewModel.MeetingData.OpenedMeeting, viewModel.Badge.BadgeLogs);
        UserBadgeBehaviorPrintPage print2 = new UserBadgeBehaviorPrintPage(ViewModel.MeetingData.OpenedMeeting, viewModel.Badge.BadgeLogs)
        {
            Visibility = Visibility.Hidden
        };
        var view = new CalculatePrintPageHeight(print2);
        view.Show();
        _height=print2.DesiredSize.Height;view.Close();
        
        Printfile = splitpages(print,_height);
                RgbSort.Visibility = Visibility.Hidden;
      }
      // Index of the default print queue within Printers; it stays 0 when no queue name matches
      // the default.
      int defalult = 0;
      if (Printers == null)
      {
        Printers = new List<string>();
      }
      // Lists both the queues installed locally and the connections to queues on other servers.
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
      // Subscribed last, so only sort changes made after construction rebuild the document.
      SelectedSortIndexChanged += new SelectedSortIndexChangedHandler(PreviewPages_SelectedSortIndexChanged);
    }
    /// <summary>
    /// Rebuilds the document with the new sort but reuses the height measured in the constructor,
    /// so the page count does not change.
    /// </summary>
    void PreviewPages_SelectedSortIndexChanged()
        {
            // AttendDevice has no branch here, which matches the constructor hiding RgbSort for
            // that type.
            if (TypeOfPrint == PrintType.Vote || TypeOfPrint == PrintType.Elect || TypeOfPrint == PrintType.Discussion)
            {
                VoteResultPrintPage print = new VoteResultPrintPage(ViewModel, (ResultSortType)SelectedSortIndex, TypeOfPrint);
                Printfile = splitpages(print, _height);
            }
            else if (TypeOfPrint == PrintType.Entire)
            {
                EntireAgendaPrint print = new EntireAgendaPrint(ViewModel, ViewModel.MeetingData.OpenedMeeting, (ResultSortType)SelectedSortIndex);
                Printfile = splitpages(print, _height);
            }
            else if (TypeOfPrint == PrintType.AttendeeFinish)
            {
                FinishMeetingPrintPage print = new FinishMeetingPrintPage(ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems, ViewModel.MeetingData.OpenedMeeting.MeetingUsers, (ResultSortType)SelectedSortIndex);
                Printfile = splitpages(print, _height);

            }
        }
    private void ShowPrinter(object sender, RoutedEventArgs e)
    {
      // Opens the system print dialog; its result and chosen settings are not read back.
      PrintDialog print = new PrintDialog();
      print.ShowDialog();
    }
    private void PrintList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Printers is indexed by the list's SelectedIndex, so both must keep the order in which the
      // constructor filled Printers.
      myPrinters.SetDefaultPrinter(Printers.ElementAt(PrintList.SelectedIndex));
    }

    /// <summary>
    /// Slices element into A4 fixed pages. Each page shows a 962-unit-tall strip of the element
    /// through a VisualBrush, wrapped in a BasePrintPage that carries the meeting title and a
    /// page/total label. For example, height 2000 gives countPage = ceil(2000/962) = 3 and strips
    /// starting at 0, 962 and 1924, labelled 1/3, 2/3 and 3/3. A height of 0 or less produces a
    /// document with no pages.
    /// </summary>
    public FixedDocument splitpages(FrameworkElement element, double height)
    {
      // 794 by 1123 units matches A4 at 96 device-independent units per inch.
      const double A4_WIDTH = 794;
      const double A4_HEIGHT = 1123;
      Size pageSize = new Size(A4_WIDTH, A4_HEIGHT);

      var fixedDocument = new FixedDocument();
      fixedDocument.DocumentPaginator.PageSize = pageSize;
      var countPage = (int)Math.Ceiling(height / 962);
   
      double i = 0;
      int pageNum = 0;
      for (; i < height; i += 962)
      {
        pageNum += 1;

        // The Viewbox selects the strip at offset i in the element's own coordinates without
        // stretching, so the content keeps its size and is anchored at the top left of the canvas.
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
        // The title is set only when an opened meeting is available; the page label is always set.
        if (ViewModel != null && ViewModel.MeetingData != null && ViewModel.MeetingData.OpenedMeeting != null)
        {
          basePage.settitle(ViewModel.MeetingData.OpenedMeeting.Title);
        }
        
        basePage.Page = pageNum.ToString() + "/" + countPage.ToString();
        basePage.addcontent(vb1);
       page1.Children.Add(basePage);

      }
      return fixedDocument;
    }
    }
}
