namespace Localization {
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    internal partial class Clients {
        
        /// <summary>
        ///   Serial に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Serial {
            get {
                return ResourceManager.GetString("Serial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SerialNumber に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ServerConnection に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ServerConnection {
            get {
                return ResourceManager.GetString("ServerConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ServerConnectionFault に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ServerConnectionFault {
            get {
                return ResourceManager.GetString("ServerConnectionFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ServiceManagement に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ServiceManagement {
            get {
                return ResourceManager.GetString("ServiceManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Services に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Services {
            get {
                return ResourceManager.GetString("Services", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SessionRequestList に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SessionRequestList {
            get {
                return ResourceManager.GetString("SessionRequestList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sessions に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Sessions {
            get {
                return ResourceManager.GetString("Sessions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SetAsDefault に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SetAsDefault {
            get {
                return ResourceManager.GetString("SetAsDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SetAsDefaultDescription に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SetAsDefaultDescription {
            get {
                return ResourceManager.GetString("SetAsDefaultDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SetPresetNameNotice に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SetPresetNameNotice {
            get {
                return ResourceManager.GetString("SetPresetNameNotice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SetServiceState に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SetServiceState {
            get {
                return ResourceManager.GetString("SetServiceState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SetSignageLogo に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SetSignageLogo {
            get {
                return ResourceManager.GetString("SetSignageLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SettingErrorInformation に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SettingErrorInformation {
            get {
                return ResourceManager.GetString("SettingErrorInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SettingErrorNotice に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SettingErrorNotice {
            get {
                return ResourceManager.GetString("SettingErrorNotice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Settings に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SetVotingAgendaTitle に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SetVotingAgendaTitle {
            get {
                return ResourceManager.GetString("SetVotingAgendaTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   shfeo に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string shfeo {
            get {
                return ResourceManager.GetString("shfeo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Show に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Show {
            get {
                return ResourceManager.GetString("Show", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowActiveAgendaOnly に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowActiveAgendaOnly {
            get {
                return ResourceManager.GetString("ShowActiveAgendaOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowActiveConfig に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowActiveConfig {
            get {
                return ResourceManager.GetString("ShowActiveConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowActiveDesks に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowActiveDesks {
            get {
                return ResourceManager.GetString("ShowActiveDesks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowAgendaTimer に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowAgendaTimer {
            get {
                return ResourceManager.GetString("ShowAgendaTimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowAgendaType に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowAgendaType {
            get {
                return ResourceManager.GetString("ShowAgendaType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowAllDesks に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowAllDesks {
            get {
                return ResourceManager.GetString("ShowAllDesks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowAllDetails に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowAllDetails {
            get {
                return ResourceManager.GetString("ShowAllDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowAndSelectActiveItem に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowAndSelectActiveItem {
            get {
                return ResourceManager.GetString("ShowAndSelectActiveItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowBadge に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowBadge {
            get {
                return ResourceManager.GetString("ShowBadge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowCurrent に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowCurrent {
            get {
                return ResourceManager.GetString("ShowCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowDelegateNames に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowDelegateNames {
            get {
                return ResourceManager.GetString("ShowDelegateNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowDocumentFullScreen に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowDocumentFullScreen {
            get {
                return ResourceManager.GetString("ShowDocumentFullScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowFullResultsRight に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowFullResultsRight {
            get {
                return ResourceManager.GetString("ShowFullResultsRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowGrid に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowGrid {
            get {
                return ResourceManager.GetString("ShowGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowGroupNames に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowGroupNames {
            get {
                return ResourceManager.GetString("ShowGroupNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowGroupTimersInList に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowGroupTimersInList {
            get {
                return ResourceManager.GetString("ShowGroupTimersInList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowInfoHooverOver に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowInfoHooverOver {
            get {
                return ResourceManager.GetString("ShowInfoHooverOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowLabel に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowLabel {
            get {
                return ResourceManager.GetString("ShowLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowListenersAmount に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowListenersAmount {
            get {
                return ResourceManager.GetString("ShowListenersAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowListHeader に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowListHeader {
            get {
                return ResourceManager.GetString("ShowListHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowManual に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowManual {
            get {
                return ResourceManager.GetString("ShowManual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowMeetingTimer に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowMeetingTimer {
            get {
                return ResourceManager.GetString("ShowMeetingTimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowMessage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowMessage {
            get {
                return ResourceManager.GetString("ShowMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowMessageToFeedback に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowMessageToFeedback {
            get {
                return ResourceManager.GetString("ShowMessageToFeedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowMicrophoneSynoptic に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowMicrophoneSynoptic {
            get {
                return ResourceManager.GetString("ShowMicrophoneSynoptic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowMsg に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowMsg {
            get {
                return ResourceManager.GetString("ShowMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowMsgOnSuccessRead に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowMsgOnSuccessRead {
            get {
                return ResourceManager.GetString("ShowMsgOnSuccessRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowMsgOnSuccessWrite に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowMsgOnSuccessWrite {
            get {
                return ResourceManager.GetString("ShowMsgOnSuccessWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowMsgOnVotingStarted に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowMsgOnVotingStarted {
            get {
                return ResourceManager.GetString("ShowMsgOnVotingStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowReferenceDuringVoting に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowReferenceDuringVoting {
            get {
                return ResourceManager.GetString("ShowReferenceDuringVoting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowResult に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowResult {
            get {
                return ResourceManager.GetString("ShowResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowSeatId に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowSeatId {
            get {
                return ResourceManager.GetString("ShowSeatId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowSeatNames に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowSeatNames {
            get {
                return ResourceManager.GetString("ShowSeatNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Showseatnumber に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Showseatnumber {
            get {
                return ResourceManager.GetString("Showseatnumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowseatnumberBtnToolTip に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowseatnumberBtnToolTip {
            get {
                return ResourceManager.GetString("ShowseatnumberBtnToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowSpeechTimersInList に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowSpeechTimersInList {
            get {
                return ResourceManager.GetString("ShowSpeechTimersInList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowSynoptic に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowSynoptic {
            get {
                return ResourceManager.GetString("ShowSynoptic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowSynopticInMirror に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowSynopticInMirror {
            get {
                return ResourceManager.GetString("ShowSynopticInMirror", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowTotalsBottom に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowTotalsBottom {
            get {
                return ResourceManager.GetString("ShowTotalsBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowVotingGraph に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowVotingGraph {
            get {
                return ResourceManager.GetString("ShowVotingGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowVotingResult に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowVotingResult {
            get {
                return ResourceManager.GetString("ShowVotingResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowVotingSynoptic に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowVotingSynoptic {
            get {
                return ResourceManager.GetString("ShowVotingSynoptic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowVotingTimer に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowVotingTimer {
            get {
                return ResourceManager.GetString("ShowVotingTimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowVotingTimerSignage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShowVotingTimerSignage {
            get {
                return ResourceManager.GetString("ShowVotingTimerSignage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Signage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Signage {
            get {
                return ResourceManager.GetString("Signage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SignageControl に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SignageControl {
            get {
                return ResourceManager.GetString("SignageControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SignageIndication に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SignageIndication {
            get {
                return ResourceManager.GetString("SignageIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SignageIndicationToolTip に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SignageIndicationToolTip {
            get {
                return ResourceManager.GetString("SignageIndicationToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SignageManagement に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SignageManagement {
            get {
                return ResourceManager.GetString("SignageManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Size に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SkipDelegate に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SkipDelegate {
            get {
                return ResourceManager.GetString("SkipDelegate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SkipTest に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SkipTest {
            get {
                return ResourceManager.GetString("SkipTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SkipUnit に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SkipUnit {
            get {
                return ResourceManager.GetString("SkipUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SlowDown に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SlowDown {
            get {
                return ResourceManager.GetString("SlowDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SlowDownImplementedExternally に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SlowDownImplementedExternally {
            get {
                return ResourceManager.GetString("SlowDownImplementedExternally", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SLV に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SLV {
            get {
                return ResourceManager.GetString("SLV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SnapToGrid に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SnapToGrid {
            get {
                return ResourceManager.GetString("SnapToGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SomeAgendaItemNotImportCorrectly に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SomeAgendaItemNotImportCorrectly {
            get {
                return ResourceManager.GetString("SomeAgendaItemNotImportCorrectly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SomeDelegatesNotImportCorrectly に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SomeDelegatesNotImportCorrectly {
            get {
                return ResourceManager.GetString("SomeDelegatesNotImportCorrectly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SortBy に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SortBy {
            get {
                return ResourceManager.GetString("SortBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SortedBy に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SortedBy {
            get {
                return ResourceManager.GetString("SortedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sorter に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Sorter {
            get {
                return ResourceManager.GetString("Sorter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Speaker1 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Speaker1 {
            get {
                return ResourceManager.GetString("Speaker1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Speaker2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Speaker2 {
            get {
                return ResourceManager.GetString("Speaker2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Speaker3 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Speaker3 {
            get {
                return ResourceManager.GetString("Speaker3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Speaker4 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Speaker4 {
            get {
                return ResourceManager.GetString("Speaker4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Speaker5 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Speaker5 {
            get {
                return ResourceManager.GetString("Speaker5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Speaker6 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Speaker6 {
            get {
                return ResourceManager.GetString("Speaker6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeakerAndGroupBgColor1 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeakerAndGroupBgColor1 {
            get {
                return ResourceManager.GetString("SpeakerAndGroupBgColor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeakerAndGroupBgColor2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeakerAndGroupBgColor2 {
            get {
                return ResourceManager.GetString("SpeakerAndGroupBgColor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeakerFontColor に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeakerFontColor {
            get {
                return ResourceManager.GetString("SpeakerFontColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeakerList に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeakerList {
            get {
                return ResourceManager.GetString("SpeakerList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeakerListFontSize に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeakerListFontSize {
            get {
                return ResourceManager.GetString("SpeakerListFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Speakers に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Speakers {
            get {
                return ResourceManager.GetString("Speakers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeakersList に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeakersList {
            get {
                return ResourceManager.GetString("SpeakersList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeakingDuration に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeakingDuration {
            get {
                return ResourceManager.GetString("SpeakingDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpecifyDelegateTimer に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpecifyDelegateTimer {
            get {
                return ResourceManager.GetString("SpecifyDelegateTimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpecifyGroupTimer に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpecifyGroupTimer {
            get {
                return ResourceManager.GetString("SpecifyGroupTimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpecifyMeeting に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpecifyMeeting {
            get {
                return ResourceManager.GetString("SpecifyMeeting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpecifySettingsUpFront に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpecifySettingsUpFront {
            get {
                return ResourceManager.GetString("SpecifySettingsUpFront", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechDuration に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechDuration {
            get {
                return ResourceManager.GetString("SpeechDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechID に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechID {
            get {
                return ResourceManager.GetString("SpeechID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechTime に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechTime {
            get {
                return ResourceManager.GetString("SpeechTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechTimeAvailable に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechTimeAvailable {
            get {
                return ResourceManager.GetString("SpeechTimeAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechTimeCanExceed に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechTimeCanExceed {
            get {
                return ResourceManager.GetString("SpeechTimeCanExceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechTimeColorNormal に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechTimeColorNormal {
            get {
                return ResourceManager.GetString("SpeechTimeColorNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechTimeColorWarning に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechTimeColorWarning {
            get {
                return ResourceManager.GetString("SpeechTimeColorWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechTimeManagement に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechTimeManagement {
            get {
                return ResourceManager.GetString("SpeechTimeManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechTimer に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechTimer {
            get {
                return ResourceManager.GetString("SpeechTimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechTimeReset に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechTimeReset {
            get {
                return ResourceManager.GetString("SpeechTimeReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechTimeRestart に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechTimeRestart {
            get {
                return ResourceManager.GetString("SpeechTimeRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechTimerOff に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechTimerOff {
            get {
                return ResourceManager.GetString("SpeechTimerOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechTimerOn に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechTimerOn {
            get {
                return ResourceManager.GetString("SpeechTimerOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Speechtimestatistics に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Speechtimestatistics {
            get {
                return ResourceManager.GetString("Speechtimestatistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SpeechTimeUsed に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeechTimeUsed {
            get {
                return ResourceManager.GetString("SpeechTimeUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SplitUnit に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SplitUnit {
            get {
                return ResourceManager.GetString("SplitUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SplitUnits に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SplitUnits {
            get {
                return ResourceManager.GetString("SplitUnits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SplitUnitsWarning に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SplitUnitsWarning {
            get {
                return ResourceManager.GetString("SplitUnitsWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Standard に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Standard {
            get {
                return ResourceManager.GetString("Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StandardPresetDescription に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StandardPresetDescription {
            get {
                return ResourceManager.GetString("StandardPresetDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StandardTemplates に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StandardTemplates {
            get {
                return ResourceManager.GetString("StandardTemplates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Start に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StartApplicationWhenWindowsStart に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartApplicationWhenWindowsStart {
            get {
                return ResourceManager.GetString("StartApplicationWhenWindowsStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StartApplicationWhenWindowsStartDetail に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartApplicationWhenWindowsStartDetail {
            get {
                return ResourceManager.GetString("StartApplicationWhenWindowsStartDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StartAutoInit に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartAutoInit {
            get {
                return ResourceManager.GetString("StartAutoInit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StartInit に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartInit {
            get {
                return ResourceManager.GetString("StartInit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StartManualInit に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartManualInit {
            get {
                return ResourceManager.GetString("StartManualInit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StartMeeting に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartMeeting {
            get {
                return ResourceManager.GetString("StartMeeting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StartResumeTime に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartResumeTime {
            get {
                return ResourceManager.GetString("StartResumeTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StartSpeechTime に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartSpeechTime {
            get {
                return ResourceManager.GetString("StartSpeechTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StartTime に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartTime {
            get {
                return ResourceManager.GetString("StartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StartTimeLabel に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartTimeLabel {
            get {
                return ResourceManager.GetString("StartTimeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StartUpload に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartUpload {
            get {
                return ResourceManager.GetString("StartUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Statistics に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Statistics {
            get {
                return ResourceManager.GetString("Statistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StatisticsManagement に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StatisticsManagement {
            get {
                return ResourceManager.GetString("StatisticsManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Status に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StdDescription に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StdDescription {
            get {
                return ResourceManager.GetString("StdDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StdTextualView に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StdTextualView {
            get {
                return ResourceManager.GetString("StdTextualView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Stop に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StopInit に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StopInit {
            get {
                return ResourceManager.GetString("StopInit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StopInitialization に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StopInitialization {
            get {
                return ResourceManager.GetString("StopInitialization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StopInitializationQ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StopInitializationQ {
            get {
                return ResourceManager.GetString("StopInitializationQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StopMeeting に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StopMeeting {
            get {
                return ResourceManager.GetString("StopMeeting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Stopped に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Stopped {
            get {
                return ResourceManager.GetString("Stopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StopPresentChecking に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StopPresentChecking {
            get {
                return ResourceManager.GetString("StopPresentChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Store に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Store {
            get {
                return ResourceManager.GetString("Store", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Street に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Street {
            get {
                return ResourceManager.GetString("Street", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StreetNumber に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StreetNumber {
            get {
                return ResourceManager.GetString("StreetNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Success に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SuccessDeleteAuthorityPass に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SuccessDeleteAuthorityPass {
            get {
                return ResourceManager.GetString("SuccessDeleteAuthorityPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SureToAssociateAll に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SureToAssociateAll {
            get {
                return ResourceManager.GetString("SureToAssociateAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SureToClearAgenda に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SureToClearAgenda {
            get {
                return ResourceManager.GetString("SureToClearAgenda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SureToClearAgendaWithVoting に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SureToClearAgendaWithVoting {
            get {
                return ResourceManager.GetString("SureToClearAgendaWithVoting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SureToClearAssociations に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SureToClearAssociations {
            get {
                return ResourceManager.GetString("SureToClearAssociations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SureToDelete に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SureToDelete {
            get {
                return ResourceManager.GetString("SureToDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SureToDeleteAgendaItem に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SureToDeleteAgendaItem {
            get {
                return ResourceManager.GetString("SureToDeleteAgendaItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SureToDeleteTemplate に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SureToDeleteTemplate {
            get {
                return ResourceManager.GetString("SureToDeleteTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SureToRemove に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SureToRemove {
            get {
                return ResourceManager.GetString("SureToRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SureToRemoveAllSeat に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SureToRemoveAllSeat {
            get {
                return ResourceManager.GetString("SureToRemoveAllSeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SureToRemoveSelected に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SureToRemoveSelected {
            get {
                return ResourceManager.GetString("SureToRemoveSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SureToSwitchToEditMode に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SureToSwitchToEditMode {
            get {
                return ResourceManager.GetString("SureToSwitchToEditMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SwitchOffSpeechTime に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SwitchOffSpeechTime {
            get {
                return ResourceManager.GetString("SwitchOffSpeechTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SwitchStatistics に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SwitchStatistics {
            get {
                return ResourceManager.GetString("SwitchStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SwitchToGroupStatistics に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SwitchToGroupStatistics {
            get {
                return ResourceManager.GetString("SwitchToGroupStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Symbols に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Symbols {
            get {
                return ResourceManager.GetString("Symbols", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SyncDocumentFailed に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SyncDocumentFailed {
            get {
                return ResourceManager.GetString("SyncDocumentFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SyncDocumentProceed に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SyncDocumentProceed {
            get {
                return ResourceManager.GetString("SyncDocumentProceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SynchedWithCu に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SynchedWithCu {
            get {
                return ResourceManager.GetString("SynchedWithCu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SyncWithDelegate に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SyncWithDelegate {
            get {
                return ResourceManager.GetString("SyncWithDelegate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SyncWithSignage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SyncWithSignage {
            get {
                return ResourceManager.GetString("SyncWithSignage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SynocpticProperties に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SynocpticProperties {
            get {
                return ResourceManager.GetString("SynocpticProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Synoptic に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Synoptic {
            get {
                return ResourceManager.GetString("Synoptic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SynopticalViewOfRoom に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SynopticalViewOfRoom {
            get {
                return ResourceManager.GetString("SynopticalViewOfRoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SynopticFontSize に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SynopticFontSize {
            get {
                return ResourceManager.GetString("SynopticFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SynopticNameCannotBeEmpty に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SynopticNameCannotBeEmpty {
            get {
                return ResourceManager.GetString("SynopticNameCannotBeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SynopticNodes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SynopticNodes {
            get {
                return ResourceManager.GetString("SynopticNodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Synoptics に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Synoptics {
            get {
                return ResourceManager.GetString("Synoptics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SynopticsInRoom に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SynopticsInRoom {
            get {
                return ResourceManager.GetString("SynopticsInRoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SystemConnection に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SystemConnection {
            get {
                return ResourceManager.GetString("SystemConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SystemConnectionLost に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SystemConnectionLost {
            get {
                return ResourceManager.GetString("SystemConnectionLost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TalkingHead に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TalkingHead {
            get {
                return ResourceManager.GetString("TalkingHead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TalkingHeadGroup に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TalkingHeadGroup {
            get {
                return ResourceManager.GetString("TalkingHeadGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TCast に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TCast {
            get {
                return ResourceManager.GetString("TCast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TcastConnection に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TcastConnection {
            get {
                return ResourceManager.GetString("TcastConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TcastConnectionFault に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TcastConnectionFault {
            get {
                return ResourceManager.GetString("TcastConnectionFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TcastDescription に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TcastDescription {
            get {
                return ResourceManager.GetString("TcastDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TcastFail に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TcastFail {
            get {
                return ResourceManager.GetString("TcastFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TcastInfo に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TcastInfo {
            get {
                return ResourceManager.GetString("TcastInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TcastLoginInfoChanged に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TcastLoginInfoChanged {
            get {
                return ResourceManager.GetString("TcastLoginInfoChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TcastNotStarted に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TcastNotStarted {
            get {
                return ResourceManager.GetString("TcastNotStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TCastProfile に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TCastProfile {
            get {
                return ResourceManager.GetString("TCastProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TcastSaveFail に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TcastSaveFail {
            get {
                return ResourceManager.GetString("TcastSaveFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TcastStartFault に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TcastStartFault {
            get {
                return ResourceManager.GetString("TcastStartFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TcastStopFail に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TcastStopFail {
            get {
                return ResourceManager.GetString("TcastStopFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TcastStopFault に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TcastStopFault {
            get {
                return ResourceManager.GetString("TcastStopFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TcastTab に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TcastTab {
            get {
                return ResourceManager.GetString("TcastTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DalvatorLogin に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DalvatorLogin {
            get {
                return ResourceManager.GetString("DalvatorLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Template に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TemplateAlreadyExists に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TemplateAlreadyExists {
            get {
                return ResourceManager.GetString("TemplateAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TemplateSetToAutoLoad に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TemplateSetToAutoLoad {
            get {
                return ResourceManager.GetString("TemplateSetToAutoLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TemplatesFound に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TemplatesFound {
            get {
                return ResourceManager.GetString("TemplatesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TemporaryLabel に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TemporaryLabel {
            get {
                return ResourceManager.GetString("TemporaryLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TerminateMeetingPart1 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TerminateMeetingPart1 {
            get {
                return ResourceManager.GetString("TerminateMeetingPart1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TerminateMeetingPart2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TerminateMeetingPart2 {
            get {
                return ResourceManager.GetString("TerminateMeetingPart2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TerminateMeetingPart3 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TerminateMeetingPart3 {
            get {
                return ResourceManager.GetString("TerminateMeetingPart3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TerminateMeetingPart4 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TerminateMeetingPart4 {
            get {
                return ResourceManager.GetString("TerminateMeetingPart4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TerminateMeetingTitle に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TerminateMeetingTitle {
            get {
                return ResourceManager.GetString("TerminateMeetingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tester に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Tester {
            get {
                return ResourceManager.GetString("Tester", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TestFontSize に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TestFontSize {
            get {
                return ResourceManager.GetString("TestFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TestProject に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TestProject {
            get {
                return ResourceManager.GetString("TestProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TestRack に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TestRack {
            get {
                return ResourceManager.GetString("TestRack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TestRackCalibrationFault に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TestRackCalibrationFault {
            get {
                return ResourceManager.GetString("TestRackCalibrationFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TestRackConnection に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TestRackConnection {
            get {
                return ResourceManager.GetString("TestRackConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TestRackConnectionFault に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TestRackConnectionFault {
            get {
                return ResourceManager.GetString("TestRackConnectionFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TestRackSerialInvalidFault に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TestRackSerialInvalidFault {
            get {
                return ResourceManager.GetString("TestRackSerialInvalidFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TestRackSerialUnknownFault に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TestRackSerialUnknownFault {
            get {
                return ResourceManager.GetString("TestRackSerialUnknownFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TestReport に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TestReport {
            get {
                return ResourceManager.GetString("TestReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tests に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Tests {
            get {
                return ResourceManager.GetString("Tests", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Text に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TextualBackgroundColour に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextualBackgroundColour {
            get {
                return ResourceManager.GetString("TextualBackgroundColour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TextualFontColour に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextualFontColour {
            get {
                return ResourceManager.GetString("TextualFontColour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TextualView に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextualView {
            get {
                return ResourceManager.GetString("TextualView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TextualViewBackground に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextualViewBackground {
            get {
                return ResourceManager.GetString("TextualViewBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TextualViewFontSize に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextualViewFontSize {
            get {
                return ResourceManager.GetString("TextualViewFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TextualViewVoterSlotWidth に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextualViewVoterSlotWidth {
            get {
                return ResourceManager.GetString("TextualViewVoterSlotWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TextualViewWith3Column に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextualViewWith3Column {
            get {
                return ResourceManager.GetString("TextualViewWith3Column", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TextualVoitngResult に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextualVoitngResult {
            get {
                return ResourceManager.GetString("TextualVoitngResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Thevotingisended に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Thevotingisended {
            get {
                return ResourceManager.GetString("Thevotingisended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Thevotingisinprogress に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Thevotingisinprogress {
            get {
                return ResourceManager.GetString("Thevotingisinprogress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ThreeFingerprint に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ThreeFingerprint {
            get {
                return ResourceManager.GetString("ThreeFingerprint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Threshold に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Threshold {
            get {
                return ResourceManager.GetString("Threshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Till に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Till {
            get {
                return ResourceManager.GetString("Till", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TillDate に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TillDate {
            get {
                return ResourceManager.GetString("TillDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TimeDuration に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TimeDuration {
            get {
                return ResourceManager.GetString("TimeDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Timeout に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Timeout {
            get {
                return ResourceManager.GetString("Timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Timer に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Timer {
            get {
                return ResourceManager.GetString("Timer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TimerCanExceed に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TimerCanExceed {
            get {
                return ResourceManager.GetString("TimerCanExceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TimerMode に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TimerMode {
            get {
                return ResourceManager.GetString("TimerMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Timers に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Timers {
            get {
                return ResourceManager.GetString("Timers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Timestamp に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Timestamp {
            get {
                return ResourceManager.GetString("Timestamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Title に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TitleChangeAble に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleChangeAble {
            get {
                return ResourceManager.GetString("TitleChangeAble", resourceCulture);
            }
        }
    }
}
