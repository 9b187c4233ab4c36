namespace Localization {
    internal partial class Clients {
        
        internal static string PresenceDeterminedByOption_5 {
            get {
                return ResourceManager.GetString("PresenceDeterminedByOption_5", resourceCulture);
            }
        }
        
        internal static string PresenceNotice {
            get {
                return ResourceManager.GetString("PresenceNotice", resourceCulture);
            }
        }
        
        internal static string PresentChecking {
            get {
                return ResourceManager.GetString("PresentChecking", resourceCulture);
            }
        }
        
        internal static string PresentDelegate1 {
            get {
                return ResourceManager.GetString("PresentDelegate1", resourceCulture);
            }
        }
        
        internal static string PresentDelegate2 {
            get {
                return ResourceManager.GetString("PresentDelegate2", resourceCulture);
            }
        }
        
        internal static string PresentDelegate3 {
            get {
                return ResourceManager.GetString("PresentDelegate3", resourceCulture);
            }
        }
        
        internal static string PresentDelegateList {
            get {
                return ResourceManager.GetString("PresentDelegateList", resourceCulture);
            }
        }
        
        internal static string PresentMeetingUser {
            get {
                return ResourceManager.GetString("PresentMeetingUser", resourceCulture);
            }
        }
        
        internal static string PresentMeetingUserWithVotingRight {
            get {
                return ResourceManager.GetString("PresentMeetingUserWithVotingRight", resourceCulture);
            }
        }
        
        internal static string Preset {
            get {
                return ResourceManager.GetString("Preset", resourceCulture);
            }
        }
        
        internal static string PresetOnCU {
            get {
                return ResourceManager.GetString("PresetOnCU", resourceCulture);
            }
        }
        
        internal static string Presets {
            get {
                return ResourceManager.GetString("Presets", resourceCulture);
            }
        }
        
        internal static string PresetVerificationWarning {
            get {
                return ResourceManager.GetString("PresetVerificationWarning", resourceCulture);
            }
        }
        
        internal static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        internal static string Previous {
            get {
                return ResourceManager.GetString("Previous", resourceCulture);
            }
        }
        
        internal static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        internal static string PrintAfterVotingStopped {
            get {
                return ResourceManager.GetString("PrintAfterVotingStopped", resourceCulture);
            }
        }
        
        internal static string PrintBadgeLog {
            get {
                return ResourceManager.GetString("PrintBadgeLog", resourceCulture);
            }
        }
        
        internal static string PrintDelegates {
            get {
                return ResourceManager.GetString("PrintDelegates", resourceCulture);
            }
        }
        
        internal static string PrintDialog {
            get {
                return ResourceManager.GetString("PrintDialog", resourceCulture);
            }
        }
        
        internal static string PrintEntire {
            get {
                return ResourceManager.GetString("PrintEntire", resourceCulture);
            }
        }
        
        internal static string Printer {
            get {
                return ResourceManager.GetString("Printer", resourceCulture);
            }
        }
        
        internal static string Printers {
            get {
                return ResourceManager.GetString("Printers", resourceCulture);
            }
        }
        
        internal static string PrinterSetting {
            get {
                return ResourceManager.GetString("PrinterSetting", resourceCulture);
            }
        }
        
        internal static string PrintSaveStatistics {
            get {
                return ResourceManager.GetString("PrintSaveStatistics", resourceCulture);
            }
        }
        
        internal static string PrintSettings {
            get {
                return ResourceManager.GetString("PrintSettings", resourceCulture);
            }
        }
        
        internal static string PrintWithoutPreview {
            get {
                return ResourceManager.GetString("PrintWithoutPreview", resourceCulture);
            }
        }
        
        internal static string PriorityShort {
            get {
                return ResourceManager.GetString("PriorityShort", resourceCulture);
            }
        }
        
        internal static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        internal static string ProductLabel {
            get {
                return ResourceManager.GetString("ProductLabel", resourceCulture);
            }
        }
        
        internal static string Project {
            get {
                return ResourceManager.GetString("Project", resourceCulture);
            }
        }
        
        internal static string Projects {
            get {
                return ResourceManager.GetString("Projects", resourceCulture);
            }
        }
        
        internal static string ProjectSummary {
            get {
                return ResourceManager.GetString("ProjectSummary", resourceCulture);
            }
        }
        
        internal static string Protected {
            get {
                return ResourceManager.GetString("Protected", resourceCulture);
            }
        }
        
        internal static string Push {
            get {
                return ResourceManager.GetString("Push", resourceCulture);
            }
        }
        
        internal static string PutCardOnReader {
            get {
                return ResourceManager.GetString("PutCardOnReader", resourceCulture);
            }
        }
        
        internal static string QrorumExport {
            get {
                return ResourceManager.GetString("QrorumExport", resourceCulture);
            }
        }
        
        internal static string Quality {
            get {
                return ResourceManager.GetString("Quality", resourceCulture);
            }
        }
        
        internal static string Qualityindication {
            get {
                return ResourceManager.GetString("Qualityindication", resourceCulture);
            }
        }
        
        internal static string QualityLowerThanThreshold {
            get {
                return ResourceManager.GetString("QualityLowerThanThreshold", resourceCulture);
            }
        }
        
        internal static string QuitSignageCaption {
            get {
                return ResourceManager.GetString("QuitSignageCaption", resourceCulture);
            }
        }
        
        internal static string QuitSignageMessage {
            get {
                return ResourceManager.GetString("QuitSignageMessage", resourceCulture);
            }
        }
        
        internal static string Quorum {
            get {
                return ResourceManager.GetString("Quorum", resourceCulture);
            }
        }
        
        internal static string Quorumfailed {
            get {
                return ResourceManager.GetString("Quorumfailed", resourceCulture);
            }
        }
        
        internal static string QuorumMsgFontSize {
            get {
                return ResourceManager.GetString("QuorumMsgFontSize", resourceCulture);
            }
        }
        
        internal static string QuorumNotice {
            get {
                return ResourceManager.GetString("QuorumNotice", resourceCulture);
            }
        }
        
        internal static string QuorumNotOK {
            get {
                return ResourceManager.GetString("QuorumNotOK", resourceCulture);
            }
        }
        
        internal static string RadioFrequency {
            get {
                return ResourceManager.GetString("RadioFrequency", resourceCulture);
            }
        }
        
        internal static string Raw {
            get {
                return ResourceManager.GetString("Raw", resourceCulture);
            }
        }
        
        internal static string Reactivate {
            get {
                return ResourceManager.GetString("Reactivate", resourceCulture);
            }
        }
        
        internal static string ReactivateBtn {
            get {
                return ResourceManager.GetString("ReactivateBtn", resourceCulture);
            }
        }
        
        internal static string ReactivateBtnToolTip {
            get {
                return ResourceManager.GetString("ReactivateBtnToolTip", resourceCulture);
            }
        }
        
        internal static string Read {
            get {
                return ResourceManager.GetString("Read", resourceCulture);
            }
        }
        
        internal static string ReadableXml {
            get {
                return ResourceManager.GetString("ReadableXml", resourceCulture);
            }
        }
        
        internal static string ReadCardError {
            get {
                return ResourceManager.GetString("ReadCardError", resourceCulture);
            }
        }
        
        internal static string ReadFromBadge {
            get {
                return ResourceManager.GetString("ReadFromBadge", resourceCulture);
            }
        }
        
        internal static string ReadMe {
            get {
                return ResourceManager.GetString("ReadMe", resourceCulture);
            }
        }
        
        internal static string ReadmeFileIsTooBig {
            get {
                return ResourceManager.GetString("ReadmeFileIsTooBig", resourceCulture);
            }
        }
        
        internal static string ReadToolTip {
            get {
                return ResourceManager.GetString("ReadToolTip", resourceCulture);
            }
        }
        
        internal static string RealTime {
            get {
                return ResourceManager.GetString("RealTime", resourceCulture);
            }
        }
        
        internal static string RealTimeOff {
            get {
                return ResourceManager.GetString("RealTimeOff", resourceCulture);
            }
        }
        
        internal static string RealTimeOn {
            get {
                return ResourceManager.GetString("RealTimeOn", resourceCulture);
            }
        }
        
        internal static string RecentlyOpenedMeetings {
            get {
                return ResourceManager.GetString("RecentlyOpenedMeetings", resourceCulture);
            }
        }
        
        internal static string RecommendChairman {
            get {
                return ResourceManager.GetString("RecommendChairman", resourceCulture);
            }
        }
        
        internal static string RecommendPriority {
            get {
                return ResourceManager.GetString("RecommendPriority", resourceCulture);
            }
        }
        
        internal static string Reference {
            get {
                return ResourceManager.GetString("Reference", resourceCulture);
            }
        }
        
        internal static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        internal static string RefreshReaders {
            get {
                return ResourceManager.GetString("RefreshReaders", resourceCulture);
            }
        }
        
        internal static string RegisterAsRequestMaster {
            get {
                return ResourceManager.GetString("RegisterAsRequestMaster", resourceCulture);
            }
        }
        
        internal static string RegisterasVotingMaster {
            get {
                return ResourceManager.GetString("RegisterasVotingMaster", resourceCulture);
            }
        }
        
        internal static string Registration {
            get {
                return ResourceManager.GetString("Registration", resourceCulture);
            }
        }
        
        internal static string Relative {
            get {
                return ResourceManager.GetString("Relative", resourceCulture);
            }
        }
        
        internal static string Relay {
            get {
                return ResourceManager.GetString("Relay", resourceCulture);
            }
        }
        
        internal static string RelayAplyinBooth {
            get {
                return ResourceManager.GetString("RelayAplyinBooth", resourceCulture);
            }
        }
        
        internal static string RelayApplyforAllBooth {
            get {
                return ResourceManager.GetString("RelayApplyforAllBooth", resourceCulture);
            }
        }
        
        internal static string Relays {
            get {
                return ResourceManager.GetString("Relays", resourceCulture);
            }
        }
        
        internal static string ReLoginBeforeVoteExport {
            get {
                return ResourceManager.GetString("ReLoginBeforeVoteExport", resourceCulture);
            }
        }
        
        internal static string ReLoginRequiredForVote {
            get {
                return ResourceManager.GetString("ReLoginRequiredForVote", resourceCulture);
            }
        }
        
        internal static string RemainingRequestList {
            get {
                return ResourceManager.GetString("RemainingRequestList", resourceCulture);
            }
        }
        
        internal static string RemainsOn {
            get {
                return ResourceManager.GetString("RemainsOn", resourceCulture);
            }
        }
        
        internal static string RememberServer {
            get {
                return ResourceManager.GetString("RememberServer", resourceCulture);
            }
        }
        
        internal static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        internal static string RemoveAll {
            get {
                return ResourceManager.GetString("RemoveAll", resourceCulture);
            }
        }
        
        internal static string RemoveAllProblems {
            get {
                return ResourceManager.GetString("RemoveAllProblems", resourceCulture);
            }
        }
        
        internal static string RemoveAmbianceGroup {
            get {
                return ResourceManager.GetString("RemoveAmbianceGroup", resourceCulture);
            }
        }
        
        internal static string RemoveFilter {
            get {
                return ResourceManager.GetString("RemoveFilter", resourceCulture);
            }
        }
        
        internal static string RemoveFingerPrintMessage {
            get {
                return ResourceManager.GetString("RemoveFingerPrintMessage", resourceCulture);
            }
        }
        
        internal static string RemoveFromGroup {
            get {
                return ResourceManager.GetString("RemoveFromGroup", resourceCulture);
            }
        }
        
        internal static string RemoveFromMeeting {
            get {
                return ResourceManager.GetString("RemoveFromMeeting", resourceCulture);
            }
        }
        
        internal static string RemoveIntercom {
            get {
                return ResourceManager.GetString("RemoveIntercom", resourceCulture);
            }
        }
        
        internal static string RemoveNodes {
            get {
                return ResourceManager.GetString("RemoveNodes", resourceCulture);
            }
        }
        
        internal static string RemoveResolvedProblems {
            get {
                return ResourceManager.GetString("RemoveResolvedProblems", resourceCulture);
            }
        }
        
        internal static string RemoveSelectedNodes {
            get {
                return ResourceManager.GetString("RemoveSelectedNodes", resourceCulture);
            }
        }
        
        internal static string RemoveSelectedSeat {
            get {
                return ResourceManager.GetString("RemoveSelectedSeat", resourceCulture);
            }
        }
        
        internal static string RemoveShortcut {
            get {
                return ResourceManager.GetString("RemoveShortcut", resourceCulture);
            }
        }
        
        internal static string RemoveUser {
            get {
                return ResourceManager.GetString("RemoveUser", resourceCulture);
            }
        }
        
        internal static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        internal static string RepeatPresetNameMsg {
            get {
                return ResourceManager.GetString("RepeatPresetNameMsg", resourceCulture);
            }
        }
        
        internal static string Repeatthefingerprint {
            get {
                return ResourceManager.GetString("Repeatthefingerprint", resourceCulture);
            }
        }
        
        internal static string RepeattheKeypad {
            get {
                return ResourceManager.GetString("RepeattheKeypad", resourceCulture);
            }
        }
        
        internal static string Replier {
            get {
                return ResourceManager.GetString("Replier", resourceCulture);
            }
        }
        
        internal static string Reply {
            get {
                return ResourceManager.GetString("Reply", resourceCulture);
            }
        }
        
        internal static string ReplyList {
            get {
                return ResourceManager.GetString("ReplyList", resourceCulture);
            }
        }
        
        internal static string ReportGenerator {
            get {
                return ResourceManager.GetString("ReportGenerator", resourceCulture);
            }
        }
        
        internal static string Request {
            get {
                return ResourceManager.GetString("Request", resourceCulture);
            }
        }
        
        internal static string Request1 {
            get {
                return ResourceManager.GetString("Request1", resourceCulture);
            }
        }
        
        internal static string Request2 {
            get {
                return ResourceManager.GetString("Request2", resourceCulture);
            }
        }
        
        internal static string Request3 {
            get {
                return ResourceManager.GetString("Request3", resourceCulture);
            }
        }
        
        internal static string RequestDuration {
            get {
                return ResourceManager.GetString("RequestDuration", resourceCulture);
            }
        }
        
        internal static string RequestList {
            get {
                return ResourceManager.GetString("RequestList", resourceCulture);
            }
        }
        
        internal static string RequestListFontColour {
            get {
                return ResourceManager.GetString("RequestListFontColour", resourceCulture);
            }
        }
        
        internal static string RequestListFontSize {
            get {
                return ResourceManager.GetString("RequestListFontSize", resourceCulture);
            }
        }
        
        internal static string RequestMasterTooltip {
            get {
                return ResourceManager.GetString("RequestMasterTooltip", resourceCulture);
            }
        }
        
        internal static string RequestMessage {
            get {
                return ResourceManager.GetString("RequestMessage", resourceCulture);
            }
        }
        
        internal static string RequestNotcie {
            get {
                return ResourceManager.GetString("RequestNotcie", resourceCulture);
            }
        }
        
        internal static string RequestOff {
            get {
                return ResourceManager.GetString("RequestOff", resourceCulture);
            }
        }
        
        internal static string RequestOn {
            get {
                return ResourceManager.GetString("RequestOn", resourceCulture);
            }
        }
        
        internal static string Requests {
            get {
                return ResourceManager.GetString("Requests", resourceCulture);
            }
        }
        
        internal static string RequestSession {
            get {
                return ResourceManager.GetString("RequestSession", resourceCulture);
            }
        }
        
        internal static string RequestSessionInProgress {
            get {
                return ResourceManager.GetString("RequestSessionInProgress", resourceCulture);
            }
        }
        
        internal static string RequestSessionMaster {
            get {
                return ResourceManager.GetString("RequestSessionMaster", resourceCulture);
            }
        }
        
        internal static string RequestSessionMgmt {
            get {
                return ResourceManager.GetString("RequestSessionMgmt", resourceCulture);
            }
        }
        
        internal static string RequestSessionOngoing {
            get {
                return ResourceManager.GetString("RequestSessionOngoing", resourceCulture);
            }
        }
        
        internal static string RequestTime {
            get {
                return ResourceManager.GetString("RequestTime", resourceCulture);
            }
        }
        
        internal static string RequestTurn {
            get {
                return ResourceManager.GetString("RequestTurn", resourceCulture);
            }
        }
        
        internal static string RequiredCount {
            get {
                return ResourceManager.GetString("RequiredCount", resourceCulture);
            }
        }
        
        internal static string ResanFingerPrint {
            get {
                return ResourceManager.GetString("ResanFingerPrint", resourceCulture);
            }
        }
        
        internal static string Rescan {
            get {
                return ResourceManager.GetString("Rescan", resourceCulture);
            }
        }
        
        internal static string ResendMeeting {
            get {
                return ResourceManager.GetString("ResendMeeting", resourceCulture);
            }
        }
        
        internal static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        internal static string ResetAgendaTimers {
            get {
                return ResourceManager.GetString("ResetAgendaTimers", resourceCulture);
            }
        }
        
        internal static string ResetAll {
            get {
                return ResourceManager.GetString("ResetAll", resourceCulture);
            }
        }
        
        internal static string ResetAllAssociations {
            get {
                return ResourceManager.GetString("ResetAllAssociations", resourceCulture);
            }
        }
        
        internal static string ResetAssociationsForSelectedNodes {
            get {
                return ResourceManager.GetString("ResetAssociationsForSelectedNodes", resourceCulture);
            }
        }
        
        internal static string ResetAssociationsForSelectedUnits {
            get {
                return ResourceManager.GetString("ResetAssociationsForSelectedUnits", resourceCulture);
            }
        }
        
        internal static string ResetCurrentImage {
            get {
                return ResourceManager.GetString("ResetCurrentImage", resourceCulture);
            }
        }
        
        internal static string ResetDefaultFontSize {
            get {
                return ResourceManager.GetString("ResetDefaultFontSize", resourceCulture);
            }
        }
        
        internal static string ResetDelegateTimers {
            get {
                return ResourceManager.GetString("ResetDelegateTimers", resourceCulture);
            }
        }
        
        internal static string ResetDisplay {
            get {
                return ResourceManager.GetString("ResetDisplay", resourceCulture);
            }
        }
        
        internal static string ResetFontsize {
            get {
                return ResourceManager.GetString("ResetFontsize", resourceCulture);
            }
        }
        
        internal static string ResetGroupTimers {
            get {
                return ResourceManager.GetString("ResetGroupTimers", resourceCulture);
            }
        }
        
        internal static string ResetMeetingTimer {
            get {
                return ResourceManager.GetString("ResetMeetingTimer", resourceCulture);
            }
        }
        
        internal static string ResetSelectedGroup {
            get {
                return ResourceManager.GetString("ResetSelectedGroup", resourceCulture);
            }
        }
        
        internal static string ResetTimers {
            get {
                return ResourceManager.GetString("ResetTimers", resourceCulture);
            }
        }
        
        internal static string ResetTimerSwitchOff {
            get {
                return ResourceManager.GetString("ResetTimerSwitchOff", resourceCulture);
            }
        }
        
        internal static string Restart {
            get {
                return ResourceManager.GetString("Restart", resourceCulture);
            }
        }
        
        internal static string Result {
            get {
                return ResourceManager.GetString("Result", resourceCulture);
            }
        }
        
        internal static string Resume {
            get {
                return ResourceManager.GetString("Resume", resourceCulture);
            }
        }
        
        internal static string ResumeInit {
            get {
                return ResourceManager.GetString("ResumeInit", resourceCulture);
            }
        }
        
        internal static string ResumeMeeting {
            get {
                return ResourceManager.GetString("ResumeMeeting", resourceCulture);
            }
        }
        
        internal static string Retrieve {
            get {
                return ResourceManager.GetString("Retrieve", resourceCulture);
            }
        }
        
        internal static string RetrieveInitialization {
            get {
                return ResourceManager.GetString("RetrieveInitialization", resourceCulture);
            }
        }
        
        internal static string RetrieveResult {
            get {
                return ResourceManager.GetString("RetrieveResult", resourceCulture);
            }
        }
        
        internal static string RetsetDefaultColor {
            get {
                return ResourceManager.GetString("RetsetDefaultColor", resourceCulture);
            }
        }
        
        internal static string Return {
            get {
                return ResourceManager.GetString("Return", resourceCulture);
            }
        }
        
        internal static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        internal static string RightIndexThumb {
            get {
                return ResourceManager.GetString("RightIndexThumb", resourceCulture);
            }
        }
        
        internal static string RightThumb {
            get {
                return ResourceManager.GetString("RightThumb", resourceCulture);
            }
        }
        
        internal static string Room {
            get {
                return ResourceManager.GetString("Room", resourceCulture);
            }
        }
        
        internal static string RoomEditingMessage {
            get {
                return ResourceManager.GetString("RoomEditingMessage", resourceCulture);
            }
        }
        
        internal static string RoomInEditMode {
            get {
                return ResourceManager.GetString("RoomInEditMode", resourceCulture);
            }
        }
        
        internal static string RoomInitializing {
            get {
                return ResourceManager.GetString("RoomInitializing", resourceCulture);
            }
        }
        
        internal static string RoomServiceState {
            get {
                return ResourceManager.GetString("RoomServiceState", resourceCulture);
            }
        }
        
        internal static string RoomSynoptics {
            get {
                return ResourceManager.GetString("RoomSynoptics", resourceCulture);
            }
        }
        
        internal static string RoomWithoutSynoptic {
            get {
                return ResourceManager.GetString("RoomWithoutSynoptic", resourceCulture);
            }
        }
        
        internal static string RoomWithSynoptic {
            get {
                return ResourceManager.GetString("RoomWithSynoptic", resourceCulture);
            }
        }
        
        internal static string Routing {
            get {
                return ResourceManager.GetString("Routing", resourceCulture);
            }
        }
        
        internal static string RoutingControl {
            get {
                return ResourceManager.GetString("RoutingControl", resourceCulture);
            }
        }
        
        internal static string RoutingGroups {
            get {
                return ResourceManager.GetString("RoutingGroups", resourceCulture);
            }
        }
        
        internal static string RoutingInputGroups {
            get {
                return ResourceManager.GetString("RoutingInputGroups", resourceCulture);
            }
        }
        
        internal static string RoutingInputs {
            get {
                return ResourceManager.GetString("RoutingInputs", resourceCulture);
            }
        }
        
        internal static string RoutingOutputGroups {
            get {
                return ResourceManager.GetString("RoutingOutputGroups", resourceCulture);
            }
        }
        
        internal static string RoutingOutputs {
            get {
                return ResourceManager.GetString("RoutingOutputs", resourceCulture);
            }
        }
        
        internal static string Running {
            get {
                return ResourceManager.GetString("Running", resourceCulture);
            }
        }
        
        internal static string SameConfigName {
            get {
                return ResourceManager.GetString("SameConfigName", resourceCulture);
            }
        }
        
        internal static string SameNameWaring {
            get {
                return ResourceManager.GetString("SameNameWaring", resourceCulture);
            }
        }
        
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string SaveAndSend {
            get {
                return ResourceManager.GetString("SaveAndSend", resourceCulture);
            }
        }
        
        internal static string SaveAs {
            get {
                return ResourceManager.GetString("SaveAs", resourceCulture);
            }
        }
        
        internal static string SaveAsTemplate {
            get {
                return ResourceManager.GetString("SaveAsTemplate", resourceCulture);
            }
        }
        
        internal static string SaveAsTemplateMeetingQ {
            get {
                return ResourceManager.GetString("SaveAsTemplateMeetingQ", resourceCulture);
            }
        }
        
        internal static string SaveAudioConfigFail {
            get {
                return ResourceManager.GetString("SaveAudioConfigFail", resourceCulture);
            }
        }
        
        internal static string SaveAuthorityFail {
            get {
                return ResourceManager.GetString("SaveAuthorityFail", resourceCulture);
            }
        }
        
        internal static string SaveChanges {
            get {
                return ResourceManager.GetString("SaveChanges", resourceCulture);
            }
        }
        
        internal static string SaveConfig {
            get {
                return ResourceManager.GetString("SaveConfig", resourceCulture);
            }
        }
        
        internal static string SaveConfigureSettings {
            get {
                return ResourceManager.GetString("SaveConfigureSettings", resourceCulture);
            }
        }
        
        internal static string SaveCurrentConfig {
            get {
                return ResourceManager.GetString("SaveCurrentConfig", resourceCulture);
            }
        }
        
        internal static string SaveDelegate {
            get {
                return ResourceManager.GetString("SaveDelegate", resourceCulture);
            }
        }
        
        internal static string SaveDelegateFail {
            get {
                return ResourceManager.GetString("SaveDelegateFail", resourceCulture);
            }
        }
        
        internal static string SaveDocument {
            get {
                return ResourceManager.GetString("SaveDocument", resourceCulture);
            }
        }
        
        internal static string SaveFirst {
            get {
                return ResourceManager.GetString("SaveFirst", resourceCulture);
            }
        }
        
        internal static string SaveGroup {
            get {
                return ResourceManager.GetString("SaveGroup", resourceCulture);
            }
        }
        
        internal static string SaveLanguage {
            get {
                return ResourceManager.GetString("SaveLanguage", resourceCulture);
            }
        }
        
        internal static string SaveMeetingAsTemplate {
            get {
                return ResourceManager.GetString("SaveMeetingAsTemplate", resourceCulture);
            }
        }
        
        internal static string SaveMeetingQ {
            get {
                return ResourceManager.GetString("SaveMeetingQ", resourceCulture);
            }
        }
        
        internal static string SaveOptionalMsg {
            get {
                return ResourceManager.GetString("SaveOptionalMsg", resourceCulture);
            }
        }
        
        internal static string SavePresetMsg {
            get {
                return ResourceManager.GetString("SavePresetMsg", resourceCulture);
            }
        }
        
        internal static string SaveService {
            get {
                return ResourceManager.GetString("SaveService", resourceCulture);
            }
        }
        
        internal static string SaveShortcut {
            get {
                return ResourceManager.GetString("SaveShortcut", resourceCulture);
            }
        }
        
        internal static string SaveStatistics {
            get {
                return ResourceManager.GetString("SaveStatistics", resourceCulture);
            }
        }
        
        internal static string SaveSynopticQ {
            get {
                return ResourceManager.GetString("SaveSynopticQ", resourceCulture);
            }
        }
        
        internal static string SaveTemplateFail {
            get {
                return ResourceManager.GetString("SaveTemplateFail", resourceCulture);
            }
        }
        
        internal static string SaveVoteAgendaItemFirst {
            get {
                return ResourceManager.GetString("SaveVoteAgendaItemFirst", resourceCulture);
            }
        }
        
        internal static string SaveVotingTemplate {
            get {
                return ResourceManager.GetString("SaveVotingTemplate", resourceCulture);
            }
        }
        
        internal static string SaveWebsite {
            get {
                return ResourceManager.GetString("SaveWebsite", resourceCulture);
            }
        }
        
        internal static string ScreenAlreadySetup {
            get {
                return ResourceManager.GetString("ScreenAlreadySetup", resourceCulture);
            }
        }
        
        internal static string ScreenControl {
            get {
                return ResourceManager.GetString("ScreenControl", resourceCulture);
            }
        }
        
        internal static string ScreenLock {
            get {
                return ResourceManager.GetString("ScreenLock", resourceCulture);
            }
        }
        
        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        internal static string SearchPrinters {
            get {
                return ResourceManager.GetString("SearchPrinters", resourceCulture);
            }
        }
        
        internal static string Seat {
            get {
                return ResourceManager.GetString("Seat", resourceCulture);
            }
        }
        
        internal static string SeatID {
            get {
                return ResourceManager.GetString("SeatID", resourceCulture);
            }
        }
        
        internal static string SeatInputs {
            get {
                return ResourceManager.GetString("SeatInputs", resourceCulture);
            }
        }
        
        internal static string SeatList {
            get {
                return ResourceManager.GetString("SeatList", resourceCulture);
            }
        }
        
        internal static string SeatNumber {
            get {
                return ResourceManager.GetString("SeatNumber", resourceCulture);
            }
        }
        
        internal static string SeatNumberExport {
            get {
                return ResourceManager.GetString("SeatNumberExport", resourceCulture);
            }
        }
        
        internal static string SeatNumberInvalid {
            get {
                return ResourceManager.GetString("SeatNumberInvalid", resourceCulture);
            }
        }
        
        internal static string Seats {
            get {
                return ResourceManager.GetString("Seats", resourceCulture);
            }
        }
        
        internal static string SeatsInSystem {
            get {
                return ResourceManager.GetString("SeatsInSystem", resourceCulture);
            }
        }
        
        internal static string SeatView {
            get {
                return ResourceManager.GetString("SeatView", resourceCulture);
            }
        }
        
        internal static string Seconds {
            get {
                return ResourceManager.GetString("Seconds", resourceCulture);
            }
        }
        
        internal static string Secret {
            get {
                return ResourceManager.GetString("Secret", resourceCulture);
            }
        }
        
        internal static string SecretOptions {
            get {
                return ResourceManager.GetString("SecretOptions", resourceCulture);
            }
        }
        
        internal static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        internal static string SelectAllShortcut {
            get {
                return ResourceManager.GetString("SelectAllShortcut", resourceCulture);
            }
        }
        
        internal static string SelectARoom {
            get {
                return ResourceManager.GetString("SelectARoom", resourceCulture);
            }
        }
        
        internal static string SelectBCChannels {
            get {
                return ResourceManager.GetString("SelectBCChannels", resourceCulture);
            }
        }
        
        internal static string SelectDate {
            get {
                return ResourceManager.GetString("SelectDate", resourceCulture);
            }
        }
        
        internal static string SelectDefaultPrinter {
            get {
                return ResourceManager.GetString("SelectDefaultPrinter", resourceCulture);
            }
        }
        
        internal static string SelectDelegateFirst {
            get {
                return ResourceManager.GetString("SelectDelegateFirst", resourceCulture);
            }
        }
        
        internal static string Selected {
            get {
                return ResourceManager.GetString("Selected", resourceCulture);
            }
        }
        
        internal static string SelectedTimeOverlapOthers {
            get {
                return ResourceManager.GetString("SelectedTimeOverlapOthers", resourceCulture);
            }
        }
        
        internal static string SelectRecipients {
            get {
                return ResourceManager.GetString("SelectRecipients", resourceCulture);
            }
        }
        
        internal static string SelectVotingResult {
            get {
                return ResourceManager.GetString("SelectVotingResult", resourceCulture);
            }
        }
        
        internal static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        
        internal static string SendConfiguration {
            get {
                return ResourceManager.GetString("SendConfiguration", resourceCulture);
            }
        }
        
        internal static string SendCurrentConfigToCU {
            get {
                return ResourceManager.GetString("SendCurrentConfigToCU", resourceCulture);
            }
        }
        
        internal static string SendDocuments {
            get {
                return ResourceManager.GetString("SendDocuments", resourceCulture);
            }
        }
        
        internal static string SendFrom {
            get {
                return ResourceManager.GetString("SendFrom", resourceCulture);
            }
        }
        
        internal static string SendTo {
            get {
                return ResourceManager.GetString("SendTo", resourceCulture);
            }
        }
        
        internal static string SensitivityOffset {
            get {
                return ResourceManager.GetString("SensitivityOffset", resourceCulture);
            }
        }
        
        internal static string SentItems {
            get {
                return ResourceManager.GetString("SentItems", resourceCulture);
            }
        }
        
        internal static string SentTime {
            get {
                return ResourceManager.GetString("SentTime", resourceCulture);
            }
        }
        
        internal static string Sequence {
            get {
                return ResourceManager.GetString("Sequence", resourceCulture);
            }
        }
        
        internal static string SequenceNumberExp {
            get {
                return ResourceManager.GetString("SequenceNumberExp", resourceCulture);
            }
        }
        
        internal static string SequenceString {
            get {
                return ResourceManager.GetString("SequenceString", resourceCulture);
            }
        }
    }
}
