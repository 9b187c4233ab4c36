namespace Localization {
    using System;
    
    
    internal partial class Clients {
        
        /// <summary>
        ///   Looks up a localized string similar to Interpreters are logged-in but deskmode is not enabled in this room.
        /// </summary>
        internal static string InterpreterDeskLimited {
            get {
                return ResourceManager.GetString("InterpreterDeskLimited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interpreter desk mode.
        /// </summary>
        internal static string InterpreterDeskMode {
            get {
                return ResourceManager.GetString("InterpreterDeskMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interpreter Mode.
        /// </summary>
        internal static string InterpreterMode {
            get {
                return ResourceManager.GetString("InterpreterMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interpreter preset enabled.
        /// </summary>
        internal static string InterpreterPreset {
            get {
                return ResourceManager.GetString("InterpreterPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Badge Entry.
        /// </summary>
        internal static string IntroduceBadgeCaption {
            get {
                return ResourceManager.GetString("IntroduceBadgeCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please introduce the badge for this this user that enable this person to connect to this meeting.
        /// </summary>
        internal static string IntroduceBadgeMessage {
            get {
                return ResourceManager.GetString("IntroduceBadgeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Due to security purposses this computer will lock in 30 sec.
        /// </summary>
        internal static string IntroduceBadgeNotice {
            get {
                return ResourceManager.GetString("IntroduceBadgeNotice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid input.
        /// </summary>
        internal static string InvalidInput {
            get {
                return ResourceManager.GetString("InvalidInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MA number length must be 36 characters.
        /// </summary>
        internal static string InvalidMANumberLength {
            get {
                return ResourceManager.GetString("InvalidMANumberLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please choose at least one option.
        /// </summary>
        internal static string InvalidVotingOptionChoice {
            get {
                return ResourceManager.GetString("InvalidVotingOptionChoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP Address.
        /// </summary>
        internal static string IP {
            get {
                return ResourceManager.GetString("IP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP/Host.
        /// </summary>
        internal static string IPorHost {
            get {
                return ResourceManager.GetString("IPorHost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is default room server.
        /// </summary>
        internal static string IsDefaultRoomServer {
            get {
                return ResourceManager.GetString("IsDefaultRoomServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is enabled.
        /// </summary>
        internal static string IsEnable {
            get {
                return ResourceManager.GetString("IsEnable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting has ended.
        /// </summary>
        internal static string IsEnded {
            get {
                return ResourceManager.GetString("IsEnded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is ERS connection.
        /// </summary>
        internal static string IsErsConnection {
            get {
                return ResourceManager.GetString("IsErsConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to initialization list synchronised.
        /// </summary>
        internal static string IsInitializationListSynced {
            get {
                return ResourceManager.GetString("IsInitializationListSynced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is not reached.
        /// </summary>
        internal static string IsNotReached {
            get {
                return ResourceManager.GetString("IsNotReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ISO.
        /// </summary>
        internal static string ISO {
            get {
                return ResourceManager.GetString("ISO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ISO done WARNING: This will clear everything current in this room and requires a restart of the attached rooms.
        /// </summary>
        internal static string IsoWarningMessage {
            get {
                return ResourceManager.GetString("IsoWarningMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is reached.
        /// </summary>
        internal static string IsReached {
            get {
                return ResourceManager.GetString("IsReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is real time.
        /// </summary>
        internal static string IsRealtime {
            get {
                return ResourceManager.GetString("IsRealtime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is recording identification.
        /// </summary>
        internal static string IsRecordingIdentification {
            get {
                return ResourceManager.GetString("IsRecordingIdentification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item.
        /// </summary>
        internal static string Item {
            get {
                return ResourceManager.GetString("Item", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keep Aspect Ratio.
        /// </summary>
        internal static string KeepAspect {
            get {
                return ResourceManager.GetString("KeepAspect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please keep your finger on the fingerprint sensor until you receive a notification that validation is complete.
        /// </summary>
        internal static string Keepfingeronsensor {
            get {
                return ResourceManager.GetString("Keepfingeronsensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KeyCombination.
        /// </summary>
        internal static string KeyCombination {
            get {
                return ResourceManager.GetString("KeyCombination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Key used to quick start SELREVEX Monitor).
        /// </summary>
        internal static string KeyCombinationDetail {
            get {
                return ResourceManager.GetString("KeyCombinationDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable keypad.
        /// </summary>
        internal static string Keypad {
            get {
                return ResourceManager.GetString("Keypad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Once keypad enabled, you shall be unable to disable it as the devices inside the room will auto enable the keypad
        ///
        ///Click \ncontinue \nto continue the process \nCancel \nto cancel this process.
        /// </summary>
        internal static string KeypadInvalidMessage {
            get {
                return ResourceManager.GetString("KeypadInvalidMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fonts size in display.
        /// </summary>
        internal static string LabelFontsize {
            get {
                return ResourceManager.GetString("LabelFontsize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label generator.
        /// </summary>
        internal static string LabelGenerator {
            get {
                return ResourceManager.GetString("LabelGenerator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        internal static string LabelLocation {
            get {
                return ResourceManager.GetString("LabelLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to English(United States).
        /// </summary>
        internal static string langENUS {
            get {
                return ResourceManager.GetString("langENUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nederlands(Belgisch).
        /// </summary>
        internal static string langNLBE {
            get {
                return ResourceManager.GetString("langNLBE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language.
        /// </summary>
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This language is already in the list, please change the one to be inserted..
        /// </summary>
        internal static string LanguageExisted {
            get {
                return ResourceManager.GetString("LanguageExisted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language is set default: {0}.
        /// </summary>
        internal static string LanguageIsSetDefault {
            get {
                return ResourceManager.GetString("LanguageIsSetDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language List.
        /// </summary>
        internal static string LanguageList {
            get {
                return ResourceManager.GetString("LanguageList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language management.
        /// </summary>
        internal static string LanguageManagement {
            get {
                return ResourceManager.GetString("LanguageManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language name.
        /// </summary>
        internal static string LanguageName {
            get {
                return ResourceManager.GetString("LanguageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Languages.
        /// </summary>
        internal static string Languages {
            get {
                return ResourceManager.GetString("Languages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Languages in meeting.
        /// </summary>
        internal static string LanguagesInMeeting {
            get {
                return ResourceManager.GetString("LanguagesInMeeting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last activation.
        /// </summary>
        internal static string LastActivation {
            get {
                return ResourceManager.GetString("LastActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Login.
        /// </summary>
        internal static string LastLogin {
            get {
                return ResourceManager.GetString("LastLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Microphone.
        /// </summary>
        internal static string LastMicrophone {
            get {
                return ResourceManager.GetString("LastMicrophone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last name.
        /// </summary>
        internal static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last request.
        /// </summary>
        internal static string LastRequest {
            get {
                return ResourceManager.GetString("LastRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lecture item.
        /// </summary>
        internal static string LectureItem {
            get {
                return ResourceManager.GetString("LectureItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lecturer.
        /// </summary>
        internal static string Lecturer {
            get {
                return ResourceManager.GetString("Lecturer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lecturers.
        /// </summary>
        internal static string Lecturers {
            get {
                return ResourceManager.GetString("Lecturers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lecturers list.
        /// </summary>
        internal static string LecturersList {
            get {
                return ResourceManager.GetString("LecturersList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        internal static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left Index Thumb.
        /// </summary>
        internal static string LeftIndexThumb {
            get {
                return ResourceManager.GetString("LeftIndexThumb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left Thumb.
        /// </summary>
        internal static string LeftThumb {
            get {
                return ResourceManager.GetString("LeftThumb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing.
        /// </summary>
        internal static string LegendaEditing {
            get {
                return ResourceManager.GetString("LegendaEditing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ended.
        /// </summary>
        internal static string LegendaEnded {
            get {
                return ResourceManager.GetString("LegendaEnded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        internal static string LegendaNew {
            get {
                return ResourceManager.GetString("LegendaNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paused.
        /// </summary>
        internal static string LegendaPaused {
            get {
                return ResourceManager.GetString("LegendaPaused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepared.
        /// </summary>
        internal static string LegendaPrepared {
            get {
                return ResourceManager.GetString("LegendaPrepared", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Running.
        /// </summary>
        internal static string LegendaRunning {
            get {
                return ResourceManager.GetString("LegendaRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string LegendaTitle {
            get {
                return ResourceManager.GetString("LegendaTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level.
        /// </summary>
        internal static string Level {
            get {
                return ResourceManager.GetString("Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Down.
        /// </summary>
        internal static string LevelDown {
            get {
                return ResourceManager.GetString("LevelDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Up.
        /// </summary>
        internal static string LevelUp {
            get {
                return ResourceManager.GetString("LevelUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum signages this license can support is 250.
        /// </summary>
        internal static string LicenseMaxSignages {
            get {
                return ResourceManager.GetString("LicenseMaxSignages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attack Time.
        /// </summary>
        internal static string LimiterAttackTime {
            get {
                return ResourceManager.GetString("LimiterAttackTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gain.
        /// </summary>
        internal static string LimiterGain {
            get {
                return ResourceManager.GetString("LimiterGain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limiter gain value will information the level when it starts limiting, and it will limit the level exceed this number. Minimum value is 0, maximum value is 24.
        /// </summary>
        internal static string LimiterGainToolTip {
            get {
                return ResourceManager.GetString("LimiterGainToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Level.
        /// </summary>
        internal static string LimiterOutputLevel {
            get {
                return ResourceManager.GetString("LimiterOutputLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Release Time.
        /// </summary>
        internal static string LimiterReleaseTime {
            get {
                return ResourceManager.GetString("LimiterReleaseTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LinguaVideoList.
        /// </summary>
        internal static string LinguaVideoList {
            get {
                return ResourceManager.GetString("LinguaVideoList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link.
        /// </summary>
        internal static string Link {
            get {
                return ResourceManager.GetString("Link", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background colour of rows.
        /// </summary>
        internal static string ListBackgroudColour1 {
            get {
                return ResourceManager.GetString("ListBackgroudColour1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternative background colour of rows.
        /// </summary>
        internal static string ListBackgroudColour2 {
            get {
                return ResourceManager.GetString("ListBackgroudColour2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List containing absent delegates Meeting Manager V.
        /// </summary>
        internal static string ListContainingAbsentDelegates {
            get {
                return ResourceManager.GetString("ListContainingAbsentDelegates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List containing groups.
        /// </summary>
        internal static string ListContainingGroups {
            get {
                return ResourceManager.GetString("ListContainingGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List containing present delegates.
        /// </summary>
        internal static string ListContainingPresentDelegates {
            get {
                return ResourceManager.GetString("ListContainingPresentDelegates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List containing replies.
        /// </summary>
        internal static string ListContainingReplies {
            get {
                return ResourceManager.GetString("ListContainingReplies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List containing reply.
        /// </summary>
        internal static string ListContainingReply {
            get {
                return ResourceManager.GetString("ListContainingReply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List containing requests.
        /// </summary>
        internal static string ListContainingRequests {
            get {
                return ResourceManager.GetString("ListContainingRequests", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List containing speakers.
        /// </summary>
        internal static string ListContainingSpeakers {
            get {
                return ResourceManager.GetString("ListContainingSpeakers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Listeners.
        /// </summary>
        internal static string Listeners {
            get {
                return ResourceManager.GetString("Listeners", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List font size.
        /// </summary>
        internal static string ListFontSize {
            get {
                return ResourceManager.GetString("ListFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header font size.
        /// </summary>
        internal static string ListHeaderFontSize {
            get {
                return ResourceManager.GetString("ListHeaderFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Font colour.
        /// </summary>
        internal static string ListTitleFontColour {
            get {
                return ResourceManager.GetString("ListTitleFontColour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load.
        /// </summary>
        internal static string Load {
            get {
                return ResourceManager.GetString("Load", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load audio configuration first.
        /// </summary>
        internal static string LoadAudioConfigFirst {
            get {
                return ResourceManager.GetString("LoadAudioConfigFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load interpreter configuration first.
        /// </summary>
        internal static string LoadInterpreterConfigFirst {
            get {
                return ResourceManager.GetString("LoadInterpreterConfigFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load meeting.
        /// </summary>
        internal static string LoadMeeting {
            get {
                return ResourceManager.GetString("LoadMeeting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load room.
        /// </summary>
        internal static string LoadRoom {
            get {
                return ResourceManager.GetString("LoadRoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock.
        /// </summary>
        internal static string Lock {
            get {
                return ResourceManager.GetString("Lock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock Document(Allow Document Profile Edit).
        /// </summary>
        internal static string LockAOverrideB {
            get {
                return ResourceManager.GetString("LockAOverrideB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock Document.
        /// </summary>
        internal static string LockDocument {
            get {
                return ResourceManager.GetString("LockDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logged in.
        /// </summary>
        internal static string LoggedIn {
            get {
                return ResourceManager.GetString("LoggedIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logged out.
        /// </summary>
        internal static string LoggedOut {
            get {
                return ResourceManager.GetString("LoggedOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logging in.
        /// </summary>
        internal static string LoggingIn {
            get {
                return ResourceManager.GetString("LoggingIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login.
        /// </summary>
        internal static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login failed.
        /// </summary>
        internal static string LoginFailed {
            get {
                return ResourceManager.GetString("LoginFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login to room.
        /// </summary>
        internal static string LoginHeader {
            get {
                return ResourceManager.GetString("LoginHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login No.
        /// </summary>
        internal static string LoginNo {
            get {
                return ResourceManager.GetString("LoginNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logo for start screen.
        /// </summary>
        internal static string LogoForStartScreen {
            get {
                return ResourceManager.GetString("LogoForStartScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logout.
        /// </summary>
        internal static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log Out.
        /// </summary>
        internal static string LogoutQuestion {
            get {
                return ResourceManager.GetString("LogoutQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loudspeaker.
        /// </summary>
        internal static string Loudspeaker {
            get {
                return ResourceManager.GetString("Loudspeaker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loudspeaker Gain.
        /// </summary>
        internal static string LoudspeakerGain {
            get {
                return ResourceManager.GetString("LoudspeakerGain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low.
        /// </summary>
        internal static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CPU etc. are set up to avoid freezing.
        /// </summary>
        internal static string LowerQuality {
            get {
                return ResourceManager.GetString("LowerQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low Pass.
        /// </summary>
        internal static string LowPass {
            get {
                return ResourceManager.GetString("LowPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ls and Hp.
        /// </summary>
        internal static string LsAndHp {
            get {
                return ResourceManager.GetString("LsAndHp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Majority achieved.
        /// </summary>
        internal static string MajorityAchieved {
            get {
                return ResourceManager.GetString("MajorityAchieved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Majority not achieved.
        /// </summary>
        internal static string MajorityNotAchieved {
            get {
                return ResourceManager.GetString("MajorityNotAchieved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Majority Option.
        /// </summary>
        internal static string MajorityOption {
            get {
                return ResourceManager.GetString("MajorityOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Required majority.
        /// </summary>
        internal static string MajorityOption_1 {
            get {
                return ResourceManager.GetString("MajorityOption_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Majority achieved.
        /// </summary>
        internal static string MajorityOption_2 {
            get {
                return ResourceManager.GetString("MajorityOption_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make chairman.
        /// </summary>
        internal static string MakeChairman {
            get {
                return ResourceManager.GetString("MakeChairman", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make Default.
        /// </summary>
        internal static string MakeDefault {
            get {
                return ResourceManager.GetString("MakeDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make delegate.
        /// </summary>
        internal static string MakeDelegate {
            get {
                return ResourceManager.GetString("MakeDelegate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sure all the groups are not in a active meeting.
        /// </summary>
        internal static string MakeSureGroupsNotInActiveMeeting {
            get {
                return ResourceManager.GetString("MakeSureGroupsNotInActiveMeeting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sure the user/userss are not assigned to any other meetings(that are not ended) or an integrity constraint violation may arise..
        /// </summary>
        internal static string MakeSureUsersNotInActiveMeeting {
            get {
                return ResourceManager.GetString("MakeSureUsersNotInActiveMeeting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sure the user/users are not assigned to any active voting.
        /// </summary>
        internal static string MakeSureUsersNotInActiveVoting {
            get {
                return ResourceManager.GetString("MakeSureUsersNotInActiveVoting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make synoptic by click.
        /// </summary>
        internal static string MakeSynopticByClick {
            get {
                return ResourceManager.GetString("MakeSynopticByClick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make VIP.
        /// </summary>
        internal static string MakeVip {
            get {
                return ResourceManager.GetString("MakeVip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make your choice.
        /// </summary>
        internal static string MakeYourChoice {
            get {
                return ResourceManager.GetString("MakeYourChoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage.
        /// </summary>
        internal static string Manage {
            get {
                return ResourceManager.GetString("Manage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Management.
        /// </summary>
        internal static string Management {
            get {
                return ResourceManager.GetString("Management", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual authentication.
        /// </summary>
        internal static string ManualAuthentication {
            get {
                return ResourceManager.GetString("ManualAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MA number.
        /// </summary>
        internal static string MANumber {
            get {
                return ResourceManager.GetString("MANumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Master.
        /// </summary>
        internal static string Master {
            get {
                return ResourceManager.GetString("Master", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matrix node.
        /// </summary>
        internal static string MatrixNode {
            get {
                return ResourceManager.GetString("MatrixNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum.
        /// </summary>
        internal static string Maximum {
            get {
                return ResourceManager.GetString("Maximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum input channels needed for this language number reached! Please remove one of the existing languages first.
        /// </summary>
        internal static string MaxInputChannelsWarning {
            get {
                return ResourceManager.GetString("MaxInputChannelsWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum reached.
        /// </summary>
        internal static string MaxReached {
            get {
                return ResourceManager.GetString("MaxReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max requests.
        /// </summary>
        internal static string MaxRequests {
            get {
                return ResourceManager.GetString("MaxRequests", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum speakers.
        /// </summary>
        internal static string MaxSpeakers {
            get {
                return ResourceManager.GetString("MaxSpeakers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measured.
        /// </summary>
        internal static string Measured {
            get {
                return ResourceManager.GetString("Measured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medium.
        /// </summary>
        internal static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting.
        /// </summary>
        internal static string Meeting {
            get {
                return ResourceManager.GetString("Meeting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting activated.
        /// </summary>
        internal static string MeetingActivated {
            get {
                return ResourceManager.GetString("MeetingActivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} meeting still running.
        /// </summary>
        internal static string MeetingActiveMessage {
            get {
                return ResourceManager.GetString("MeetingActiveMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Agenda.
        /// </summary>
        internal static string MeetingAgenda {
            get {
                return ResourceManager.GetString("MeetingAgenda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Base Info not imported correctly: 
        ///
        ///.
        /// </summary>
        internal static string MeetingBaseInfoNotImportedCorrect {
            get {
                return ResourceManager.GetString("MeetingBaseInfoNotImportedCorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Meetings Cannot Be Removed.
        /// </summary>
        internal static string MeetingCannotRemove {
            get {
                return ResourceManager.GetString("MeetingCannotRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Date.
        /// </summary>
        internal static string MeetingDateExport {
            get {
                return ResourceManager.GetString("MeetingDateExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        internal static string MeetingDateIncorrect {
            get {
                return ResourceManager.GetString("MeetingDateIncorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Description.
        /// </summary>
        internal static string MeetingDescriptionExport {
            get {
                return ResourceManager.GetString("MeetingDescriptionExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        internal static string MeetingDescriptionLabel {
            get {
                return ResourceManager.GetString("MeetingDescriptionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Duration.
        /// </summary>
        internal static string MeetingDuration {
            get {
                return ResourceManager.GetString("MeetingDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Duration.
        /// </summary>
        internal static string MeetingDurationExport {
            get {
                return ResourceManager.GetString("MeetingDurationExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From 00:15 to 23:59.
        /// </summary>
        internal static string MeetingDurationRemark {
            get {
                return ResourceManager.GetString("MeetingDurationRemark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting edited.
        /// </summary>
        internal static string MeetingEdited {
            get {
                return ResourceManager.GetString("MeetingEdited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End time cannot be earlier than start time.
        /// </summary>
        internal static string MeetingEndBeforeStart {
            get {
                return ResourceManager.GetString("MeetingEndBeforeStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting finished.
        /// </summary>
        internal static string Meetingfinished {
            get {
                return ResourceManager.GetString("Meetingfinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Is Running.
        /// </summary>
        internal static string MeetingIsRunning {
            get {
                return ResourceManager.GetString("MeetingIsRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting login method.
        /// </summary>
        internal static string MeetingLoginMethod {
            get {
                return ResourceManager.GetString("MeetingLoginMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login type.
        /// </summary>
        internal static string MeetingLoginType {
            get {
                return ResourceManager.GetString("MeetingLoginType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This timer cannot be removed because it is used by a configured agenda point.
        /// </summary>
        internal static string MeetingManager_AdvancedSpeechTimer_DeleteNotAllow {
            get {
                return ResourceManager.GetString("MeetingManager_AdvancedSpeechTimer_DeleteNotAllow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This timer cannot be edited because it is used by a configured agenda point. (Configuration Allowed Edit).
        /// </summary>
        internal static string MeetingManager_AdvancedSpeechTimer_EditNotAllow {
            get {
                return ResourceManager.GetString("MeetingManager_AdvancedSpeechTimer_EditNotAllow", resourceCulture);
            }
        }
        
        internal static string MeetingManager_AdvancedSpeechTimerTemplate_Add {
            get {
                return ResourceManager.GetString("MeetingManager_AdvancedSpeechTimerTemplate_Add", resourceCulture);
            }
        }
        
        internal static string MeetingManager_AdvancedSpeechTimerTemplate_Clone {
            get {
                return ResourceManager.GetString("MeetingManager_AdvancedSpeechTimerTemplate_Clone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start in instant mode.
        /// </summary>
        internal static string MeetingManager_AdvancedSpeechTimerTemplate_Instant {
            get {
                return ResourceManager.GetString("MeetingManager_AdvancedSpeechTimerTemplate_Instant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start in manual mode.
        /// </summary>
        internal static string MeetingManager_AdvancedSpeechTimerTemplate_NoInstant {
            get {
                return ResourceManager.GetString("MeetingManager_AdvancedSpeechTimerTemplate_NoInstant", resourceCulture);
            }
        }
        
        internal static string MeetingManager_AdvancedSpeechTimerTemplate_Rename {
            get {
                return ResourceManager.GetString("MeetingManager_AdvancedSpeechTimerTemplate_Rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Templates Management.
        /// </summary>
        internal static string MeetingManager_Button_AdvancedTimerManagement {
            get {
                return ResourceManager.GetString("MeetingManager_Button_AdvancedTimerManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are duplicated delegates in this meeting. Do you want to continue?.
        /// </summary>
        internal static string MeetingManager_DuplicatedDelegates_Confirmation {
            get {
                return ResourceManager.GetString("MeetingManager_DuplicatedDelegates_Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy and paste.
        /// </summary>
        internal static string MeetingManager_GroupBox_Clone {
            get {
                return ResourceManager.GetString("MeetingManager_GroupBox_Clone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternate timer configurations available.
        /// </summary>
        internal static string MeetingManager_GroupBox_DelegateTimers {
            get {
                return ResourceManager.GetString("MeetingManager_GroupBox_DelegateTimers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speech Timer Configuration.
        /// </summary>
        internal static string MeetingManager_GroupBox_SpeechTimerConfiguration {
            get {
                return ResourceManager.GetString("MeetingManager_GroupBox_SpeechTimerConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Participant number is mandatory.
        /// </summary>
        internal static string MeetingManager_ParticipantMandatory {
            get {
                return ResourceManager.GetString("MeetingManager_ParticipantMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove All Badges from User.
        /// </summary>
        internal static string MeetingManager_RemoveBadge_Warning {
            get {
                return ResourceManager.GetString("MeetingManager_RemoveBadge_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Template.
        /// </summary>
        internal static string MeetingManager_Ribbon_AdvTimer {
            get {
                return ResourceManager.GetString("MeetingManager_Ribbon_AdvTimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting not started.
        /// </summary>
        internal static string MeetingNotStartedMessage {
            get {
                return ResourceManager.GetString("MeetingNotStartedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This meeting is active and opened in another application.
        ///
        ///Closing this application will not stop the meeting.
        ///
        ///Do you still want to close this application?.
        /// </summary>
        internal static string MeetingOpened_ClosingMessage {
            get {
                return ResourceManager.GetString("MeetingOpened_ClosingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This meeting is already opened in%0A this application.
        /// </summary>
        internal static string MeetingOpenedInThisApplication {
            get {
                return ResourceManager.GetString("MeetingOpenedInThisApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This meeting is currently running in this application.
        ///
        ///Closing this application will not terminate the meeting.
        ///
        ///Do you still want to close this application?.
        /// </summary>
        internal static string MeetingRunning_ClosingMessage {
            get {
                return ResourceManager.GetString("MeetingRunning_ClosingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting is running.
        /// </summary>
        internal static string MeetingRunningMessage {
            get {
                return ResourceManager.GetString("MeetingRunningMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meetings.
        /// </summary>
        internal static string Meetings {
            get {
                return ResourceManager.GetString("Meetings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unknown error occured while saving meetinginformation.
        /// </summary>
        internal static string MeetingSaveError {
            get {
                return ResourceManager.GetString("MeetingSaveError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not all delegates could be assigned to the meeting, follow up actions:
        ///
        ///39.
        /// </summary>
        internal static string MeetingSaveMissingDelegates {
            get {
                return ResourceManager.GetString("MeetingSaveMissingDelegates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meetings found.
        /// </summary>
        internal static string MeetingsFound {
            get {
                return ResourceManager.GetString("MeetingsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting can&apos;t set before today.
        /// </summary>
        internal static string MeetingStartDateBeforeToday {
            get {
                return ResourceManager.GetString("MeetingStartDateBeforeToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Start Time.
        /// </summary>
        internal static string MeetingStartTimeExport {
            get {
                return ResourceManager.GetString("MeetingStartTimeExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status cannot be changed, Operation will change status automatically.
        /// </summary>
        internal static string MeetingStateCannotChange {
            get {
                return ResourceManager.GetString("MeetingStateCannotChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statistic.
        /// </summary>
        internal static string MeetingStatistic {
            get {
                return ResourceManager.GetString("MeetingStatistic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statistics.
        /// </summary>
        internal static string MeetingStatistics {
            get {
                return ResourceManager.GetString("MeetingStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting statistics.
        /// </summary>
        internal static string MeetingStats {
            get {
                return ResourceManager.GetString("MeetingStats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting status.
        /// </summary>
        internal static string MeetingStatus {
            get {
                return ResourceManager.GetString("MeetingStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting &apos;{0}&apos; is still running.
        ///
        ///Do you want to close this application anyway?.
        /// </summary>
        internal static string MeetingStillActiveMessage {
            get {
                return ResourceManager.GetString("MeetingStillActiveMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Stop Time.
        /// </summary>
        internal static string MeetingStopTimeExport {
            get {
                return ResourceManager.GetString("MeetingStopTimeExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting &apos;{0}&apos; was terminated, meetings can only be terminated once.
        /// </summary>
        internal static string MeetingTerminatedMessage {
            get {
                return ResourceManager.GetString("MeetingTerminatedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time overlap with others!.
        /// </summary>
        internal static string MeetingTimeOverlapOthers {
            get {
                return ResourceManager.GetString("MeetingTimeOverlapOthers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Timer off.
        /// </summary>
        internal static string MeetingTimerOff {
            get {
                return ResourceManager.GetString("MeetingTimerOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Timer on.
        /// </summary>
        internal static string MeetingTimerOn {
            get {
                return ResourceManager.GetString("MeetingTimerOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Title.
        /// </summary>
        internal static string MeetingTitle {
            get {
                return ResourceManager.GetString("MeetingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background colour.
        /// </summary>
        internal static string MeetingTitleBgColor {
            get {
                return ResourceManager.GetString("MeetingTitleBgColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meeting Title.
        /// </summary>
        internal static string MeetingTitleExport {
            get {
                return ResourceManager.GetString("MeetingTitleExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Font colour.
        /// </summary>
        internal static string MeetingTitleFontColor {
            get {
                return ResourceManager.GetString("MeetingTitleFontColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display size.
        /// </summary>
        internal static string MeetingTitleFontSize {
            get {
                return ResourceManager.GetString("MeetingTitleFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        internal static string MeetingTitleLabel {
            get {
                return ResourceManager.GetString("MeetingTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title should not be empty.
        /// </summary>
        internal static string MeetingTitleShouldNotBeEmpty {
            get {
                return ResourceManager.GetString("MeetingTitleShouldNotBeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Member list.
        /// </summary>
        internal static string MemberList {
            get {
                return ResourceManager.GetString("MemberList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message.
        /// </summary>
        internal static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message management.
        /// </summary>
        internal static string MessageMgmt {
            get {
                return ResourceManager.GetString("MessageMgmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Messages.
        /// </summary>
        internal static string Messages {
            get {
                return ResourceManager.GetString("Messages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activation number.
        /// </summary>
        internal static string MicActivationNr {
            get {
                return ResourceManager.GetString("MicActivationNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microphone request number.
        /// </summary>
        internal static string MicRequestNo {
            get {
                return ResourceManager.GetString("MicRequestNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MicrophoneControl.
        /// </summary>
        internal static string MicrophoneControl {
            get {
                return ResourceManager.GetString("MicrophoneControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microphone management.
        /// </summary>
        internal static string MicrophoneManagement {
            get {
                return ResourceManager.GetString("MicrophoneManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microphone preset active.
        /// </summary>
        internal static string MicrophonePreset {
            get {
                return ResourceManager.GetString("MicrophonePreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microphones.
        /// </summary>
        internal static string Microphones {
            get {
                return ResourceManager.GetString("Microphones", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle name.
        /// </summary>
        internal static string MiddleName {
            get {
                return ResourceManager.GetString("MiddleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum.
        /// </summary>
        internal static string Minimum {
            get {
                return ResourceManager.GetString("Minimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum noise gain value, if the ambient noise is below this number, backend will use this number to do the calculation. Minimum value is -150, maximum value is 18.
        /// </summary>
        internal static string MinimumNosieGain {
            get {
                return ResourceManager.GetString("MinimumNosieGain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mixed.
        /// </summary>
        internal static string Mixed {
            get {
                return ResourceManager.GetString("Mixed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode.
        /// </summary>
        internal static string Mode {
            get {
                return ResourceManager.GetString("Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify.
        /// </summary>
        internal static string Modify {
            get {
                return ResourceManager.GetString("Modify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify Template.
        /// </summary>
        internal static string ModifyTemplate {
            get {
                return ResourceManager.GetString("ModifyTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monitor.
        /// </summary>
        internal static string Monitor {
            get {
                return ResourceManager.GetString("Monitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mon.
        /// </summary>
        internal static string MonitorShort {
            get {
                return ResourceManager.GetString("MonitorShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More meetings.
        /// </summary>
        internal static string MoreMeetings {
            get {
                return ResourceManager.GetString("MoreMeetings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move.
        /// </summary>
        internal static string Move {
            get {
                return ResourceManager.GetString("Move", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move Down.
        /// </summary>
        internal static string MoveDown {
            get {
                return ResourceManager.GetString("MoveDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move Up.
        /// </summary>
        internal static string MoveUp {
            get {
                return ResourceManager.GetString("MoveUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Movement duration.
        /// </summary>
        internal static string MovingDuration {
            get {
                return ResourceManager.GetString("MovingDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple channel activation.
        /// </summary>
        internal static string MultipleChannelActivation {
            get {
                return ResourceManager.GetString("MultipleChannelActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When disabled only one channel at a time can be activated.
        /// </summary>
        internal static string MultipleChannelActivationDescription {
            get {
                return ResourceManager.GetString("MultipleChannelActivationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple voting selection.
        /// </summary>
        internal static string MultipleVotingSelection {
            get {
                return ResourceManager.GetString("MultipleVotingSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow multiple selection.
        /// </summary>
        internal static string MultipleVotingSelectionExport {
            get {
                return ResourceManager.GetString("MultipleVotingSelectionExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please stop testing before log out.
        /// </summary>
        internal static string MustStopTesting {
            get {
                return ResourceManager.GetString("MustStopTesting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name should not be empty!.
        /// </summary>
        internal static string NameEmpty {
            get {
                return ResourceManager.GetString("NameEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name is required.
        /// </summary>
        internal static string NameIsRequired {
            get {
                return ResourceManager.GetString("NameIsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name not correct.
        /// </summary>
        internal static string NameNotCorrect {
            get {
                return ResourceManager.GetString("NameNotCorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name preset.
        /// </summary>
        internal static string NamePosition {
            get {
                return ResourceManager.GetString("NamePosition", resourceCulture);
            }
        }
    }
}
