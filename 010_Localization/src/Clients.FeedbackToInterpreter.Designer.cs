namespace Localization {
    internal partial class Clients {
        
        internal static string FeedbackMessage {
            get {
                return ResourceManager.GetString("FeedbackMessage", resourceCulture);
            }
        }
        
        internal static string Field {
            get {
                return ResourceManager.GetString("Field", resourceCulture);
            }
        }
        
        internal static string Fields {
            get {
                return ResourceManager.GetString("Fields", resourceCulture);
            }
        }
        
        internal static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        internal static string FileError {
            get {
                return ResourceManager.GetString("FileError", resourceCulture);
            }
        }
        
        internal static string FileNameRepeated {
            get {
                return ResourceManager.GetString("FileNameRepeated", resourceCulture);
            }
        }
        
        internal static string FileOverSize {
            get {
                return ResourceManager.GetString("FileOverSize", resourceCulture);
            }
        }
        
        internal static string FileSizeLess50 {
            get {
                return ResourceManager.GetString("FileSizeLess50", resourceCulture);
            }
        }
        
        internal static string Fill {
            get {
                return ResourceManager.GetString("Fill", resourceCulture);
            }
        }
        
        internal static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        internal static string FilterAll {
            get {
                return ResourceManager.GetString("FilterAll", resourceCulture);
            }
        }
        
        internal static string FilterB {
            get {
                return ResourceManager.GetString("FilterB", resourceCulture);
            }
        }
        
        internal static string FilterC {
            get {
                return ResourceManager.GetString("FilterC", resourceCulture);
            }
        }
        
        internal static string FilterI {
            get {
                return ResourceManager.GetString("FilterI", resourceCulture);
            }
        }
        
        internal static string FilterLCD {
            get {
                return ResourceManager.GetString("FilterLCD", resourceCulture);
            }
        }
        
        internal static string FilterM {
            get {
                return ResourceManager.GetString("FilterM", resourceCulture);
            }
        }
        
        internal static string FilterName {
            get {
                return ResourceManager.GetString("FilterName", resourceCulture);
            }
        }
        
        internal static string FilterO {
            get {
                return ResourceManager.GetString("FilterO", resourceCulture);
            }
        }
        
        internal static string FilterS {
            get {
                return ResourceManager.GetString("FilterS", resourceCulture);
            }
        }
        
        internal static string FilterUnit {
            get {
                return ResourceManager.GetString("FilterUnit", resourceCulture);
            }
        }
        
        internal static string FilterV {
            get {
                return ResourceManager.GetString("FilterV", resourceCulture);
            }
        }
        
        internal static string FilterV5 {
            get {
                return ResourceManager.GetString("FilterV5", resourceCulture);
            }
        }
        
        internal static string FilterW {
            get {
                return ResourceManager.GetString("FilterW", resourceCulture);
            }
        }
        
        internal static string Find {
            get {
                return ResourceManager.GetString("Find", resourceCulture);
            }
        }
        
        internal static string FindShortcut {
            get {
                return ResourceManager.GetString("FindShortcut", resourceCulture);
            }
        }
        
        internal static string Fingerprint {
            get {
                return ResourceManager.GetString("Fingerprint", resourceCulture);
            }
        }
        
        internal static string Fingerprint_NeedMoreSamples {
            get {
                return ResourceManager.GetString("Fingerprint_NeedMoreSamples", resourceCulture);
            }
        }
        
        internal static string Fingerprintanalysis {
            get {
                return ResourceManager.GetString("Fingerprintanalysis", resourceCulture);
            }
        }
        
        internal static string FingerPrintScanning {
            get {
                return ResourceManager.GetString("FingerPrintScanning", resourceCulture);
            }
        }
        
        internal static string FingerPrintToolTip {
            get {
                return ResourceManager.GetString("FingerPrintToolTip", resourceCulture);
            }
        }
        
        internal static string Finish {
            get {
                return ResourceManager.GetString("Finish", resourceCulture);
            }
        }
        
        internal static string FinishMeeting {
            get {
                return ResourceManager.GetString("FinishMeeting", resourceCulture);
            }
        }
        
        internal static string FirstName {
            get {
                return ResourceManager.GetString("FirstName", resourceCulture);
            }
        }
        
        internal static string FirstTimeUseWizard {
            get {
                return ResourceManager.GetString("FirstTimeUseWizard", resourceCulture);
            }
        }
        
        internal static string FixedSeat {
            get {
                return ResourceManager.GetString("FixedSeat", resourceCulture);
            }
        }
        
        internal static string FixedSeatIgnoreBadge {
            get {
                return ResourceManager.GetString("FixedSeatIgnoreBadge", resourceCulture);
            }
        }
        
        internal static string FixedSeatIntroduceBadge {
            get {
                return ResourceManager.GetString("FixedSeatIntroduceBadge", resourceCulture);
            }
        }
        
        internal static string FloorIn {
            get {
                return ResourceManager.GetString("FloorIn", resourceCulture);
            }
        }
        
        internal static string FloorOut {
            get {
                return ResourceManager.GetString("FloorOut", resourceCulture);
            }
        }
        
        internal static string Font {
            get {
                return ResourceManager.GetString("Font", resourceCulture);
            }
        }
        
        internal static string FontsizeOfStartScreen {
            get {
                return ResourceManager.GetString("FontsizeOfStartScreen", resourceCulture);
            }
        }
        
        internal static string ForegroundColorOfStartScreen {
            get {
                return ResourceManager.GetString("ForegroundColorOfStartScreen", resourceCulture);
            }
        }
        
        internal static string Forward {
            get {
                return ResourceManager.GetString("Forward", resourceCulture);
            }
        }
        
        internal static string FourFingerPrint {
            get {
                return ResourceManager.GetString("FourFingerPrint", resourceCulture);
            }
        }
        
        internal static string FreeSeat {
            get {
                return ResourceManager.GetString("FreeSeat", resourceCulture);
            }
        }
        
        internal static string FreeSeatInsertBadge {
            get {
                return ResourceManager.GetString("FreeSeatInsertBadge", resourceCulture);
            }
        }
        
        internal static string FreeSeatOfExternalAuthentication {
            get {
                return ResourceManager.GetString("FreeSeatOfExternalAuthentication", resourceCulture);
            }
        }
        
        internal static string Frequency {
            get {
                return ResourceManager.GetString("Frequency", resourceCulture);
            }
        }
        
        internal static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        internal static string FromDate {
            get {
                return ResourceManager.GetString("FromDate", resourceCulture);
            }
        }
        
        internal static string FromDateLargerThanNow {
            get {
                return ResourceManager.GetString("FromDateLargerThanNow", resourceCulture);
            }
        }
        
        internal static string FromDateLargerThanTillDate {
            get {
                return ResourceManager.GetString("FromDateLargerThanTillDate", resourceCulture);
            }
        }
        
        internal static string FromDocList {
            get {
                return ResourceManager.GetString("FromDocList", resourceCulture);
            }
        }
        
        internal static string FromFileSys {
            get {
                return ResourceManager.GetString("FromFileSys", resourceCulture);
            }
        }
        
        internal static string FullBadge {
            get {
                return ResourceManager.GetString("FullBadge", resourceCulture);
            }
        }
        
        internal static string FullScreen {
            get {
                return ResourceManager.GetString("FullScreen", resourceCulture);
            }
        }
        
        internal static string GainReduction {
            get {
                return ResourceManager.GetString("GainReduction", resourceCulture);
            }
        }
        
        internal static string GainReductionToolTip {
            get {
                return ResourceManager.GetString("GainReductionToolTip", resourceCulture);
            }
        }
        
        internal static string GainSetting {
            get {
                return ResourceManager.GetString("GainSetting", resourceCulture);
            }
        }
        
        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        internal static string GeneralSettings {
            get {
                return ResourceManager.GetString("GeneralSettings", resourceCulture);
            }
        }
        
        internal static string Generate {
            get {
                return ResourceManager.GetString("Generate", resourceCulture);
            }
        }
        
        internal static string GenerateToolTip {
            get {
                return ResourceManager.GetString("GenerateToolTip", resourceCulture);
            }
        }
        
        internal static string GetUnitInformation {
            get {
                return ResourceManager.GetString("GetUnitInformation", resourceCulture);
            }
        }
        
        internal static string GlobalSpeechTime {
            get {
                return ResourceManager.GetString("GlobalSpeechTime", resourceCulture);
            }
        }
        
        internal static string GoTo {
            get {
                return ResourceManager.GetString("GoTo", resourceCulture);
            }
        }
        
        internal static string GotoDocument {
            get {
                return ResourceManager.GetString("GotoDocument", resourceCulture);
            }
        }
        
        internal static string GoToPage {
            get {
                return ResourceManager.GetString("GoToPage", resourceCulture);
            }
        }
        
        internal static string GrayDescription {
            get {
                return ResourceManager.GetString("GrayDescription", resourceCulture);
            }
        }
        
        internal static string GreenDescription {
            get {
                return ResourceManager.GetString("GreenDescription", resourceCulture);
            }
        }
        
        internal static string Grid {
            get {
                return ResourceManager.GetString("Grid", resourceCulture);
            }
        }
        
        internal static string GridSize {
            get {
                return ResourceManager.GetString("GridSize", resourceCulture);
            }
        }
        
        internal static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }
        
        internal static string Group1 {
            get {
                return ResourceManager.GetString("Group1", resourceCulture);
            }
        }
        
        internal static string Group2 {
            get {
                return ResourceManager.GetString("Group2", resourceCulture);
            }
        }
        
        internal static string Group3 {
            get {
                return ResourceManager.GetString("Group3", resourceCulture);
            }
        }
        
        internal static string Group4 {
            get {
                return ResourceManager.GetString("Group4", resourceCulture);
            }
        }
        
        internal static string Group5 {
            get {
                return ResourceManager.GetString("Group5", resourceCulture);
            }
        }
        
        internal static string Group6 {
            get {
                return ResourceManager.GetString("Group6", resourceCulture);
            }
        }
        
        internal static string GroupAlreadyExists {
            get {
                return ResourceManager.GetString("GroupAlreadyExists", resourceCulture);
            }
        }
        
        internal static string GroupAlreadyExistsShort {
            get {
                return ResourceManager.GetString("GroupAlreadyExistsShort", resourceCulture);
            }
        }
        
        internal static string GroupCannotAdd {
            get {
                return ResourceManager.GetString("GroupCannotAdd", resourceCulture);
            }
        }
        
        internal static string GroupCannotEdit {
            get {
                return ResourceManager.GetString("GroupCannotEdit", resourceCulture);
            }
        }
        
        internal static string GroupCannotRemove {
            get {
                return ResourceManager.GetString("GroupCannotRemove", resourceCulture);
            }
        }
        
        internal static string GroupDiscussion {
            get {
                return ResourceManager.GetString("GroupDiscussion", resourceCulture);
            }
        }
        
        internal static string GroupInformation {
            get {
                return ResourceManager.GetString("GroupInformation", resourceCulture);
            }
        }
        
        internal static string GroupList {
            get {
                return ResourceManager.GetString("GroupList", resourceCulture);
            }
        }
        
        internal static string GroupListFontColor {
            get {
                return ResourceManager.GetString("GroupListFontColor", resourceCulture);
            }
        }
        
        internal static string GroupListFontSize {
            get {
                return ResourceManager.GetString("GroupListFontSize", resourceCulture);
            }
        }
        
        internal static string GroupNameExport {
            get {
                return ResourceManager.GetString("GroupNameExport", resourceCulture);
            }
        }
        
        internal static string Groups {
            get {
                return ResourceManager.GetString("Groups", resourceCulture);
            }
        }
        
        internal static string GroupsModifiedWarning {
            get {
                return ResourceManager.GetString("GroupsModifiedWarning", resourceCulture);
            }
        }
        
        internal static string GroupSpecificSpeechTime {
            get {
                return ResourceManager.GetString("GroupSpecificSpeechTime", resourceCulture);
            }
        }
        
        internal static string GroupSpeechTime {
            get {
                return ResourceManager.GetString("GroupSpeechTime", resourceCulture);
            }
        }
        
        internal static string GroupSpeechTimeExport {
            get {
                return ResourceManager.GetString("GroupSpeechTimeExport", resourceCulture);
            }
        }
        
        internal static string GroupSpeechTimeUsedExport {
            get {
                return ResourceManager.GetString("GroupSpeechTimeUsedExport", resourceCulture);
            }
        }
        
        internal static string GroupStatistics {
            get {
                return ResourceManager.GetString("GroupStatistics", resourceCulture);
            }
        }
        
        internal static string GroupStats {
            get {
                return ResourceManager.GetString("GroupStats", resourceCulture);
            }
        }
        
        internal static string GroupTextualView {
            get {
                return ResourceManager.GetString("GroupTextualView", resourceCulture);
            }
        }
        
        internal static string GroupTimers {
            get {
                return ResourceManager.GetString("GroupTimers", resourceCulture);
            }
        }
        
        internal static string GroupValidationFailed {
            get {
                return ResourceManager.GetString("GroupValidationFailed", resourceCulture);
            }
        }
        
        internal static string Header {
            get {
                return ResourceManager.GetString("Header", resourceCulture);
            }
        }
        
        internal static string Headphone {
            get {
                return ResourceManager.GetString("Headphone", resourceCulture);
            }
        }
        
        internal static string Height {
            get {
                return ResourceManager.GetString("Height", resourceCulture);
            }
        }
        
        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        internal static string Hide {
            get {
                return ResourceManager.GetString("Hide", resourceCulture);
            }
        }
        
        internal static string HideAgendaType {
            get {
                return ResourceManager.GetString("HideAgendaType", resourceCulture);
            }
        }
        
        internal static string HideAllDesks {
            get {
                return ResourceManager.GetString("HideAllDesks", resourceCulture);
            }
        }
        
        internal static string HideAllDetails {
            get {
                return ResourceManager.GetString("HideAllDetails", resourceCulture);
            }
        }
        
        internal static string HideBadge {
            get {
                return ResourceManager.GetString("HideBadge", resourceCulture);
            }
        }
        
        internal static string High {
            get {
                return ResourceManager.GetString("High", resourceCulture);
            }
        }
        
        internal static string HighPass {
            get {
                return ResourceManager.GetString("HighPass", resourceCulture);
            }
        }
        
        internal static string Holdtime {
            get {
                return ResourceManager.GetString("Holdtime", resourceCulture);
            }
        }
        
        internal static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }
        
        internal static string Horizontal {
            get {
                return ResourceManager.GetString("Horizontal", resourceCulture);
            }
        }
        
        internal static string HorizontalBarChart {
            get {
                return ResourceManager.GetString("HorizontalBarChart", resourceCulture);
            }
        }
        
        internal static string Hung {
            get {
                return ResourceManager.GetString("Hung", resourceCulture);
            }
        }
        
        internal static string HungVote {
            get {
                return ResourceManager.GetString("HungVote", resourceCulture);
            }
        }
        
        internal static string HungVotesolution {
            get {
                return ResourceManager.GetString("HungVotesolution", resourceCulture);
            }
        }
        
        internal static string HungVotesolutionOption_0 {
            get {
                return ResourceManager.GetString("HungVotesolutionOption_0", resourceCulture);
            }
        }
        
        internal static string HungVotesolutionOption_1 {
            get {
                return ResourceManager.GetString("HungVotesolutionOption_1", resourceCulture);
            }
        }
        
        internal static string HungVotesolutionOption_1_WithChairman {
            get {
                return ResourceManager.GetString("HungVotesolutionOption_1_WithChairman", resourceCulture);
            }
        }
        
        internal static string HungVotesolutionOption_2 {
            get {
                return ResourceManager.GetString("HungVotesolutionOption_2", resourceCulture);
            }
        }
        
        internal static string HungVotesolutionOption_3 {
            get {
                return ResourceManager.GetString("HungVotesolutionOption_3", resourceCulture);
            }
        }
        
        internal static string HungVotesolutionOption_4 {
            get {
                return ResourceManager.GetString("HungVotesolutionOption_4", resourceCulture);
            }
        }
        
        internal static string HungVotesolutionOption_5 {
            get {
                return ResourceManager.GetString("HungVotesolutionOption_5", resourceCulture);
            }
        }
        
        internal static string HungVoting {
            get {
                return ResourceManager.GetString("HungVoting", resourceCulture);
            }
        }
        
        internal static string HungVotingChoose {
            get {
                return ResourceManager.GetString("HungVotingChoose", resourceCulture);
            }
        }
        
        internal static string HungVotingMsgEnabled {
            get {
                return ResourceManager.GetString("HungVotingMsgEnabled", resourceCulture);
            }
        }
        
        internal static string HungVotingMsgNotice {
            get {
                return ResourceManager.GetString("HungVotingMsgNotice", resourceCulture);
            }
        }
        
        internal static string Icon {
            get {
                return ResourceManager.GetString("Icon", resourceCulture);
            }
        }
        
        internal static string Id {
            get {
                return ResourceManager.GetString("Id", resourceCulture);
            }
        }
        
        internal static string IdOnly {
            get {
                return ResourceManager.GetString("IdOnly", resourceCulture);
            }
        }
        
        internal static string IDShort {
            get {
                return ResourceManager.GetString("IDShort", resourceCulture);
            }
        }
        
        internal static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        internal static string ImageFileMayWrong {
            get {
                return ResourceManager.GetString("ImageFileMayWrong", resourceCulture);
            }
        }
        
        internal static string ImageHeight {
            get {
                return ResourceManager.GetString("ImageHeight", resourceCulture);
            }
        }
        
        internal static string ImageWidth {
            get {
                return ResourceManager.GetString("ImageWidth", resourceCulture);
            }
        }
        
        internal static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        internal static string ImportExportConfig {
            get {
                return ResourceManager.GetString("ImportExportConfig", resourceCulture);
            }
        }
        
        internal static string ImportFileFailed {
            get {
                return ResourceManager.GetString("ImportFileFailed", resourceCulture);
            }
        }
        
        internal static string ImportFrom {
            get {
                return ResourceManager.GetString("ImportFrom", resourceCulture);
            }
        }
        
        internal static string ImportFromTMS {
            get {
                return ResourceManager.GetString("ImportFromTMS", resourceCulture);
            }
        }
        
        internal static string ImportMeeting {
            get {
                return ResourceManager.GetString("ImportMeeting", resourceCulture);
            }
        }
        
        internal static string ImportPreset {
            get {
                return ResourceManager.GetString("ImportPreset", resourceCulture);
            }
        }
        
        internal static string InBox {
            get {
                return ResourceManager.GetString("InBox", resourceCulture);
            }
        }
        
        internal static string IncludeChairmen {
            get {
                return ResourceManager.GetString("IncludeChairmen", resourceCulture);
            }
        }
        
        internal static string IncludeOverallResult {
            get {
                return ResourceManager.GetString("IncludeOverallResult", resourceCulture);
            }
        }
        
        internal static string IncludeResult {
            get {
                return ResourceManager.GetString("IncludeResult", resourceCulture);
            }
        }
        
        internal static string IncludeVotingWeight {
            get {
                return ResourceManager.GetString("IncludeVotingWeight", resourceCulture);
            }
        }
        
        internal static string IncreaseFontsize {
            get {
                return ResourceManager.GetString("IncreaseFontsize", resourceCulture);
            }
        }
        
        internal static string IncreaseIndent {
            get {
                return ResourceManager.GetString("IncreaseIndent", resourceCulture);
            }
        }
        
        internal static string IncreaseMicrophones {
            get {
                return ResourceManager.GetString("IncreaseMicrophones", resourceCulture);
            }
        }
        
        internal static string IncreaseRequests {
            get {
                return ResourceManager.GetString("IncreaseRequests", resourceCulture);
            }
        }
        
        internal static string IndicationOfWarningTime {
            get {
                return ResourceManager.GetString("IndicationOfWarningTime", resourceCulture);
            }
        }
        
        internal static string Indicator {
            get {
                return ResourceManager.GetString("Indicator", resourceCulture);
            }
        }
        
        internal static string IndicatorUnit {
            get {
                return ResourceManager.GetString("IndicatorUnit", resourceCulture);
            }
        }
        
        internal static string IndividualResult {
            get {
                return ResourceManager.GetString("IndividualResult", resourceCulture);
            }
        }
        
        internal static string IndividualResultExport {
            get {
                return ResourceManager.GetString("IndividualResultExport", resourceCulture);
            }
        }
        
        internal static string IndividualResultFirstName {
            get {
                return ResourceManager.GetString("IndividualResultFirstName", resourceCulture);
            }
        }
        
        internal static string IndividualResultGroup {
            get {
                return ResourceManager.GetString("IndividualResultGroup", resourceCulture);
            }
        }
        
        internal static string IndividualResultLevel {
            get {
                return ResourceManager.GetString("IndividualResultLevel", resourceCulture);
            }
        }
        
        internal static string IndividualResultName {
            get {
                return ResourceManager.GetString("IndividualResultName", resourceCulture);
            }
        }
        
        internal static string IndividualResultVoteResult {
            get {
                return ResourceManager.GetString("IndividualResultVoteResult", resourceCulture);
            }
        }
        
        internal static string IndividualResut {
            get {
                return ResourceManager.GetString("IndividualResut", resourceCulture);
            }
        }
        
        internal static string IndividualVoteResultFontSize {
            get {
                return ResourceManager.GetString("IndividualVoteResultFontSize", resourceCulture);
            }
        }
        
        internal static string IndividualVotingResultSetting {
            get {
                return ResourceManager.GetString("IndividualVotingResultSetting", resourceCulture);
            }
        }
        
        internal static string IndividualVotingResultSettingDescription1 {
            get {
                return ResourceManager.GetString("IndividualVotingResultSettingDescription1", resourceCulture);
            }
        }
        
        internal static string IndividualVotingResultSettingDescription2 {
            get {
                return ResourceManager.GetString("IndividualVotingResultSettingDescription2", resourceCulture);
            }
        }
        
        internal static string IndividualVotingResultSettingDescription3 {
            get {
                return ResourceManager.GetString("IndividualVotingResultSettingDescription3", resourceCulture);
            }
        }
        
        internal static string IndividualVotingResultSettingDescription4 {
            get {
                return ResourceManager.GetString("IndividualVotingResultSettingDescription4", resourceCulture);
            }
        }
        
        internal static string IndividualVotingResultSettingDescription5 {
            get {
                return ResourceManager.GetString("IndividualVotingResultSettingDescription5", resourceCulture);
            }
        }
        
        internal static string IndividualVotingResultSettingTitle1 {
            get {
                return ResourceManager.GetString("IndividualVotingResultSettingTitle1", resourceCulture);
            }
        }
        
        internal static string IndividualVotingResultSettingTitle2 {
            get {
                return ResourceManager.GetString("IndividualVotingResultSettingTitle2", resourceCulture);
            }
        }
        
        internal static string IndividualVotingResultSettingTitle3 {
            get {
                return ResourceManager.GetString("IndividualVotingResultSettingTitle3", resourceCulture);
            }
        }
        
        internal static string IndividualVotingResultSettingTitle4 {
            get {
                return ResourceManager.GetString("IndividualVotingResultSettingTitle4", resourceCulture);
            }
        }
        
        internal static string IndividualVotingResultSettingTitle5 {
            get {
                return ResourceManager.GetString("IndividualVotingResultSettingTitle5", resourceCulture);
            }
        }
        
        internal static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        internal static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        internal static string InitAutoInProgress {
            get {
                return ResourceManager.GetString("InitAutoInProgress", resourceCulture);
            }
        }
        
        internal static string InitDone {
            get {
                return ResourceManager.GetString("InitDone", resourceCulture);
            }
        }
        
        internal static string InitDoneDetail {
            get {
                return ResourceManager.GetString("InitDoneDetail", resourceCulture);
            }
        }
        
        internal static string InitializationResumeToolTip {
            get {
                return ResourceManager.GetString("InitializationResumeToolTip", resourceCulture);
            }
        }
        
        internal static string InitializationRetrieveToolTip {
            get {
                return ResourceManager.GetString("InitializationRetrieveToolTip", resourceCulture);
            }
        }
        
        internal static string InitializationStopToolTip {
            get {
                return ResourceManager.GetString("InitializationStopToolTip", resourceCulture);
            }
        }
        
        internal static string InitializationToolTip {
            get {
                return ResourceManager.GetString("InitializationToolTip", resourceCulture);
            }
        }
        
        internal static string InitializationWizard {
            get {
                return ResourceManager.GetString("InitializationWizard", resourceCulture);
            }
        }
        
        internal static string InitInProgress {
            get {
                return ResourceManager.GetString("InitInProgress", resourceCulture);
            }
        }
        
        internal static string InitManualInProgress {
            get {
                return ResourceManager.GetString("InitManualInProgress", resourceCulture);
            }
        }
        
        internal static string InitStartedInRoom {
            get {
                return ResourceManager.GetString("InitStartedInRoom", resourceCulture);
            }
        }
        
        internal static string InitStartedInRoomTryAgain {
            get {
                return ResourceManager.GetString("InitStartedInRoomTryAgain", resourceCulture);
            }
        }
        
        internal static string InitStillInProgress {
            get {
                return ResourceManager.GetString("InitStillInProgress", resourceCulture);
            }
        }
        
        internal static string InitWillStopAtShutdown {
            get {
                return ResourceManager.GetString("InitWillStopAtShutdown", resourceCulture);
            }
        }
        
        internal static string InitWithAllocDonePart1 {
            get {
                return ResourceManager.GetString("InitWithAllocDonePart1", resourceCulture);
            }
        }
        
        internal static string InitWithAllocDonePart2 {
            get {
                return ResourceManager.GetString("InitWithAllocDonePart2", resourceCulture);
            }
        }
        
        internal static string InitWithAllocDonePart3 {
            get {
                return ResourceManager.GetString("InitWithAllocDonePart3", resourceCulture);
            }
        }
        
        internal static string InitWizardStep1 {
            get {
                return ResourceManager.GetString("InitWizardStep1", resourceCulture);
            }
        }
        
        internal static string InitWizardStep1AddUnits {
            get {
                return ResourceManager.GetString("InitWizardStep1AddUnits", resourceCulture);
            }
        }
        
        internal static string InitWizardStep1AddUnitsDetail {
            get {
                return ResourceManager.GetString("InitWizardStep1AddUnitsDetail", resourceCulture);
            }
        }
        
        internal static string InitWizardStep1Detail {
            get {
                return ResourceManager.GetString("InitWizardStep1Detail", resourceCulture);
            }
        }
        
        internal static string InitWizardStep1InitAll {
            get {
                return ResourceManager.GetString("InitWizardStep1InitAll", resourceCulture);
            }
        }
        
        internal static string InitWizardStep1InitAllDetail {
            get {
                return ResourceManager.GetString("InitWizardStep1InitAllDetail", resourceCulture);
            }
        }
        
        internal static string InitWizardStep1RetrieveUnits {
            get {
                return ResourceManager.GetString("InitWizardStep1RetrieveUnits", resourceCulture);
            }
        }
        
        internal static string InitWizardStep1RetrieveUnitsDetail {
            get {
                return ResourceManager.GetString("InitWizardStep1RetrieveUnitsDetail", resourceCulture);
            }
        }
        
        internal static string InitWizardStep2Add {
            get {
                return ResourceManager.GetString("InitWizardStep2Add", resourceCulture);
            }
        }
        
        internal static string InitWizardStep2AddDetail {
            get {
                return ResourceManager.GetString("InitWizardStep2AddDetail", resourceCulture);
            }
        }
        
        internal static string InitWizardStep2AutoInit {
            get {
                return ResourceManager.GetString("InitWizardStep2AutoInit", resourceCulture);
            }
        }
        
        internal static string InitWizardStep2AutoInitDetail {
            get {
                return ResourceManager.GetString("InitWizardStep2AutoInitDetail", resourceCulture);
            }
        }
        
        internal static string InitWizardStep2Init {
            get {
                return ResourceManager.GetString("InitWizardStep2Init", resourceCulture);
            }
        }
        
        internal static string InitWizardStep2ManualInit {
            get {
                return ResourceManager.GetString("InitWizardStep2ManualInit", resourceCulture);
            }
        }
        
        internal static string InitWizardStep2ManualInitDetail {
            get {
                return ResourceManager.GetString("InitWizardStep2ManualInitDetail", resourceCulture);
            }
        }
        
        internal static string InitWizardStep3 {
            get {
                return ResourceManager.GetString("InitWizardStep3", resourceCulture);
            }
        }
        
        internal static string InitWizardStep3AutoCreateSeats {
            get {
                return ResourceManager.GetString("InitWizardStep3AutoCreateSeats", resourceCulture);
            }
        }
        
        internal static string InitWizardStep3AutoCreateSeatsDetail {
            get {
                return ResourceManager.GetString("InitWizardStep3AutoCreateSeatsDetail", resourceCulture);
            }
        }
        
        internal static string InitWizardStep3DontCreateSeats {
            get {
                return ResourceManager.GetString("InitWizardStep3DontCreateSeats", resourceCulture);
            }
        }
        
        internal static string InitWizardStep3DontCreateSeatsDetail {
            get {
                return ResourceManager.GetString("InitWizardStep3DontCreateSeatsDetail", resourceCulture);
            }
        }
        
        internal static string InitWizardStep3DontCreateSeatsRunSeatAssignment {
            get {
                return ResourceManager.GetString("InitWizardStep3DontCreateSeatsRunSeatAssignment", resourceCulture);
            }
        }
        
        internal static string InitWizardStep4AutoInit {
            get {
                return ResourceManager.GetString("InitWizardStep4AutoInit", resourceCulture);
            }
        }
        
        internal static string InitWizardStep4AutoInitDetail {
            get {
                return ResourceManager.GetString("InitWizardStep4AutoInitDetail", resourceCulture);
            }
        }
        
        internal static string InitWizardStep4ManualInit {
            get {
                return ResourceManager.GetString("InitWizardStep4ManualInit", resourceCulture);
            }
        }
        
        internal static string InitWizardStep4ManualInitDetail {
            get {
                return ResourceManager.GetString("InitWizardStep4ManualInitDetail", resourceCulture);
            }
        }
        
        internal static string InitWizardStep4RetrieveInit {
            get {
                return ResourceManager.GetString("InitWizardStep4RetrieveInit", resourceCulture);
            }
        }
        
        internal static string InitWizardStep4RetrieveInitDetail {
            get {
                return ResourceManager.GetString("InitWizardStep4RetrieveInitDetail", resourceCulture);
            }
        }
        
        internal static string InProgress {
            get {
                return ResourceManager.GetString("InProgress", resourceCulture);
            }
        }
        
        internal static string InputGroup {
            get {
                return ResourceManager.GetString("InputGroup", resourceCulture);
            }
        }
        
        internal static string InputGroups {
            get {
                return ResourceManager.GetString("InputGroups", resourceCulture);
            }
        }
        
        internal static string InputName {
            get {
                return ResourceManager.GetString("InputName", resourceCulture);
            }
        }
        
        internal static string InputRequired {
            get {
                return ResourceManager.GetString("InputRequired", resourceCulture);
            }
        }
        
        internal static string InputsForRouting {
            get {
                return ResourceManager.GetString("InputsForRouting", resourceCulture);
            }
        }
        
        internal static string InsertAbove {
            get {
                return ResourceManager.GetString("InsertAbove", resourceCulture);
            }
        }
        
        internal static string InsertIndexError {
            get {
                return ResourceManager.GetString("InsertIndexError", resourceCulture);
            }
        }
        
        internal static string InstantVoting {
            get {
                return ResourceManager.GetString("InstantVoting", resourceCulture);
            }
        }
        
        internal static string Intercom {
            get {
                return ResourceManager.GetString("Intercom", resourceCulture);
            }
        }
        
        internal static string Interpreter {
            get {
                return ResourceManager.GetString("Interpreter", resourceCulture);
            }
        }
        
        internal static string InterpreterApplication {
            get {
                return ResourceManager.GetString("InterpreterApplication", resourceCulture);
            }
        }
        
        internal static string InterpreterBoothMode {
            get {
                return ResourceManager.GetString("InterpreterBoothMode", resourceCulture);
            }
        }
        
        internal static string InterpreterConfiguration {
            get {
                return ResourceManager.GetString("InterpreterConfiguration", resourceCulture);
            }
        }
    }
}
