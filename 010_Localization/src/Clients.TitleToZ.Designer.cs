namespace Localization {
    using System;
    
    
    /// <summary>
    ///   一個強型別資源類別，用以查詢當地語系化字串等等。
    /// </summary>
    internal partial class Clients
    {
        internal static string TitleFontSize {
            get {
                return ResourceManager.GetString("TitleFontSize", resourceCulture);
            }
        }
        
        internal static string TitleOfAgenda {
            get {
                return ResourceManager.GetString("TitleOfAgenda", resourceCulture);
            }
        }
        
        internal static string TitleOfMeeting {
            get {
                return ResourceManager.GetString("TitleOfMeeting", resourceCulture);
            }
        }
        
        internal static string TitleShort {
            get {
                return ResourceManager.GetString("TitleShort", resourceCulture);
            }
        }
        
        internal static string TMSImportError {
            get {
                return ResourceManager.GetString("TMSImportError", resourceCulture);
            }
        }
        
        internal static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        internal static string Today {
            get {
                return ResourceManager.GetString("Today", resourceCulture);
            }
        }
        
        internal static string Toggle {
            get {
                return ResourceManager.GetString("Toggle", resourceCulture);
            }
        }
        
        internal static string TooHigh {
            get {
                return ResourceManager.GetString("TooHigh", resourceCulture);
            }
        }
        
        internal static string TooLow {
            get {
                return ResourceManager.GetString("TooLow", resourceCulture);
            }
        }
        
        internal static string Tools {
            get {
                return ResourceManager.GetString("Tools", resourceCulture);
            }
        }
        
        internal static string TooltipForEqDraw {
            get {
                return ResourceManager.GetString("TooltipForEqDraw", resourceCulture);
            }
        }
        
        internal static string TopActiveVotingTitleFontColor {
            get {
                return ResourceManager.GetString("TopActiveVotingTitleFontColor", resourceCulture);
            }
        }
        
        internal static string TopRegionBgColor {
            get {
                return ResourceManager.GetString("TopRegionBgColor", resourceCulture);
            }
        }
        
        internal static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        internal static string TotalCount {
            get {
                return ResourceManager.GetString("TotalCount", resourceCulture);
            }
        }
        
        internal static string TotalFileSizeLess512 {
            get {
                return ResourceManager.GetString("TotalFileSizeLess512", resourceCulture);
            }
        }
        
        internal static string Totalnotvoted {
            get {
                return ResourceManager.GetString("Totalnotvoted", resourceCulture);
            }
        }
        
        internal static string TotalnotvotedSimplify {
            get {
                return ResourceManager.GetString("TotalnotvotedSimplify", resourceCulture);
            }
        }
        
        internal static string TotalSize {
            get {
                return ResourceManager.GetString("TotalSize", resourceCulture);
            }
        }
        
        internal static string TotalSpeechTimeUsed {
            get {
                return ResourceManager.GetString("TotalSpeechTimeUsed", resourceCulture);
            }
        }
        
        internal static string Totalvoted {
            get {
                return ResourceManager.GetString("Totalvoted", resourceCulture);
            }
        }
        
        internal static string TotalvotedSimplify {
            get {
                return ResourceManager.GetString("TotalvotedSimplify", resourceCulture);
            }
        }
        
        internal static string Translate {
            get {
                return ResourceManager.GetString("Translate", resourceCulture);
            }
        }
        
        internal static string Translation {
            get {
                return ResourceManager.GetString("Translation", resourceCulture);
            }
        }
        
        internal static string TwoFingerprint {
            get {
                return ResourceManager.GetString("TwoFingerprint", resourceCulture);
            }
        }
        
        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        internal static string UnanimousExport {
            get {
                return ResourceManager.GetString("UnanimousExport", resourceCulture);
            }
        }
        
        internal static string UnanimousVoting {
            get {
                return ResourceManager.GetString("UnanimousVoting", resourceCulture);
            }
        }
        
        internal static string UnanimousVotingChoose {
            get {
                return ResourceManager.GetString("UnanimousVotingChoose", resourceCulture);
            }
        }
        
        internal static string UnassignedDelegates {
            get {
                return ResourceManager.GetString("UnassignedDelegates", resourceCulture);
            }
        }
        
        internal static string UnBlankAllScreens {
            get {
                return ResourceManager.GetString("UnBlankAllScreens", resourceCulture);
            }
        }
        
        internal static string Undo {
            get {
                return ResourceManager.GetString("Undo", resourceCulture);
            }
        }
        
        internal static string UnexpectedError {
            get {
                return ResourceManager.GetString("UnexpectedError", resourceCulture);
            }
        }
        
        internal static string UnexpectedErrorDetail {
            get {
                return ResourceManager.GetString("UnexpectedErrorDetail", resourceCulture);
            }
        }
        
        internal static string UniCOSScreenSetting {
            get {
                return ResourceManager.GetString("UniCOSScreenSetting", resourceCulture);
            }
        }
        
        internal static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        internal static string UnitCapabilities {
            get {
                return ResourceManager.GetString("UnitCapabilities", resourceCulture);
            }
        }
        
        internal static string UnitId {
            get {
                return ResourceManager.GetString("UnitId", resourceCulture);
            }
        }
        
        internal static string UnitInitialization {
            get {
                return ResourceManager.GetString("UnitInitialization", resourceCulture);
            }
        }
        
        internal static string Units {
            get {
                return ResourceManager.GetString("Units", resourceCulture);
            }
        }
        
        internal static string UnitsInTheSystem {
            get {
                return ResourceManager.GetString("UnitsInTheSystem", resourceCulture);
            }
        }
        
        internal static string UnknownFault {
            get {
                return ResourceManager.GetString("UnknownFault", resourceCulture);
            }
        }
        
        internal static string UnLock {
            get {
                return ResourceManager.GetString("UnLock", resourceCulture);
            }
        }
        
        internal static string UnRegisterAsRequestMaster {
            get {
                return ResourceManager.GetString("UnRegisterAsRequestMaster", resourceCulture);
            }
        }
        
        internal static string UnRegisterasVotingMaster {
            get {
                return ResourceManager.GetString("UnRegisterasVotingMaster", resourceCulture);
            }
        }
        
        internal static string UnRetrieveResult {
            get {
                return ResourceManager.GetString("UnRetrieveResult", resourceCulture);
            }
        }
        
        internal static string UnsavedMeetingWarning {
            get {
                return ResourceManager.GetString("UnsavedMeetingWarning", resourceCulture);
            }
        }
        
        internal static string UnselectAll {
            get {
                return ResourceManager.GetString("UnselectAll", resourceCulture);
            }
        }
        
        internal static string UnspecifyDelegateTimer {
            get {
                return ResourceManager.GetString("UnspecifyDelegateTimer", resourceCulture);
            }
        }
        
        internal static string UnspecifyGroupTimer {
            get {
                return ResourceManager.GetString("UnspecifyGroupTimer", resourceCulture);
            }
        }
        
        internal static string Until {
            get {
                return ResourceManager.GetString("Until", resourceCulture);
            }
        }
        
        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        internal static string UpdateFile {
            get {
                return ResourceManager.GetString("UpdateFile", resourceCulture);
            }
        }
        
        internal static string UpdateSystem {
            get {
                return ResourceManager.GetString("UpdateSystem", resourceCulture);
            }
        }
        
        internal static string URL {
            get {
                return ResourceManager.GetString("URL", resourceCulture);
            }
        }
        
        internal static string UseAuthorityBadge {
            get {
                return ResourceManager.GetString("UseAuthorityBadge", resourceCulture);
            }
        }
        
        internal static string UsedTime {
            get {
                return ResourceManager.GetString("UsedTime", resourceCulture);
            }
        }
        
        internal static string UseElectronicNameplate {
            get {
                return ResourceManager.GetString("UseElectronicNameplate", resourceCulture);
            }
        }
        
        internal static string UseManualSettings {
            get {
                return ResourceManager.GetString("UseManualSettings", resourceCulture);
            }
        }
        
        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        internal static string UserID {
            get {
                return ResourceManager.GetString("UserID", resourceCulture);
            }
        }
        
        internal static string userInfos {
            get {
                return ResourceManager.GetString("userInfos", resourceCulture);
            }
        }
        
        internal static string UserList {
            get {
                return ResourceManager.GetString("UserList", resourceCulture);
            }
        }
        
        internal static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        
        internal static string UserNameValidation {
            get {
                return ResourceManager.GetString("UserNameValidation", resourceCulture);
            }
        }
        
        internal static string UserProfile {
            get {
                return ResourceManager.GetString("UserProfile", resourceCulture);
            }
        }
        
        internal static string UserSynoptic {
            get {
                return ResourceManager.GetString("UserSynoptic", resourceCulture);
            }
        }
        
        internal static string UseTemplate {
            get {
                return ResourceManager.GetString("UseTemplate", resourceCulture);
            }
        }
        
        internal static string V1o2 {
            get {
                return ResourceManager.GetString("V1o2", resourceCulture);
            }
        }
        
        internal static string V1o3 {
            get {
                return ResourceManager.GetString("V1o3", resourceCulture);
            }
        }
        
        internal static string V1o4 {
            get {
                return ResourceManager.GetString("V1o4", resourceCulture);
            }
        }
        
        internal static string V1o5 {
            get {
                return ResourceManager.GetString("V1o5", resourceCulture);
            }
        }
        
        internal static string Validation {
            get {
                return ResourceManager.GetString("Validation", resourceCulture);
            }
        }
        
        internal static string ValidationFailed {
            get {
                return ResourceManager.GetString("ValidationFailed", resourceCulture);
            }
        }
        
        internal static string ValidationFailedDetail {
            get {
                return ResourceManager.GetString("ValidationFailedDetail", resourceCulture);
            }
        }
        
        internal static string ValidationRemark {
            get {
                return ResourceManager.GetString("ValidationRemark", resourceCulture);
            }
        }
        
        internal static string ValidFrom {
            get {
                return ResourceManager.GetString("ValidFrom", resourceCulture);
            }
        }
        
        internal static string ValidUntil {
            get {
                return ResourceManager.GetString("ValidUntil", resourceCulture);
            }
        }
        
        internal static string ValueNotVaildString {
            get {
                return ResourceManager.GetString("ValueNotVaildString", resourceCulture);
            }
        }
        
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        internal static string Vertical {
            get {
                return ResourceManager.GetString("Vertical", resourceCulture);
            }
        }
        
        internal static string VerticalBarChart {
            get {
                return ResourceManager.GetString("VerticalBarChart", resourceCulture);
            }
        }
        
        internal static string VideoApplication {
            get {
                return ResourceManager.GetString("VideoApplication", resourceCulture);
            }
        }
        
        internal static string VideoConfiguration {
            get {
                return ResourceManager.GetString("VideoConfiguration", resourceCulture);
            }
        }
        
        internal static string VideoControl {
            get {
                return ResourceManager.GetString("VideoControl", resourceCulture);
            }
        }
        
        internal static string VideoInBoxLimited {
            get {
                return ResourceManager.GetString("VideoInBoxLimited", resourceCulture);
            }
        }
        
        internal static string VideoInputBoxList {
            get {
                return ResourceManager.GetString("VideoInputBoxList", resourceCulture);
            }
        }
        
        internal static string VideoOutBoxLimited {
            get {
                return ResourceManager.GetString("VideoOutBoxLimited", resourceCulture);
            }
        }
        
        internal static string VideoOutputBoxList {
            get {
                return ResourceManager.GetString("VideoOutputBoxList", resourceCulture);
            }
        }
        
        internal static string VideoOverlayFullScreen {
            get {
                return ResourceManager.GetString("VideoOverlayFullScreen", resourceCulture);
            }
        }
        
        internal static string VideoRequest {
            get {
                return ResourceManager.GetString("VideoRequest", resourceCulture);
            }
        }
        
        internal static string VideoRequestGroup {
            get {
                return ResourceManager.GetString("VideoRequestGroup", resourceCulture);
            }
        }
        
        internal static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        internal static string ViewDetail {
            get {
                return ResourceManager.GetString("ViewDetail", resourceCulture);
            }
        }
        
        internal static string ViewOnly {
            get {
                return ResourceManager.GetString("ViewOnly", resourceCulture);
            }
        }
        
        internal static string ViewOnlyMsg {
            get {
                return ResourceManager.GetString("ViewOnlyMsg", resourceCulture);
            }
        }
        
        internal static string VisbilityOfSentTimeColumn {
            get {
                return ResourceManager.GetString("VisbilityOfSentTimeColumn", resourceCulture);
            }
        }
        
        internal static string Voice {
            get {
                return ResourceManager.GetString("Voice", resourceCulture);
            }
        }
        
        internal static string VoiceSettings {
            get {
                return ResourceManager.GetString("VoiceSettings", resourceCulture);
            }
        }
        
        internal static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        internal static string VoteButtonContent {
            get {
                return ResourceManager.GetString("VoteButtonContent", resourceCulture);
            }
        }
        
        internal static string VoteButtons {
            get {
                return ResourceManager.GetString("VoteButtons", resourceCulture);
            }
        }
        
        internal static string VoteChoice {
            get {
                return ResourceManager.GetString("VoteChoice", resourceCulture);
            }
        }
        
        internal static string VoteColor {
            get {
                return ResourceManager.GetString("VoteColor", resourceCulture);
            }
        }
        
        internal static string VoteCorrection {
            get {
                return ResourceManager.GetString("VoteCorrection", resourceCulture);
            }
        }
        
        internal static string Voted {
            get {
                return ResourceManager.GetString("Voted", resourceCulture);
            }
        }
        
        internal static string VoteDuplication {
            get {
                return ResourceManager.GetString("VoteDuplication", resourceCulture);
            }
        }
        
        internal static string VoteDuplicationDescription {
            get {
                return ResourceManager.GetString("VoteDuplicationDescription", resourceCulture);
            }
        }
        
        internal static string VoteIndication {
            get {
                return ResourceManager.GetString("VoteIndication", resourceCulture);
            }
        }
        
        internal static string VoteItem {
            get {
                return ResourceManager.GetString("VoteItem", resourceCulture);
            }
        }
        
        internal static string VoteMaster {
            get {
                return ResourceManager.GetString("VoteMaster", resourceCulture);
            }
        }
        
        internal static string VoteOn {
            get {
                return ResourceManager.GetString("VoteOn", resourceCulture);
            }
        }
        
        internal static string VotePanelIndication {
            get {
                return ResourceManager.GetString("VotePanelIndication", resourceCulture);
            }
        }
        
        internal static string VotePanelIndicationItem0 {
            get {
                return ResourceManager.GetString("VotePanelIndicationItem0", resourceCulture);
            }
        }
        
        internal static string VotePanelIndicationItem1 {
            get {
                return ResourceManager.GetString("VotePanelIndicationItem1", resourceCulture);
            }
        }
        
        internal static string VotePanelIndicationItem2 {
            get {
                return ResourceManager.GetString("VotePanelIndicationItem2", resourceCulture);
            }
        }
        
        internal static string VotePanelIndicationToolTip {
            get {
                return ResourceManager.GetString("VotePanelIndicationToolTip", resourceCulture);
            }
        }
        
        internal static string VoteType {
            get {
                return ResourceManager.GetString("VoteType", resourceCulture);
            }
        }
        
        internal static string Voting {
            get {
                return ResourceManager.GetString("Voting", resourceCulture);
            }
        }
        
        internal static string VotingAgendaItem {
            get {
                return ResourceManager.GetString("VotingAgendaItem", resourceCulture);
            }
        }
        
        internal static string VotingAuthorityExport {
            get {
                return ResourceManager.GetString("VotingAuthorityExport", resourceCulture);
            }
        }
        
        internal static string VotingChoice {
            get {
                return ResourceManager.GetString("VotingChoice", resourceCulture);
            }
        }
        
        internal static string VotingDisplayOptions {
            get {
                return ResourceManager.GetString("VotingDisplayOptions", resourceCulture);
            }
        }
        
        internal static string VotingDuration {
            get {
                return ResourceManager.GetString("VotingDuration", resourceCulture);
            }
        }
        
        internal static string VotingJoinOptionError {
            get {
                return ResourceManager.GetString("VotingJoinOptionError", resourceCulture);
            }
        }
        
        internal static string VotingManagement {
            get {
                return ResourceManager.GetString("VotingManagement", resourceCulture);
            }
        }
        
        internal static string VotingMasterToolTip {
            get {
                return ResourceManager.GetString("VotingMasterToolTip", resourceCulture);
            }
        }
        
        internal static string VotingNotstarted {
            get {
                return ResourceManager.GetString("VotingNotstarted", resourceCulture);
            }
        }
        
        internal static string VotingOngoingPauseMeeting {
            get {
                return ResourceManager.GetString("VotingOngoingPauseMeeting", resourceCulture);
            }
        }
        
        internal static string VotingOngoingStopMeeting {
            get {
                return ResourceManager.GetString("VotingOngoingStopMeeting", resourceCulture);
            }
        }
        
        internal static string VotingOptChoiceNotApplied {
            get {
                return ResourceManager.GetString("VotingOptChoiceNotApplied", resourceCulture);
            }
        }
        
        internal static string VotingOption {
            get {
                return ResourceManager.GetString("VotingOption", resourceCulture);
            }
        }
        
        internal static string VotingOptionChoiceNull {
            get {
                return ResourceManager.GetString("VotingOptionChoiceNull", resourceCulture);
            }
        }
        
        internal static string VotingOptions {
            get {
                return ResourceManager.GetString("VotingOptions", resourceCulture);
            }
        }
        
        internal static string VotingOptionsIdentifiedBy {
            get {
                return ResourceManager.GetString("VotingOptionsIdentifiedBy", resourceCulture);
            }
        }
        
        internal static string VotingOptNotAppliedInTemplate {
            get {
                return ResourceManager.GetString("VotingOptNotAppliedInTemplate", resourceCulture);
            }
        }
        
        internal static string VotingOutcome {
            get {
                return ResourceManager.GetString("VotingOutcome", resourceCulture);
            }
        }
        
        internal static string VotingOutComeExport {
            get {
                return ResourceManager.GetString("VotingOutComeExport", resourceCulture);
            }
        }
        
        internal static string VotingPanelIndication {
            get {
                return ResourceManager.GetString("VotingPanelIndication", resourceCulture);
            }
        }
        
        internal static string VotingParticipateOption {
            get {
                return ResourceManager.GetString("VotingParticipateOption", resourceCulture);
            }
        }
        
        internal static string VotingResult {
            get {
                return ResourceManager.GetString("VotingResult", resourceCulture);
            }
        }
        
        internal static string VotingResultExport {
            get {
                return ResourceManager.GetString("VotingResultExport", resourceCulture);
            }
        }
        
        internal static string VotingResultLower {
            get {
                return ResourceManager.GetString("VotingResultLower", resourceCulture);
            }
        }
        
        internal static string VotingResults {
            get {
                return ResourceManager.GetString("VotingResults", resourceCulture);
            }
        }
        
        internal static string VotingResultShow {
            get {
                return ResourceManager.GetString("VotingResultShow", resourceCulture);
            }
        }
        
        internal static string VotingRight {
            get {
                return ResourceManager.GetString("VotingRight", resourceCulture);
            }
        }
        
        internal static string VotingRight_False {
            get {
                return ResourceManager.GetString("VotingRight_False", resourceCulture);
            }
        }
        
        internal static string VotingRight_True {
            get {
                return ResourceManager.GetString("VotingRight_True", resourceCulture);
            }
        }
        
        internal static string VotingSessionStarted {
            get {
                return ResourceManager.GetString("VotingSessionStarted", resourceCulture);
            }
        }
        
        internal static string VotingStarted {
            get {
                return ResourceManager.GetString("VotingStarted", resourceCulture);
            }
        }
        
        internal static string VotingStopped {
            get {
                return ResourceManager.GetString("VotingStopped", resourceCulture);
            }
        }
        
        internal static string VotingSummary {
            get {
                return ResourceManager.GetString("VotingSummary", resourceCulture);
            }
        }
        
        internal static string VotingTemplate {
            get {
                return ResourceManager.GetString("VotingTemplate", resourceCulture);
            }
        }
        
        internal static string VotingTemplateSetting {
            get {
                return ResourceManager.GetString("VotingTemplateSetting", resourceCulture);
            }
        }
        
        internal static string VotingTimer {
            get {
                return ResourceManager.GetString("VotingTimer", resourceCulture);
            }
        }
        
        internal static string VotingTimerOff {
            get {
                return ResourceManager.GetString("VotingTimerOff", resourceCulture);
            }
        }
        
        internal static string VotingTimerOn {
            get {
                return ResourceManager.GetString("VotingTimerOn", resourceCulture);
            }
        }
        
        internal static string VotingTitle {
            get {
                return ResourceManager.GetString("VotingTitle", resourceCulture);
            }
        }
        
        internal static string VotingTmptEditSaveFirst {
            get {
                return ResourceManager.GetString("VotingTmptEditSaveFirst", resourceCulture);
            }
        }
        
        internal static string VotingWeight {
            get {
                return ResourceManager.GetString("VotingWeight", resourceCulture);
            }
        }
        
        internal static string Vox {
            get {
                return ResourceManager.GetString("Vox", resourceCulture);
            }
        }
        
        internal static string VPPN {
            get {
                return ResourceManager.GetString("VPPN", resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        internal static string WarningFingerPrint {
            get {
                return ResourceManager.GetString("WarningFingerPrint", resourceCulture);
            }
        }
        
        internal static string WarningFingerprintTryagain {
            get {
                return ResourceManager.GetString("WarningFingerprintTryagain", resourceCulture);
            }
        }
        
        internal static string WarningLeftIndexThumb {
            get {
                return ResourceManager.GetString("WarningLeftIndexThumb", resourceCulture);
            }
        }
        
        internal static string WarningLeftThumb {
            get {
                return ResourceManager.GetString("WarningLeftThumb", resourceCulture);
            }
        }
        
        internal static string WarningRightIndexThumb {
            get {
                return ResourceManager.GetString("WarningRightIndexThumb", resourceCulture);
            }
        }
        
        internal static string WarningRightThumb {
            get {
                return ResourceManager.GetString("WarningRightThumb", resourceCulture);
            }
        }
        
        internal static string WarningTimeBeforeExceed {
            get {
                return ResourceManager.GetString("WarningTimeBeforeExceed", resourceCulture);
            }
        }
        
        internal static string Web {
            get {
                return ResourceManager.GetString("Web", resourceCulture);
            }
        }
        
        internal static string WebcamSeatList {
            get {
                return ResourceManager.GetString("WebcamSeatList", resourceCulture);
            }
        }
        
        internal static string Webcast {
            get {
                return ResourceManager.GetString("Webcast", resourceCulture);
            }
        }
        
        internal static string Websites {
            get {
                return ResourceManager.GetString("Websites", resourceCulture);
            }
        }
        
        internal static string WebsiteUrlError {
            get {
                return ResourceManager.GetString("WebsiteUrlError", resourceCulture);
            }
        }
        
        internal static string Weight {
            get {
                return ResourceManager.GetString("Weight", resourceCulture);
            }
        }
        
        internal static string WhenToPrint {
            get {
                return ResourceManager.GetString("WhenToPrint", resourceCulture);
            }
        }
        
        internal static string Width {
            get {
                return ResourceManager.GetString("Width", resourceCulture);
            }
        }
        
        internal static string WithBadgeAndAllocatedSeats {
            get {
                return ResourceManager.GetString("WithBadgeAndAllocatedSeats", resourceCulture);
            }
        }
        
        internal static string WithoutFingerprints {
            get {
                return ResourceManager.GetString("WithoutFingerprints", resourceCulture);
            }
        }
        
        internal static string Wizard {
            get {
                return ResourceManager.GetString("Wizard", resourceCulture);
            }
        }
        
        internal static string Word {
            get {
                return ResourceManager.GetString("Word", resourceCulture);
            }
        }
        
        internal static string WorkOffline {
            get {
                return ResourceManager.GetString("WorkOffline", resourceCulture);
            }
        }
        
        internal static string WorkRealtime {
            get {
                return ResourceManager.GetString("WorkRealtime", resourceCulture);
            }
        }
        
        internal static string WriteBadgeToolTip {
            get {
                return ResourceManager.GetString("WriteBadgeToolTip", resourceCulture);
            }
        }
        
        internal static string WriteToBadge {
            get {
                return ResourceManager.GetString("WriteToBadge", resourceCulture);
            }
        }
        
        internal static string WrongNumber {
            get {
                return ResourceManager.GetString("WrongNumber", resourceCulture);
            }
        }
        
        internal static string WrongVersion {
            get {
                return ResourceManager.GetString("WrongVersion", resourceCulture);
            }
        }
        
        internal static string WrongVersionDetail {
            get {
                return ResourceManager.GetString("WrongVersionDetail", resourceCulture);
            }
        }
        
        internal static string WrongXMLFormat {
            get {
                return ResourceManager.GetString("WrongXMLFormat", resourceCulture);
            }
        }
        
        internal static string Xml {
            get {
                return ResourceManager.GetString("Xml", resourceCulture);
            }
        }
        
        internal static string XShort {
            get {
                return ResourceManager.GetString("XShort", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        internal static string YShort {
            get {
                return ResourceManager.GetString("YShort", resourceCulture);
            }
        }
        
        internal static string Zoom {
            get {
                return ResourceManager.GetString("Zoom", resourceCulture);
            }
        }
        
        internal static string ZoomDecrease {
            get {
                return ResourceManager.GetString("ZoomDecrease", resourceCulture);
            }
        }
        
        internal static string ZoomIncrease {
            get {
                return ResourceManager.GetString("ZoomIncrease", resourceCulture);
            }
        }
        
        internal static string ZoomToFit {
            get {
                return ResourceManager.GetString("ZoomToFit", resourceCulture);
            }
        }

        internal static string ZShort {
            get {
                return ResourceManager.GetString("ZShort", resourceCulture);
            }
        }
    }
}
