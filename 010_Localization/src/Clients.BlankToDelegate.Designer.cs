namespace Localization {
    using System;
    
    
    internal partial class Clients {
        
        internal static string BlankTemplateMeeting {
            get {
                return ResourceManager.GetString("BlankTemplateMeeting", resourceCulture);
            }
        }
        
        internal static string Booth {
            get {
                return ResourceManager.GetString("Booth", resourceCulture);
            }
        }
        
        internal static string BoothConfig {
            get {
                return ResourceManager.GetString("BoothConfig", resourceCulture);
            }
        }
        
        internal static string BoothLockAOverrideB {
            get {
                return ResourceManager.GetString("BoothLockAOverrideB", resourceCulture);
            }
        }
        
        internal static string BoothMixed {
            get {
                return ResourceManager.GetString("BoothMixed", resourceCulture);
            }
        }
        
        internal static string BoothName {
            get {
                return ResourceManager.GetString("BoothName", resourceCulture);
            }
        }
        
        internal static string BoothOverride {
            get {
                return ResourceManager.GetString("BoothOverride", resourceCulture);
            }
        }
        
        internal static string BoothProperties {
            get {
                return ResourceManager.GetString("BoothProperties", resourceCulture);
            }
        }
        
        internal static string Booths {
            get {
                return ResourceManager.GetString("Booths", resourceCulture);
            }
        }
        
        internal static string BoothView {
            get {
                return ResourceManager.GetString("BoothView", resourceCulture);
            }
        }
        
        internal static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }
        
        internal static string Browser {
            get {
                return ResourceManager.GetString("Browser", resourceCulture);
            }
        }

        internal static string ByBooth {
            get {
                return ResourceManager.GetString("ByBooth", resourceCulture);
            }
        }

        internal static string BypassDynamics {
            get {
                return ResourceManager.GetString("BypassDynamics", resourceCulture);
            }
        }

        internal static string Calibration {
            get {
                return ResourceManager.GetString("Calibration", resourceCulture);
            }
        }
        
        internal static string Camera1 {
            get {
                return ResourceManager.GetString("Camera1", resourceCulture);
            }
        }
        
        internal static string Camera2 {
            get {
                return ResourceManager.GetString("Camera2", resourceCulture);
            }
        }
        
        internal static string CameraCommunicationProtocol {
            get {
                return ResourceManager.GetString("CameraCommunicationProtocol", resourceCulture);
            }
        }
        
        internal static string CameraCOMPort {
            get {
                return ResourceManager.GetString("CameraCOMPort", resourceCulture);
            }
        }
        
        internal static string CameraCOMSpeed {
            get {
                return ResourceManager.GetString("CameraCOMSpeed", resourceCulture);
            }
        }
        
        internal static string CameraControlProtocol {
            get {
                return ResourceManager.GetString("CameraControlProtocol", resourceCulture);
            }
        }

        internal static string CameraIPAddress {
            get {
                return ResourceManager.GetString("CameraIPAddress", resourceCulture);
            }
        }
        
        internal static string CameraLEDAddress {
            get {
                return ResourceManager.GetString("CameraLEDAddress", resourceCulture);
            }
        }
        
        internal static string CameraLEDCharacters {
            get {
                return ResourceManager.GetString("CameraLEDCharacters", resourceCulture);
            }
        }
        
        internal static string CameraLEDDisplay {
            get {
                return ResourceManager.GetString("CameraLEDDisplay", resourceCulture);
            }
        }
        
        internal static string CameraLEDLines {
            get {
                return ResourceManager.GetString("CameraLEDLines", resourceCulture);
            }
        }
        
        internal static string CameraName {
            get {
                return ResourceManager.GetString("CameraName", resourceCulture);
            }
        }

        internal static string CameraRestartCentralUnit {
            get {
                return ResourceManager.GetString("CameraRestartCentralUnit", resourceCulture);
            }
        }
        
        internal static string CameraSaveClick {
            get {
                return ResourceManager.GetString("CameraSaveClick", resourceCulture);
            }
        }
        
        internal static string CameraSaveFailed {
            get {
                return ResourceManager.GetString("CameraSaveFailed", resourceCulture);
            }
        }
        
        internal static string CameraSaveQuestion {
            get {
                return ResourceManager.GetString("CameraSaveQuestion", resourceCulture);
            }
        }
        
        internal static string CameraSettings {
            get {
                return ResourceManager.GetString("CameraSettings", resourceCulture);
            }
        }
        
        internal static string CameraStatus {
            get {
                return ResourceManager.GetString("CameraStatus", resourceCulture);
            }
        }
        
        internal static string CameraTCPPort {
            get {
                return ResourceManager.GetString("CameraTCPPort", resourceCulture);
            }
        }
        
        internal static string CameraUDPPort {
            get {
                return ResourceManager.GetString("CameraUDPPort", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string CanDelegateSwitchOffMic {
            get {
                return ResourceManager.GetString("CanDelegateSwitchOffMic", resourceCulture);
            }
        }
        
        internal static string CannotOverwriteDefaultPreset {
            get {
                return ResourceManager.GetString("CannotOverwriteDefaultPreset", resourceCulture);
            }
        }
        
        internal static string Capabilities {
            get {
                return ResourceManager.GetString("Capabilities", resourceCulture);
            }
        }
        
        internal static string CChannel {
            get {
                return ResourceManager.GetString("CChannel", resourceCulture);
            }
        }
        
        internal static string Center {
            get {
                return ResourceManager.GetString("Center", resourceCulture);
            }
        }
        
        internal static string Chairman {
            get {
                return ResourceManager.GetString("Chairman", resourceCulture);
            }
        }

        internal static string ChairmanPriority {
            get {
                return ResourceManager.GetString("ChairmanPriority", resourceCulture);
            }
        }
        
        internal static string ChangeAssignedLanguageName {
            get {
                return ResourceManager.GetString("ChangeAssignedLanguageName", resourceCulture);
            }
        }
        
        internal static string ChangeConfiguration {
            get {
                return ResourceManager.GetString("ChangeConfiguration", resourceCulture);
            }
        }
        
        internal static string ChangeMeetingTitle {
            get {
                return ResourceManager.GetString("ChangeMeetingTitle", resourceCulture);
            }
        }

        internal static string changeOrder {
            get {
                return ResourceManager.GetString("changeOrder", resourceCulture);
            }
        }

        internal static string ChangePassword {
            get {
                return ResourceManager.GetString("ChangePassword", resourceCulture);
            }
        }
        
        internal static string ChangeSea2Chairman {
            get {
                return ResourceManager.GetString("ChangeSea2Chairman", resourceCulture);
            }
        }

        internal static string ChangeSeat2Delegate {
            get {
                return ResourceManager.GetString("ChangeSeat2Delegate", resourceCulture);
            }
        }
        
        internal static string ChangeSeatNumber {
            get {
                return ResourceManager.GetString("ChangeSeatNumber", resourceCulture);
            }
        }
        
        internal static string ChangesWillNotBeSaved {
            get {
                return ResourceManager.GetString("ChangesWillNotBeSaved", resourceCulture);
            }
        }
        
        internal static string ChangeTheRoom {
            get {
                return ResourceManager.GetString("ChangeTheRoom", resourceCulture);
            }
        }
        
        internal static string ChangeToSpeakerListTooltip {
            get {
                return ResourceManager.GetString("ChangeToSpeakerListTooltip", resourceCulture);
            }
        }
        
        internal static string ChangeToVotingResultTooltip {
            get {
                return ResourceManager.GetString("ChangeToVotingResultTooltip", resourceCulture);
            }
        }
        
        internal static string Channel {
            get {
                return ResourceManager.GetString("Channel", resourceCulture);
            }
        }
        
        internal static string ChannelListeners {
            get {
                return ResourceManager.GetString("ChannelListeners", resourceCulture);
            }
        }
        
        internal static string Channels {
            get {
                return ResourceManager.GetString("Channels", resourceCulture);
            }
        }
        
        internal static string CheckBadge {
            get {
                return ResourceManager.GetString("CheckBadge", resourceCulture);
            }
        }
        
        internal static string CheckBadgeCapabilities {
            get {
                return ResourceManager.GetString("CheckBadgeCapabilities", resourceCulture);
            }
        }
        
        internal static string CheckBadgeCapability {
            get {
                return ResourceManager.GetString("CheckBadgeCapability", resourceCulture);
            }
        }
        
        internal static string CheckBeforeVotingStart {
            get {
                return ResourceManager.GetString("CheckBeforeVotingStart", resourceCulture);
            }
        }
        
        internal static string CheckIfQuorum {
            get {
                return ResourceManager.GetString("CheckIfQuorum", resourceCulture);
            }
        }
        
        internal static string CheckLanguageMsg {
            get {
                return ResourceManager.GetString("CheckLanguageMsg", resourceCulture);
            }
        }
        
        internal static string CheckVoting {
            get {
                return ResourceManager.GetString("CheckVoting", resourceCulture);
            }
        }
        
        internal static string CheckVotingCapabilities {
            get {
                return ResourceManager.GetString("CheckVotingCapabilities", resourceCulture);
            }
        }
        
        internal static string CheckVotingCapability {
            get {
                return ResourceManager.GetString("CheckVotingCapability", resourceCulture);
            }
        }
        
        internal static string Choice {
            get {
                return ResourceManager.GetString("Choice", resourceCulture);
            }
        }
        
        internal static string ChoiceTextualView {
            get {
                return ResourceManager.GetString("ChoiceTextualView", resourceCulture);
            }
        }
        
        internal static string Choose {
            get {
                return ResourceManager.GetString("Choose", resourceCulture);
            }
        }
        
        internal static string ChooseAuthorityDurationDescription {
            get {
                return ResourceManager.GetString("ChooseAuthorityDurationDescription", resourceCulture);
            }
        }
        
        internal static string ChooseAuthorityDurationTitle {
            get {
                return ResourceManager.GetString("ChooseAuthorityDurationTitle", resourceCulture);
            }
        }
        
        internal static string ChooseAuthorityRegistration {
            get {
                return ResourceManager.GetString("ChooseAuthorityRegistration", resourceCulture);
            }
        }

        internal static string ChooseBadgeNumberDetail {
            get {
                return ResourceManager.GetString("ChooseBadgeNumberDetail", resourceCulture);
            }
        }
        
        internal static string ChooseBadgeNumberStep3 {
            get {
                return ResourceManager.GetString("ChooseBadgeNumberStep3", resourceCulture);
            }
        }
        
        internal static string ChooseBadgeNumberStep4 {
            get {
                return ResourceManager.GetString("ChooseBadgeNumberStep4", resourceCulture);
            }
        }
        
        internal static string ChooseFacility {
            get {
                return ResourceManager.GetString("ChooseFacility", resourceCulture);
            }
        }
        
        internal static string ChooseGraphic {
            get {
                return ResourceManager.GetString("ChooseGraphic", resourceCulture);
            }
        }
        
        internal static string ChooseImage {
            get {
                return ResourceManager.GetString("ChooseImage", resourceCulture);
            }
        }
        
        internal static string ChoosePassedToDelegate {
            get {
                return ResourceManager.GetString("ChoosePassedToDelegate", resourceCulture);
            }
        }
        
        internal static string ChoosePassedToDelegateDetail {
            get {
                return ResourceManager.GetString("ChoosePassedToDelegateDetail", resourceCulture);
            }
        }
        
        internal static string ChoosePassedToDelegateStep1 {
            get {
                return ResourceManager.GetString("ChoosePassedToDelegateStep1", resourceCulture);
            }
        }
        
        internal static string ChoosePassedToDelegateStep2 {
            get {
                return ResourceManager.GetString("ChoosePassedToDelegateStep2", resourceCulture);
            }
        }
        
        internal static string ChoosePassFromDelegate {
            get {
                return ResourceManager.GetString("ChoosePassFromDelegate", resourceCulture);
            }
        }
        
        internal static string ChoosePassFromDelegateStep1 {
            get {
                return ResourceManager.GetString("ChoosePassFromDelegateStep1", resourceCulture);
            }
        }
        
        internal static string ChoosePassFromDelegateStep1Detail {
            get {
                return ResourceManager.GetString("ChoosePassFromDelegateStep1Detail", resourceCulture);
            }
        }
        
        internal static string ChooseSpeakerListOrSynoptic {
            get {
                return ResourceManager.GetString("ChooseSpeakerListOrSynoptic", resourceCulture);
            }
        }
        
        internal static string ChooseSplashScreen {
            get {
                return ResourceManager.GetString("ChooseSplashScreen", resourceCulture);
            }
        }
        
        internal static string ChooseTheRoom {
            get {
                return ResourceManager.GetString("ChooseTheRoom", resourceCulture);
            }
        }
        
        internal static string ChooseTimeDurationMethod {
            get {
                return ResourceManager.GetString("ChooseTimeDurationMethod", resourceCulture);
            }
        }
        
        internal static string ChooseTimePeriodDetail {
            get {
                return ResourceManager.GetString("ChooseTimePeriodDetail", resourceCulture);
            }
        }
        
        internal static string ChooseTimePeriodStep2 {
            get {
                return ResourceManager.GetString("ChooseTimePeriodStep2", resourceCulture);
            }
        }
        
        internal static string ChooseTimePeriodStep3 {
            get {
                return ResourceManager.GetString("ChooseTimePeriodStep3", resourceCulture);
            }
        }
        
        internal static string ChooseWhichScreen {
            get {
                return ResourceManager.GetString("ChooseWhichScreen", resourceCulture);
            }
        }
        
        internal static string ChooseWhichScreenDetail {
            get {
                return ResourceManager.GetString("ChooseWhichScreenDetail", resourceCulture);
            }
        }
        
        internal static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }
        
        internal static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        internal static string ClearAll {
            get {
                return ResourceManager.GetString("ClearAll", resourceCulture);
            }
        }
        
        internal static string ClearAllAssociations {
            get {
                return ResourceManager.GetString("ClearAllAssociations", resourceCulture);
            }
        }
        
        internal static string ClearAllTooltip {
            get {
                return ResourceManager.GetString("ClearAllTooltip", resourceCulture);
            }
        }
        
        internal static string ClearAllVotingTemplates {
            get {
                return ResourceManager.GetString("ClearAllVotingTemplates", resourceCulture);
            }
        }
        
        internal static string ClearCurrentImage {
            get {
                return ResourceManager.GetString("ClearCurrentImage", resourceCulture);
            }
        }

        internal static string ClearInbox {
            get {
                return ResourceManager.GetString("ClearInbox", resourceCulture);
            }
        }

        internal static string ClearMessage {
            get {
                return ResourceManager.GetString("ClearMessage", resourceCulture);
            }
        }
        
        internal static string ClearRequests {
            get {
                return ResourceManager.GetString("ClearRequests", resourceCulture);
            }
        }
        
        internal static string ClearRequestsTooltip {
            get {
                return ResourceManager.GetString("ClearRequestsTooltip", resourceCulture);
            }
        }
        
        internal static string ClearSelected {
            get {
                return ResourceManager.GetString("ClearSelected", resourceCulture);
            }
        }
        
        internal static string ClearSelection {
            get {
                return ResourceManager.GetString("ClearSelection", resourceCulture);
            }
        }
        
        internal static string ClearSentItems {
            get {
                return ResourceManager.GetString("ClearSentItems", resourceCulture);
            }
        }
        
        internal static string ClearSpeakers {
            get {
                return ResourceManager.GetString("ClearSpeakers", resourceCulture);
            }
        }
        
        internal static string ClearSpeakersTooltip {
            get {
                return ResourceManager.GetString("ClearSpeakersTooltip", resourceCulture);
            }
        }
        
        internal static string Click2ChangeSort {
            get {
                return ResourceManager.GetString("Click2ChangeSort", resourceCulture);
            }
        }
        
        internal static string ClickSeeDetailResult {
            get {
                return ResourceManager.GetString("ClickSeeDetailResult", resourceCulture);
            }
        }
        
        internal static string Clients_en_GB {
            get {
                return ResourceManager.GetString("Clients_en_GB", resourceCulture);
            }
        }
        
        internal static string Clients_en_GB_Designer {
            get {
                return ResourceManager.GetString("Clients_en_GB_Designer", resourceCulture);
            }
        }
        
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        internal static string CloseAppOrTryAgain {
            get {
                return ResourceManager.GetString("CloseAppOrTryAgain", resourceCulture);
            }
        }
        
        internal static string CloseRunningMeeting {
            get {
                return ResourceManager.GetString("CloseRunningMeeting", resourceCulture);
            }
        }
        
        internal static string CoconServiceConnectionFault {
            get {
                return ResourceManager.GetString("CoconServiceConnectionFault", resourceCulture);
            }
        }
        
        internal static string CoconServiceIsNotRunning {
            get {
                return ResourceManager.GetString("CoconServiceIsNotRunning", resourceCulture);
            }
        }
        
        internal static string CoconServiceStoppedMessage {
            get {
                return ResourceManager.GetString("CoconServiceStoppedMessage", resourceCulture);
            }
        }
        
        internal static string Collapse {
            get {
                return ResourceManager.GetString("Collapse", resourceCulture);
            }
        }
        
        internal static string CollapseAll {
            get {
                return ResourceManager.GetString("CollapseAll", resourceCulture);
            }
        }
        
        internal static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }
        
        internal static string CompleteAllInputFields {
            get {
                return ResourceManager.GetString("CompleteAllInputFields", resourceCulture);
            }
        }
        
        internal static string COMPort {
            get {
                return ResourceManager.GetString("COMPort", resourceCulture);
            }
        }
        
        internal static string Conference {
            get {
                return ResourceManager.GetString("Conference", resourceCulture);
            }
        }
        
        internal static string ConferenceChannelSelectorUnitFault {
            get {
                return ResourceManager.GetString("ConferenceChannelSelectorUnitFault", resourceCulture);
            }
        }
        
        internal static string ConferenceInterpreterDeskUnitFault {
            get {
                return ResourceManager.GetString("ConferenceInterpreterDeskUnitFault", resourceCulture);
            }
        }
        
        internal static string ConferenceMicUnitFault {
            get {
                return ResourceManager.GetString("ConferenceMicUnitFault", resourceCulture);
            }
        }
        
        internal static string ConferenceNetworkExtensionUnitFault {
            get {
                return ResourceManager.GetString("ConferenceNetworkExtensionUnitFault", resourceCulture);
            }
        }
        
        internal static string ConferenceSystemConnectionFault {
            get {
                return ResourceManager.GetString("ConferenceSystemConnectionFault", resourceCulture);
            }
        }
        
        internal static string ConferenceUnitFault {
            get {
                return ResourceManager.GetString("ConferenceUnitFault", resourceCulture);
            }
        }
        
        internal static string ConferenceVideoInBoxUnitFault {
            get {
                return ResourceManager.GetString("ConferenceVideoInBoxUnitFault", resourceCulture);
            }
        }
        
        internal static string ConferenceVideoOutBoxUnitFault {
            get {
                return ResourceManager.GetString("ConferenceVideoOutBoxUnitFault", resourceCulture);
            }
        }
        
        internal static string ConferenceVoteUnitFault {
            get {
                return ResourceManager.GetString("ConferenceVoteUnitFault", resourceCulture);
            }
        }
        
        internal static string ConfigName {
            get {
                return ResourceManager.GetString("ConfigName", resourceCulture);
            }
        }
        
        internal static string ConfigStatisticsOverview {
            get {
                return ResourceManager.GetString("ConfigStatisticsOverview", resourceCulture);
            }
        }
        
        internal static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        internal static string Configurations {
            get {
                return ResourceManager.GetString("Configurations", resourceCulture);
            }
        }
        
        internal static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }
        
        internal static string ConfirmActionDetail {
            get {
                return ResourceManager.GetString("ConfirmActionDetail", resourceCulture);
            }
        }
        
        internal static string ConfirmActionStep4 {
            get {
                return ResourceManager.GetString("ConfirmActionStep4", resourceCulture);
            }
        }
        
        internal static string ConfirmActionStep5 {
            get {
                return ResourceManager.GetString("ConfirmActionStep5", resourceCulture);
            }
        }
        
        internal static string ConfirmAssociateAll {
            get {
                return ResourceManager.GetString("ConfirmAssociateAll", resourceCulture);
            }
        }
        
        internal static string ConfirmDelete {
            get {
                return ResourceManager.GetString("ConfirmDelete", resourceCulture);
            }
        }
        
        internal static string Confirmed {
            get {
                return ResourceManager.GetString("Confirmed", resourceCulture);
            }
        }
        
        internal static string ConfirmOverwrite {
            get {
                return ResourceManager.GetString("ConfirmOverwrite", resourceCulture);
            }
        }
        
        internal static string ConfirmRemove {
            get {
                return ResourceManager.GetString("ConfirmRemove", resourceCulture);
            }
        }
        
        internal static string ConfirmStringSameAsAbove {
            get {
                return ResourceManager.GetString("ConfirmStringSameAsAbove", resourceCulture);
            }
        }
        
        internal static string Confirmthepresence {
            get {
                return ResourceManager.GetString("Confirmthepresence", resourceCulture);
            }
        }
        
        internal static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        internal static string Connection {
            get {
                return ResourceManager.GetString("Connection", resourceCulture);
            }
        }
        
        internal static string ConnectionLost {
            get {
                return ResourceManager.GetString("ConnectionLost", resourceCulture);
            }
        }
        
        internal static string ConnectionLostDetail {
            get {
                return ResourceManager.GetString("ConnectionLostDetail", resourceCulture);
            }
        }

        internal static string Connections {
            get {
                return ResourceManager.GetString("Connections", resourceCulture);
            }
        }

        internal static string ConnectionStates {
            get {
                return ResourceManager.GetString("ConnectionStates", resourceCulture);
            }
        }
        
        internal static string ConnectSeverFailed {
            get {
                return ResourceManager.GetString("ConnectSeverFailed", resourceCulture);
            }
        }
        
        internal static string Content {
            get {
                return ResourceManager.GetString("Content", resourceCulture);
            }
        }
        
        internal static string ContinueOffline {
            get {
                return ResourceManager.GetString("ContinueOffline", resourceCulture);
            }
        }
        
        internal static string Control {
            get {
                return ResourceManager.GetString("Control", resourceCulture);
            }
        }
        
        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        internal static string CountDown {
            get {
                return ResourceManager.GetString("CountDown", resourceCulture);
            }
        }
        
        internal static string CountEverySpeaker {
            get {
                return ResourceManager.GetString("CountEverySpeaker", resourceCulture);
            }
        }
        
        internal static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }
        
        internal static string CountUp {
            get {
                return ResourceManager.GetString("CountUp", resourceCulture);
            }
        }
        
        internal static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }
        
        internal static string CreateMeeting {
            get {
                return ResourceManager.GetString("CreateMeeting", resourceCulture);
            }
        }
        
        internal static string CreateNew {
            get {
                return ResourceManager.GetString("CreateNew", resourceCulture);
            }
        }
        
        internal static string CreateSynoptic {
            get {
                return ResourceManager.GetString("CreateSynoptic", resourceCulture);
            }
        }
        
        internal static string CreatingNewSynopticFailed {
            get {
                return ResourceManager.GetString("CreatingNewSynopticFailed", resourceCulture);
            }
        }
        
        internal static string CUConnectionLostWarning {
            get {
                return ResourceManager.GetString("CUConnectionLostWarning", resourceCulture);
            }
        }
        
        internal static string CurrentAudioConfig {
            get {
                return ResourceManager.GetString("CurrentAudioConfig", resourceCulture);
            }
        }
        
        internal static string CurrentLanguages {
            get {
                return ResourceManager.GetString("CurrentLanguages", resourceCulture);
            }
        }
        
        internal static string CurrentLSVolume {
            get {
                return ResourceManager.GetString("CurrentLSVolume", resourceCulture);
            }
        }
        
        internal static string CurrentMeetingTitle {
            get {
                return ResourceManager.GetString("CurrentMeetingTitle", resourceCulture);
            }
        }
        
        internal static string CurrentNumber {
            get {
                return ResourceManager.GetString("CurrentNumber", resourceCulture);
            }
        }
        
        internal static string CurrentRoom {
            get {
                return ResourceManager.GetString("CurrentRoom", resourceCulture);
            }
        }
        
        internal static string CurrentRunningConfigurations {
            get {
                return ResourceManager.GetString("CurrentRunningConfigurations", resourceCulture);
            }
        }
        
        internal static string CurrentTcastNotReadyWantStart {
            get {
                return ResourceManager.GetString("CurrentTcastNotReadyWantStart", resourceCulture);
            }
        }
        
        internal static string CurrentTemplate {
            get {
                return ResourceManager.GetString("CurrentTemplate", resourceCulture);
            }
        }
        
        internal static string CurrentType {
            get {
                return ResourceManager.GetString("CurrentType", resourceCulture);
            }
        }

        internal static string CustomIDCStartUpScreen {
            get {
                return ResourceManager.GetString("CustomIDCStartUpScreen", resourceCulture);
            }
        }
        
        internal static string CustomizeSignageScreenColor {
            get {
                return ResourceManager.GetString("CustomizeSignageScreenColor", resourceCulture);
            }
        }
        
        internal static string CustomizeSignageScreenColorDetail {
            get {
                return ResourceManager.GetString("CustomizeSignageScreenColorDetail", resourceCulture);
            }
        }
        
        internal static string CustomizeSignageScreenFontSize {
            get {
                return ResourceManager.GetString("CustomizeSignageScreenFontSize", resourceCulture);
            }
        }
        
        internal static string CustomizeSignageScreenFontSizeDetail {
            get {
                return ResourceManager.GetString("CustomizeSignageScreenFontSizeDetail", resourceCulture);
            }
        }
        
        internal static string Dante {
            get {
                return ResourceManager.GetString("Dante", resourceCulture);
            }
        }
        
        internal static string DanteInputs {
            get {
                return ResourceManager.GetString("DanteInputs", resourceCulture);
            }
        }
        
        internal static string DanteOutputs {
            get {
                return ResourceManager.GetString("DanteOutputs", resourceCulture);
            }
        }
        
        internal static string Database {
            get {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }
        
        internal static string DatabaseConnection {
            get {
                return ResourceManager.GetString("DatabaseConnection", resourceCulture);
            }
        }
        
        internal static string DatabaseConnectionFault {
            get {
                return ResourceManager.GetString("DatabaseConnectionFault", resourceCulture);
            }
        }
        
        internal static string DatabaseConnectionLost {
            get {
                return ResourceManager.GetString("DatabaseConnectionLost", resourceCulture);
            }
        }
        
        internal static string DatabaseConnectionLostDetail {
            get {
                return ResourceManager.GetString("DatabaseConnectionLostDetail", resourceCulture);
            }
        }
        
        internal static string DatabaseConnectionLostOffline {
            get {
                return ResourceManager.GetString("DatabaseConnectionLostOffline", resourceCulture);
            }
        }
        
        internal static string Databaseerror {
            get {
                return ResourceManager.GetString("Databaseerror", resourceCulture);
            }
        }
        
        internal static string DatabaseManagement {
            get {
                return ResourceManager.GetString("DatabaseManagement", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        internal static string DateOfBirth {
            get {
                return ResourceManager.GetString("DateOfBirth", resourceCulture);
            }
        }
        
        internal static string DateOfTheMeeting {
            get {
                return ResourceManager.GetString("DateOfTheMeeting", resourceCulture);
            }
        }
        
        internal static string DateTimeOccurred {
            get {
                return ResourceManager.GetString("DateTimeOccurred", resourceCulture);
            }
        }
        
        internal static string DateTimeResolved {
            get {
                return ResourceManager.GetString("DateTimeResolved", resourceCulture);
            }
        }
        
        internal static string Deactivate {
            get {
                return ResourceManager.GetString("Deactivate", resourceCulture);
            }
        }
        
        internal static string DeactivateUnit {
            get {
                return ResourceManager.GetString("DeactivateUnit", resourceCulture);
            }
        }
        
        internal static string DecreaseFontsize {
            get {
                return ResourceManager.GetString("DecreaseFontsize", resourceCulture);
            }
        }
        
        internal static string DecreaseIndent {
            get {
                return ResourceManager.GetString("DecreaseIndent", resourceCulture);
            }
        }
        
        internal static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        internal static string DefaultBitmap {
            get {
                return ResourceManager.GetString("DefaultBitmap", resourceCulture);
            }
        }
        
        internal static string DefaultConfig {
            get {
                return ResourceManager.GetString("DefaultConfig", resourceCulture);
            }
        }

        internal static string defaultLanguage {
            get {
                return ResourceManager.GetString("defaultLanguage", resourceCulture);
            }
        }

        internal static string DefaultLSVolume {
            get {
                return ResourceManager.GetString("DefaultLSVolume", resourceCulture);
            }
        }
        
        internal static string DefaultNameplate {
            get {
                return ResourceManager.GetString("DefaultNameplate", resourceCulture);
            }
        }
        
        internal static string DefaultTemplate {
            get {
                return ResourceManager.GetString("DefaultTemplate", resourceCulture);
            }
        }
        
        internal static string DefaultView {
            get {
                return ResourceManager.GetString("DefaultView", resourceCulture);
            }
        }
        
        internal static string Define {
            get {
                return ResourceManager.GetString("Define", resourceCulture);
            }
        }
        
        internal static string DefineMajority {
            get {
                return ResourceManager.GetString("DefineMajority", resourceCulture);
            }
        }
        
        internal static string DefineQuorum {
            get {
                return ResourceManager.GetString("DefineQuorum", resourceCulture);
            }
        }

        internal static string Delegate {
            get {
                return ResourceManager.GetString("Delegate", resourceCulture);
            }
        }
        
        internal static string DelegateAndTimer {
            get {
                return ResourceManager.GetString("DelegateAndTimer", resourceCulture);
            }
        }
        
        internal static string DelegateCannotAdd {
            get {
                return ResourceManager.GetString("DelegateCannotAdd", resourceCulture);
            }
        }
        
        internal static string DelegateCannotAddToGroup {
            get {
                return ResourceManager.GetString("DelegateCannotAddToGroup", resourceCulture);
            }
        }
        
        internal static string DelegateCannotEdit {
            get {
                return ResourceManager.GetString("DelegateCannotEdit", resourceCulture);
            }
        }
        
        internal static string DelegateCannotRemove {
            get {
                return ResourceManager.GetString("DelegateCannotRemove", resourceCulture);
            }
        }
        
        internal static string DelegateCannotRemoveFromGroup {
            get {
                return ResourceManager.GetString("DelegateCannotRemoveFromGroup", resourceCulture);
            }
        }
        
        internal static string DelegateFirstNameExport {
            get {
                return ResourceManager.GetString("DelegateFirstNameExport", resourceCulture);
            }
        }
        
        internal static string DelegateGroupSpeechTime {
            get {
                return ResourceManager.GetString("DelegateGroupSpeechTime", resourceCulture);
            }
        }
        
        internal static string DelegateIdentification {
            get {
                return ResourceManager.GetString("DelegateIdentification", resourceCulture);
            }
        }
        
        internal static string DelegateInformation {
            get {
                return ResourceManager.GetString("DelegateInformation", resourceCulture);
            }
        }
        
        internal static string DelegateLastActivationTimeStampExport {
            get {
                return ResourceManager.GetString("DelegateLastActivationTimeStampExport", resourceCulture);
            }
        }
        
        internal static string DelegateLastLoginExport {
            get {
                return ResourceManager.GetString("DelegateLastLoginExport", resourceCulture);
            }
        }
        
        internal static string DelegateLastRequestTimeStampExport {
            get {
                return ResourceManager.GetString("DelegateLastRequestTimeStampExport", resourceCulture);
            }
        }
    }
}
