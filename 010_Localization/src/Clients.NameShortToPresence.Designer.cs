namespace Localization {
    internal partial class Clients {

        /// <summary>
        /// Looks up a localized string similar to Short Name.
        /// </summary>
        internal static string NameShort {
            get {
                return ResourceManager.GetString("NameShort", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The name cannot be null or empty..
        /// </summary>
        internal static string NameValidation {
            get {
                return ResourceManager.GetString("NameValidation", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The network extension unit supports only one application at a time. Please close the currently running application on the network extension unit. .
        /// </summary>
        internal static string NetworkExtensionUnitLimited {
            get {
                return ResourceManager.GetString("NetworkExtensionUnitLimited", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New.
        /// </summary>
        internal static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New number.
        /// </summary>
        internal static string New_Number {
            get {
                return ResourceManager.GetString("New Number", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New Agenda.
        /// </summary>
        internal static string NewAgenda {
            get {
                return ResourceManager.GetString("NewAgenda", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New Config.
        /// </summary>
        internal static string NewConfig {
            get {
                return ResourceManager.GetString("NewConfig", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New delegate is successfully readed.
        /// </summary>
        internal static string NewDelegateSuccessfullyRead {
            get {
                return ResourceManager.GetString("NewDelegateSuccessfullyRead", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New from template....
        /// </summary>
        internal static string NewFromTemplate {
            get {
                return ResourceManager.GetString("NewFromTemplate", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New meeting.
        /// </summary>
        internal static string NewMeeting {
            get {
                return ResourceManager.GetString("NewMeeting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New meeting.
        /// </summary>
        internal static string NewMeetingTitle {
            get {
                return ResourceManager.GetString("NewMeetingTitle", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New message.
        /// </summary>
        internal static string NewMessage {
            get {
                return ResourceManager.GetString("NewMessage", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New message comming from delegate or subadmin.
        /// </summary>
        internal static string NewMsgComming {
            get {
                return ResourceManager.GetString("NewMsgComming", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New number.
        /// </summary>
        internal static string NewNumber {
            get {
                return ResourceManager.GetString("NewNumber", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Config protection.
        /// </summary>
        internal static string NewPassword {
            get {
                return ResourceManager.GetString("NewPassword", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New Preset.
        /// </summary>
        internal static string NewPreset {
            get {
                return ResourceManager.GetString("NewPreset", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Do you want to give a name to the preset?.
        /// </summary>
        internal static string NewPresetDescription {
            get {
                return ResourceManager.GetString("NewPresetDescription", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to New Template meeting.
        /// </summary>
        internal static string NewTemplateMeeting {
            get {
                return ResourceManager.GetString("NewTemplateMeeting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Next.
        /// </summary>
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Next person to speak.
        /// </summary>
        internal static string Nextpersonspeak {
            get {
                return ResourceManager.GetString("Nextpersonspeak", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Next.
        /// </summary>
        internal static string NextShortcut {
            get {
                return ResourceManager.GetString("NextShortcut", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to NFIQ1.
        /// </summary>
        internal static string NFIQ1 {
            get {
                return ResourceManager.GetString("NFIQ1", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to NFIQ2.
        /// </summary>
        internal static string NFIQ2 {
            get {
                return ResourceManager.GetString("NFIQ2", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to NFIQ3.
        /// </summary>
        internal static string NFIQ3 {
            get {
                return ResourceManager.GetString("NFIQ3", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to NFIQ4.
        /// </summary>
        internal static string NFIQ4 {
            get {
                return ResourceManager.GetString("NFIQ4", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to NFIQ5.
        /// </summary>
        internal static string NFIQ5 {
            get {
                return ResourceManager.GetString("NFIQ5", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No.
        /// </summary>
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No avaiable language, please copy the files  (locale.en.xml or locale.de.xml) from the English installation directory to the local application directory..
        /// </summary>
        internal static string NoAvaiableLanguage {
            get {
                return ResourceManager.GetString("NoAvaiableLanguage", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No active current screen lock or vote/authentication/mic requests.
        /// </summary>
        internal static string NoCurtScrLock {
            get {
                return ResourceManager.GetString("NoCurtScrLock", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Node allocation wizard.
        /// </summary>
        internal static string NodeAllocationWizard {
            get {
                return ResourceManager.GetString("NodeAllocationWizard", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Nodes will be allocated later in synoptic view.
        /// </summary>
        internal static string NodeAllocWizardStep1 {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep1", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Option 1 : Automatically create the seats!.
        /// </summary>
        internal static string NodeAllocWizardStep1AutoCreateSeats {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep1AutoCreateSeats", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Nodes and seats will be allocated on the next step..
        /// </summary>
        internal static string NodeAllocWizardStep1AutoCreateSeatsDetail {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep1AutoCreateSeatsDetail", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Option 2 : Allocating by clicks!.
        /// </summary>
        internal static string NodeAllocWizardStep1SynopticByClick {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep1SynopticByClick", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Seats will be allocated by clicks on the next step..
        /// </summary>
        internal static string NodeAllocWizardStep1SynopticByClickDetail {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep1SynopticByClickDetail", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Nodes has been connected successfully.
        /// </summary>
        internal static string NodeAllocWizardStep2Auto {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep2Auto", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Check navigation control devices and endpoint devices connections...
        /// </summary>
        internal static string NodeAllocWizardStep2AutoDetail {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep2AutoDetail", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Create seats for all endpoints devices!.
        /// </summary>
        internal static string NodeAllocWizardStep2AutoMakeSeatsForALL {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep2AutoMakeSeatsForALL", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Create seats for the selected endpoint devices!.
        /// </summary>
        internal static string NodeAllocWizardStep2AutoMakeSeatsForSelected {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep2AutoMakeSeatsForSelected", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to To finish this process, select the specific endpoints devices by checking them at the box listed above to create seats, then click finish button..
        /// </summary>
        internal static string NodeAllocWizardStep2AutoMakeSeatsForSelectedDetail {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep2AutoMakeSeatsForSelectedDetail", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to 1) Lightning bolt mode
        ///2) Using the synoptic view - click on the seats to select the nodes what you want to show.
        /// </summary>
        internal static string NodeAllocWizardStep2ByClick {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep2ByClick", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Navigate to the synoptic view, click on the node symbol.
        /// </summary>
        internal static string NodeAllocWizardStep2ByClickDetailPart1 {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep2ByClickDetailPart1", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to If you didn&apos;t update the model, please update it manualy on the node list..
        /// </summary>
        internal static string NodeAllocWizardStep2ByClickDetailPart2 {
            get {
                return ResourceManager.GetString("NodeAllocWizardStep2ByClickDetailPart2", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No default printer.
        /// </summary>
        internal static string NoDefaultPrinter {
            get {
                return ResourceManager.GetString("NoDefaultPrinter", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Node prefix.
        /// </summary>
        internal static string NodePrefix {
            get {
                return ResourceManager.GetString("NodePrefix", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Node priority.
        /// </summary>
        internal static string NodePriority {
            get {
                return ResourceManager.GetString("NodePriority", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Node(s).
        /// </summary>
        internal static string Nodes {
            get {
                return ResourceManager.GetString("Nodes", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Node(s) in the synoptic.
        /// </summary>
        internal static string NodesInTheSynoptic {
            get {
                return ResourceManager.GetString("NodesInTheSynoptic", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No fingerprint.
        /// </summary>
        internal static string Nofingerprint {
            get {
                return ResourceManager.GetString("Nofingerprint", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No group.
        /// </summary>
        internal static string NoGroup {
            get {
                return ResourceManager.GetString("NoGroup", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No language selected.
        /// </summary>
        internal static string NoLanguage {
            get {
                return ResourceManager.GetString("NoLanguage", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No license.
        /// </summary>
        internal static string NoLicense {
            get {
                return ResourceManager.GetString("NoLicense", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No license provided in the dongle, please contact the supplier for a dongle with license..
        /// </summary>
        internal static string NoLicenseMsg {
            get {
                return ResourceManager.GetString("NoLicenseMsg", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No meeting.
        /// </summary>
        internal static string NoMeeting {
            get {
                return ResourceManager.GetString("NoMeeting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Select a meeting to start.
        /// </summary>
        internal static string NoMeetingActive {
            get {
                return ResourceManager.GetString("NoMeetingActive", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No meeting selected.
        /// </summary>
        internal static string NoMeetingSelected {
            get {
                return ResourceManager.GetString("NoMeetingSelected", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to None.
        /// </summary>
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Non-treated agenda item.
        /// </summary>
        internal static string NonTreatedAgendaItemEdit {
            get {
                return ResourceManager.GetString("NonTreatedAgendaItemEdit", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Number of members.
        /// </summary>
        internal static string NoOfMembersExport {
            get {
                return ResourceManager.GetString("NoOfMembersExport", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No one passed their votes to you.
        /// </summary>
        internal static string NoPassedFromDelegate {
            get {
                return ResourceManager.GetString("NoPassedFromDelegate", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Vote exchange hasn&apos;t yet been initiated..
        /// </summary>
        internal static string NoPassedToDelegate {
            get {
                return ResourceManager.GetString("NoPassedToDelegate", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No requests were made to the participants..
        /// </summary>
        internal static string NoRequestDelegateExist {
            get {
                return ResourceManager.GetString("NoRequestDelegateExist", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to No requests made to delegates..
        /// </summary>
        internal static string NoRequestSessionDelegateExist {
            get {
                return ResourceManager.GetString("NoRequestSessionDelegateExist", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Normal mode.
        /// </summary>
        internal static string NormalMode {
            get {
                return ResourceManager.GetString("NormalMode", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to This mode is the default operator mode and provides an overview of the spoken utterances. A limited control over the meeting is possible..
        /// </summary>
        internal static string NormalModeToolTip {
            get {
                return ResourceManager.GetString("NormalModeToolTip", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please first select a meeting or create one.
        /// </summary>
        internal static string NoRoomSelectedMessage {
            get {
                return ResourceManager.GetString("NoRoomSelectedMessage", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Selected meeting is being managed by another synoptic. Please close other synoptic application or select other meeting.
        /// </summary>
        internal static string NoSynopticCantControlMeeting {
            get {
                return ResourceManager.GetString("NoSynopticCantControlMeeting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Meeting cannot be saved during running meeting operation.
        /// </summary>
        internal static string NoSynopticCantSaveMeeting {
            get {
                return ResourceManager.GetString("NoSynopticCantSaveMeeting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Meeting cannot be save during running of the meeting session..
        /// </summary>
        internal static string NoSynopticCantSetAvApp {
            get {
                return ResourceManager.GetString("NoSynopticCantSetAvApp", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Not Allowed.
        /// </summary>
        internal static string NotAllowed {
            get {
                return ResourceManager.GetString("NotAllowed", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to You are not allowed. 
        ///Please contact your adminstrator for further instruction..
        /// </summary>
        internal static string NotAllowedDetail {
            get {
                return ResourceManager.GetString("NotAllowedDetail", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Not a valid image.
        /// </summary>
        internal static string NotAValidImage {
            get {
                return ResourceManager.GetString("NotAValidImage", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Some are not deletable because they are template or are used by meetings.
        /// </summary>
        internal static string NotDeletableMeetings {
            get {
                return ResourceManager.GetString("NotDeletableMeetings", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please select a template meeting to clone it.
        /// </summary>
        internal static string NoTemplateMeetingSelected {
            get {
                return ResourceManager.GetString("NoTemplateMeetingSelected", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Node supports only maximum 3 slots, it does not have enough free slots to connect a The navigation control device..
        /// </summary>
        internal static string NotEnoughFreeSlots {
            get {
                return ResourceManager.GetString("NotEnoughFreeSlots", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Application has not been installed..
        /// </summary>
        internal static string NotInstallApp {
            get {
                return ResourceManager.GetString("NotInstallApp", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Not send.
        /// </summary>
        internal static string NotSend {
            get {
                return ResourceManager.GetString("NotSend", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to TBD2.
        /// </summary>
        internal static string NotSupported {
            get {
                return ResourceManager.GetString("NotSupported", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Automatic initialization is not supported. 
        ///Switch to polling mode or use flat mode..
        /// </summary>
        internal static string NotSupportedAutomaticInitialization {
            get {
                return ResourceManager.GetString("NotSupportedAutomaticInitialization", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Use Authority Badge.
        /// </summary>
        internal static string NotUseAuthorityBadge {
            get {
                return ResourceManager.GetString("NotUseAuthorityBadge", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Not voted yet.
        /// </summary>
        internal static string NotVoted {
            get {
                return ResourceManager.GetString("NotVoted", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Number of people present at that moment..
        /// </summary>
        internal static string NPPV {
            get {
                return ResourceManager.GetString("NPPV", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Number of mic activations.
        /// </summary>
        internal static string NrofMicActivation {
            get {
                return ResourceManager.GetString("NrofMicActivation", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to  Number of options.
        /// </summary>
        internal static string NrOfVotingOption {
            get {
                return ResourceManager.GetString("NrOfVotingOption", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Activations.
        /// </summary>
        internal static string NumberOfActivationExport {
            get {
                return ResourceManager.GetString("NumberOfActivationExport", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Number of requests.
        /// </summary>
        internal static string NumberOfRequestionExport {
            get {
                return ResourceManager.GetString("NumberOfRequestionExport", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Numbers.
        /// </summary>
        internal static string Numbers {
            get {
                return ResourceManager.GetString("Numbers", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Number.
        /// </summary>
        internal static string NumberShort {
            get {
                return ResourceManager.GetString("NumberShort", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Off.
        /// </summary>
        internal static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Off.
        /// </summary>
        internal static string Offbtn {
            get {
                return ResourceManager.GetString("Offbtn", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Offline.
        /// </summary>
        internal static string Offline {
            get {
                return ResourceManager.GetString("Offline", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Offline.
        /// </summary>
        internal static string OfflineSynoptic {
            get {
                return ResourceManager.GetString("OfflineSynoptic", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Ok.
        /// </summary>
        internal static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to On.
        /// </summary>
        internal static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to On.
        /// </summary>
        internal static string Onbtn {
            get {
                return ResourceManager.GetString("Onbtn", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to A fingerprint has been recognized. \n 
        ///Please go back to the application to place your finger on sensor.
        /// </summary>
        internal static string OneFingerprint {
            get {
                return ResourceManager.GetString("OneFingerprint", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Online.
        /// </summary>
        internal static string Online {
            get {
                return ResourceManager.GetString("Online", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Only for allocated seats.
        /// </summary>
        internal static string OnlyAllocatedSeats {
            get {
                return ResourceManager.GetString("OnlyAllocatedSeats", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Only badge.
        /// </summary>
        internal static string OnlyBadge {
            get {
                return ResourceManager.GetString("OnlyBadge", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Open.
        /// </summary>
        internal static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Open application.
        /// </summary>
        internal static string OpenApplication {
            get {
                return ResourceManager.GetString("OpenApplication", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Open config.
        /// </summary>
        internal static string OpenConfig {
            get {
                return ResourceManager.GetString("OpenConfig", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Open file after done.
        /// </summary>
        internal static string OpenfileAfterExport {
            get {
                return ResourceManager.GetString("OpenfileAfterExport", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Open meeting.
        /// </summary>
        internal static string OpenMeeting {
            get {
                return ResourceManager.GetString("OpenMeeting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Open Recording File.
        /// </summary>
        internal static string OpenMeetingHeader {
            get {
                return ResourceManager.GetString("OpenMeetingHeader", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Do you want to open a new image from file?.
        /// </summary>
        internal static string OpenNewImageFromFile {
            get {
                return ResourceManager.GetString("OpenNewImageFromFile", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Open a prepared meeting.
        /// </summary>
        internal static string OpenPreparedMeeting {
            get {
                return ResourceManager.GetString("OpenPreparedMeeting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Open a running meeting.
        /// </summary>
        internal static string OpenRunningMeeting {
            get {
                return ResourceManager.GetString("OpenRunningMeeting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Save statistics.
        /// </summary>
        internal static string OpenSaveStatistics {
            get {
                return ResourceManager.GetString("OpenSaveStatistics", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Open statistics of existing meeting.
        /// </summary>
        internal static string OpenStatistics {
            get {
                return ResourceManager.GetString("OpenStatistics", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Operator.
        /// </summary>
        internal static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to You are changing the advanced timer template in the running meeting. Do you want to proceed ?.
        /// </summary>
        internal static string Operator_AdvancedTimerTemplate_Changed_Warning {
            get {
                return ResourceManager.GetString("Operator_AdvancedTimerTemplate_Changed_Warning", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to This action will apply the same timer settings to all the seats in this group..
        /// </summary>
        internal static string Operator_ApplyTimerToAllMeetingGroup_Message {
            get {
                return ResourceManager.GetString("Operator_ApplyTimerToAllMeetingGroup_Message", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to This action will apply the same timer settings to the whole meeting..
        /// </summary>
        internal static string Operator_ApplyTimerToAllMeetingUser_Message {
            get {
                return ResourceManager.GetString("Operator_ApplyTimerToAllMeetingUser_Message", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to You are changing the seat priority in the running meeting. This will also remove the badges assigned to the seats. Do you want to proceed ?.
        /// </summary>
        internal static string Operator_ChangeSeatPriority_WarningMessage {
            get {
                return ResourceManager.GetString("Operator_ChangeSeatPriority_WarningMessage", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Generating Nameplate....
        /// </summary>
        internal static string Operator_Generating_Nameplate {
            get {
                return ResourceManager.GetString("Operator_Generating_Nameplate", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Custom buttons.
        /// </summary>
        internal static string Operator_GroupBox_CustomButtons {
            get {
                return ResourceManager.GetString("Operator_GroupBox_CustomButtons", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Custom labels.
        /// </summary>
        internal static string Operator_GroupBox_CustomLabels {
            get {
                return ResourceManager.GetString("Operator_GroupBox_CustomLabels", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to You are changing the meeting during running meeting.
        ///Meeting will be aborted and unwanted results are can happen.
        ///
        ///Are you sure to change the meeting?.
        /// </summary>
        internal static string Operator_MeetingChanged_WarningMessage {
            get {
                return ResourceManager.GetString("Operator_MeetingChanged_WarningMessage", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to This action will reset all the running timers in the group. Do you want to proceed ?.
        /// </summary>
        internal static string Operator_ResetAllGroupTimers_Confirmation {
            get {
                return ResourceManager.GetString("Operator_ResetAllGroupTimers_Confirmation", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Restart a vote will clear the previous vote results. Do you want to proceed ?.
        /// </summary>
        internal static string Operator_Restart_Vote_Warning_Message {
            get {
                return ResourceManager.GetString("Operator_Restart_Vote_Warning_Message", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Sending Nameplate....
        /// </summary>
        internal static string Operator_Sending_Nameplate {
            get {
                return ResourceManager.GetString("Operator_Sending_Nameplate", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Operator can see the delegate indications.
        /// </summary>
        internal static string OperatorIndication {
            get {
                return ResourceManager.GetString("OperatorIndication", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to These indications are not identical with the actual activations of the microphones, they are just indications for the operator, which keep resetting. 
        ///This mode is used for the registration of requests..
        /// </summary>
        internal static string OperatorIndicationToolTip {
            get {
                return ResourceManager.GetString("OperatorIndicationToolTip", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Operator in edit mode.
        /// </summary>
        internal static string OperatorInEditMode {
            get {
                return ResourceManager.GetString("OperatorInEditMode", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Operator mode.
        /// </summary>
        internal static string OperatorMode {
            get {
                return ResourceManager.GetString("OperatorMode", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Operator can see the delegate results.
        /// </summary>
        internal static string OperatorSeeResults {
            get {
                return ResourceManager.GetString("OperatorSeeResults", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Operator can see the results and visual indicators..
        /// </summary>
        internal static string OperatorSeeResultsAndIndication {
            get {
                return ResourceManager.GetString("OperatorSeeResultsAndIndication", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Option.
        /// </summary>
        internal static string Option {
            get {
                return ResourceManager.GetString("Option", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Optional.
        /// </summary>
        internal static string Optional {
            get {
                return ResourceManager.GetString("Optional", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Optional null.
        /// </summary>
        internal static string OptionalNullCaption {
            get {
                return ResourceManager.GetString("OptionalNullCaption", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Optional field cannot be empty.
        /// </summary>
        internal static string OptionalNullMsg {
            get {
                return ResourceManager.GetString("OptionalNullMsg", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Optional(s).
        /// </summary>
        internal static string Optionals {
            get {
                return ResourceManager.GetString("Optionals", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Options.
        /// </summary>
        internal static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Lowest power saving mode.
        /// 
        ///Not connected to the network (This mode has lowest power usage).
        /// </summary>
        internal static string OrangeDescription {
            get {
                return ResourceManager.GetString("OrangeDescription", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Order.
        /// </summary>
        internal static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Orientation.
        /// </summary>
        internal static string Orientation {
            get {
                return ResourceManager.GetString("Orientation", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Other agenda items.
        /// </summary>
        internal static string Otheragendaitems {
            get {
                return ResourceManager.GetString("Otheragendaitems", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Another app in editing mode..
        /// </summary>
        internal static string OtherAppInEditMode {
            get {
                return ResourceManager.GetString("OtherAppInEditMode", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Other error.
        /// </summary>
        internal static string OtherFault {
            get {
                return ResourceManager.GetString("OtherFault", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Other templates.
        /// </summary>
        internal static string OtherTemplates {
            get {
                return ResourceManager.GetString("OtherTemplates", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Outcome.
        /// </summary>
        internal static string Outcome {
            get {
                return ResourceManager.GetString("Outcome", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Output Group.
        /// </summary>
        internal static string OutputGroup {
            get {
                return ResourceManager.GetString("OutputGroup", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Output Groups.
        /// </summary>
        internal static string OutputGroups {
            get {
                return ResourceManager.GetString("OutputGroups", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Outputs for routing to a local loudspeaker.
        /// </summary>
        internal static string OutputsForRouting {
            get {
                return ResourceManager.GetString("OutputsForRouting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Overall agenda item speech time.
        /// </summary>
        internal static string OverallAgendaItemSpeechTime {
            get {
                return ResourceManager.GetString("OverallAgendaItemSpeechTime", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Backgroud.
        /// </summary>
        internal static string OverallBg {
            get {
                return ResourceManager.GetString("OverallBg", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Overall delegate and seat speech time.
        /// </summary>
        internal static string OverallDelegateAndSeatSpeechTime {
            get {
                return ResourceManager.GetString("OverallDelegateAndSeatSpeechTime", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Overall group speech time.
        /// </summary>
        internal static string OverallGroupSpeechTime {
            get {
                return ResourceManager.GetString("OverallGroupSpeechTime", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Overall meeting speech time.
        /// </summary>
        internal static string OverallMeetingSpeechTime {
            get {
                return ResourceManager.GetString("OverallMeetingSpeechTime", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Overall result level.
        /// </summary>
        internal static string OverallResultLevel {
            get {
                return ResourceManager.GetString("OverallResultLevel", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Overall seat speech time.
        /// </summary>
        internal static string OverallSeatSpeechTime {
            get {
                return ResourceManager.GetString("OverallSeatSpeechTime", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Overall vote result font size.
        /// </summary>
        internal static string OverallVoteResultFontSize {
            get {
                return ResourceManager.GetString("OverallVoteResultFontSize", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Overall meeting vote results.
        /// </summary>
        internal static string OverallVotingResultExport {
            get {
                return ResourceManager.GetString("OverallVotingResultExport", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Overall voting result settings.
        /// </summary>
        internal static string OverallVotingResultSetting {
            get {
                return ResourceManager.GetString("OverallVotingResultSetting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to If percentage, when the vote is finished, the total number of votes must be 100% else 0%. If both result columns are filled to one place percentual result will appear..
        /// </summary>
        internal static string OverallVotingResultSetting1 {
            get {
                return ResourceManager.GetString("OverallVotingResultSetting1", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to How many seconds does the overall result appear on the screen.
        ///
        ///Set &quot;0&quot; if you don&apos;t need to see the overall result..
        /// </summary>
        internal static string OverallVotingResultSetting2 {
            get {
                return ResourceManager.GetString("OverallVotingResultSetting2", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to In A voting results, when you choose &quot;show overall result,&quot; whether to show totals with percentages such as &quot;Yes 80%&quot; or only totals such as &quot;Yes 80.&quot;.
        /// </summary>
        internal static string OverallVotingResultSetting3 {
            get {
                return ResourceManager.GetString("OverallVotingResultSetting3", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to How long should the overall result be displayed on the screen?.
        /// </summary>
        internal static string OverallVotingResultSetting4 {
            get {
                return ResourceManager.GetString("OverallVotingResultSetting4", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Result format as percentage.
        /// </summary>
        internal static string OverallVotingResultSettingTitle1 {
            get {
                return ResourceManager.GetString("OverallVotingResultSettingTitle1", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Overall result timing.
        /// </summary>
        internal static string OverallVotingResultSettingTitle2 {
            get {
                return ResourceManager.GetString("OverallVotingResultSettingTitle2", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Overall result format.
        /// </summary>
        internal static string OverallVotingResultSettingTitle3 {
            get {
                return ResourceManager.GetString("OverallVotingResultSettingTitle3", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Overall visible time setting.
        /// </summary>
        internal static string OverallVotingResultSettingTitle4 {
            get {
                return ResourceManager.GetString("OverallVotingResultSettingTitle4", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Configure seat settings separately.
        /// </summary>
        internal static string Override {
            get {
                return ResourceManager.GetString("Override", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Override channel.
        /// </summary>
        internal static string OverrideChannelTitle {
            get {
                return ResourceManager.GetString("OverrideChannelTitle", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to PDF viewer.
        /// </summary>
        internal static string Overview {
            get {
                return ResourceManager.GetString("Overview", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to This preset will override an existing preset. Press Yes to continue, Press No to choose another name..
        /// </summary>
        internal static string OverwritePresetNotice {
            get {
                return ResourceManager.GetString("OverwritePresetNotice", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Page.
        /// </summary>
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Page height.
        /// </summary>
        internal static string PageHeight {
            get {
                return ResourceManager.GetString("PageHeight", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Page width.
        /// </summary>
        internal static string PageWidth {
            get {
                return ResourceManager.GetString("PageWidth", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Pass.
        /// </summary>
        internal static string Pass {
            get {
                return ResourceManager.GetString("Pass", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Pass test.
        /// </summary>
        internal static string PassTest {
            get {
                return ResourceManager.GetString("PassTest", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Password.
        /// </summary>
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Wrong password..
        /// </summary>
        internal static string PasswordErrorMsg {
            get {
                return ResourceManager.GetString("PasswordErrorMsg", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to  Configuration edition cancelled..
        /// </summary>
        internal static string PasswordResultString {
            get {
                return ResourceManager.GetString("PasswordResultString", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Enter your password.
        /// </summary>
        internal static string PasswordWndTtitle {
            get {
                return ResourceManager.GetString("PasswordWndTtitle", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Path.
        /// </summary>
        internal static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Pause.
        /// </summary>
        internal static string Pause {
            get {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Meeting has been paused..
        /// </summary>
        internal static string PausedMeetingMessage {
            get {
                return ResourceManager.GetString("PausedMeetingMessage", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Pause speech time.
        /// </summary>
        internal static string PauseSpeechTime {
            get {
                return ResourceManager.GetString("PauseSpeechTime", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Pause speech time.
        /// </summary>
        internal static string PauseTimer {
            get {
                return ResourceManager.GetString("PauseTimer", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Pause.
        /// </summary>
        internal static string PauseVoting {
            get {
                return ResourceManager.GetString("PauseVoting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to PDF.
        /// </summary>
        internal static string PDF {
            get {
                return ResourceManager.GetString("PDF", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to PDF control.
        /// </summary>
        internal static string PDFControl {
            get {
                return ResourceManager.GetString("PDFControl", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Suppress the removal of an annotation if the PEN is removed after two seconds..
        /// </summary>
        internal static string PencilDropSurpression {
            get {
                return ResourceManager.GetString("PencilDropSurpression", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Phone number.
        /// </summary>
        internal static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Picture.
        /// </summary>
        internal static string Picture {
            get {
                return ResourceManager.GetString("Picture", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Picture error.
        /// </summary>
        internal static string PictureError {
            get {
                return ResourceManager.GetString("PictureError", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Pie chart.
        /// </summary>
        internal static string PieChart {
            get {
                return ResourceManager.GetString("PieChart", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Text colour in pie chart.
        /// </summary>
        internal static string PieChartTextColour {
            get {
                return ResourceManager.GetString("PieChartTextColour", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Pin ID for voting.
        /// </summary>
        internal static string PinIdForVoting {
            get {
                return ResourceManager.GetString("PinIdForVoting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to PIN number should be in 6 digits (0-9).
        /// </summary>
        internal static string PinNotValidString {
            get {
                return ResourceManager.GetString("PinNotValidString", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to PIN number is not valid. Please use another number..
        /// </summary>
        internal static string PinNumberValidationWarningMessage {
            get {
                return ResourceManager.GetString("PinNumberValidationWarningMessage", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Place your finger on the sensor.  
        ///Use the through the full length..
        /// </summary>
        internal static string Placefingeronsensor {
            get {
                return ResourceManager.GetString("Placefingeronsensor", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please place your left index thumbl..
        /// </summary>
        internal static string PlaceLeftIndexThumb {
            get {
                return ResourceManager.GetString("PlaceLeftIndexThumb", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please place your left thumb..
        /// </summary>
        internal static string PlaceLeftThumb {
            get {
                return ResourceManager.GetString("PlaceLeftThumb", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please place your right index thumb..
        /// </summary>
        internal static string PlaceRightIndexThumb {
            get {
                return ResourceManager.GetString("PlaceRightIndexThumb", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please place your right thumb..
        /// </summary>
        internal static string PlaceRightThumb {
            get {
                return ResourceManager.GetString("PlaceRightThumb", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please clean the scanner glass first..
        /// </summary>
        internal static string Pleasecleanthemirror {
            get {
                return ResourceManager.GetString("Pleasecleanthemirror", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please, input IP or host name..
        /// </summary>
        internal static string PleaseInputIPOrHostName {
            get {
                return ResourceManager.GetString("PleaseInputIPOrHostName", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please select..
        /// </summary>
        internal static string PleaseSelect {
            get {
                return ResourceManager.GetString("PleaseSelect", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please select a document.
        /// </summary>
        internal static string PleaseSelectDocument {
            get {
                return ResourceManager.GetString("PleaseSelectDocument", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please select a software update file (.zip file)..
        /// </summary>
        internal static string PleaseSelectUpdateFile {
            get {
                return ResourceManager.GetString("PleaseSelectUpdateFile", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please wait.
        /// </summary>
        internal static string PleaseWait {
            get {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Port.
        /// </summary>
        internal static string Port {
            get {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Position.
        /// </summary>
        internal static string Position {
            get {
                return ResourceManager.GetString("Position", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Position by clicking!.
        /// </summary>
        internal static string PositionByClick {
            get {
                return ResourceManager.GetString("PositionByClick", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Position left.
        /// </summary>
        internal static string PositionLeft {
            get {
                return ResourceManager.GetString("PositionLeft", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Position top.
        /// </summary>
        internal static string PositionTop {
            get {
                return ResourceManager.GetString("PositionTop", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Postal code.
        /// </summary>
        internal static string PostalCode {
            get {
                return ResourceManager.GetString("PostalCode", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Postcode.
        /// </summary>
        internal static string Postcode {
            get {
                return ResourceManager.GetString("Postcode", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Predefined message.
        /// </summary>
        internal static string PredefinedMessages {
            get {
                return ResourceManager.GetString("PredefinedMessages", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Message.
        /// </summary>
        internal static string PredefinedMsg {
            get {
                return ResourceManager.GetString("PredefinedMsg", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to P1.
        /// </summary>
        internal static string PredefinedPresetOverride {
            get {
                return ResourceManager.GetString("PredefinedPresetOverride", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Prepare.
        /// </summary>
        internal static string Prepare {
            get {
                return ResourceManager.GetString("Prepare", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Prepared meetings for time range.
        /// </summary>
        internal static string PreparedMeetingsForTimeRange {
            get {
                return ResourceManager.GetString("PreparedMeetingsForTimeRange", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Prepare test.
        /// </summary>
        internal static string PrepareTest {
            get {
                return ResourceManager.GetString("PrepareTest", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Pre-registration.
        /// </summary>
        internal static string PreRegistration {
            get {
                return ResourceManager.GetString("PreRegistration", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Do you want to check if the registered person is coming or not?.
        /// </summary>
        internal static string PreRegistrationDescription {
            get {
                return ResourceManager.GetString("PreRegistrationDescription", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Pre-registration with badge.
        /// </summary>
        internal static string PreRegistrationWithBadge {
            get {
                return ResourceManager.GetString("PreRegistrationWithBadge", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to BadgeOption is chosen for pre-registration..
        /// </summary>
        internal static string PreRegistrationWithBadgeDescription {
            get {
                return ResourceManager.GetString("PreRegistrationWithBadgeDescription", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Presence.
        /// </summary>
        internal static string Presence {
            get {
                return ResourceManager.GetString("Presence", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Presence checking.
        /// </summary>
        internal static string PresenceChecking {
            get {
                return ResourceManager.GetString("PresenceChecking", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Presence count.
        /// </summary>
        internal static string PresenceCount {
            get {
                return ResourceManager.GetString("PresenceCount", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Presence determined by.
        /// </summary>
        internal static string PresenceDeterminedBy {
            get {
                return ResourceManager.GetString("PresenceDeterminedBy", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to By plugging in (and unplugging) the seat&apos;s microphone cable.
        /// </summary>
        internal static string PresenceDeterminedByOption_1 {
            get {
                return ResourceManager.GetString("PresenceDeterminedByOption_1", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to By manual checking and controlling using the synoptic view. You can control the indicators for the presence within the synoptic view..
        /// </summary>
        internal static string PresenceDeterminedByOption_2 {
            get {
                return ResourceManager.GetString("PresenceDeterminedByOption_2", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to By using right index or thumb of delegate.
        /// </summary>
        internal static string PresenceDeterminedByOption_3 {
            get {
                return ResourceManager.GetString("PresenceDeterminedByOption_3", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to By using left index or thumb of delegate.
        /// </summary>
        internal static string PresenceDeterminedByOption_4 {
            get {
                return ResourceManager.GetString("PresenceDeterminedByOption_4", resourceCulture);
            }
        }
    }
}
