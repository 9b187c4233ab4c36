/*
 * Gives the operator window its reactions to user actions: ConnectLayoutEvents attaches a handler
 * to each ribbon, backstage, tab and view control, so clicks, selection changes, focus loss and
 * load events reach the window's handler methods. Many controls share one handler, for example the
 * start/pause buttons in every view and the print, voting and document buttons that appear both in
 * the ribbon and in a view. The class also declares Caliburn.Micro IHandle<T> for each listed
 * event type, so an event aggregator it subscribes to delivers those messages to its Handle
 * methods, and INotifyPropertyChanged lets bindings observe its properties.
 */
using System.ComponentModel;
using Caliburn.Micro;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Event.Room;
using SolnoRia.ClientFramework.Services.EventPublisher;
using Fluent;

namespace SolnoRia.App.OperatorsTool
{
    public partial class MainWindow : RibbonWindow
                                      , INotifyPropertyChanged
                                      , IHandle<CentralUnitConnectionChanged>
                                      , IHandle<EventPublishServiceRecreated>
                                      , IHandle<DocumentConverting>
                                      , IHandle<DocumentConverted>
                                      , IHandle<DocumentReplaced>
                                      , IHandle<AdvancedSpeechTimerTemplateUpdated>
                                      , IHandle<AgendaItemActivated>
                                      , IHandle<AdvancedDelegateSpeechTimersUpdated>
                                      , IHandle<AdvancedGroupSpeechTimersUpdated>
                                      , IHandle<AdvancedSpeechTimerChanged>
                                      , IHandle<MeetingInstantSpeechTimerChanged>
                                      , IHandle<DelegatesRemovedFromGroup>
                                      , IHandle<CoconServiceConnectionChanged>
                                      , IHandle<RoomUpdated>
                                      , IHandle<MeetingDeleted>
                                      , IHandle<MeetingsUpdated>
                                      , IHandle<DelegateNameplateGenerated>
                                      , IHandle<MeetingProgressChanged>
                                      , IHandle<MeetingStateChanged>
                                      , IHandle<SeatSensitivityOffsetChanged>
    {

        #region Layout events

        // Every subscription uses +=, so each call adds one more handler per event; calling it
        // twice would make every handler run twice per event. The order of the statements does not
        // matter, because no handler fires while they are being attached.
        private void ConnectLayoutEvents()
        {
            // WPF raises Loaded when an element enters the visual tree, so this and the other
            // Loaded subscriptions only take effect for that load if this method runs before the
            // window and controls load.
            OperatorApplication.Loaded += RibbonWindow_Loaded;
            // Switching ribbon tabs is routed here; MainTabControl's own SelectionChanged is wired
            // separately further down.
            zalrorenRibbon.SelectedTabChanged += ZalrorenRibbon_OnSelectedTabChanged;

            // The backstage raises four separate request events, one each for opening a meeting
            // and for the audio, interpreter and video configurations, and each has its own
            // handler.
            MeetingBackStage.OpenMeetingRequest += MeetingBackstage_OpenMeetingRequest;
            MeetingBackStage.ChangeAudioConfigurationRequest += MeetingBackstage_ChangeAudioConfigurationRequest;
            MeetingBackStage.ChangeInterpreterConfigurationRequest += MeetingBackstage_ChangeInterpreterConfigurationRequest;
            MeetingBackStage.ChangeVideoConfigurationRequest += MeetingBackstage_ChangeVideoConfigurationRequest;
            // Fired by the general settings control when it begins loading the home screen.
            GeneralSetting.StartToLoadHomeScreenEvent += GeneralSetting_OnStartToLoadHomeScreenEvent;
            PrintList.SelectionChanged += PrintList_SelectionChanged;
            exitAppButton.Click += ExitApp_Click;

            // Home tab
            btnPrepare.Click += btnPrepare_Click;
            // btnStartPause_Click is the one start/pause handler: it is also attached to the two
            // start/pause buttons of the synoptic, delegate, agenda, statistics, vote result,
            // screen, message and document views.
            btnStartPause.Click += btnStartPause_Click;
            // Launcher group clicks come through a custom LauncherClick event, not a plain Click.
            launcherGroupBox.LauncherClick += OnLauncherButtonClick;
            // Each of the four speaking-mode menu items has its own handler rather than one shared
            // handler.
            operatorModeMenuItem.Click += OperatorMode_Click;
            AutoRequestMenuItem.Click += AutoRequestMode_Click;
            directSpeakModeMenuItem.Click += DirectSpeakMode_Click;
            onlyRequestModeMenuItem.Click += OnlyRequestMode_Click;
            // The speaker-count combo box is handled on Loaded, not on selection change.
            NbrSpeakersComboBox.Loaded += NbrSpeakersComboBox_Loaded;
            // These spinners report on every ValueChanged, whereas the speech timer spinners on
            // the timer tab report only on LostFocus.
            spRequestTime.ValueChanged += spiRequestDuration_ValueChanged;
            spRequestWarningTime.ValueChanged += spiRequestWarningtime_ValueChanged;
            // Checking and unchecking the request master go to two different handlers.
            requestMaster.Checked += ReqestSessionMasterUsed;
            requestMaster.Unchecked += RequestSessionMasterCanceled;
            changeTitleButton.Click += ChangeTitle_Click;
            // The same pause and clear voting handlers are attached to the voting tab's buttons,
            // so both tabs act identically.
            homePauseVotingButton.Click += btnPauseVoting_Click;
            homeClearVotingButton.Click += btnClearVoting_Click;
            // The timer tab's instant speech timer button is wired to these same Checked and
            // Unchecked handlers.
            homeMeetingInstantSpeechTimerButton.Checked += MeetingInstantAdvancedSpeechTimer_OnChecked;
            homeMeetingInstantSpeechTimerButton.Unchecked += MeetingInstantAdvancedSpeechTimer_OnUnchecked;
            // Also attached to the agenda tab's print button, so both buttons print the entire
            // agenda.
            homePrintAgendaButton.Click += PrintEntireAgenda;
            CurrentVolume.ValueChanged += CurrentVolumeChanged;

            // Synoptic tab
            CbSynoptics.SelectionChanged += CbSynoptics_OnSelectionChanged;
            // Stores the current synoptic settings as the default through its own handler.
            MakeDefaultSynopticSettings.Click += MakeDefaultSynopticSettings_Click;

            // Voting tab
            btnPauseVoting.Click += btnPauseVoting_Click;
            btnClearVoting.Click += btnClearVoting_Click;
            // Vote printing to PDF is handled separately from the agenda print handlers.
            printToPdfButton.Click += PrintToPDF;
            // As with the request master, the vote master uses separate Checked and Unchecked
            // handlers.
            votemaster.Checked += VoteMasterUsed;
            votemaster.Unchecked += VoteMasterCanceled;

            // Agenda tab
            discussionItemButton.Click += DiscussionItem_Click;
            // Each agenda editing button, such as add, remove, save, move or change level, has its
            // own click handler.
            votingItemButton.Click += VotingItem_Click;
            removeAgendaItemButton.Click += RemoveAgendaItem_Click;
            removeAllAgendaItemsButton.Click += RemoveAllAgendaItems_Click;
            saveAgendaItemButton.Click += SaveSelectedAgendaItemClick;
            moveAgendaItemUpButton.Click += MoveAgendaItemUp_Click;
            moveAgendaItemDownButton.Click += MoveAgendaItemDown_Click;
            levelUpAgendaItemButton.Click += LevelUpAgendaItem_Click;
            levelDownAgendaItemButton.Click += LevelDownAgendaItem_Click;
            // This toggle gets three handlers, one each for Loaded, Checked and Unchecked.
            HideShowAgendaTypeInOperator.Loaded += HideShowAgendaTypeInOperator_OnLoaded;
            HideShowAgendaTypeInOperator.Checked += HideShowAgendaTypeInOperator_OnChecked;
            HideShowAgendaTypeInOperator.Unchecked += HideShowAgendaTypeInOperator_OnUnchecked;
            // Prints only the selected vote result, unlike the whole agenda print on the next
            // line.
            printVoteResultButton.Click += PrintSelectedVoteResult;
            agendaPrintAgendaButton.Click += PrintEntireAgenda;
            DefaultTemplateComboBox.SelectionChanged += DefaultTemplateComboBoxSelectedChanged;

            // Speech time tab
            configStatisticsLayoutButton.Click += ConfigStatisticsLayoutOnClick;
            // The badge log can be exported to XML or printed, each through its own handler.
            exportBadgeLogMenuItem.Click += ExportBadgeLogToXml;
            printBadgeLogMenuItem.Click += PrintBadgeLog;

            // Document tab
            addDocumentRibbonButton.Click += ButtonAddDocument_Click;
            // Add and edit document share their handlers with the buttons in the document view, so
            // ribbon and view behave the same.
            editDocumentRibbonButton.Click += ButtonEditDocument_Click;
            sendDocumentsButton.Click += SendDocuments_OnClick;
            // Syncing with delegates and syncing with signage are separate actions with separate
            // handlers.
            syncWithDelegateButton.Click += SyncWithDelegate_OnClick;
            syncWithSignage.Click += SyncWithSignage_OnClick;

            // Delegate tab
            operatorViewButton.Click += OperatorView_Click;
            editViewButton.Click += EditView_Click;
            showAuthoritiesButton.Click += ShowAuthorities;
            showExpiredAuthoritiesButton.Click += ShowExpiredAuthorities;
            showDelegatesButton.Click += ShowDelegates;
            // This button is wired to PrintPresentDelegates_Click.
            delegateTabButton.Click += PrintPresentDelegates_Click;
            // DelegateManagement_Click also serves the delegate view's all-delegates and
            // all-groups management buttons.
            delegateManagementRibbonButton.Click += DelegateManagement_Click;

            // Timer tab
            BtnEnableDisableTimers.Click += btnEnableDisableTimers_Clicked;
            // Same handlers as the home tab's instant speech timer button.
            timerMeetingInstantSpeechTimerButton.Checked += MeetingInstantAdvancedSpeechTimer_OnChecked;
            timerMeetingInstantSpeechTimerButton.Unchecked += MeetingInstantAdvancedSpeechTimer_OnUnchecked;

            // BtnDelegateSpeechtimeClick is the single entry point for the delegate timer: the
            // button, both spinners losing focus and the five option checkboxes all call it.
            BtnDelegateSpeechtime.Click += BtnDelegateSpeechtimeClick;
            // Checked and Unchecked both call one handler, so it runs on either change and has to
            // read the button's current state itself.
            BtnDelegateSpeechtime.Unchecked += BtnDelegateSpeechtime_Checked;
            BtnDelegateSpeechtime.Checked += BtnDelegateSpeechtime_Checked;
            // The spinners use LostFocus, so a typed value only reaches the handler once focus
            // leaves the spinner.
            SpiDelegateSpeechtime.LostFocus += BtnDelegateSpeechtimeClick;
            SpiDelegateWarningtime.LostFocus += BtnDelegateSpeechtimeClick;
            CboDelegateCountDown.SelectionChanged += CboDelegateCountDownOnSelectionChanged;
            // One drop-down handler serves the delegate, overall and group option buttons.
            delegateSpeechTimeOptionsButton.DropDownOpened += SpeechTimeOptionBtnOnDropDownOpened;
            ChkDelegateIncludeChairman.Click += BtnDelegateSpeechtimeClick;
            ChkDelegateCanExceed.Click += BtnDelegateSpeechtimeClick;
            ChkDelegateAutoSwitchOff.Click += BtnDelegateSpeechtimeClick;
            ChkDelegateResetTimerSwitchOff.Click += BtnDelegateSpeechtimeClick;
            ChkDelegateIndicateWarningTime.Click += BtnDelegateSpeechtimeClick;
            // Applies the timer to meeting users through a separate handler, outside the option
            // chain above.
            ApplyTimerOnMeetingUser.Click += ApplyTimerOnMeetingUser_Click;

            // The overall timer is wired the same way as the delegate timer: one click handler for
            // the button, spinners and five checkboxes, and one handler for both Checked and
            // Unchecked.
            BtnOverallSpeechtime.Click += BtnOverallSpeechtimeClick;
            BtnOverallSpeechtime.Unchecked += BtnOverallSpeechtime_Checked;
            BtnOverallSpeechtime.Checked += BtnOverallSpeechtime_Checked;
            SpiOverallSpeechtime.LostFocus += BtnOverallSpeechtimeClick;
            SpiOverallWarningtime.LostFocus += BtnOverallSpeechtimeClick;
            CboOverallCountDown.SelectionChanged += CboOverallCountDownOnSelectionChanged;
            overallSpeechTimeOptionsButton.DropDownOpened += SpeechTimeOptionBtnOnDropDownOpened;
            ChkOverallIncludeChairman.Click += BtnOverallSpeechtimeClick;
            ChkOverallCanExceed.Click += BtnOverallSpeechtimeClick;
            ChkOverallAutoSwitchOff.Click += BtnOverallSpeechtimeClick;
            ChkOverallResetTimerSwitchOff.Click += BtnOverallSpeechtimeClick;
            ChkOverallIndicateWarningTime.Click += BtnOverallSpeechtimeClick;

            // The group timer follows the same pattern but has only four option checkboxes, one of
            // them counting every speaker, with no reset or warning indication options, plus group
            // list and timer list selection handlers.
            BtnGroupSpeechtime.Click += BtnGroupSpeechtimeClick;
            BtnGroupSpeechtime.Unchecked += BtnGroupSpeechtime_Checked;
            BtnGroupSpeechtime.Checked += BtnGroupSpeechtime_Checked;
            GroupList.SelectionChanged += GroupListSelectionChanged;
            SpiGroupSpeechtime.LostFocus += BtnGroupSpeechtimeClick;
            SpiGroupWarningtime.LostFocus += BtnGroupSpeechtimeClick;
            CboGroupCountDown.SelectionChanged += CboGroupCountDownOnSelectionChanged;
            groupSpeechTimeOptionsButton.DropDownOpened += SpeechTimeOptionBtnOnDropDownOpened;
            ChkGroupIncludeChairman.Click += BtnGroupSpeechtimeClick;
            ChkGroupCountEverySpeaker.Click += BtnGroupSpeechtimeClick;
            ChkGroupCanExceed.Click += BtnGroupSpeechtimeClick;
            ChkGroupAutoSwitchOff.Click += BtnGroupSpeechtimeClick;
            ApplyTimerOnMeetingGroup.Click += ApplyTimerOnMeetingGroup_Click;
            AdvancedGroupTimerList.SelectionChanged += AdvancedGroupTimerList_SelectionChanged;

            // Status bar and main area
            zalrorenStatusBar.RestartEvent += zalrorenStatusBar_RestartEvent;
            // The main tab control handles selection changes and its own Loaded separately from
            // the ribbon's tab change.
            MainTabControl.SelectionChanged += TabControl_SelectionChanged;
            MainTabControl.Loaded += MainTabControl_Loaded;

            // Synoptic view
            synopticStartPauseButton1.Click += btnStartPause_Click;
            synopticStartPauseButton2.Click += btnStartPause_Click;
            // The delegate list is handled only on Loaded.
            Delegatelist.Loaded += Delegatelist_Loaded;

            // Delegate view
            DelegateSeatList.SelectionChanged += DelegateSeatListOnSelectionChanged;
            delegateStartPauseButton1.Click += btnStartPause_Click;
            delegateStartPauseButton2.Click += btnStartPause_Click;
            // Delegates can be added to the meeting by dropping them on this viewer as well as
            // through the add buttons below.
            MeetingDelegatesViewer.Drop += MeetingDelegatesViewer_Drop;
            addDelegateToMeetingButton.Click += AddDelegateToMeeting_Click;
            allDelegatesManagementButton.Click += DelegateManagement_Click;
            addGroupToMeetingButton.Click += AddGroupToMeeting_Click;
            allGroupsManagementButton.Click += DelegateManagement_Click;

            // Agenda view
            agendaStartPauseButton1.Click += btnStartPause_Click;
            agendaStartPauseButton2.Click += btnStartPause_Click;

            // Statistics view
            statisticsStartPauseButton1.Click += btnStartPause_Click;
            statisticsStartPauseButton2.Click += btnStartPause_Click;

            // Voting result view
            voteGraphicTab.SelectionChanged += VoteGraphicTab_SelectionChanged;
            voteResultStartPauseButton1.Click += btnStartPause_Click;
            voteResultStartPauseButton2.Click += btnStartPause_Click;

            // Screen control view
            screenStartPauseButton1.Click += btnStartPause_Click;
            screenStartPauseButton2.Click += btnStartPause_Click;

            // Message view
            inboxUnselectAllButton.Click += InboxMsgUnSelectAll_OnClick;
            // Inbox and sent item viewers raise their own TriggerSendMessage events, each going to
            // its own handler.
            InboxMsgViewer.TriggerSendMessage += InboxMsgViewer_OnTriggerSendMessage;
            sentItemsUnselectAllButton.Click += SentItemsUnSelectAll_OnClick;
            SentItemsViewer.TriggerSendMessage += SentItemsViewer_OnTriggerSendMessage;
            selectReceiverButton.Click += BtnSelectReceiver_OnClick;
            messageStartPauseButton1.Click += btnStartPause_Click;
            messageStartPauseButton2.Click += btnStartPause_Click;

            // Document view
            documentStartPauseButton1.Click += btnStartPause_Click;
            documentStartPauseButton2.Click += btnStartPause_Click;
            // Page, scroll position and scale changes of the PDF viewer each reach a separate
            // handler.
            PdfViewer.PdfPageChanged += HandlePdfPageChanged;
            PdfViewer.PdfScrollTopChanged += HandlePdfScrollTopChanged;
            PdfViewer.PdfScaleChanged += HandlePdfScaleChanged;
            // The browser load completion goes to a handler that follows the scale handlers'
            // naming.
            PdfViewer.BrowserLoadCompleted += HandlePdfScaleChangedComplete;
            saveDocumentButton.Click += SaveDcoumentBtn_OnClick;
            ButtonCancelEditDocument.Click += ButtonCancelDocument_Click;
            addDocumentButton.Click += ButtonAddDocument_Click;
            ButtonEditDocument.Click += ButtonEditDocument_Click;
            unselectDocumentButton.Click += ButtonUnselectDocument_Click;
            selectDocumentButton.Click += ButtonSelectDocument_Click;
            // Choosing a document in the document list triggers BindPdfViewer through the list's
            // custom selection event.
            AllDocumentViewer.TriggerSelectionChanged += BindPdfViewer;
        }

        #endregion
    }
}
