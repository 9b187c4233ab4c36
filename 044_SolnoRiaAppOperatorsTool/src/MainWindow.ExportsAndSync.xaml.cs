/*
 * Handles the main operator window's command and menu actions, along with several event-aggregator
 * messages. Request-list export takes the microphone request dictionary, maps each key to a seat
 * in the current synoptic, turns the matches into RequestItem rows, orders them and separates
 * equal times in SortAndCheckRequestList, then hands them to the IRequestListPlugin bound to the
 * clicked button. Other handlers switch between edit and operator mode, keep a single
 * delegate-management window in _DelegateManagement, paginate an element into an A4 FixedDocument,
 * and push the selected document's state to signage or delegate units. Long operations wrap
 * ShowBusy(true) and ShowBusy(false) in try/finally so the busy indicator is cleared even when the
 * work throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Printing;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Caliburn.Micro;
using ClientPluginShared;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Event.Room;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Print;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.ViewModel;
using SolnoRia.App.OperatorsTool.Controls;
using Microsoft.Win32;
using NLog;
using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Extensions;
using CoCoS.Pluginsystem;

using SolnoRia.ClientControls;
namespace SolnoRia.App.OperatorsTool
{
    using ServerShared;
    public partial class MainWindow : INotifyPropertyChanged,
        IHandle<CentralUnitConnectionChanged>,
        IHandle<EventPublishServiceRecreated>,
        IHandle<DocumentConverting>,
        IHandle<DocumentConverted>,
        IHandle<DocumentReplaced>,
        IHandle<AdvancedSpeechTimerTemplateUpdated>,
        IHandle<AgendaItemActivated>,
        IHandle<AdvancedDelegateSpeechTimersUpdated>,
        IHandle<AdvancedGroupSpeechTimersUpdated>,
        IHandle<AdvancedSpeechTimerChanged>,
        IHandle<MeetingInstantSpeechTimerChanged>,
        IHandle<DelegatesRemovedFromGroup>,
        IHandle<CoconServiceConnectionChanged>,
        IHandle<RoomUpdated>,
        IHandle<MeetingDeleted>,
        IHandle<MeetingsUpdated>,
        IHandle<DelegateNameplateGenerated>,
        IHandle<MeetingProgressChanged>,
        IHandle<MeetingStateChanged>,
        IHandle<SeatSensitivityOffsetChanged>
    {
        /// <summary>
        /// Exports the full request list, using true for GetRequestListWithRequestTime where
        /// exportRest_Click uses false. It closes the drop-down first, builds the rows, warns and
        /// stops when no row matched a seat, and otherwise passes the sorted rows to the plugin
        /// behind the clicked button.
        /// </summary>
        private void export_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("Export document button clicked");
            ExportRequestList.IsDropDownOpen = false;
            var reqList = ViewModel.Microphone.GetRequestListWithRequestTime(true);
            // A null request list ends the export without showing any message.
            if (reqList == null) return;
            var tempList = new List<RequestItem>();
            foreach (var requestEntry in reqList)
            {
                // Request keys are matched against seat Ids in the current room synoptic. A
                // request whose seat is not in that synoptic is dropped without notice.
                var seatNode = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(y => y.Id == requestEntry.Key);
                if (seatNode != null)
                {
                    if (seatNode.MeetingUsers != null && seatNode.MeetingUsers.Count > 0)
                    {
                        // Only the first meeting user of the seat is named, as "Name FirstName". A
                        // seat with no meeting users falls back to the seat's own name.
                        User meetingUser = seatNode.MeetingUsers[0].User;
                        tempList.Add(new RequestItem(meetingUser.Name + " " + meetingUser.FirstName, requestEntry.Value));
                    }
                    else
                        tempList.Add(new RequestItem(seatNode.Name, requestEntry.Value));
                }
            }

            // This check has to run before SortAndCheckRequestList, which reads tempList[0] and
            // would throw on an empty list.
            if (tempList.Count == 0)
            {
                String mesText;
                new LocTextExtension("Localization:Clients:NoRequestSessionDelegateExist").ResolveLocalizedValue(out mesText);
                CoCosMessageBox.Show(mesText, "", MessageButtonOption.Ok,
                    MessageType.Warning, Title);
                return;
            }

            // After this call the Order values and the RequestTime adjustments are already in
            // place, so the plugin receives final data.
            SortAndCheckRequestList(tempList); //Sort list & add offset

            var button = sender as Button;
            if (button != null)
            {
                // The button's DataContext selects the target plugin. If it is not a ClientPlugin
                // wrapping an IRequestListPlugin, the click does nothing.
                var clientPlugin = button.DataContext as ClientPlugin;
                if (clientPlugin != null)
                {
                    String excelText = "";
                    String printText = "";
                    new LocTextExtension("Localization:Clients:Excel").ResolveLocalizedValue(out excelText);
                    new LocTextExtension("Localization:Clients:Print").ResolveLocalizedValue(out printText);

                    var plugin = clientPlugin.PluginObject as IRequestListPlugin;
                    if (plugin != null)
                    {
                        // Comparing the localized "Excel" and "Print" texts to plugin.Type only
                        // changes what gets logged. The same PrintRequestList call follows for
                        // every plugin type.
                        if (excelText == plugin.Type)
                        {
                            logger.Info("export all the request list to " + excelText);
                        }
                        if (printText == plugin.Type)
                        {
                            logger.Info("export all the request list to " + printText);
                        }
                        
                        // A false result shows the localized ExcelReportError message.
                        if (!plugin.PrintRequestList(tempList, true, ViewModel.MeetingData.OpenedMeeting, "RequestList"))
                        {
                            CoCosMessageBox.Show(LocalTextHelper.GetLocText("ExcelReportError"), Title);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the rows with RequestItem's default comparison, numbers them from 1 in that order,
        /// and then makes equal request times distinct by adding 200 ticks (20 µs) per duplicate.
        /// Example: times T, T, T, T+5s. At i=1 the second row equals the first, so a tie run
        /// starts at T and that row becomes T+200. At i=2 the row (T) no longer equals the shifted
        /// previous row, but it matches tieRunTime, so it becomes T+400. At i=3, T+5s ends the run.
        /// The first row of a run keeps its time, and the list must be non-empty.
        /// </summary>
        private void SortAndCheckRequestList(List<RequestItem> tempList)
        {
            // Order is assigned before any times are shifted, so it reflects the sorted position
            // and not the adjusted times.
            tempList.Sort();
            for (int i = 0; i < tempList.Count; i++)
                tempList[i].Order = i + 1;
            // DateTime.MaxValue serves as the marker for "no tie run active".
            DateTime tieRunTime = DateTime.MaxValue;
            DateTime presetTime = tempList[0].RequestTime;
            for (int i = 1; i < tempList.Count; i++)
            {
                // The comparison uses the previous row's time, which may already be shifted.
                // Because of that, only the second row of a run enters this branch; later
                // duplicates are caught by the tieRunTime test below.
                if (tempList[i].RequestTime.Equals(tempList[i - 1].RequestTime)) //current RequestTime is as same as the previous one
                {
                    tieRunTime = tempList[i].RequestTime;
                    presetTime = tempList[i].RequestTime;
                }
                if (tempList[i].RequestTime.Equals(tieRunTime))
                {
                    // presetTime keeps growing through the run, so each further duplicate sits 200
                    // ticks after the one before it.
                    presetTime = presetTime.AddTicks(200);
                    tempList[i].RequestTime = presetTime;
                }
                else
                    tieRunTime = DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Mirrors export_Click for the remaining requests. It passes false both to
        /// GetRequestListWithRequestTime and to PrintRequestList, and uses the
        /// NoRequestDelegateExist warning when no row matched a seat.
        /// </summary>
        private void exportRest_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("====>Export rest request button clicked");
            ExportRestRequestList.IsDropDownOpen = false;
            var reqList = ViewModel.Microphone.GetRequestListWithRequestTime(false);
            if (reqList == null) return;
            var tempList = new List<RequestItem>();
            foreach (var requestEntry in reqList)
            {
                var seatNode =
                    ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(
                        y => y.Id == requestEntry.Key);
                if (seatNode != null)
                {
                    if (seatNode.MeetingUsers != null && seatNode.MeetingUsers.Count > 0)
                    {
                        User meetingUser = seatNode.MeetingUsers[0].User;
                        tempList.Add(new RequestItem(meetingUser.Name + " " + meetingUser.FirstName, requestEntry.Value));
                    }
                    else
                        tempList.Add(new RequestItem(seatNode.Name, requestEntry.Value));
                }
            }

            if (tempList.Count == 0)
            {
                String mesText;
                new LocTextExtension("Localization:Clients:NoRequestDelegateExist").ResolveLocalizedValue(out mesText);
                CoCosMessageBox.Show(mesText, "", MessageButtonOption.Ok,
                    MessageType.Warning, Title);
                return;
            }

            SortAndCheckRequestList(tempList); //Sort list & add offset

            var button = sender as Button;
            if (button != null)
            {
                var clientPlugin = button.DataContext as ClientPlugin;
                if (clientPlugin != null)
                {
                    String excelText = "";
                    String printText = "";
                    new LocTextExtension("Localization:Clients:Excel").ResolveLocalizedValue(out excelText);
                    new LocTextExtension("Localization:Clients:Print").ResolveLocalizedValue(out printText);

                    var plugin = clientPlugin.PluginObject as IRequestListPlugin;
                    if (plugin != null)
                    {
                        if (excelText == plugin.Type)
                        {
                            logger.Info("export all the rest request list to " + excelText);
                        }
                        if (printText == plugin.Type)
                        {
                            logger.Info("export all the rest request list to " + printText);
                        }
                        
                        // The boolean result is discarded here, so unlike export_Click no error
                        // message follows a failed export.
                        plugin.PrintRequestList(tempList, false, ViewModel.MeetingData.OpenedMeeting, "RequestList");
                    }
                }
            }
        }

        /// <summary>
        /// Stores the current label, seat-id, delegate-name and group-name display flags, plus the
        /// chosen synoptic's Id, as operators-tool default settings. Nothing is saved when no
        /// meeting is open. The booleans are written through ToString, so as "True" or "False".
        /// </summary>
        private void MakeDefaultSynopticSettings_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("=======>Make default synoptic setting button Clicked");
            if (ViewModel.MeetingData.OpenedMeeting != null)
            {
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("ShowLabel", ViewModel.MeetingData.ShowLabel.ToString());
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("ShowSeatId", ViewModel.MeetingData.ShowSeatId.ToString());
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("ShowDelegateNames", ViewModel.MeetingData.ShowDelegateNames.ToString());
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("ShowGroupNames", ViewModel.MeetingData.ShowGroupNames.ToString());
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("CurrentChoosedSynoptic", ViewModel.RoomData.CurrentChoosedSynoptic.Id.ToString());
            }
        }

        /// <summary>
        /// Closes the delegate-management window before leaving edit mode. The finally block clears
        /// the busy indicator even if DisableEditMode throws.
        /// </summary>
        private async void OperatorView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowBusy(true);

                // close the delegate management
                _DelegateManagement?.Close();

                await ViewModel.MeetingData.DisableEditMode();
            }
            finally
            {
                ShowBusy(false);
            }
        }

        /// <summary>
        /// Enables edit mode behind the busy indicator, which the finally block always clears.
        /// </summary>
        private async void EditView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowBusy(true);

                await ViewModel.MeetingData.EnableEditMode();
            }
            finally
            {
                ShowBusy(false);
            }
        }

        /// <summary>
        /// Keeps at most one delegate-management window. While _DelegateManagement is set, further
        /// clicks do nothing, and any exception during setup is only logged.
        /// </summary>
        private void DelegateManagement_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_DelegateManagement == null)
                {
                    _DelegateManagement = new DelegateManagementWindow(ViewModel);
                    // This Closing subscription is the only place that resets _DelegateManagement,
                    // which lets a later click build a new window.
                    _DelegateManagement.Closing += DelegateManagement_Closing;

                    // The field lists of the window's three delegate viewers are loaded before
                    // Show, so the window opens already filled.
                    _DelegateManagement.CheckMiFareRunning();
                    _DelegateManagement.GetDelegateOptionalsField();
                    _DelegateManagement.AllDelegatesViewer.GetFieldsTypes(ViewModel);
                    _DelegateManagement.DelegatesInGroup.GetFieldsTypes(ViewModel);
                    _DelegateManagement.UnassignedDelegates.GetFieldsTypes(ViewModel);
                    _DelegateManagement.Show();


                    // The main window's own AllDelegatesViewer reloads its field types as well,
                    // once the management window is open.
                    AllDelegatesViewer.GetFieldsTypes(ViewModel);
                }
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }

        /// <summary>
        /// Unsubscribes before clearing the field so the closed window no longer references this
        /// handler, and the next click creates a fresh instance.
        /// </summary>
        private void DelegateManagement_Closing(object sender, System.EventArgs e)
        {
            _DelegateManagement.Closing -= DelegateManagement_Closing;

            _DelegateManagement = null; // reset variable
        }

        /// <summary>
        /// Opens the statistics layout configuration as a modal dialog over the main window.
        /// </summary>
        private void ConfigStatisticsLayoutOnClick(object sender, RoutedEventArgs e)
        {
            logger.Info("=======>Config statistics overview button clicked");
            var configStatisticsLayout = new SolnoRia.ClientControls.ConfigStatisticsLayout(ViewModel);
            configStatisticsLayout.ShowDialog();
        }

        /// <summary>
        /// Created on first access and cached in _ExportStatisticCmd, so bindings always receive
        /// the same command instance.
        /// </summary>
        public ICommand ExportStatisticCmd
        {
            get
            {
                if (_ExportStatisticCmd == null)
                {
                    _ExportStatisticCmd = new RelayCommand(param => ExportStatistic());
                }
                return _ExportStatisticCmd;
            }
        }

        /// <summary>
        /// Opens the same modal ExportStatisticWizard, with the same view model and
        /// StatisticPlugins, that ExportStatisticWizard() opens.
        /// </summary>
        private void ExportStatistic()
        {
            logger.Info("========>Export statistic button clicked");
            var exportStatisticWizard = new ExportStatisticWizard(ViewModel, StatisticPlugins);
            exportStatisticWizard.ShowDialog();
        }

        /// <summary>
        /// Lazily created and cached like ExportStatisticCmd, but routed to
        /// ExportStatisticWizard().
        /// </summary>
        public ICommand ExportStatisticWizardCmd
        {
            get
            {
                if (_ExportStatisticWizardCmd == null)
                {
                    _ExportStatisticWizardCmd = new RelayCommand(param => ExportStatisticWizard());
                }
                return _ExportStatisticWizardCmd;
            }
        }

        private void ExportStatisticWizard()
        {
            logger.Info("========>Export statistic wizard button clicked");
            var exportStatisticWizard = new ExportStatisticWizard(ViewModel, StatisticPlugins);
            exportStatisticWizard.ShowDialog();
        }

        private void HideShowAgendaTypeInSignage_OnChecked(object sender, RoutedEventArgs e)
        {
        }

        private void HideShowAgendaTypeInSignage_OnUnchecked(object sender, RoutedEventArgs e)
        {
        }

        private void HideShowAgendaTypeInSignage_OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The header names the action the toggle will perform next, not its current state, so a
        /// checked item reads "HideAgendaType".
        /// </summary>
        private void HideShowAgendaTypeInOperator_OnChecked(object sender, RoutedEventArgs e)
        {
            logger.Info("======>Show agenda type in operator");
            String mesText;
            new LocTextExtension("Localization:Clients:HideAgendaType").ResolveLocalizedValue(out mesText);
            HideShowAgendaTypeInOperator.Header = mesText;
        }

        /// <summary>
        /// Sets the initial header to match the checked state. A null IsChecked counts as unchecked
        /// and shows "ShowAgendaType".
        /// </summary>
        private void HideShowAgendaTypeInOperator_OnLoaded(object sender, RoutedEventArgs e)
        {
            var isChecked = HideShowAgendaTypeInOperator.IsChecked;
            String mesText;
            if (isChecked != null && isChecked.Value)
            {
                new LocTextExtension("Localization:Clients:HideAgendaType").ResolveLocalizedValue(out mesText);
            }
            else
            {
                new LocTextExtension("Localization:Clients:ShowAgendaType").ResolveLocalizedValue(out mesText);
            }
            HideShowAgendaTypeInOperator.Header = mesText;
        }

        /// <summary>
        /// Reverse of the checked handler: an unchecked item offers "ShowAgendaType".
        /// </summary>
        private void HideShowAgendaTypeInOperator_OnUnchecked(object sender, RoutedEventArgs e)
        {
            logger.Info("======>Hide agenda type in operator checked");
            String mesText;
            new LocTextExtension("Localization:Clients:ShowAgendaType").ResolveLocalizedValue(out mesText);
            HideShowAgendaTypeInOperator.Header = mesText;
        }

        /// <summary>
        /// Setting the default printer is queued on the dispatcher rather than run inside the
        /// selection event. PrintList.SelectedIndex is used directly as an index into Printers, so
        /// both must list printers in the same order.
        /// </summary>
        private void PrintList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            logger.Info("=====>Print list selection Changed");
            Dispatcher.BeginInvoke(new Action(
                    () =>
                    {
                        CoConPrinters.SetDefaultPrinter(Printers.ElementAt(PrintList.SelectedIndex));
                    }
                )
            );
        }

        /// <summary>
        /// Cuts a tall element into strips 962 units high and places each strip on a 794×1123 page,
        /// which is A4 at 96 units per inch. Each page is wrapped in a BasePrintPage carrying the
        /// meeting title and a "n/count" label. Example: height 2000 gives page_count =
        /// ceil(2000/962) = 3, and the loop runs for h = 0, 962 and 1924, labelled 1/3, 2/3 and
        /// 3/3. A height of 0 or less produces a document with no pages.
        /// </summary>
        public FixedDocument CreateDocument(FrameworkElement element, double height)
        {
            var size = new System.Windows.Size(794, 1123);
            var doc = new FixedDocument();
            doc.DocumentPaginator.PageSize = size;
            // page_count and the loop step both use 962, which keeps the "n/count" labels
            // consistent with the number of pages actually produced.
            int page_count = (int)Math.Ceiling(height / 962);
            double h = 0;
            int pn = 0;
            for (; h < height; h += 962)
            {
                ++pn;
                // Stretch None with an absolute Viewbox shows the element at 1:1 scale. Each
                // page's brush starts at vertical offset h, so consecutive pages continue where
                // the last one stopped.
                var vb = new VisualBrush(element)
                {
                    Stretch = Stretch.None,
                    AlignmentX = AlignmentX.Left,
                    AlignmentY = AlignmentY.Top,
                    ViewboxUnits = BrushMappingMode.Absolute,
                    TileMode = TileMode.None,
                    Viewbox = new Rect(0, h, 794, 962)
                };
                var pc = new PageContent();
                var fp = new FixedPage();
                ((System.Windows.Markup.IAddChild)pc).AddChild(fp);
                doc.Pages.Add(pc);
                fp.Width = 794;
                fp.Height = 1123;
                var c = new Canvas
                {
                    Width = 794,
                    Height = 962,
                    Background = vb
                };
                var cup = new SolnoRia.ClientControls.PrintPages.BasePrintPage();
                // The title is set only when a meeting is open. Otherwise the page keeps whatever
                // title BasePrintPage starts with.
                if (ViewModel != null && ViewModel.MeetingData != null &&
                    ViewModel.MeetingData.OpenedMeeting != null)
                {
                    cup.settitle(ViewModel.MeetingData.OpenedMeeting.Title);
                }

                cup.Page = pn + "/" + page_count;
                cup.addcontent(c);

                fp.Children.Add(cup);
            }
            return doc;
        }

        /// <summary>
        /// Saves the present-delegates report as a PDF named "&lt;meeting
        /// title&gt;-PresentDelegate", or just "-PresentDelegate" when no meeting is open. The
        /// resolver is disposed only after SaveAsPdf completes, and any error is logged rather than
        /// shown.
        /// </summary>
        private async void PrintPresentDelegates_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                logger.Info("Present delegates print button clicked");

                using (var presentDelegate = new PresentDelegateResolver(ViewModel, ViewModel.CurrentCultureString))
                {
                    var defaultFileName = (ViewModel.MeetingData.OpenedMeeting?.Title ?? string.Empty) + "-PresentDelegate";
                    await SaveAsPdf(defaultFileName, true, presentDelegate);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Reloads the home-screen plugins when general settings report that loading should start.
        /// </summary>
        private void GeneralSetting_OnStartToLoadHomeScreenEvent()
        {
            LoadHomescreenPlugins();
        }

        /// <summary>
        /// The change is passed through _currentVolumeChanged_delayed. The lambda reads
        /// CurrentVolume when it runs, not the value at the time of this event.
        /// </summary>
        private void CurrentVolumeChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            _currentVolumeChanged_delayed.OnAction(() => ViewModel.MeetingData.SetCurrentVolume(ViewModel.MeetingData.CurrentVolume));
        }

        /// <summary>
        /// Reacts only while the drop-down is open, so programmatic selection changes do not reload
        /// the synoptic.
        /// </summary>
        private void CbSynoptics_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CbSynoptics.IsDropDownOpen && ViewModel.RoomData.CurrentChoosedSynoptic != null)
            {
                ShowBusy(true);

                // The synoptic loads on a pool thread. The background image path is set through
                // Dispatcher.Invoke because SynopticEditor belongs to the UI thread.
                Task.Factory.StartNew(() =>
                {
                    ViewModel.RoomData.LoadChoosedSynoptic();
                    Dispatcher.Invoke(new Action(() =>
                        SynopticEditor.BackgroundImagePath = ViewModel.RoomData.CurrentRoomSynoptic.BackgroundImage));
                }).ContinueWith(t =>
                {
                    ShowBusy(false);
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        /// <summary>
        /// Converts WPF MessageBox button and icon values to the CoCosMessageBox equivalents and
        /// shows the box titled with this window's Title.
        /// </summary>
        private MessageBoxResult ShowMessage(String msg, String caption, MessageBoxButton buttons, MessageBoxImage icon)
        {
            var messageButton = CoCosMessageBox.MessageBoxButtonToMessageButtonOption(buttons);
            var messageType = CoCosMessageBox.MessageBoxImageToMessageType(icon);
            return CoCosMessageBox.Show(msg, caption, messageButton, messageType, Title);
        }

        /// <summary>
        /// When _IsSyncWithSignage is set, sends the selected document's Id, current page and
        /// PdfViewer scale to signage; with no document selected nothing is sent. When the flag is
        /// cleared, signage is unsynced.
        /// </summary>
        private void SyncWithSignage()
        {
            if (_IsSyncWithSignage)
            {
                if (ViewModel != null && ViewModel.Document.SelectedDocument != null)
                {
                    DocumentSyncOption opt = new DocumentSyncOption();
                    opt.Doc = ViewModel.Document.SelectedDocument.Id.ToString();
                    opt.Page = ViewModel.Document.SelectedDocument.CurrentPage;
                    opt.Scale = PdfViewer.PdfScale;

                    ViewModel.Document.SyncDocumentWithSignage(opt);
                }
            }
            else
            {
                if(ViewModel != null) ViewModel.Document.UnSyncDocumentWithSignage();
            }
        }

        private void SyncWithSignage_OnClick(object sender, RoutedEventArgs e)
        {
            SyncWithSignage();
        }

        /// <summary>
        /// Requires a selected document. The delegate-unit sync flag is set first, then a control
        /// message carries the file name without its extension, the current page and lck = false.
        /// </summary>
        private void SyncWithDelegate_OnClick(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null && ViewModel.Document.SelectedDocument != null)
            {
                ViewModel.Document.SetDelegateUnitSynchronization(IsSyncWithDelegate);

                // Turning sync on requests full screen (docfs true). Turning it off clears the
                // local full-screen option and sends docfs false for the same page.
                if (IsSyncWithDelegate)
                {
                    DocumentsControl control = new DocumentsControl();
                    control.doc = Path.GetFileNameWithoutExtension(ViewModel.Document.SelectedDocument.FileName);
                    control.docfs = true;
                    control.lck = false;
                    control.page = ViewModel.Document.SelectedDocument.CurrentPage;

                    ViewModel.Document.SyncDocumentWithDU(control);
                }
                else
                {
                    ViewModel.ScreenControl.ScreenOption.IsDocumentFullScreen = false;
                    ViewModel.Document.SyncDocumentWithDU(new DocumentsControl
                    {
                        doc = Path.GetFileNameWithoutExtension(ViewModel.Document.SelectedDocument.FileName),
                        docfs = false,
                        lck = false,
                        page = ViewModel.Document.SelectedDocument.CurrentPage
                    });
                }
            }
        }

        /// <summary>
        /// With no selection, the template whose title matches the service's stored vote title is
        /// used, or null if none matches. Otherwise the selected title picks the template.
        /// </summary>
        private void DefaultTemplateComboBoxSelectedChanged(object sender, SelectionChangedEventArgs e)
        {
            if(DefaultTemplateComboBox.SelectedItem == null)
            {
                var defaultTitle = Service<ICoCoSService>.Use(service => service.GetVoteTitle());
                ViewModel.Voting.AgendaItemTemplate = ViewModel.Voting.VotingTemplates.FirstOrDefault(x => x.Title == defaultTitle);
                return;
            }

            var template = ViewModel.Voting.VotingTemplates.FirstOrDefault(y => y.Title == DefaultTemplateComboBox.SelectedItem.ToString());

            // Only a choice made with the drop-down open is saved through SetVoteTitle. Selections
            // set from code, such as in VotingPropertyChanged, do not change the stored title.
            if (DefaultTemplateComboBox.IsDropDownOpen)
            {
                Service<ICoCoSService>.Use(service => service.SetVoteTitle(template.Title));
            }

            // A new VotingTemplate is built from the found template instead of assigning the list
            // entry itself.
            ViewModel.Voting.AgendaItemTemplate = new VotingTemplate(template);
        }

        /// <summary>
        /// Pushes the AgendaItemTemplate title into the combo box. The equality guard stops a loop:
        /// setting SelectedItem raises DefaultTemplateComboBoxSelectedChanged, which assigns
        /// AgendaItemTemplate again, and that second notification returns here because the titles
        /// already match.
        /// </summary>
        private void VotingPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName.Equals("AgendaItemTemplate"))
            {
                if(ViewModel.Voting.AgendaItemTemplate == null || string.IsNullOrWhiteSpace(ViewModel.Voting.AgendaItemTemplate.Title) ||
                    DefaultTemplateComboBox == null ||  (string) DefaultTemplateComboBox.SelectedItem == ViewModel.Voting.AgendaItemTemplate.Title)
                {
                    return;
                }
                DefaultTemplateComboBox.SelectedItem = ViewModel.Voting.AgendaItemTemplate.Title;
            }
        }

        /// <summary>
        /// Shows the busy indicator while a voting operation runs.
        /// </summary>
        private void ProcessVotingStarted()
        {
            ShowBusy(true);
        }

        /// <summary>
        /// Clears the busy indicator that ProcessVotingStarted set.
        /// </summary>
        private void ProcessVotingFinished()
        {
            ShowBusy(false);
        }

        /// <summary>
        /// Joins the missing file names with "&amp;" and removes the leading separator. For example
        /// ["a.pdf", "b.pdf"] becomes "&amp;a.pdf&amp;b.pdf", then "a.pdf&amp;b.pdf", followed by
        /// the localized not-found text.
        /// </summary>
        public void DocumentNotExistEventHandle(List<string> fileNames)
        {
            string fileName = string.Empty;
            fileNames.ForEach(x => fileName = fileName + "&" + x);
            CoCosMessageBox.Show(fileName.Substring(1, fileName.Length - 1) + " " + LocalTextHelper.GetLocText("DocumentNotExistInServer"), LocalTextHelper.GetLocText("DocumentError"), Title);
        }

        private void Delegatelist_Loaded(object sender, RoutedEventArgs e)
        {
            // Reuses the delegate panel's Loaded handler with null arguments so its speaker-list
            // text is set up when this list loads.
            DelegatePanel.SpeakerListTextBlock_Loaded(null,null);
        }

        /// <summary>
        /// BeginInvoke moves the error box onto the UI thread, so this can be called from a
        /// background thread without blocking it.
        /// </summary>
        private void GetSynopticFailed()
        {
            Dispatcher.BeginInvoke(new Action(() => ShowMessage(
                LocalTextHelper.GetLocText("FailedToGetSynoptic"),
                LocalTextHelper.GetLocText("Error"),
                MessageBoxButton.OK,
                MessageBoxImage.Error)));
        }

        private void SendDocuments_OnClick(object sender, RoutedEventArgs e)
        {
            // Starts sending the document set to the central unit through the view model.
            ViewModel.Document.SyncDocumentsToCentralUnit();
        }

        /// <summary>
        /// Only a reconnect triggers a refresh; a disconnect is ignored. Capabilities are updated
        /// before priorities.
        /// </summary>
        public void Handle(CentralUnitConnectionChanged message)
        {
            if (message.IsConnected)
            {
                UpdateSeatCapabilities();
                UpdateSeatPrioritiesInMeeting();
            }
        }

        /// <summary>
        /// After a Yes confirmation, applies the individual speech-timer settings of the selected
        /// seat's first meeting user to all meeting users. Any exception, including one from the
        /// seat lookup, is logged and reported, and the finally block clears the busy indicator.
        /// </summary>
        private void ApplyTimerOnMeetingUser_Click(object sender,RoutedEventArgs e)
        {
            try
            {
                ShowBusy(true);

                if (ViewModel.MeetingData.OnMessageBox(LocalTextHelper.GetLocText("Operator_ApplyTimerToAllMeetingUser_Message"), string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    ViewModel.MeetingData.ApplyTimersOnMeetingUsers(DelegateSeatList.SelectedItem.MeetingUsers[0].IndividualSpeechTimeSettings);
                }
            }
            catch(Exception ex)
            {
                logger.Error(ex);
                ViewModel.MeetingData.OnMessageBox("Applying timer setting failed!", string.Empty, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            finally
            {
                ShowBusy(false);
            }

        }

        /// <summary>
        /// Group counterpart of ApplyTimerOnMeetingUser_Click. Without a selected MeetingGroup the
        /// click does nothing and shows no message.
        /// </summary>
        private void ApplyTimerOnMeetingGroup_Click(object sender, RoutedEventArgs e)
        {
            var selectedGroup = GroupList.SelectedItem as MeetingGroup;

            if (selectedGroup != null)
            {
                try
                {
                    ShowBusy(true);

                    if (ViewModel.MeetingData.OnMessageBox(LocalTextHelper.GetLocText("Operator_ApplyTimerToAllMeetingGroup_Message"), string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        ViewModel.MeetingData.ApplyTimersOnMeetingGroups(selectedGroup.GroupSpeechTimeSettings);
                    }
                }
                catch(Exception ex)
                {
                    logger.Error(ex);
                    ViewModel.MeetingData.OnMessageBox("Applying timer setting failed!", string.Empty, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                finally
                {
                    ShowBusy(false);
                }
            }
        }

        /// <summary>
        /// A recreated event-publish service triggers the same refresh as a central-unit reconnect.
        /// </summary>
        public void Handle(EventPublishServiceRecreated message)
        {
            UpdateSeatCapabilities();
            UpdateSeatPrioritiesInMeeting();
        }

        /// <summary>
        /// The two ShowDocumentProcess overloads first show the progress display, then set the name
        /// of the file being converted.
        /// </summary>
        public void Handle(DocumentConverting message)
        {
            ShowDocumentProcess(true);

            ShowDocumentProcess(message.FileName);
        }

        /// <summary>
        /// Hides the progress display that the DocumentConverting handler showed.
        /// </summary>
        public void Handle(DocumentConverted message)
        {
            ShowDocumentProcess(false);
        }
    }
}
