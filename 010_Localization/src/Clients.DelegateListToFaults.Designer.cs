namespace Localization
{
    internal partial class Clients
    {
        internal static string DelegateList {
            get {
                return ResourceManager.GetString("DelegateList", resourceCulture);
            }
        }

        internal static string DelegateLoginNumExport {
            get {
                return ResourceManager.GetString("DelegateLoginNumExport", resourceCulture);
            }
        }

        internal static string DelegateManagement {
            get {
                return ResourceManager.GetString("DelegateManagement", resourceCulture);
            }
        }

        internal static string DelegateManagement_CardReaderNotFound {
            get {
                return ResourceManager.GetString("DelegateManagement_CardReaderNotFound", resourceCulture);
            }
        }

        internal static string DelegateMicActivationNumExport {
            get {
                return ResourceManager.GetString("DelegateMicActivationNumExport", resourceCulture);
            }
        }

        internal static string DelegateMicRequestNumExport {
            get {
                return ResourceManager.GetString("DelegateMicRequestNumExport", resourceCulture);
            }
        }

        internal static string DelegateNameExport {
            get {
                return ResourceManager.GetString("DelegateNameExport", resourceCulture);
            }
        }

        internal static string DelegateOptionals {
            get {
                return ResourceManager.GetString("DelegateOptionals", resourceCulture);
            }
        }

        internal static string DelegateOverride {
            get {
                return ResourceManager.GetString("DelegateOverride", resourceCulture);
            }
        }

        internal static string DelegateOverview {
            get {
                return ResourceManager.GetString("DelegateOverview", resourceCulture);
            }
        }

        internal static string DelegatePictureError {
            get {
                return ResourceManager.GetString("DelegatePictureError", resourceCulture);
            }
        }

        internal static string DelegatePINNumber {
            get {
                return ResourceManager.GetString("DelegatePINNumber", resourceCulture);
            }
        }

        internal static string DelegatePriority {
            get {
                return ResourceManager.GetString("DelegatePriority", resourceCulture);
            }
        }

        internal static string Delegates {
            get {
                return ResourceManager.GetString("Delegates", resourceCulture);
            }
        }

        internal static string DelegatesCancelRequestAllowed {
            get {
                return ResourceManager.GetString("DelegatesCancelRequestAllowed", resourceCulture);
            }
        }

        internal static string DelegateSeats {
            get {
                return ResourceManager.GetString("DelegateSeats", resourceCulture);
            }
        }

        internal static string DelegatesInThisGroup {
            get {
                return ResourceManager.GetString("DelegatesInThisGroup", resourceCulture);
            }
        }

        internal static string DelegatesInThisMeeting {
            get {
                return ResourceManager.GetString("DelegatesInThisMeeting", resourceCulture);
            }
        }

        internal static string DelegatesList {
            get {
                return ResourceManager.GetString("DelegatesList", resourceCulture);
            }
        }

        internal static string DelegatesNotImportedCorrect {
            get {
                return ResourceManager.GetString("DelegatesNotImportedCorrect", resourceCulture);
            }
        }

        internal static string Delegatesortby {
            get {
                return ResourceManager.GetString("Delegatesortby", resourceCulture);
            }
        }

        internal static string DelegateSpecificSpeechTime {
            get {
                return ResourceManager.GetString("DelegateSpecificSpeechTime", resourceCulture);
            }
        }

        internal static string DelegateSpeechTime {
            get {
                return ResourceManager.GetString("DelegateSpeechTime", resourceCulture);
            }
        }

        internal static string DelegateSpeechTimeAvailableExport {
            get {
                return ResourceManager.GetString("DelegateSpeechTimeAvailableExport", resourceCulture);
            }
        }

        internal static string DelegateSpeechTimeUsedExport {
            get {
                return ResourceManager.GetString("DelegateSpeechTimeUsedExport", resourceCulture);
            }
        }

        internal static string DelegatesRequestAllowed {
            get {
                return ResourceManager.GetString("DelegatesRequestAllowed", resourceCulture);
            }
        }

        internal static string DelegateStatistics {
            get {
                return ResourceManager.GetString("DelegateStatistics", resourceCulture);
            }
        }

        internal static string DelegateStats {
            get {
                return ResourceManager.GetString("DelegateStats", resourceCulture);
            }
        }

        internal static string DelegateSuccessfullyRead {
            get {
                return ResourceManager.GetString("DelegateSuccessfullyRead", resourceCulture);
            }
        }

        internal static string DelegateSuccessfullyWrite {
            get {
                return ResourceManager.GetString("DelegateSuccessfullyWrite", resourceCulture);
            }
        }

        internal static string DelegateTotalSpeechTimeUsedExport {
            get {
                return ResourceManager.GetString("DelegateTotalSpeechTimeUsedExport", resourceCulture);
            }
        }

        internal static string DelegateValidationFailed {
            get {
                return ResourceManager.GetString("DelegateValidationFailed", resourceCulture);
            }
        }

        internal static string DelegateVotingRightExport {
            get {
                return ResourceManager.GetString("DelegateVotingRightExport", resourceCulture);
            }
        }

        internal static string DelegateWrite2BadgesWarning {
            get {
                return ResourceManager.GetString("DelegateWrite2BadgesWarning", resourceCulture);
            }
        }

        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }

        internal static string DeleteAll {
            get {
                return ResourceManager.GetString("DeleteAll", resourceCulture);
            }
        }

        internal static string DeleteAudioConfigFail {
            get {
                return ResourceManager.GetString("DeleteAudioConfigFail", resourceCulture);
            }
        }

        internal static string DeleteAuthorityPass {
            get {
                return ResourceManager.GetString("DeleteAuthorityPass", resourceCulture);
            }
        }

        internal static string DeleteDefaultPresetNotice {
            get {
                return ResourceManager.GetString("DeleteDefaultPresetNotice", resourceCulture);
            }
        }

        internal static string DeleteDocumentFail {
            get {
                return ResourceManager.GetString("DeleteDocumentFail", resourceCulture);
            }
        }

        internal static string DeleteItem {
            get {
                return ResourceManager.GetString("DeleteItem", resourceCulture);
            }
        }

        internal static string DeleteLanguageFail {
            get {
                return ResourceManager.GetString("DeleteLanguageFail", resourceCulture);
            }
        }

        internal static string DeleteOptionalCaption {
            get {
                return ResourceManager.GetString("DeleteOptionalCaption", resourceCulture);
            }
        }

        internal static string DeletePredefined {
            get {
                return ResourceManager.GetString("DeletePredefined", resourceCulture);
            }
        }

        internal static string DeletePreset {
            get {
                return ResourceManager.GetString("DeletePreset", resourceCulture);
            }
        }

        internal static string DeleteServiceFail {
            get {
                return ResourceManager.GetString("DeleteServiceFail", resourceCulture);
            }
        }

        internal static string DeleteTemplate {
            get {
                return ResourceManager.GetString("DeleteTemplate", resourceCulture);
            }
        }

        internal static string DeleteVotingTemplate {
            get {
                return ResourceManager.GetString("DeleteVotingTemplate", resourceCulture);
            }
        }

        internal static string DeleteWebsiteFail {
            get {
                return ResourceManager.GetString("DeleteWebsiteFail", resourceCulture);
            }
        }

        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        internal static string DescriptionAudioApplication {
            get {
                return ResourceManager.GetString("DescriptionAudioApplication", resourceCulture);
            }
        }

        internal static string DescriptionInterpreterApplication {
            get {
                return ResourceManager.GetString("DescriptionInterpreterApplication", resourceCulture);
            }
        }

        internal static string DescriptionMeetingManager {
            get {
                return ResourceManager.GetString("DescriptionMeetingManager", resourceCulture);
            }
        }

        internal static string DescriptionOperatorTool {
            get {
                return ResourceManager.GetString("DescriptionOperatorTool", resourceCulture);
            }
        }

        internal static string DescriptionRoomConfigurator {
            get {
                return ResourceManager.GetString("DescriptionRoomConfigurator", resourceCulture);
            }
        }

        internal static string DescriptionSignageApplication {
            get {
                return ResourceManager.GetString("DescriptionSignageApplication", resourceCulture);
            }
        }

        internal static string DescriptionVideoApplication {
            get {
                return ResourceManager.GetString("DescriptionVideoApplication", resourceCulture);
            }
        }

        internal static string Desk {
            get {
                return ResourceManager.GetString("Desk", resourceCulture);
            }
        }

        internal static string DeskMixed {
            get {
                return ResourceManager.GetString("DeskMixed", resourceCulture);
            }
        }

        internal static string DeskOverride {
            get {
                return ResourceManager.GetString("DeskOverride", resourceCulture);
            }
        }

        internal static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }

        internal static string DetectBadgeWriter {
            get {
                return ResourceManager.GetString("DetectBadgeWriter", resourceCulture);
            }
        }

        internal static string DetectUnits {
            get {
                return ResourceManager.GetString("DetectUnits", resourceCulture);
            }
        }

        internal static string DetermineSignageScreenLayout {
            get {
                return ResourceManager.GetString("DetermineSignageScreenLayout", resourceCulture);
            }
        }

        internal static string DetermineSignageScreenLayoutDetail {
            get {
                return ResourceManager.GetString("DetermineSignageScreenLayoutDetail", resourceCulture);
            }
        }

        internal static string DeviceUnderTest {
            get {
                return ResourceManager.GetString("DeviceUnderTest", resourceCulture);
            }
        }

        internal static string DidNotVote {
            get {
                return ResourceManager.GetString("DidNotVote", resourceCulture);
            }
        }

        internal static string DidNotVoted {
            get {
                return ResourceManager.GetString("DidNotVoted", resourceCulture);
            }
        }

        internal static string DirectSpeakMode {
            get {
                return ResourceManager.GetString("DirectSpeakMode", resourceCulture);
            }
        }

        internal static string Disable {
            get {
                return ResourceManager.GetString("Disable", resourceCulture);
            }
        }

        internal static string DisableAdditionalFloor {
            get {
                return ResourceManager.GetString("DisableAdditionalFloor", resourceCulture);
            }
        }

        internal static string DisableAgendaItemEdit {
            get {
                return ResourceManager.GetString("DisableAgendaItemEdit", resourceCulture);
            }
        }

        internal static string DisableAgendaTimers {
            get {
                return ResourceManager.GetString("DisableAgendaTimers", resourceCulture);
            }
        }

        internal static string DisableAll {
            get {
                return ResourceManager.GetString("DisableAll", resourceCulture);
            }
        }

        internal static string DisableBackground {
            get {
                return ResourceManager.GetString("DisableBackground", resourceCulture);
            }
        }

        internal static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }

        internal static string DisabledChannel {
            get {
                return ResourceManager.GetString("DisabledChannel", resourceCulture);
            }
        }

        internal static string DisableDelegateTimers {
            get {
                return ResourceManager.GetString("DisableDelegateTimers", resourceCulture);
            }
        }

        internal static string DisableGroupTimers {
            get {
                return ResourceManager.GetString("DisableGroupTimers", resourceCulture);
            }
        }

        internal static string DisableMeetingTimer {
            get {
                return ResourceManager.GetString("DisableMeetingTimer", resourceCulture);
            }
        }

        internal static string DisableMessage {
            get {
                return ResourceManager.GetString("DisableMessage", resourceCulture);
            }
        }

        internal static string DisableRequestSession {
            get {
                return ResourceManager.GetString("DisableRequestSession", resourceCulture);
            }
        }

        internal static string DisableRequestSessionCaption {
            get {
                return ResourceManager.GetString("DisableRequestSessionCaption", resourceCulture);
            }
        }

        internal static string DisableRequestSessionNoticeMsg {
            get {
                return ResourceManager.GetString("DisableRequestSessionNoticeMsg", resourceCulture);
            }
        }

        internal static string DisableVotingCapability {
            get {
                return ResourceManager.GetString("DisableVotingCapability", resourceCulture);
            }
        }

        internal static string Disassociate {
            get {
                return ResourceManager.GetString("Disassociate", resourceCulture);
            }
        }

        internal static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }

        internal static string Discussion {
            get {
                return ResourceManager.GetString("Discussion", resourceCulture);
            }
        }

        internal static string DiscussItem {
            get {
                return ResourceManager.GetString("DiscussItem", resourceCulture);
            }
        }

        internal static string DisplayText {
            get {
                return ResourceManager.GetString("DisplayText", resourceCulture);
            }
        }

        internal static string DisplayTextEmpty {
            get {
                return ResourceManager.GetString("DisplayTextEmpty", resourceCulture);
            }
        }

        internal static string DistanceConferencing {
            get {
                return ResourceManager.GetString("DistanceConferencing", resourceCulture);
            }
        }

        internal static string DistanceDescription {
            get {
                return ResourceManager.GetString("DistanceDescription", resourceCulture);
            }
        }

        internal static string District {
            get {
                return ResourceManager.GetString("District", resourceCulture);
            }
        }

        internal static string Document {
            get {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }

        internal static string DocumentError {
            get {
                return ResourceManager.GetString("DocumentError", resourceCulture);
            }
        }

        internal static string DocumentFailedToPutToServer {
            get {
                return ResourceManager.GetString("DocumentFailedToPutToServer", resourceCulture);
            }
        }

        internal static string DocumentMgmt {
            get {
                return ResourceManager.GetString("DocumentMgmt", resourceCulture);
            }
        }

        internal static string DocumentNotExistInServer {
            get {
                return ResourceManager.GetString("DocumentNotExistInServer", resourceCulture);
            }
        }

        internal static string DocumentNotFoundWarning {
            get {
                return ResourceManager.GetString("DocumentNotFoundWarning", resourceCulture);
            }
        }

        internal static string Documents {
            get {
                return ResourceManager.GetString("Documents", resourceCulture);
            }
        }

        internal static string Done {
            get {
                return ResourceManager.GetString("Done", resourceCulture);
            }
        }

        internal static string DoNotShowInFuture {
            get {
                return ResourceManager.GetString("DoNotShowInFuture", resourceCulture);
            }
        }

        internal static string DontShowResults {
            get {
                return ResourceManager.GetString("DontShowResults", resourceCulture);
            }
        }

        internal static string Dsp {
            get {
                return ResourceManager.GetString("Dsp", resourceCulture);
            }
        }

        internal static string DspControl {
            get {
                return ResourceManager.GetString("DspControl", resourceCulture);
            }
        }

        internal static string DspGroupInputs {
            get {
                return ResourceManager.GetString("DspGroupInputs", resourceCulture);
            }
        }

        internal static string DspGroupOutputs {
            get {
                return ResourceManager.GetString("DspGroupOutputs", resourceCulture);
            }
        }

        internal static string DspGroups {
            get {
                return ResourceManager.GetString("DspGroups", resourceCulture);
            }
        }

        internal static string DspInputGroups {
            get {
                return ResourceManager.GetString("DspInputGroups", resourceCulture);
            }
        }

        internal static string DspInputPart {
            get {
                return ResourceManager.GetString("DspInputPart", resourceCulture);
            }
        }

        internal static string DspInputs {
            get {
                return ResourceManager.GetString("DspInputs", resourceCulture);
            }
        }

        internal static string DspOutputGroups {
            get {
                return ResourceManager.GetString("DspOutputGroups", resourceCulture);
            }
        }

        internal static string DspOutPutPart {
            get {
                return ResourceManager.GetString("DspOutPutPart", resourceCulture);
            }
        }

        internal static string DspOutputs {
            get {
                return ResourceManager.GetString("DspOutputs", resourceCulture);
            }
        }

        internal static string DspSetting {
            get {
                return ResourceManager.GetString("DspSetting", resourceCulture);
            }
        }

        internal static string Dummy {
            get {
                return ResourceManager.GetString("Dummy", resourceCulture);
            }
        }

        internal static string DuplicateFingerprint {
            get {
                return ResourceManager.GetString("DuplicateFingerprint", resourceCulture);
            }
        }

        internal static string Duplicates {
            get {
                return ResourceManager.GetString("Duplicates", resourceCulture);
            }
        }

        internal static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }

        internal static string Dynamics {
            get {
                return ResourceManager.GetString("Dynamics", resourceCulture);
            }
        }

        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }

        internal static string EditAgenda {
            get {
                return ResourceManager.GetString("EditAgenda", resourceCulture);
            }
        }

        internal static string EditDocumentFail {
            get {
                return ResourceManager.GetString("EditDocumentFail", resourceCulture);
            }
        }

        internal static string EditDocunetFail {
            get {
                return ResourceManager.GetString("EditDocunetFail", resourceCulture);
            }
        }

        internal static string EditedMeetingCannotEdit {
            get {
                return ResourceManager.GetString("EditedMeetingCannotEdit", resourceCulture);
            }
        }

        internal static string EditItem {
            get {
                return ResourceManager.GetString("EditItem", resourceCulture);
            }
        }

        internal static string EditLanguageFail {
            get {
                return ResourceManager.GetString("EditLanguageFail", resourceCulture);
            }
        }

        internal static string EditMeetingCannotOpen {
            get {
                return ResourceManager.GetString("EditMeetingCannotOpen", resourceCulture);
            }
        }

        internal static string EditName {
            get {
                return ResourceManager.GetString("EditName", resourceCulture);
            }
        }

        internal static string EditNodes {
            get {
                return ResourceManager.GetString("EditNodes", resourceCulture);
            }
        }

        internal static string EditOptionalCaption {
            get {
                return ResourceManager.GetString("EditOptionalCaption", resourceCulture);
            }
        }

        internal static string EditOptionals {
            get {
                return ResourceManager.GetString("EditOptionals", resourceCulture);
            }
        }

        internal static string EditServiceFail {
            get {
                return ResourceManager.GetString("EditServiceFail", resourceCulture);
            }
        }

        internal static string EditSynoptic {
            get {
                return ResourceManager.GetString("EditSynoptic", resourceCulture);
            }
        }

        internal static string EditToolTip {
            get {
                return ResourceManager.GetString("EditToolTip", resourceCulture);
            }
        }

        internal static string EditVotingAgendaItemMessage {
            get {
                return ResourceManager.GetString("EditVotingAgendaItemMessage", resourceCulture);
            }
        }

        internal static string EditWebsiteFail {
            get {
                return ResourceManager.GetString("EditWebsiteFail", resourceCulture);
            }
        }

        internal static string ElectronicNameplate {
            get {
                return ResourceManager.GetString("ElectronicNameplate", resourceCulture);
            }
        }

        internal static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }

        internal static string EmailResultString {
            get {
                return ResourceManager.GetString("EmailResultString", resourceCulture);
            }
        }

        internal static string EmptyBooth {
            get {
                return ResourceManager.GetString("EmptyBooth", resourceCulture);
            }
        }

        internal static string EmptyFileName {
            get {
                return ResourceManager.GetString("EmptyFileName", resourceCulture);
            }
        }

        internal static string EmptyMeeting {
            get {
                return ResourceManager.GetString("EmptyMeeting", resourceCulture);
            }
        }

        internal static string EmptyWaring {
            get {
                return ResourceManager.GetString("EmptyWaring", resourceCulture);
            }
        }

        internal static string EmptyWaringOrSameDetail {
            get {
                return ResourceManager.GetString("EmptyWaringOrSameDetail", resourceCulture);
            }
        }

        internal static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }

        internal static string EnableAdditionalFloor {
            get {
                return ResourceManager.GetString("EnableAdditionalFloor", resourceCulture);
            }
        }

        internal static string EnableAgendaTimers {
            get {
                return ResourceManager.GetString("EnableAgendaTimers", resourceCulture);
            }
        }

        internal static string EnableAll {
            get {
                return ResourceManager.GetString("EnableAll", resourceCulture);
            }
        }

        internal static string EnableBackground {
            get {
                return ResourceManager.GetString("EnableBackground", resourceCulture);
            }
        }

        internal static string Enabled {
            get {
                return ResourceManager.GetString("Enabled", resourceCulture);
            }
        }

        internal static string EnableDelegateTimers {
            get {
                return ResourceManager.GetString("EnableDelegateTimers", resourceCulture);
            }
        }

        internal static string EnableGroupTimers {
            get {
                return ResourceManager.GetString("EnableGroupTimers", resourceCulture);
            }
        }

        internal static string EnableMajority {
            get {
                return ResourceManager.GetString("EnableMajority", resourceCulture);
            }
        }

        internal static string EnableMajorityAchievedDetails {
            get {
                return ResourceManager.GetString("EnableMajorityAchievedDetails", resourceCulture);
            }
        }

        internal static string EnableMeetingTimer {
            get {
                return ResourceManager.GetString("EnableMeetingTimer", resourceCulture);
            }
        }

        internal static string EnableMessage {
            get {
                return ResourceManager.GetString("EnableMessage", resourceCulture);
            }
        }

        internal static string EnableOutComeMessage {
            get {
                return ResourceManager.GetString("EnableOutComeMessage", resourceCulture);
            }
        }

        internal static string EnablePrinterWhenDirectPrint {
            get {
                return ResourceManager.GetString("EnablePrinterWhenDirectPrint", resourceCulture);
            }
        }

        internal static string EnableQuorum {
            get {
                return ResourceManager.GetString("EnableQuorum", resourceCulture);
            }
        }

        internal static string EnableQuorumMsg {
            get {
                return ResourceManager.GetString("EnableQuorumMsg", resourceCulture);
            }
        }

        internal static string EnableRequestSession {
            get {
                return ResourceManager.GetString("EnableRequestSession", resourceCulture);
            }
        }

        internal static string EnableTCast {
            get {
                return ResourceManager.GetString("EnableTCast", resourceCulture);
            }
        }

        internal static string End {
            get {
                return ResourceManager.GetString("End", resourceCulture);
            }
        }

        internal static string EndedMeetingCannotEdit {
            get {
                return ResourceManager.GetString("EndedMeetingCannotEdit", resourceCulture);
            }
        }

        internal static string EndPauseTime {
            get {
                return ResourceManager.GetString("EndPauseTime", resourceCulture);
            }
        }

        internal static string EndTime {
            get {
                return ResourceManager.GetString("EndTime", resourceCulture);
            }
        }

        internal static string EndTimeLabel {
            get {
                return ResourceManager.GetString("EndTimeLabel", resourceCulture);
            }
        }

        internal static string EnterMeetingTitle {
            get {
                return ResourceManager.GetString("EnterMeetingTitle", resourceCulture);
            }
        }

        internal static string Entitiedtovote {
            get {
                return ResourceManager.GetString("Entitiedtovote", resourceCulture);
            }
        }

        internal static string EntitiedtovoteSimplify {
            get {
                return ResourceManager.GetString("EntitiedtovoteSimplify", resourceCulture);
            }
        }

        internal static string EQDeleteTemplate {
            get {
                return ResourceManager.GetString("EQDeleteTemplate", resourceCulture);
            }
        }

        internal static string EQName {
            get {
                return ResourceManager.GetString("EQName", resourceCulture);
            }
        }

        internal static string EQNameRepeated {
            get {
                return ResourceManager.GetString("EQNameRepeated", resourceCulture);
            }
        }

        internal static string EqPresetName {
            get {
                return ResourceManager.GetString("EqPresetName", resourceCulture);
            }
        }

        internal static string EQReset {
            get {
                return ResourceManager.GetString("EQReset", resourceCulture);
            }
        }

        internal static string Equalizer {
            get {
                return ResourceManager.GetString("Equalizer", resourceCulture);
            }
        }

        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        internal static string ErrorLoadAudioPreset {
            get {
                return ResourceManager.GetString("ErrorLoadAudioPreset", resourceCulture);
            }
        }

        internal static string ErrorLoadDelegatesFrom {
            get {
                return ResourceManager.GetString("ErrorLoadDelegatesFrom", resourceCulture);
            }
        }

        internal static string ErrorLoadInterpreterPreset {
            get {
                return ResourceManager.GetString("ErrorLoadInterpreterPreset", resourceCulture);
            }
        }

        internal static string ErrorLoadMeetingFrom {
            get {
                return ResourceManager.GetString("ErrorLoadMeetingFrom", resourceCulture);
            }
        }

        internal static string ErrorNFIQ {
            get {
                return ResourceManager.GetString("ErrorNFIQ", resourceCulture);
            }
        }

        internal static string ErrorOpenMeetingFrom {
            get {
                return ResourceManager.GetString("ErrorOpenMeetingFrom", resourceCulture);
            }
        }

        internal static string ErrorSaveAudioPreset {
            get {
                return ResourceManager.GetString("ErrorSaveAudioPreset", resourceCulture);
            }
        }

        internal static string ErrorSaveDelegatesTo {
            get {
                return ResourceManager.GetString("ErrorSaveDelegatesTo", resourceCulture);
            }
        }

        internal static string ErrorSaveInterpreterPreset {
            get {
                return ResourceManager.GetString("ErrorSaveInterpreterPreset", resourceCulture);
            }
        }

        internal static string ErrorSaveMeetingTo {
            get {
                return ResourceManager.GetString("ErrorSaveMeetingTo", resourceCulture);
            }
        }

        internal static string ErrorToExportStatistic {
            get {
                return ResourceManager.GetString("ErrorToExportStatistic", resourceCulture);
            }
        }

        internal static string ErsLogicState {
            get {
                return ResourceManager.GetString("ErsLogicState", resourceCulture);
            }
        }

        internal static string Excel {
            get {
                return ResourceManager.GetString("Excel", resourceCulture);
            }
        }

        internal static string ExcelReportError {
            get {
                return ResourceManager.GetString("ExcelReportError", resourceCulture);
            }
        }

        internal static string ExistingMeetings {
            get {
                return ResourceManager.GetString("ExistingMeetings", resourceCulture);
            }
        }

        internal static string ExistingPresets {
            get {
                return ResourceManager.GetString("ExistingPresets", resourceCulture);
            }
        }

        internal static string ExistVoteCapability {
            get {
                return ResourceManager.GetString("ExistVoteCapability", resourceCulture);
            }
        }

        internal static string ExistWirelessCapability {
            get {
                return ResourceManager.GetString("ExistWirelessCapability", resourceCulture);
            }
        }

        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }

        internal static string ExitMessage {
            get {
                return ResourceManager.GetString("ExitMessage", resourceCulture);
            }
        }

        internal static string ExitSignage {
            get {
                return ResourceManager.GetString("ExitSignage", resourceCulture);
            }
        }

        internal static string ExitSignageWizard {
            get {
                return ResourceManager.GetString("ExitSignageWizard", resourceCulture);
            }
        }

        internal static string Expand {
            get {
                return ResourceManager.GetString("Expand", resourceCulture);
            }
        }

        internal static string ExpandAll {
            get {
                return ResourceManager.GetString("ExpandAll", resourceCulture);
            }
        }

        internal static string ExpiredAuthority {
            get {
                return ResourceManager.GetString("ExpiredAuthority", resourceCulture);
            }
        }

        internal static string ExplanationOverallAgendaSpeechTime {
            get {
                return ResourceManager.GetString("ExplanationOverallAgendaSpeechTime", resourceCulture);
            }
        }

        internal static string ExplanationOverallDelegateSpeechTime {
            get {
                return ResourceManager.GetString("ExplanationOverallDelegateSpeechTime", resourceCulture);
            }
        }

        internal static string ExplanationOverallGroupSpeechTime {
            get {
                return ResourceManager.GetString("ExplanationOverallGroupSpeechTime", resourceCulture);
            }
        }

        internal static string ExplanationOverallMeetingSpeechTime {
            get {
                return ResourceManager.GetString("ExplanationOverallMeetingSpeechTime", resourceCulture);
            }
        }

        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }

        internal static string ExportBadgeToXml {
            get {
                return ResourceManager.GetString("ExportBadgeToXml", resourceCulture);
            }
        }

        internal static string ExportMeeting {
            get {
                return ResourceManager.GetString("ExportMeeting", resourceCulture);
            }
        }

        internal static string ExportPreset {
            get {
                return ResourceManager.GetString("ExportPreset", resourceCulture);
            }
        }

        internal static string ExportRestRequest {
            get {
                return ResourceManager.GetString("ExportRestRequest", resourceCulture);
            }
        }

        internal static string ExportStatistic {
            get {
                return ResourceManager.GetString("ExportStatistic", resourceCulture);
            }
        }

        internal static string ExportStatisticToPrint {
            get {
                return ResourceManager.GetString("ExportStatisticToPrint", resourceCulture);
            }
        }

        internal static string ExportStatisticToReadableXml {
            get {
                return ResourceManager.GetString("ExportStatisticToReadableXml", resourceCulture);
            }
        }

        internal static string ExportStatisticToWord {
            get {
                return ResourceManager.GetString("ExportStatisticToWord", resourceCulture);
            }
        }

        internal static string ExportStatisticToXML {
            get {
                return ResourceManager.GetString("ExportStatisticToXML", resourceCulture);
            }
        }

        internal static string ExportStatisticWizard {
            get {
                return ResourceManager.GetString("ExportStatisticWizard", resourceCulture);
            }
        }

        internal static string ExportTo {
            get {
                return ResourceManager.GetString("ExportTo", resourceCulture);
            }
        }

        internal static string ExportXML {
            get {
                return ResourceManager.GetString("ExportXML", resourceCulture);
            }
        }

        internal static string ExternalDescription {
            get {
                return ResourceManager.GetString("ExternalDescription", resourceCulture);
            }
        }

        internal static string ExternalProcessing {
            get {
                return ResourceManager.GetString("ExternalProcessing", resourceCulture);
            }
        }

        internal static string ExternalRouting {
            get {
                return ResourceManager.GetString("ExternalRouting", resourceCulture);
            }
        }

        internal static string Fail {
            get {
                return ResourceManager.GetString("Fail", resourceCulture);
            }
        }

        internal static string FailedToGetSynoptic {
            get {
                return ResourceManager.GetString("FailedToGetSynoptic", resourceCulture);
            }
        }

        internal static string FailedToReadDelegate {
            get {
                return ResourceManager.GetString("FailedToReadDelegate", resourceCulture);
            }
        }

        internal static string FailedToSendPreset {
            get {
                return ResourceManager.GetString("FailedToSendPreset", resourceCulture);
            }
        }

        internal static string FailedToWriteDelegateBadge {
            get {
                return ResourceManager.GetString("FailedToWriteDelegateBadge", resourceCulture);
            }
        }

        internal static string FailTest {
            get {
                return ResourceManager.GetString("FailTest", resourceCulture);
            }
        }

        internal static string FailToDeleteAuthorityPass {
            get {
                return ResourceManager.GetString("FailToDeleteAuthorityPass", resourceCulture);
            }
        }

        internal static string FailToSavePreset {
            get {
                return ResourceManager.GetString("FailToSavePreset", resourceCulture);
            }
        }

        internal static string Family {
            get {
                return ResourceManager.GetString("Family", resourceCulture);
            }
        }

        internal static string Far {
            get {
                return ResourceManager.GetString("Far", resourceCulture);
            }
        }

        internal static string Fault {
            get {
                return ResourceManager.GetString("Fault", resourceCulture);
            }
        }

        internal static string FaultList {
            get {
                return ResourceManager.GetString("FaultList", resourceCulture);
            }
        }

        internal static string Faults {
            get {
                return ResourceManager.GetString("Faults", resourceCulture);
            }
        }
    }
}
