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
        #region Layout elements

        // These fields are assigned from the XAML names before ConnectLayoutEvents runs. Every
        // subscription below dereferences them, so calling it before the fields are set throws a
        // NullReferenceException.
        internal MainWindow OperatorApplication;
        internal Microsoft.Windows.Controls.BusyIndicator ZalrorenBussyIndicator;
        internal Fluent.Ribbon zalrorenRibbon;
        internal Fluent.RibbonContextualTabGroup rctSynoptic;
        internal Fluent.RibbonContextualTabGroup rctVoting;
        internal Fluent.RibbonContextualTabGroup rctAgenda;
        internal Fluent.RibbonContextualTabGroup rctDocument;
        internal Fluent.RibbonContextualTabGroup rctSpeechtime;
        internal Fluent.RibbonContextualTabGroup rctScreenControl;
        internal Fluent.RibbonContextualTabGroup RctMessageControl;
        internal Fluent.RibbonContextualTabGroup rctDelegate;
        internal Fluent.RibbonContextualTabGroup rctTimer;
        internal Fluent.Backstage BackStageWindow;
        internal Fluent.BackstageTabItem BackstageTabOpen;
        internal SolnoRia.ClientControls.MeetingBackstage MeetingBackStage;
        internal Fluent.BackstageTabItem BackstageHelp;
        internal Fluent.BackstageTabItem BackstageTabTools;
        internal Microsoft.Windows.Controls.BusyIndicator zalrorenHomescreenBusyIndicator;
        internal Fluent.BackstageTabItem BackstageTabSettings;
        internal SolnoRia.ClientControls.SolnoRiaGeneralSettings GeneralSetting;
        internal System.Windows.Controls.ComboBox PrintList;
        internal System.Windows.Controls.StackPanel UserProfilePanel;
        internal Fluent.Button exitAppButton;
        internal Fluent.RibbonTabItem home;
        internal Fluent.Button btnPrepare;
        internal Fluent.Button btnStartPause;
        internal Fluent.RibbonGroupBox launcherGroupBox;
        internal Fluent.DropDownButton ConferenceModeDropDownButton;
        internal Fluent.MenuItem operatorModeMenuItem;
        internal Fluent.MenuItem AutoRequestMenuItem;
        internal Fluent.MenuItem directSpeakModeMenuItem;
        internal Fluent.MenuItem onlyRequestModeMenuItem;
        internal Fluent.ComboBox NbrSpeakersComboBox;
        internal Fluent.Button btnNextMicrophone;
        internal Fluent.SplitButton btnClearAll;
        internal Fluent.MenuItem btnClearSpeakersList;
        internal Fluent.MenuItem btnClearRequestList;
        internal Fluent.Button btnEnableRequest;
        internal Fluent.Button btnControlRequest;
        internal Fluent.Spinner spRequestTime;
        internal Fluent.Spinner spRequestWarningTime;
        internal Fluent.DropDownButton ExportRequestList;
        internal Fluent.DropDownButton ExportRestRequestList;
        internal Fluent.ToggleButton requestMaster;
        internal Fluent.Button changeTitleButton;
        internal Fluent.Button homePauseVotingButton;
        internal Fluent.Button homeClearVotingButton;
        internal Fluent.DropDownButton instanceDrop1;
        internal Fluent.ToggleButton homeMeetingInstantSpeechTimerButton;
        internal Fluent.Button homePrintAgendaButton;
        internal Fluent.Spinner CurrentVolume;
        internal Fluent.RibbonTabItem synoptic;
        internal Fluent.ToggleButton showBadgeIndication;
        internal Fluent.Button btnSynopticMicrophoneControl;
        internal Fluent.Button btnSynopticVotingControl;
        internal Fluent.ToggleButton ShowSeatNumber;
        internal Fluent.ToggleButton Showinfohooverover;
        internal Fluent.ComboBox CbSynoptics;
        internal Fluent.Button MakeDefaultSynopticSettings;
        internal Fluent.RibbonTabItem VotingTabItem;
        internal Fluent.RibbonGroupBox votetab;
        internal Fluent.Button btnStartVoting;
        internal Fluent.Button btnStopVoting;
        internal Fluent.Button btnPauseVoting;
        internal Fluent.Button btnClearVoting;
        internal Fluent.DropDownButton instanceDrop2;
        internal Fluent.Button printToPdfButton;
        internal Fluent.ToggleButton votemaster;
        internal Fluent.RibbonTabItem rtiAgenda;
        internal Fluent.Button discussionItemButton;
        internal Fluent.Button votingItemButton;
        internal Fluent.Button removeAgendaItemButton;
        internal Fluent.Button removeAllAgendaItemsButton;
        internal Fluent.Button saveAgendaItemButton;
        internal Fluent.Button moveAgendaItemUpButton;
        internal Fluent.Button moveAgendaItemDownButton;
        internal Fluent.Button levelUpAgendaItemButton;
        internal Fluent.Button levelDownAgendaItemButton;
        internal Fluent.ToggleButton HideShowAgendaTypeInOperator;
        internal Fluent.Button printVoteResultButton;
        internal Fluent.Button agendaPrintAgendaButton;
        internal Fluent.ToggleButton ModifyTemplateBtn;
        internal Fluent.ComboBox DefaultTemplateComboBox;
        internal Fluent.RibbonTabItem rtiSpeechTime;
        internal Fluent.Button configStatisticsLayoutButton;
        internal Fluent.MenuItem exportBadgeLogMenuItem;
        internal Fluent.MenuItem printBadgeLogMenuItem;
        internal Fluent.RibbonTabItem rtiScreenControl;
        internal Fluent.RibbonGroupBox ScreenControlGroupBox;
        internal Fluent.ToggleButton TbtnScreenHidden;
        internal Fluent.RibbonTabItem rtiMessageControl;
        internal Fluent.RibbonGroupBox NewMsgGroupBox;
        internal Fluent.RibbonTabItem rtiDocument;
        internal Fluent.Button addDocumentRibbonButton;
        internal Fluent.Button editDocumentRibbonButton;
        internal Fluent.Button sendDocumentsButton;
        internal Fluent.ToggleButton syncWithDelegateButton;
        internal Fluent.ToggleButton syncWithSignage;
        internal Fluent.RibbonTabItem rtiDelegate;
        internal Fluent.Button operatorViewButton;
        internal Fluent.Button editViewButton;
        internal Fluent.Button showAuthoritiesButton;
        internal Fluent.Button showExpiredAuthoritiesButton;
        internal Fluent.Button showDelegatesButton;
        internal Fluent.Button delegateTabButton;
        internal Fluent.Button delegateManagementRibbonButton;
        internal Fluent.RibbonTabItem rtiTimer;
        internal Fluent.SplitButton BtnEnableDisableTimers;
        internal Fluent.MenuItem mnuEnableDisableGroupTimers;
        internal Fluent.MenuItem mnuEnableDisableDelegateTimers;
        internal Fluent.ToggleButton timerMeetingInstantSpeechTimerButton;
        internal Fluent.RibbonGroupBox DelegateSpeechTimeGroup;
        internal Fluent.ToggleButton BtnDelegateSpeechtime;
        internal Fluent.Spinner SpiDelegateSpeechtime;
        internal Fluent.Spinner SpiDelegateWarningtime;
        internal Fluent.ComboBox CboDelegateCountDown;
        internal Fluent.DropDownButton delegateSpeechTimeOptionsButton;
        internal Fluent.MenuItem ChkDelegateIncludeChairman;
        internal Fluent.MenuItem ChkDelegateCanExceed;
        internal Fluent.MenuItem ChkDelegateAutoSwitchOff;
        internal Fluent.MenuItem ChkDelegateResetTimerSwitchOff;
        internal Fluent.MenuItem ChkDelegateIndicateWarningTime;
        internal System.Windows.Controls.Button ApplyTimerOnMeetingUser;
        internal Fluent.ToggleButton BtnOverallSpeechtime;
        internal Fluent.Spinner SpiOverallSpeechtime;
        internal Fluent.Spinner SpiOverallWarningtime;
        internal Fluent.ComboBox CboOverallCountDown;
        internal Fluent.DropDownButton overallSpeechTimeOptionsButton;
        internal Fluent.MenuItem ChkOverallIncludeChairman;
        internal Fluent.MenuItem ChkOverallCanExceed;
        internal Fluent.MenuItem ChkOverallAutoSwitchOff;
        internal Fluent.MenuItem ChkOverallResetTimerSwitchOff;
        internal Fluent.MenuItem ChkOverallIndicateWarningTime;
        internal Fluent.ToggleButton BtnGroupSpeechtime;
        internal Fluent.ComboBox GroupList;
        internal Fluent.Spinner SpiGroupSpeechtime;
        internal Fluent.Spinner SpiGroupWarningtime;
        internal Fluent.ComboBox CboGroupCountDown;
        internal Fluent.DropDownButton groupSpeechTimeOptionsButton;
        internal Fluent.MenuItem ChkGroupIncludeChairman;
        internal Fluent.MenuItem ChkGroupCountEverySpeaker;
        internal Fluent.MenuItem ChkGroupCanExceed;
        internal Fluent.MenuItem ChkGroupAutoSwitchOff;
        internal System.Windows.Controls.Button ApplyTimerOnMeetingGroup;
        internal Fluent.ComboBox AdvancedGroupTimerList;
        internal Fluent.RibbonTabItem rtCustomization;
        internal SolnoRia.ClientControls.SolnoRiaStatusBar zalrorenStatusBar;
        internal System.Windows.Controls.Grid zalrorenMiddleArea;
        internal System.Windows.Controls.TabControl MainTabControl;
        internal System.Windows.Controls.TabItem tiSynoptic;
        internal SolnoRia.ClientControls.SynopticEditor SynopticEditor;
        internal System.Windows.Controls.Button synopticStartPauseButton1;
        internal System.Windows.Controls.Button synopticStartPauseButton2;
        internal System.Windows.Controls.GridSplitter RightSynopticSplitter;
        internal SolnoRia.ClientControls.SolnoRiaCollapsebar PanelSynopticRight;
        internal System.Windows.Controls.Grid Delegatelist;
        internal SolnoRia.App.OperatorsTool.Controls.DelegatePanelView DelegatePanel;
        internal SolnoRia.App.OperatorsTool.Controls.DelegatePanelWithoutRL DelegatePanelWithoutRL;
        internal SolnoRia.ClientControls.MeetingDelegateView MeetingDelegatesViewerSynoptic;
        internal System.Windows.Controls.TabItem tiDelegate;
        internal SolnoRia.ClientControls.ListViewer DelegateSeatList;
        internal System.Windows.Controls.Button delegateStartPauseButton1;
        internal System.Windows.Controls.Button delegateStartPauseButton2;
        internal System.Windows.Controls.GridSplitter RightListSplitter;
        internal SolnoRia.ClientControls.SolnoRiaCollapsebar PanelListRight;
        internal System.Windows.Controls.ColumnDefinition AllDelegatesPanel;
        internal System.Windows.Controls.ColumnDefinition AllGroupsPanel;
        internal SolnoRia.ClientControls.MeetingDelegateView MeetingDelegatesViewer;
        internal System.Windows.Controls.GridSplitter AllDelegatesSplitter;
        internal SolnoRia.ClientControls.SolnoRiaCollapsebar PanelAllDelegates;
        internal SolnoRia.ClientControls.ButtonSolnoRia addDelegateToMeetingButton;
        internal SolnoRia.ClientControls.ButtonSolnoRia allDelegatesManagementButton;
        internal SolnoRia.ClientControls.DelegateView AllDelegatesViewer;
        internal System.Windows.Controls.GridSplitter AllGroupsSplitter;
        internal SolnoRia.ClientControls.SolnoRiaCollapsebar PanelAllGroups;
        internal SolnoRia.ClientControls.ButtonSolnoRia addGroupToMeetingButton;
        internal SolnoRia.ClientControls.ButtonSolnoRia allGroupsManagementButton;
        internal SolnoRia.ClientControls.MeetingGroupView AllGroupsViewer;
        internal System.Windows.Controls.TabItem tiAgenda;
        internal SolnoRia.ClientControls.SolnoRiaAgendaControl AgendaControl;
        internal System.Windows.Controls.Button agendaStartPauseButton1;
        internal System.Windows.Controls.Button agendaStartPauseButton2;
        internal SolnoRia.ClientControls.SolnoRiaCollapsebar VotingCollapse;
        internal SolnoRia.ClientControls.SolnoRiaVoteTemplate VoteTemplate;
        internal System.Windows.Controls.GridSplitter RightAgendaSplitter;
        internal SolnoRia.ClientControls.SolnoRiaCollapsebar PanelAgendaRight;
        internal System.Windows.Controls.TabItem tiSpeechtime;
        internal SolnoRia.ClientControls.StatisticsViewer StatisticsViewerControl;
        internal System.Windows.Controls.Button statisticsStartPauseButton1;
        internal System.Windows.Controls.Button statisticsStartPauseButton2;
        internal SolnoRia.ClientControls.SolnoRiaCollapsebar PanelStatisticsRight;
        internal System.Windows.Controls.TabItem tiVotingResult;
        internal System.Windows.Controls.TabControl voteGraphicTab;
        internal System.Windows.Controls.TabItem textureTab;
        internal System.Windows.Controls.Grid textualGrid;
        internal System.Windows.Controls.TabItem pieChartTab;
        internal System.Windows.Controls.TabItem VerticalBarChartTab;
        internal SolnoRia.ClientControls.VotingResult.CoConColumnChart VerticalBarChart;
        internal System.Windows.Controls.TabItem HorizontalBarChartTab;
        internal SolnoRia.ClientControls.VotingResult.CoConColumnChart HorizontalBarChart;
        internal System.Windows.Controls.Button voteResultStartPauseButton1;
        internal System.Windows.Controls.Button voteResultStartPauseButton2;
        internal System.Windows.Controls.GridSplitter RightListSplitter1;
        internal SolnoRia.ClientControls.SolnoRiaCollapsebar PanelListRight1;
        internal System.Windows.Controls.TabItem tiScreenControl;
        internal System.Windows.Controls.Button screenStartPauseButton1;
        internal System.Windows.Controls.Button screenStartPauseButton2;
        internal System.Windows.Controls.ListBox screenListBox;
        internal System.Windows.Controls.TabItem TiMessageControl;
        internal SolnoRia.ClientControls.ButtonSolnoRia inboxUnselectAllButton;
        internal SolnoRia.ClientControls.MessageBoxViewer InboxMsgViewer;
        internal SolnoRia.ClientControls.ButtonSolnoRia sentItemsUnselectAllButton;
        internal SolnoRia.ClientControls.MessageBoxViewer SentItemsViewer;
        internal SolnoRia.ClientControls.ButtonSolnoRia selectReceiverButton;
        internal System.Windows.Controls.ScrollViewer ReceiversViewer;
        internal System.Windows.Controls.Button messageStartPauseButton1;
        internal System.Windows.Controls.Button messageStartPauseButton2;
        internal System.Windows.Controls.TabItem tiDocuments;
        internal System.Windows.Controls.Button documentStartPauseButton1;
        internal System.Windows.Controls.Button documentStartPauseButton2;
        internal WpfWebKitPdfjs.CoConWebBrowser PdfViewer;
        internal SolnoRia.ClientControls.SolnoRiaCollapsebar PanelDocumentRight;
        internal SolnoRia.ClientControls.ButtonSolnoRia saveDocumentButton;
        internal SolnoRia.ClientControls.ButtonSolnoRia ButtonCancelEditDocument;
        internal System.Windows.Controls.TextBox TBDocumentName;
        internal SolnoRia.ClientControls.ButtonSolnoRia addDocumentButton;
        internal SolnoRia.ClientControls.ButtonSolnoRia ButtonEditDocument;
        internal SolnoRia.ClientControls.ButtonSolnoRia ButtonDelectDocument;
        internal SolnoRia.ClientControls.ButtonSolnoRia unselectDocumentButton;
        internal SolnoRia.ClientControls.ButtonSolnoRia selectDocumentButton;
        internal SolnoRia.ClientControls.DocumentControl AllDocumentViewer;

        #endregion

        #region Layout events

        // Attaches every layout handler with += and detaches none, so it must run exactly once per
        // window instance. A second call would make each handler fire twice per event.
        private void ConnectLayoutEvents()
        {
            // The window's own Loaded event is reached through its named field. WPF can raise
            // Loaded more than once if the element is re-added to the visual tree, so
            // RibbonWindow_Loaded must tolerate repeat calls.
            OperatorApplication.Loaded += RibbonWindow_Loaded;
            zalrorenRibbon.SelectedTabChanged += ZalrorenRibbon_OnSelectedTabChanged;

            MeetingBackStage.OpenMeetingRequest += MeetingBackstage_OpenMeetingRequest;
            MeetingBackStage.ChangeAudioConfigurationRequest += MeetingBackstage_ChangeAudioConfigurationRequest;
            MeetingBackStage.ChangeInterpreterConfigurationRequest += MeetingBackstage_ChangeInterpreterConfigurationRequest;
            MeetingBackStage.ChangeVideoConfigurationRequest += MeetingBackstage_ChangeVideoConfigurationRequest;
            GeneralSetting.StartToLoadHomeScreenEvent += GeneralSetting_OnStartToLoadHomeScreenEvent;
            PrintList.SelectionChanged += PrintList_SelectionChanged;
            exitAppButton.Click += ExitApp_Click;

            // Home tab
            btnPrepare.Click += btnPrepare_Click;
            // The ribbon button and the two start/pause buttons in every main-area view all share
            // btnStartPause_Click. Behaviour changes there apply to all of them at once.
            btnStartPause.Click += btnStartPause_Click;
            launcherGroupBox.LauncherClick += OnLauncherButtonClick;
            operatorModeMenuItem.Click += OperatorMode_Click;
            AutoRequestMenuItem.Click += AutoRequestMode_Click;
            directSpeakModeMenuItem.Click += DirectSpeakMode_Click;
            onlyRequestModeMenuItem.Click += OnlyRequestMode_Click;
            // WPF may raise Loaded more than once for the same control, so
            // NbrSpeakersComboBox_Loaded may run again after the first load.
            NbrSpeakersComboBox.Loaded += NbrSpeakersComboBox_Loaded;
            spRequestTime.ValueChanged += spiRequestDuration_ValueChanged;
            spRequestWarningTime.ValueChanged += spiRequestWarningtime_ValueChanged;
            // Checked and Unchecked go to separate handlers here, unlike the speech time toggles
            // below.
            requestMaster.Checked += ReqestSessionMasterUsed;
            requestMaster.Unchecked += RequestSessionMasterCanceled;
            changeTitleButton.Click += ChangeTitle_Click;
            // The Home tab pause and clear voting buttons reuse the Voting tab handlers, so both
            // tabs act on the same voting state.
            homePauseVotingButton.Click += btnPauseVoting_Click;
            homeClearVotingButton.Click += btnClearVoting_Click;
            // The Home and Timer tabs each have a toggle for the meeting instant speech timer,
            // both bound to the same pair of handlers. A change made from one button is not
            // reflected in the other by this wiring alone.
            homeMeetingInstantSpeechTimerButton.Checked += MeetingInstantAdvancedSpeechTimer_OnChecked;
            homeMeetingInstantSpeechTimerButton.Unchecked += MeetingInstantAdvancedSpeechTimer_OnUnchecked;
            // Printing the agenda from the Home tab and from the Agenda tab runs the same handler.
            homePrintAgendaButton.Click += PrintEntireAgenda;
            CurrentVolume.ValueChanged += CurrentVolumeChanged;

            // Synoptic tab
            CbSynoptics.SelectionChanged += CbSynoptics_OnSelectionChanged;
            MakeDefaultSynopticSettings.Click += MakeDefaultSynopticSettings_Click;

            // Voting tab
            btnPauseVoting.Click += btnPauseVoting_Click;
            btnClearVoting.Click += btnClearVoting_Click;
            printToPdfButton.Click += PrintToPDF;
            votemaster.Checked += VoteMasterUsed;
            votemaster.Unchecked += VoteMasterCanceled;

            // Agenda tab
            discussionItemButton.Click += DiscussionItem_Click;
            votingItemButton.Click += VotingItem_Click;
            removeAgendaItemButton.Click += RemoveAgendaItem_Click;
            removeAllAgendaItemsButton.Click += RemoveAllAgendaItems_Click;
            saveAgendaItemButton.Click += SaveSelectedAgendaItemClick;
            moveAgendaItemUpButton.Click += MoveAgendaItemUp_Click;
            moveAgendaItemDownButton.Click += MoveAgendaItemDown_Click;
            levelUpAgendaItemButton.Click += LevelUpAgendaItem_Click;
            levelDownAgendaItemButton.Click += LevelDownAgendaItem_Click;
            // Loaded, Checked and Unchecked all have handlers on this toggle. If the Loaded
            // handler sets IsChecked, the Checked or Unchecked handler also runs during load.
            HideShowAgendaTypeInOperator.Loaded += HideShowAgendaTypeInOperator_OnLoaded;
            HideShowAgendaTypeInOperator.Checked += HideShowAgendaTypeInOperator_OnChecked;
            HideShowAgendaTypeInOperator.Unchecked += HideShowAgendaTypeInOperator_OnUnchecked;
            printVoteResultButton.Click += PrintSelectedVoteResult;
            agendaPrintAgendaButton.Click += PrintEntireAgenda;
            DefaultTemplateComboBox.SelectionChanged += DefaultTemplateComboBoxSelectedChanged;

            // Speech time tab
            configStatisticsLayoutButton.Click += ConfigStatisticsLayoutOnClick;
            exportBadgeLogMenuItem.Click += ExportBadgeLogToXml;
            printBadgeLogMenuItem.Click += PrintBadgeLog;

            // Document tab
            addDocumentRibbonButton.Click += ButtonAddDocument_Click;
            editDocumentRibbonButton.Click += ButtonEditDocument_Click;
            sendDocumentsButton.Click += SendDocuments_OnClick;
            syncWithDelegateButton.Click += SyncWithDelegate_OnClick;
            syncWithSignage.Click += SyncWithSignage_OnClick;

            // Delegate tab
            operatorViewButton.Click += OperatorView_Click;
            editViewButton.Click += EditView_Click;
            showAuthoritiesButton.Click += ShowAuthorities;
            showExpiredAuthoritiesButton.Click += ShowExpiredAuthorities;
            showDelegatesButton.Click += ShowDelegates;
            delegateTabButton.Click += ButtonBase_OnClick;
            // The ribbon button and the "all delegates" and "all groups" panel buttons open
            // management through one handler. That handler cannot tell which of the three was
            // pressed except by its sender argument.
            delegateManagementRibbonButton.Click += DelegateManagement_Click;

            // Timer tab
            BtnEnableDisableTimers.Click += btnEnableDisableTimers_Clicked;
            // Same handlers as the Home tab instant speech timer toggle.
            timerMeetingInstantSpeechTimerButton.Checked += MeetingInstantAdvancedSpeechTimer_OnChecked;
            timerMeetingInstantSpeechTimerButton.Unchecked += MeetingInstantAdvancedSpeechTimer_OnUnchecked;

            // Click and both Checked and Unchecked are attached here. One click on the toggle
            // therefore runs BtnDelegateSpeechtimeClick and then BtnDelegateSpeechtime_Checked.
            // The _Checked handler serves both states, so it has to read IsChecked rather than
            // assume the toggle was just checked.
            BtnDelegateSpeechtime.Click += BtnDelegateSpeechtimeClick;
            BtnDelegateSpeechtime.Unchecked += BtnDelegateSpeechtime_Checked;
            BtnDelegateSpeechtime.Checked += BtnDelegateSpeechtime_Checked;
            // Losing focus on either spinner, or clicking any option menu item, reruns the same
            // click handler. This is how edited delegate timer values get applied, since no
            // ValueChanged handler is attached.
            SpiDelegateSpeechtime.LostFocus += BtnDelegateSpeechtimeClick;
            SpiDelegateWarningtime.LostFocus += BtnDelegateSpeechtimeClick;
            CboDelegateCountDown.SelectionChanged += CboDelegateCountDownOnSelectionChanged;
            // All three speech time option drop-downs share one DropDownOpened handler. It can
            // distinguish delegate, overall and group only through its sender.
            delegateSpeechTimeOptionsButton.DropDownOpened += SpeechTimeOptionBtnOnDropDownOpened;
            ChkDelegateIncludeChairman.Click += BtnDelegateSpeechtimeClick;
            ChkDelegateCanExceed.Click += BtnDelegateSpeechtimeClick;
            ChkDelegateAutoSwitchOff.Click += BtnDelegateSpeechtimeClick;
            ChkDelegateResetTimerSwitchOff.Click += BtnDelegateSpeechtimeClick;
            ChkDelegateIndicateWarningTime.Click += BtnDelegateSpeechtimeClick;
            ApplyTimerOnMeetingUser.Click += ApplyTimerOnMeetingUser_Click;

            // Same pattern as the delegate timer: Click plus both toggle states, with spinner
            // LostFocus and option clicks reapplying the settings.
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

            // Same pattern again for group timers. This set has ChkGroupCountEverySpeaker in place
            // of the reset and warning options of the other two.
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
            // SelectionChanged is a bubbling routed event. This handler also receives selection
            // changes from ComboBoxes, ListBoxes and the nested voteGraphicTab inside the main
            // area, unless those are marked handled. The handler has to check the event source
            // before treating it as a main tab change.
            MainTabControl.SelectionChanged += TabControl_SelectionChanged;
            MainTabControl.Loaded += MainTabControl_Loaded;

            // Synoptic view
            synopticStartPauseButton1.Click += btnStartPause_Click;
            synopticStartPauseButton2.Click += btnStartPause_Click;
            Delegatelist.Loaded += Delegatelist_Loaded;

            // Delegate view
            DelegateSeatList.SelectionChanged += DelegateSeatListOnSelectionChanged;
            delegateStartPauseButton1.Click += btnStartPause_Click;
            delegateStartPauseButton2.Click += btnStartPause_Click;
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
            voteGraphicTab.SelectionChanged += TabControl_SelectionChanged_1;
            voteResultStartPauseButton1.Click += btnStartPause_Click;
            voteResultStartPauseButton2.Click += btnStartPause_Click;

            // Screen control view
            screenStartPauseButton1.Click += btnStartPause_Click;
            screenStartPauseButton2.Click += btnStartPause_Click;

            // Message view
            inboxUnselectAllButton.Click += InboxMsgUnSelectAll_OnClick;
            InboxMsgViewer.TriggerSendMessage += InboxMsgViewer_OnTriggerSendMessage;
            sentItemsUnselectAllButton.Click += SentItemsUnSelectAll_OnClick;
            SentItemsViewer.TriggerSendMessage += SentItemsViewer_OnTriggerSendMessage;
            selectReceiverButton.Click += BtnSelectReceiver_OnClick;
            messageStartPauseButton1.Click += btnStartPause_Click;
            messageStartPauseButton2.Click += btnStartPause_Click;

            // Document view
            documentStartPauseButton1.Click += btnStartPause_Click;
            documentStartPauseButton2.Click += btnStartPause_Click;
            PdfViewer.PdfPageChanged += HandlePdfPageChanged;
            PdfViewer.PdfScrollTopChanged += HandlePdfScrollTopChanged;
            PdfViewer.PdfScaleChanged += HandlePdfScaleChanged;
            // The browser's load completion goes to a scale handler, so the document view's scale
            // logic runs once a load finishes as well as on each PdfScaleChanged.
            PdfViewer.BrowserLoadCompleted += HandlePdfScaleChangedComplete;
            saveDocumentButton.Click += SaveDcoumentBtn_OnClick;
            ButtonCancelEditDocument.Click += ButtonCancelDocument_Click;
            addDocumentButton.Click += ButtonAddDocument_Click;
            ButtonEditDocument.Click += ButtonEditDocument_Click;
            unselectDocumentButton.Click += ButtonUnselectDocument_Click;
            selectDocumentButton.Click += ButtonSelectDocument_Click;
            // Selecting a document in the list drives what PdfViewer shows, through BindPdfViewer.
            AllDocumentViewer.TriggerSelectionChanged += BindPdfViewer;
        }

        #endregion
    }
}
