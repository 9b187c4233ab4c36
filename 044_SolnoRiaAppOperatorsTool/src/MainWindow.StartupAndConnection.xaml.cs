using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using ClientPluginRouter;
using ClientPluginShared;
using SolnoRia.ClientControls;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Event.Room;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.ViewModel;
using CoCoS.Pluginsystem;
using Fluent;
using Microsoft.Windows.Controls;
using MiniHttpd.Aspx;
using NLog;
using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Extensions;

using ServerShared;
namespace SolnoRia.App.OperatorsTool
{
    using VotingStatus = SolnoRia.ClientFramework.Service.VotingStatus;
    using MeetingStatus = SolnoRia.ClientFramework.Service.MeetingStatus;
    public partial class MainWindow : RibbonWindow, INotifyPropertyChanged
    {
        #region Properties and Fields

        #region SpeakList, GroupList, RequestList, ReplyList height properties and public method for saving these
        /// <summary>
        /// Writes the current heights of the four list rows to the operators tool settings. Each
        /// row has its own try block, so a failure on one row still lets the others be saved, and
        /// "1*" is written as the fallback for the row that failed.
        /// </summary>
        private void SaveSpeakRequestGroupListHeight()
        {
            logger.Info("======>SaveSpeakRequestGroupListHeight");
            string _speakerlistHeight = "";
            string _requestListHeight = "";
            string _replyListHeight = "";
            string _groupListHeight = "";
            #region SpeakerlistHeight
            try
            {
                // Absolute heights are rounded to whole pixels and written in GridLength's text
                // form, e.g. 237.6 becomes "238". Math.Round rounds halves to even, so 120.5
                // becomes "120".
                if (SpeakerlistHeight.IsAbsolute)
                {
                    _speakerlistHeight = new GridLength(Math.Round(SpeakerlistHeight.Value)).ToString();
                }
                // Star heights keep only the rounded factor plus "*", e.g. 1.6 becomes "2*" and
                // 0.4 becomes "0*". An Auto height matches neither branch, so the local's initial
                // value is written.
                if (SpeakerlistHeight.IsStar)
                {
                    _speakerlistHeight = Math.Round(SpeakerlistHeight.Value) + "*";
                }
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("SpeakerlistHeight", _speakerlistHeight);
            }
            catch
            {
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("SpeakerlistHeight", "1*");
            }
            #endregion
            #region RequestListHeight
            // Same conversion and fallback as the speaker list block, for the request list row.
            try
            {
                if (RequestListHeight.IsAbsolute)
                {
                    _requestListHeight = new GridLength(Math.Round(RequestListHeight.Value)).ToString();
                }
                if (RequestListHeight.IsStar)
                {
                    _requestListHeight = Math.Round(RequestListHeight.Value) + "*";
                }
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("RequestListHeight", _requestListHeight);
            }
            catch
            {
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("RequestListHeight", "1*");
            }
            #endregion
            #region ReplyListHeight
            // Same conversion and fallback, for the reply list row.
            try
            {
                if (ReplyListHeight.IsAbsolute)
                {
                    _replyListHeight = new GridLength(Math.Round(ReplyListHeight.Value)).ToString();
                }
                if (ReplyListHeight.IsStar)
                {
                    _replyListHeight = Math.Round(ReplyListHeight.Value) + "*";
                }
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("ReplyListHeight", _replyListHeight);
            }
            catch
            {
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("ReplyListHeight", "1*");
            }
            #endregion
            #region GroupListHeight
            // Same conversion and fallback, for the group list row.
            try
            {
                if (GroupListHeight.IsAbsolute)
                {
                    _groupListHeight = new GridLength(Math.Round(GroupListHeight.Value)).ToString();
                }
                if (GroupListHeight.IsStar)
                {
                    _groupListHeight = Math.Round(GroupListHeight.Value) + "*";
                }
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("GroupListHeight", _groupListHeight);
            }
            catch
            {
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("GroupListHeight", "1*");
            }
            #endregion
        }
        #endregion

        #endregion

        /// <summary>
        /// Queues the incoming signage sync on the window's dispatcher with BeginInvoke, so the
        /// caller does not wait and the PdfViewer and view-model changes happen on the UI thread.
        /// </summary>
        private void Document_SyncedSignageDocument(DocumentSyncOption option)
        {          
            Dispatcher.BeginInvoke(new Action(() =>
            {
                logger.Debug("sync document of Signage.");
                SyncDocument(option);
            }));

        }

        /// <summary>
        /// Queued the same way as the sync callback, so at equal priority it runs after any sync
        /// already waiting on the dispatcher.
        /// </summary>
        private void Document_UnSyncSignageDocument()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                UnSyncDocument();
            }));

        }

        /// <summary>
        /// Applies a document, page and scale received from the signage side to the local viewer,
        /// and turns signage syncing on.
        /// </summary>
        private void SyncDocument(DocumentSyncOption option)
        {
            if (option == null)
            {
                logger.Warn("option is null");
                return;
            }
            // While isDuringSync is set, the parameterless SyncDocument returns without sending
            // anything, so the selection and page set here are not pushed back out.
            isDuringSync = true;
            IsSyncWithSignage = true;
            if (ViewModel.Document.AllDocuments != null)
            {
                // Documents are matched by comparing Id.ToString() with option.Doc. A missing or
                // different selection is replaced before the page is applied.
                if (ViewModel.Document.SelectedDocument == null || ViewModel.Document.SelectedDocument.Id.ToString() != option.Doc)
                {
                    // FirstOrDefault yields null when no id matches. The viewer is then rebound
                    // with no file parameter, and page and scale are skipped.
                    ViewModel.Document.SelectedDocument = ViewModel.Document.AllDocuments.FirstOrDefault(document => document.Id.ToString() == option.Doc);
                    // Rebinding comes first, and page and scale are then applied to the document
                    // it loads.
                    BindPdfViewer();
                    if (ViewModel.Document.SelectedDocument != null)
                    {
                        ViewModel.Document.SelectedDocument.CurrentPage = option.Page;
                        PdfViewer.GoToPage(option.Page);
                        PdfViewer.ChangeScale(option.Scale);
                    }
                }
                else
                {
                    // Even when the same document is already selected, it is rebound before the
                    // page and scale are applied.
                    BindPdfViewer();
                    ViewModel.Document.SelectedDocument.CurrentPage = option.Page;
                    PdfViewer.GoToPage(option.Page);
                    PdfViewer.ChangeScale(option.Scale);
                }
            }
            else
            {
                logger.Warn("ViewModel.Document.AllDocuments is null.");

            }
        }

        /// <summary>
        /// Only signage syncing is switched off. Delegate syncing through IsSyncWithDelegate is
        /// left as it is.
        /// </summary>
        private void UnSyncDocument()
        {
            IsSyncWithSignage = false;
        }


        #region Badge Introduce Window
        /// <summary>
        /// Handles the badge notice callback on the dispatcher. On a machine that is not the
        /// configured vote master it does nothing; otherwise it may ask the operator before
        /// stopping the quorum.
        /// </summary>
        private void Voting_IntroduceBadgeNotice()
        {
            logger.Info("======>IntroduceBadgeEvent from srevcie callback");
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // IsVoteMasterUsed is nullable, and null counts as not used, so any machine
                // proceeds. When it is used, Environment.MachineName must equal VoteMaster by
                // case-sensitive ordinal string comparison.
                if (ViewModel.MeetingData.OpenedMeeting.IsVoteMasterUsed != null && (bool)ViewModel.MeetingData.OpenedMeeting.IsVoteMasterUsed)
                {
                    if (ViewModel.MeetingData.OpenedMeeting.VoteMaster != Environment.MachineName)
                    {
                        return;
                    }
                }

                // Without the notice, res stays true and the quorum stops at once. With the
                // notice, only a dialog result of true stops it; false or null leaves it running.
                var res = true;
                if (ViewModel.Voting.IsShowIntroduceBadgeMessage)
                {
                    IntroduceBadgeWindow = new IntroduceBadgeNotice(ViewModel);
                    res = IntroduceBadgeWindow.ShowDialog() == true;
                }

                if (res)
                {
                    ViewModel.Voting.StopQuorum();
                }
            }));
        }
        #endregion
        #region Document Controller

        #region Start Web Host, Load PDF and Sync Document
        /// <summary>
        /// Starts the web host that serves the PDF folder, trying up to five ports counting upward
        /// from the given one.
        /// </summary>
        public void StartServer(int port)
        {
            var i = 0;
            while (i < 5)
            {
                try
                {
                    httpServer = new AspxWebServer
                    {
                        HostName = "127.0.0.1",
                        Port = port,
                        Root = new AspxAppDirectory(CoCoSFileHelper.PdfFilePath),
                    };

                    logger.Info("=======>start httpServer then application start up");
                    httpServer.Start();

                }
                catch (Exception)
                {
                    // A failed start disposes that instance and moves to the next port. For
                    // example, starting from 8080 with 8080 and 8081 busy, 8082 starts and the
                    // loop breaks. After five failures (8080 to 8084) the loop ends without a
                    // started server and without throwing.
                    if (httpServer != null)
                    {
                        httpServer.Dispose();
                        
                    }
                    logger.Info("the port" + port + "is Used");
                    port++;
                    i++;
                    continue;
                }
                break;
            }
        }

        private void Document_SelectedDocumentChanged()
        {
            logger.Debug("selected document changed.");
            // SyncDocument() reads SelectedDocument without a null check, so it is only called
            // when a document is selected.
            if (ViewModel.Document.SelectedDocument != null)
            {
                SyncDocument();
            }
            else
            {
                logger.Warn("=======>ViewModel.Document.SelectedDocument is null");
            }
        }
        /// <summary>
        /// Pushes the local selection and page outward: to signage when IsSyncWithSignage is set,
        /// and through SyncDocumentWithDU when IsSyncWithDelegate is set. Both are skipped while
        /// isDuringSync is true.
        /// </summary>
        private void SyncDocument()
        {
            if (!isDuringSync)
            {
                if (IsSyncWithSignage)
                {
                    // Signage receives the document Id as a string, the page and the viewer's
                    // current PdfScale. This is the same shape that SyncDocument(option) matches
                    // on when a sync comes back.
                    DocumentSyncOption option = new DocumentSyncOption
                    {
                        Doc = ViewModel.Document.SelectedDocument.Id.ToString(),
                        Page = ViewModel.Document.SelectedDocument.CurrentPage,
                        Scale = PdfViewer.PdfScale
                    };
                    ViewModel.Document.SyncDocumentWithSignage(option);
                }
                else
                {
                    logger.Debug("IsSyncWithSignage is false, will not sync with Signage.");
                }

                if (IsSyncWithDelegate)
                {
                    // This target gets the file name without its extension instead of the Id, e.g.
                    // "Agenda.pdf" becomes "Agenda". It also gets docfs true, lck false and no
                    // scale.
                    DocumentsControl dc = new DocumentsControl
                    {
                        doc = Path.GetFileNameWithoutExtension(ViewModel.Document.SelectedDocument.FileName),
                        docfs = true,
                        lck = false,
                        page = ViewModel.Document.SelectedDocument.CurrentPage
                    };
                    ViewModel.Document.SyncDocumentWithDU(dc);
                }
                else
                {
                    logger.Debug("IsSyncWithDelegate is false, will not sync with delegate unit.");

                }
            }
        }

        /// <summary>
        /// Binds the viewer to the selected document, because an empty argument falls through to
        /// the SelectedDocument branch.
        /// </summary>
        private void BindPdfViewer()
        {
            BindPdfViewer(string.Empty);
        }

        private void BindPdfViewer(string pdf)
        {
            try
            {
                var server = httpServer.ServerUri?.ToString();
                string uri = server + "PDFJS/";
                // With neither a pdf argument nor a selected file name, the URL is just the PDFJS
                // folder, so the viewer opens without a document.
                if (!string.IsNullOrEmpty(pdf))
                {
                    uri += "?file=../" + HttpUtility.UrlEncode(pdf.Trim());
                }
                else if (ViewModel.Document.SelectedDocument != null && !string.IsNullOrEmpty(ViewModel.Document.SelectedDocument.FileName))
                {
                    uri += "?file=../" + HttpUtility.UrlEncode(ViewModel.Document.SelectedDocument.FileName);
                }
                PdfViewer.Url = uri;
            }
            catch (Exception e)
            {
                // Any failure, including a null httpServer, is logged and leaves PdfViewer.Url
                // unchanged.
                logger.Error(e, e.Message);
            }
        }

        #endregion

        #endregion


        #region Message Event
        /// <summary>
        /// Clears the selection in the sent-items or inbox viewer when the matching permission flag
        /// turns false. Other properties, and senders that are not MessageVm, are ignored.
        /// </summary>
        private void Message_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is MessageVm))
            {
                return;
            }
            var messageVm = (MessageVm)sender;
            if (e.PropertyName == "IsCanOperateSentItem")
            {
                if (!messageVm.IsCanOperateSentItem)
                {
                    SentItemsViewer.UnSelectAll();
                }
            }

            if (e.PropertyName == "IsCanOperateInbox")
            {
                if (!messageVm.IsCanOperateInbox)
                {
                    InboxMsgViewer.UnSelectAll();
                }
            }

        }
        #endregion

        #region Microphone Event
        private void Microphone_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ConferenceMode_UpdateLanguage runs on the thread that raised the event, while the
            // request session update is queued on the dispatcher.
            if (e.PropertyName == "ConferenceModeChanged" || e.PropertyName == "Settings")
            {
                ConferenceMode_UpdateLanguage();
            }

            if (e.PropertyName == "RequestSessionState" || e.PropertyName == "IsRequestSessionModeEnable")
            {
                Dispatcher.BeginInvoke(new Action(RequestSessionLan_Update));
            }
        }

        #endregion


        #region Meeting Event
        /// <summary>
        /// Pairs with MeetingData_AgendaItemChangeBegin: the busy overlay shown when an agenda
        /// change begins is hidden here.
        /// </summary>
        private void MeetingData_AgendaItemChangeEnd()
        {
            ShowBusy(false);
        }

        private void MeetingData_AgendaItemChangeBegin()
        {
            ShowBusy(true);
        }

        #region MeetingData_OpenedMeetingStateChanged
        // handles meeting data open meeting status changes
        private void MeetingData_OpenedMeetingStateChanged(MeetingStatus status)
        {
            // The status argument is not used; every change of the opened meeting's state
            // refreshes the localized strings.
            ChangeCurrentLanguageStringsExplicitly();
        }
        #endregion

        #endregion


        #region ViewModel Event
        /// <summary>
        /// databaseWasDisconnected latches the last transition, so repeated notifications of the
        /// same state do nothing. A loss is handled once until a reconnect clears it, and a
        /// reconnect is handled only after a recorded loss.
        /// </summary>
        private void ViewModel_DatabaseConnectionChanged()
        {
            if (ViewModel.IsDatabaseConnected && databaseWasDisconnected)
            {
                logger.Info($"====>ViewModel.IsDatabaseConnected && databaseWasDisconnected");
                // Hides the busy overlay shown on loss and re-enables the backstage database
                // functions.
                ShowBusy(false);

                databaseWasDisconnected = false;
                setConferenceStateChangeButtonsEnabled(true);
            }
            else if (!ViewModel.IsDatabaseConnected && !databaseWasDisconnected)
            {
                logger.Info($"====>!ViewModel.IsDatabaseConnected && !databaseWasDisconnected");
                // Database functions are disabled on every recorded loss, even when no warning is
                // shown below.
                setConferenceStateChangeButtonsEnabled(false);
                databaseWasDisconnected = true;

                //some one may manually operate the conference, need nothing to do. when the operator login, the state will refresh.
                if (ViewModel.MeetingData.ConferenceInRoomState != ConferenceStatus.MeetingActivated)
                {
                    logger.Warn("MainOperatorApplication database connection lost. Trying to reconnect...");
                    // database/server connection has been lost:
                    // set control to waiting state if host lost connection
                    ShowBusy(true);
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        String title;
                        new LocTextExtension("Localization:Clients:DatabaseConnectionLost").ResolveLocalizedValue(out title);
                        String detail;
                        new LocTextExtension("Localization:Clients:DatabaseConnectionLostDetail").ResolveLocalizedValue(out detail);
                        CoCosMessageBox.Show(detail, title, MessageButtonOption.OK, MessageType.Warning, Title);
                    }));
                }
            }
        }

        /// <summary>
        /// Queued with BeginInvoke so it can be called from any thread, while MeetingBackStage is
        /// only touched on the UI thread.
        /// </summary>
        private void setConferenceStateChangeButtonsEnabled(bool enabled)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                MeetingBackStage.setDBAccessFunctionsEnabled(enabled);
            }));
        }

        #region LoadHomescreenPlugins
        /// <summary>
        /// Discovers client application plugins with MEF on a background task and publishes the
        /// filtered, ordered list as ClientApplications. The busy indicator is switched on and off
        /// through synchronous Dispatcher.Invoke calls around the work.
        /// </summary>
        private void LoadHomescreenPlugins()
        {
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    // The indicator is null-checked on both toggles, so discovery runs even
                    // without it.
                    if (zalrorenHomescreenBusyIndicator != null)
                    {
                        zalrorenHomescreenBusyIndicator.IsBusy = true;
                    }
                }));

                try
                {
                    logger.Debug("Pluginsystem: PluginManager will start to find parts");
                    var pluginCatalog = new AggregateCatalog();

                    // The catalog covers the executing assembly's folder, plus every .exe in its
                    // parent folder and all folders below it through RecursivePluginSearch.
                    string rootGsaDir = PluginManager.DirectoryOfExecutingAssembly;

                    RelativeDirectory rootGsaRelativeDir = new RelativeDirectory(rootGsaDir);
                    rootGsaRelativeDir.Up();
                    DirectoryInfo rootPluginDir = rootGsaRelativeDir.DirInfo;

                    // The executing assembly's own folder gets a catalog without a file pattern,
                    // unlike the *.exe catalogs added for the parent tree.
                    pluginCatalog.Catalogs.Add(new SafeDirectoryCatalog(rootGsaDir));

                    RecursivePluginSearch(rootPluginDir, pluginCatalog);

                    // compose composite container
                    _container = new CompositionContainer(pluginCatalog);
                    try
                    {
                        // Composition errors are logged as fatal but do not stop the method, and
                        // the success message below is still logged.
                        _container.ComposeParts(this);
                    }
                    catch (CompositionException compositionException)
                    {
                        logger.Fatal(compositionException, "Pluginsystem: FATAL ERROR, PluginManager failed to compose parts");
                    }

                    logger.Info("Pluginsystem: PluginManager succeeded in loading parts");
                }
                catch (Exception)
                {
                }


                // Any other exception during discovery is swallowed, so this list is still built
                // from whatever ClientApplicationPlugins holds; null counts as empty.
                var tempCollection = new ObservableCollection<IClientApplicationPlugin>();
                foreach (var plugin in ClientApplicationPlugins ?? new ObservableCollection<IClientApplicationPlugin>())
                {
                    // Keeps the first plugin for each ApplicationName (case-sensitive Equals) and
                    // drops the one named "Operator Application". For example, names A, B, A,
                    // Operator Application give A, B.
                    if (tempCollection.Where(x => x.ApplicationName.Equals(plugin.ApplicationName)).FirstOrDefault() == null && !plugin.ApplicationName.Equals("Operator Application"))
                    {
                        tempCollection.Add(plugin);
                    }
                }

                // OrderBy is stable, so plugins with equal OrderNumber keep their discovery order.
                var list = tempCollection.OrderBy(x => x.OrderNumber).ToList();
                var result = new ObservableCollection<IClientApplicationPlugin>();
                foreach (var plugin in list)
                {
                    result.Add(plugin);
                }

                // ClientApplications is replaced as a whole collection from the background task,
                // rather than filled item by item.
                ClientApplications = result;
                Dispatcher.Invoke(new Action(() =>
                {
                    if (zalrorenHomescreenBusyIndicator != null)
                    {
                        zalrorenHomescreenBusyIndicator.IsBusy = false;
                    }
                }));

            });
        }

        /// <summary>
        /// Adds a catalog of *.exe files for this folder, then recurses depth-first into each
        /// subfolder. An exception from GetDirectories propagates to the catch in
        /// LoadHomescreenPlugins, which then skips composition.
        /// </summary>
        private void RecursivePluginSearch(DirectoryInfo dirInfo, AggregateCatalog catalog)
        {
            catalog.Catalogs.Add(new SafeDirectoryCatalog(dirInfo.FullName, "*.exe"));
            var subdirs = dirInfo.GetDirectories();
            if (subdirs != null && subdirs.Count() > 0)
            {
                foreach (var subdir in subdirs)
                {
                    RecursivePluginSearch(subdir, catalog);
                }
            }
        }

        #endregion
        #region NetWork Connection Change
        // handles (lost) connection
        private void ViewModel_SystemConnectionChanged(bool isConnected)
        {
            // Only a loss is handled; a restored connection does nothing here.
            if (!isConnected)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    ViewModel.MeetingData.ClearServiceRequests();
                    // _lostConnectionMessageBox keeps a single warning open, so while it is set,
                    // further losses only clear the service requests. ShowDialog blocks until the
                    // box closes, and the field is reset afterwards when the result is OK or None.
                    if (_lostConnectionMessageBox == null)
                    {
                        _lostConnectionMessageBox = CoCosMessageBox.Create(LocalTextHelper.GetLocText("CUConnectionLostWarning"), string.Empty, MessageButtonOption.OK, MessageType.Info, Title);
                        _lostConnectionMessageBox.ShowDialog();
                        if (_lostConnectionMessageBox.Result == MessageBoxResult.OK || _lostConnectionMessageBox.Result == MessageBoxResult.None)
                        {
                            _lostConnectionMessageBox.Close();
                            _lostConnectionMessageBox = null;
                        }

                    }
                }));
            }
        }

        //eventually notify login/service impact from ViewModel to UI elements
        private void ViewModel_ConnectionLoginChanged(bool connected)
        {
            // On login, a synchronous dispatcher check runs first, then the startup data is
            // fetched in order on the calling thread. On loss, the cleanup is queued on the
            // dispatcher.
            if (connected)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    logger.Info("MainOperatorApplication logged in OK");
                    // If the system is connected but the initialization list is not in sync, the
                    // operator is told and the process is ended. The return leaves only this
                    // delegate; it is ForceShutdown killing the process that keeps the fetches
                    // below from running.
                    if(ViewModel.IsSystemConnected&& !ViewModel.IsInitializationListSync)
                    {
                        CoCosMessageBox.Show(LocalTextHelper.GetLocText("IsInitializationListSynced"), MessageButtonOption.OK, MessageType.Info, Title);
                        ForceShutdown();
                        return;
                    }
                }));
                logger.Debug("refresh system connection state.");
                ViewModel.RefreshSystemConnectionState();

                logger.Debug("initialize client data.");
                ViewModel.InitializeClientData();
                ViewModel.Document.LoadPdfConfigurations();

                logger.Debug("fetch all services.");
                ViewModel.CoConService.GetAllServices();

                logger.Debug("fetch all languages.");
                ViewModel.Translate.GetAllLanguages();

                // Voting templates are requested only when voting is licensed; the other fetches
                // always run, in this order.
                if (ViewModel.Voting.IsVotingLicensed)
                {
                    logger.Debug("fetch voting templates.");
                    ViewModel.Voting.GetVotingTemplates();
                }
                else
                {
                    logger.Warn("no voting license");
                }

                logger.Debug("fetch all delegates.");
                ViewModel.Delegate.GetAllDelegates();

                logger.Debug("fetch all groups.");
                ViewModel.Delegate.GetAllGroups();

                logger.Debug("fetch all interpretation configurations.");
                // The interpretation, audio and video adaptors are recreated on every login, each
                // wrapping ViewModel, and each is then asked for its active configuration.
                InterpretationViewModel = new ClientFramework.ErsViewModel.InterpretationVmAdaptor(ViewModel);
                interpretationViewModel.GetActiveConfiguration();

                logger.Debug("fetch active audio configuration.");
                AudioViewModel = new ClientFramework.ErsViewModel.AudioRoutingVmAdaptor(ViewModel);
                AudioViewModel.GetActiveConfiguration();

                logger.Debug("fetch all video configurations.");
                VideoViewModel = new ClientFramework.ErsViewModel.VideoVmAdaptor(ViewModel);
                // The video adaptor is handed to ViewModel.VideoAdaptor before its configuration
                // and streams are fetched.
                ViewModel.VideoAdaptor = VideoViewModel;
                VideoViewModel.GetActiveConfiguration();
                VideoViewModel.GetVideoStreams();

                logger.Debug("update current synoptic.");
                ViewModel.RoomData.UpdateCurrentChoosenSynoptic();

                // openedMeetingCached is set in the loss branch below, so after a reconnect the
                // meeting that was open is reopened by Id. A false return hides the busy overlay
                // shown during the loss.
                if (openedMeetingCached != null)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        logger.Debug("load meeting.");
                        var r = ViewModel.LoadPreparedMeetingAsync(openedMeetingCached, MeetingLoaded, true);

                        if (r == false)
                        {
                            ShowBusy(false);
                            logger.Warn("No meeting could be open at this point.");
                        }
                    }));
                }
                else
                {
                    // With no cached meeting, only the current volume is requested.
                    ViewModel.MeetingData.GetCurrentVolume();
                }

            }
            else
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Voting is reset to idle before the meeting is unloaded.
                    ViewModel.Voting.ChangeVotingStatus(VotingStatus.VotingIdle);

                    logger.Warn("MainOperatorApplication connection lost. Trying to reconnect...");
                    
                    // save loaded meeting id in a private field, to reload after connection restoration
                    if (ViewModel.MeetingData.OpenedMeeting != null)
                    {
                        // Only the Id is copied into a new Meeting, because the opened meeting is
                        // unloaded in the next step.
                        openedMeetingCached = new Meeting { Id = ViewModel.MeetingData.OpenedMeeting.Id };
                    }

                    logger.Debug("unload prepared meeting.");
                    ViewModel.UnloadPreparedMeeting(ClientViewModel.UnloadMode.ConnectionLost);

                    logger.Debug("clear microphone list.");
                    ViewModel.Microphone.ClearLists();
                    ViewModel.MeetingData.ClearServiceRequests();

                    // The busy overlay and warning appear only when automatic relogin is on and a
                    // login had succeeded; otherwise the cleanup runs without them.
                    if (ViewModel.AutoRelogin && ViewModel.LoginSucceed)
                    {
                        // communication server/service connection has been lost:
                        // set control to waiting state
                        ShowBusy(true);

                        String title;
                        new LocTextExtension("Localization:Clients:ConnectionLost").ResolveLocalizedValue(out title);
                        String detail;
                        new LocTextExtension("Localization:Clients:ConnectionLostDetail").ResolveLocalizedValue(out detail);
                        CoCosMessageBox.Show(detail, title, MessageButtonOption.OK, MessageType.Warning, Title);
                    }
                }));
            }
        }
        #endregion
        #region Conference Status Changed
        /// <summary>
        /// Only the NoMeetingActive, MeetingActivated and MeetingPrepared states are handled. Any other state throws.
        /// </summary>
        private void MeetingData_ConferenceInRoomStateChanged(ConferenceStatus ConferenceInRoomState)
        {
            logger.Debug("conference in room state change to " + ConferenceInRoomState);
            switch (ConferenceInRoomState)
            {
                case ConferenceStatus.NoMeetingActive:
                    // When a meeting is still opened locally, a stopped conference leaves the UI
                    // as it is.
                    if (ViewModel.MeetingData.OpenedMeeting == null)
                    {
                        logger.Info("Active meeting stopped and no meeting open => backstage");
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // Shows the same locked, open backstage as BackToFileWindow, but
                            // without hiding the busy overlay.
                            BackstageTabOpen.IsSelected = true;
                            BackStageWindow.IsLocked = true;
                            BackStageWindow.IsOpen = true;
                        }));
                    }
                    else
                    {
                        logger.Debug("some meeting is opened.");
                    }
                    break;
                case ConferenceStatus.MeetingActivated:
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        ShowBusy(false);
                    }));
                    break;
                case ConferenceStatus.MeetingPrepared:
                    // _isToStartMeeting is a one-shot flag. The meeting is started on the first
                    // switch to MeetingPrepared after it was set, and the flag is then cleared.
                    if (_isToStartMeeting)
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            ShowBusy(true);
                        }));
                        // StartMeeting runs fire-and-forget on the thread pool, and the flag is
                        // cleared right after it is scheduled, not after it completes.
                        // MeetingActivated is the state that hides busy again.
                        Task.Run(async () => await ViewModel.MeetingData.StartMeeting());
                        _isToStartMeeting = false;
                    }
                    else
                    {
                        // Without a pending start, busy is hidden directly on the calling thread,
                        // unlike the dispatcher-queued calls in the other cases.
                        ShowBusy(false);
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(ConferenceInRoomState));
            }
        }
        #endregion

         #endregion

        #region StartUp
        /// <summary>
        /// Without a discussion license, the app warns and ends. AutoRelogin is cleared first, so a
        /// later disconnect notification skips the busy overlay and warning in
        /// ViewModel_ConnectionLoginChanged.
        /// </summary>
        private void CheckLicense()
        {
            if (!ViewModel.IsDiscussionLicensed)
            {
                logger.Debug("Discussion module is not licensed");
                ViewModel.AutoRelogin = false;
                LocalTextHelper.AlertWarning("NotAllowedDetail", "NotAllowed");
                ForceShutdown();
            }
        }

        /// <summary>
        /// Shuts down the view model, asks WPF to shut down, then kills the process at once, since
        /// Application.Shutdown does not end it immediately. With no current Application, nothing
        /// happens.
        /// </summary>
        private void ForceShutdown()
        {
            if (Application.Current != null)
            {
                ViewModel.ShutDown();
                Application.Current.Shutdown();
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Brings the window forward and restores the list heights. It then queues the post-login
        /// decision at Background priority, so it runs after pending higher-priority dispatcher
        /// work such as layout and rendering.
        /// </summary>
        private void RibbonWindow_Loaded(object sender, EventArgs e)
        {
            logger.Info("=========>RibbonWindow_Loaded");
            Activate();
            Focus();

            GetSpeakRequestGroupListHeight();

            //lauch meetingwizard or recent one
            //here the application decides what to do AFTER login and connection was successful
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Meeting activeMeeting;
                // A meeting active in the room is loaded with busy shown, and a false return from
                // LoadPreparedMeetingAsync hides busy again.
                if (ViewModel.MeetingData.IsMeetingActiveInRoom(out activeMeeting))
                {
                    ShowBusy(true);
                    //activeMeeting is null mean meeting is broken
                    if (ViewModel.LoadPreparedMeetingAsync(activeMeeting, MeetingLoaded) == false)
                    {
                        ShowBusy(false);
                        logger.Warn("No meeting could be open at this point.");
                    }
                }
                else if (activeMeeting == null &&
                         ViewModel.MeetingData.ConferenceInRoomState == ConferenceStatus.NoMeetingActive &&
                         HasAutostartTemplateMeeting(out activeMeeting))
                {
                    // This branch is reached only when no meeting is active, the out value is
                    // null, the room reports NoMeetingActive and a template is flagged for
                    // autostart. Any other combination goes to BackToFileWindow.
                    BackstageTabOpen.IsSelected = true;
                    BackStageWindow.IsLocked = true;
                    BackStageWindow.IsOpen = true;

                    // Opens a new meeting with the template's Id, title and description, running
                    // one hour from now with its template flags cleared. For example, if the
                    // window loads at 09:15, the meeting spans 09:15 to 10:15.
                    var meeting = new Meeting
                    {
                        Id = activeMeeting.Id,
                        Title = activeMeeting.Title,
                        Description = activeMeeting.Description,
                        Start = DateTime.Now,
                        End = DateTime.Now + TimeSpan.FromHours(1),
                        IsTemplateMeeting = false,
                        IsTemporary = false,
                        IsAutostartTemplateMeeting = false,
                        MeetingAuthenticationMod = 2
                    };
                    OpenMeetingRequest(meeting.Id, meeting, true);
                }
                else
                {
                    BackToFileWindow();
                }
            }), System.Windows.Threading.DispatcherPriority.Background);


        }

        /// <summary>
        /// Hides busy and shows the backstage's open tab, locked open; this is the fallback when
        /// there is nothing to load.
        /// </summary>
        private void BackToFileWindow()
        {
            ShowBusy(false);
            BackstageTabOpen.IsSelected = true;
            BackStageWindow.IsLocked = true;
            BackStageWindow.IsOpen = true;
        }


        /// <summary>
        /// Returns the first template in TemplateMeetings order that is flagged for autostart. If
        /// several are flagged, the later ones are ignored; if none are, meeting is null.
        /// </summary>
        private bool HasAutostartTemplateMeeting(out Meeting meeting)
        {
            var first = ViewModel.MeetingData.TemplateMeetings.FirstOrDefault(x => x.IsAutostartTemplateMeeting);
            if (first != null)
            {
                meeting = first;
                return true;
            }
            meeting = null;
            return false;
        }

        #endregion
    }

}
