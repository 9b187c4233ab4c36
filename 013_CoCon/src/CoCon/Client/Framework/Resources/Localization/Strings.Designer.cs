namespace CoCon.Client.Framework.Resources.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CoCon.Client.Framework.Resources.Localization.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AudioRouting_Activate {
            get {
                return ResourceManager.GetString("AudioRouting_Activate", resourceCulture);
            }
        }
        
        public static string AudioRouting_Add {
            get {
                return ResourceManager.GetString("AudioRouting_Add", resourceCulture);
            }
        }
        
        public static string AudioRouting_AddInputGroup {
            get {
                return ResourceManager.GetString("AudioRouting_AddInputGroup", resourceCulture);
            }
        }
        
        public static string AudioRouting_AddOutputGroup {
            get {
                return ResourceManager.GetString("AudioRouting_AddOutputGroup", resourceCulture);
            }
        }
        
        public static string AudioRouting_AdvancedConfiguration {
            get {
                return ResourceManager.GetString("AudioRouting_AdvancedConfiguration", resourceCulture);
            }
        }
        
        public static string AudioRouting_AudioInputsInGroup {
            get {
                return ResourceManager.GetString("AudioRouting_AudioInputsInGroup", resourceCulture);
            }
        }
        
        public static string AudioRouting_AudioOutputsInGroup {
            get {
                return ResourceManager.GetString("AudioRouting_AudioOutputsInGroup", resourceCulture);
            }
        }
        
        public static string AudioRouting_AutomaticBackup {
            get {
                return ResourceManager.GetString("AudioRouting_AutomaticBackup", resourceCulture);
            }
        }
        
        public static string AudioRouting_AuxiliaryInputLevels {
            get {
                return ResourceManager.GetString("AudioRouting_AuxiliaryInputLevels", resourceCulture);
            }
        }
        
        public static string AudioRouting_AuxiliaryLevelsSetting {
            get {
                return ResourceManager.GetString("AudioRouting_AuxiliaryLevelsSetting", resourceCulture);
            }
        }
        
        public static string AudioRouting_AuxiliaryOutputLevels {
            get {
                return ResourceManager.GetString("AudioRouting_AuxiliaryOutputLevels", resourceCulture);
            }
        }
        
        public static string AudioRouting_AuxIn1 {
            get {
                return ResourceManager.GetString("AudioRouting_AuxIn1", resourceCulture);
            }
        }
        
        public static string AudioRouting_AuxIn2 {
            get {
                return ResourceManager.GetString("AudioRouting_AuxIn2", resourceCulture);
            }
        }
        
        public static string AudioRouting_AuxIn3 {
            get {
                return ResourceManager.GetString("AudioRouting_AuxIn3", resourceCulture);
            }
        }
        
        public static string AudioRouting_AuxOut1 {
            get {
                return ResourceManager.GetString("AudioRouting_AuxOut1", resourceCulture);
            }
        }
        
        public static string AudioRouting_AuxOut2 {
            get {
                return ResourceManager.GetString("AudioRouting_AuxOut2", resourceCulture);
            }
        }
        
        public static string AudioRouting_AuxOut3 {
            get {
                return ResourceManager.GetString("AudioRouting_AuxOut3", resourceCulture);
            }
        }
        
        public static string AudioRouting_AvailableAudioInputs {
            get {
                return ResourceManager.GetString("AudioRouting_AvailableAudioInputs", resourceCulture);
            }
        }
        
        public static string AudioRouting_AvailableAudioOutputs {
            get {
                return ResourceManager.GetString("AudioRouting_AvailableAudioOutputs", resourceCulture);
            }
        }
        
        public static string AudioRouting_BackupNode {
            get {
                return ResourceManager.GetString("AudioRouting_BackupNode", resourceCulture);
            }
        }
        
        public static string AudioRouting_Cancel {
            get {
                return ResourceManager.GetString("AudioRouting_Cancel", resourceCulture);
            }
        }
        
        public static string AudioRouting_Clone {
            get {
                return ResourceManager.GetString("AudioRouting_Clone", resourceCulture);
            }
        }
        
        public static string AudioRouting_ConfigurationManagement {
            get {
                return ResourceManager.GetString("AudioRouting_ConfigurationManagement", resourceCulture);
            }
        }
        
        public static string AudioRouting_Create {
            get {
                return ResourceManager.GetString("AudioRouting_Create", resourceCulture);
            }
        }
        
        public static string AudioRouting_DeleteInputgroup {
            get {
                return ResourceManager.GetString("AudioRouting_DeleteInputgroup", resourceCulture);
            }
        }
        
        public static string AudioRouting_DeleteOutputgroup {
            get {
                return ResourceManager.GetString("AudioRouting_DeleteOutputgroup", resourceCulture);
            }
        }
        
        public static string AudioRouting_Disable_All_Delegate_Dynamics {
            get {
                return ResourceManager.GetString("AudioRouting_Disable_All_Delegate_Dynamics", resourceCulture);
            }
        }
        
        public static string AudioRouting_DisableNode {
            get {
                return ResourceManager.GetString("AudioRouting_DisableNode", resourceCulture);
            }
        }
        
        public static string AudioRouting_EditInputGroup {
            get {
                return ResourceManager.GetString("AudioRouting_EditInputGroup", resourceCulture);
            }
        }
        
        public static string AudioRouting_EditOutputGroup {
            get {
                return ResourceManager.GetString("AudioRouting_EditOutputGroup", resourceCulture);
            }
        }
        
        public static string AudioRouting_EnableNode {
            get {
                return ResourceManager.GetString("AudioRouting_EnableNode", resourceCulture);
            }
        }
        
        public static string AudioRouting_Export {
            get {
                return ResourceManager.GetString("AudioRouting_Export", resourceCulture);
            }
        }
        
        public static string AudioRouting_ExportImport {
            get {
                return ResourceManager.GetString("AudioRouting_ExportImport", resourceCulture);
            }
        }
        
        public static string AudioRouting_GroupManagement {
            get {
                return ResourceManager.GetString("AudioRouting_GroupManagement", resourceCulture);
            }
        }
        
        public static string AudioRouting_Header_DisableDynamics {
            get {
                return ResourceManager.GetString("AudioRouting_Header_DisableDynamics", resourceCulture);
            }
        }
        
        public static string AudioRouting_HeadphoneFloor {
            get {
                return ResourceManager.GetString("AudioRouting_HeadphoneFloor", resourceCulture);
            }
        }
        
        public static string AudioRouting_Home {
            get {
                return ResourceManager.GetString("AudioRouting_Home", resourceCulture);
            }
        }
        
        public static string AudioRouting_Import {
            get {
                return ResourceManager.GetString("AudioRouting_Import", resourceCulture);
            }
        }
        
        public static string AudioRouting_InputGroup {
            get {
                return ResourceManager.GetString("AudioRouting_InputGroup", resourceCulture);
            }
        }
        
        public static string AudioRouting_InterpreterFloor {
            get {
                return ResourceManager.GetString("AudioRouting_InterpreterFloor", resourceCulture);
            }
        }
        
        public static string AudioRouting_Lock {
            get {
                return ResourceManager.GetString("AudioRouting_Lock", resourceCulture);
            }
        }
        
        public static string AudioRouting_ManualBackup {
            get {
                return ResourceManager.GetString("AudioRouting_ManualBackup", resourceCulture);
            }
        }
        
        public static string AudioRouting_Name {
            get {
                return ResourceManager.GetString("AudioRouting_Name", resourceCulture);
            }
        }
        
        public static string AudioRouting_NodeActions {
            get {
                return ResourceManager.GetString("AudioRouting_NodeActions", resourceCulture);
            }
        }
        
        public static string AudioRouting_NodeMix {
            get {
                return ResourceManager.GetString("AudioRouting_NodeMix", resourceCulture);
            }
        }
        
        public static string AudioRouting_OutputGroup {
            get {
                return ResourceManager.GetString("AudioRouting_OutputGroup", resourceCulture);
            }
        }
        
        public static string AudioRouting_ProtectConfiguration {
            get {
                return ResourceManager.GetString("AudioRouting_ProtectConfiguration", resourceCulture);
            }
        }
        
        public static string AudioRouting_Remove {
            get {
                return ResourceManager.GetString("AudioRouting_Remove", resourceCulture);
            }
        }
        
        public static string AudioRouting_Ribbon_Dynamics {
            get {
                return ResourceManager.GetString("AudioRouting_Ribbon_Dynamics", resourceCulture);
            }
        }
        
        public static string AudioRouting_Save {
            get {
                return ResourceManager.GetString("AudioRouting_Save", resourceCulture);
            }
        }
        
        public static string AudioRouting_Seats_DisabledDynamics {
            get {
                return ResourceManager.GetString("AudioRouting_Seats_DisabledDynamics", resourceCulture);
            }
        }
        
        public static string AudioRouting_Seats_EnabledDynamics {
            get {
                return ResourceManager.GetString("AudioRouting_Seats_EnabledDynamics", resourceCulture);
            }
        }
        
        public static string AudioRouting_ShowMixOnNodes {
            get {
                return ResourceManager.GetString("AudioRouting_ShowMixOnNodes", resourceCulture);
            }
        }
        
        public static string AudioRouting_Type {
            get {
                return ResourceManager.GetString("AudioRouting_Type", resourceCulture);
            }
        }
        
        public static string AudioRouting_Unlock {
            get {
                return ResourceManager.GetString("AudioRouting_Unlock", resourceCulture);
            }
        }
        
        public static string General_Error_Title {
            get {
                return ResourceManager.GetString("General_Error_Title", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Activate {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Activate", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_AddChannel {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_AddChannel", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_AdvancedConfigurations {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_AdvancedConfigurations", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_ApplyToAllDesks {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_ApplyToAllDesks", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_ApplyToAllDesksInBooth {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_ApplyToAllDesksInBooth", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_AudienceIndicationUpdateInterval {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_AudienceIndicationUpdateInterval", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_AudioRouting {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_AudioRouting", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_AutoFloor {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_AutoFloor", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Booth {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Booth", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_BoothChannels {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_BoothChannels", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Channel {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Channel", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Channel_Order {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Channel_Order", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_ChannelConfigurations {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_ChannelConfigurations", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Channels {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Channels", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Clone {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Clone", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_CombineBooth {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_CombineBooth", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_DeleteConfig {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_DeleteConfig", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Description {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Description", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_DeskConfigurations {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_DeskConfigurations", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_DisplayText {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_DisplayText", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_EditConfiguration {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_EditConfiguration", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Export {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Export", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_ExportImport {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_ExportImport", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Import {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Import", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_InsertAbove {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_InsertAbove", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_IsAudienceIndicationEnabled {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_IsAudienceIndicationEnabled", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_IsRecorded {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_IsRecorded", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_IsSlowdownEnabled {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_IsSlowdownEnabled", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Lock {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Lock", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_ModeBetweenBooths {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_ModeBetweenBooths", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_ModeBetweenDesksInBooth {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_ModeBetweenDesksInBooth", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_MulitpleBooth {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_MulitpleBooth", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_MultipleChannelActivationAllowed {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_MultipleChannelActivationAllowed", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Name {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Name", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_New {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_New", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Order {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Order", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Properties {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Properties", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_ProtectConfiguration {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_ProtectConfiguration", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_RemoveChannel {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_RemoveChannel", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Reset {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Reset", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_ResetConfiguration {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_ResetConfiguration", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Save {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Save", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_ShowDeskConfig {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_ShowDeskConfig", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_ShowProperties {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_ShowProperties", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_TabName {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_TabName", resourceCulture);
            }
        }
        
        public static string Interpreter_Configuration_Unlock {
            get {
                return ResourceManager.GetString("Interpreter_Configuration_Unlock", resourceCulture);
            }
        }
        
        public static string Interpreter_LanguageRibbon_AddSelected {
            get {
                return ResourceManager.GetString("Interpreter_LanguageRibbon_AddSelected", resourceCulture);
            }
        }
        
        public static string Interpreter_LanguageRibbon_Home {
            get {
                return ResourceManager.GetString("Interpreter_LanguageRibbon_Home", resourceCulture);
            }
        }
        
        public static string Interpreter_LanguageRibbon_ISOLanguages {
            get {
                return ResourceManager.GetString("Interpreter_LanguageRibbon_ISOLanguages", resourceCulture);
            }
        }
        
        public static string Interpreter_LanguageRibbon_MyLanguages {
            get {
                return ResourceManager.GetString("Interpreter_LanguageRibbon_MyLanguages", resourceCulture);
            }
        }
        
        public static string Interpreter_LanguageRibbon_RemoveSelected {
            get {
                return ResourceManager.GetString("Interpreter_LanguageRibbon_RemoveSelected", resourceCulture);
            }
        }
        
        public static string Interpreter_Languages_DisplayText {
            get {
                return ResourceManager.GetString("Interpreter_Languages_DisplayText", resourceCulture);
            }
        }
        
        public static string Interpreter_Languages_ISO {
            get {
                return ResourceManager.GetString("Interpreter_Languages_ISO", resourceCulture);
            }
        }
        
        public static string Interpreter_Languages_ISOLanguages {
            get {
                return ResourceManager.GetString("Interpreter_Languages_ISOLanguages", resourceCulture);
            }
        }
        
        public static string Interpreter_Languages_IsoName {
            get {
                return ResourceManager.GetString("Interpreter_Languages_IsoName", resourceCulture);
            }
        }
        
        public static string Interpreter_Languages_MyLanguages {
            get {
                return ResourceManager.GetString("Interpreter_Languages_MyLanguages", resourceCulture);
            }
        }
        
        public static string Interpreter_Languages_Name {
            get {
                return ResourceManager.GetString("Interpreter_Languages_Name", resourceCulture);
            }
        }
        
        public static string Interpreter_Languages_Norm {
            get {
                return ResourceManager.GetString("Interpreter_Languages_Norm", resourceCulture);
            }
        }
        
        public static string Interpreter_Languages_TabName {
            get {
                return ResourceManager.GetString("Interpreter_Languages_TabName", resourceCulture);
            }
        }
        
        public static string Interpreter_Messaging_Add {
            get {
                return ResourceManager.GetString("Interpreter_Messaging_Add", resourceCulture);
            }
        }
        
        public static string Interpreter_Messaging_AudibleBeep {
            get {
                return ResourceManager.GetString("Interpreter_Messaging_AudibleBeep", resourceCulture);
            }
        }
        
        public static string Interpreter_Messaging_Booths {
            get {
                return ResourceManager.GetString("Interpreter_Messaging_Booths", resourceCulture);
            }
        }
        
        public static string Interpreter_Messaging_Home {
            get {
                return ResourceManager.GetString("Interpreter_Messaging_Home", resourceCulture);
            }
        }
        
        public static string Interpreter_Messaging_PredefinedMLessages {
            get {
                return ResourceManager.GetString("Interpreter_Messaging_PredefinedMLessages", resourceCulture);
            }
        }
        
        public static string Interpreter_Messaging_Remove {
            get {
                return ResourceManager.GetString("Interpreter_Messaging_Remove", resourceCulture);
            }
        }
        
        public static string Interpreter_Messaging_SelectAllBooths {
            get {
                return ResourceManager.GetString("Interpreter_Messaging_SelectAllBooths", resourceCulture);
            }
        }
        
        public static string Interpreter_Messaging_Send {
            get {
                return ResourceManager.GetString("Interpreter_Messaging_Send", resourceCulture);
            }
        }
        
        public static string Interpreter_Messaging_SendMessages {
            get {
                return ResourceManager.GetString("Interpreter_Messaging_SendMessages", resourceCulture);
            }
        }
        
        public static string Interpreter_Messaging_TabName {
            get {
                return ResourceManager.GetString("Interpreter_Messaging_TabName", resourceCulture);
            }
        }
        
        public static string Interpreter_Messaging_Text {
            get {
                return ResourceManager.GetString("Interpreter_Messaging_Text", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_ActiveBC {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_ActiveBC", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_ActiveConfiguration {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_ActiveConfiguration", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_AssignedA {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_AssignedA", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_AutoFloorState {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_AutoFloorState", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_Booth {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_Booth", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_Booths {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_Booths", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_Channels {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_Channels", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_Desks {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_Desks", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_Display {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_Display", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_FromRelay {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_FromRelay", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_Languages {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_Languages", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_Listeners {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_Listeners", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_Messaging {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_Messaging", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_Quality {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_Quality", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_SendMessage {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_SendMessage", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_Slowdown {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_Slowdown", resourceCulture);
            }
        }
        
        public static string Interpreter_Monitoring_TabName {
            get {
                return ResourceManager.GetString("Interpreter_Monitoring_TabName", resourceCulture);
            }
        }
        
        public static string Language_Dutch {
            get {
                return ResourceManager.GetString("Language_Dutch", resourceCulture);
            }
        }
        
        public static string Language_English {
            get {
                return ResourceManager.GetString("Language_English", resourceCulture);
            }
        }
        
        public static string RoomConfig_Confirm_Title {
            get {
                return ResourceManager.GetString("RoomConfig_Confirm_Title", resourceCulture);
            }
        }
        
        public static string RoomConfig_Defaults {
            get {
                return ResourceManager.GetString("RoomConfig_Defaults", resourceCulture);
            }
        }
        
        public static string RoomConfig_Defaults_RoleManagement {
            get {
                return ResourceManager.GetString("RoomConfig_Defaults_RoleManagement", resourceCulture);
            }
        }
        
        public static string RoomConfig_Defaults_ShowReplyList {
            get {
                return ResourceManager.GetString("RoomConfig_Defaults_ShowReplyList", resourceCulture);
            }
        }
        
        public static string RoomConfig_Defaults_ShowRequestList {
            get {
                return ResourceManager.GetString("RoomConfig_Defaults_ShowRequestList", resourceCulture);
            }
        }
        
        public static string RoomConfig_Defaults_ShowSpeakerList {
            get {
                return ResourceManager.GetString("RoomConfig_Defaults_ShowSpeakerList", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_ChangeUnitIdFailed {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_ChangeUnitIdFailed", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_ClearInitialization {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_ClearInitialization", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_ConfirmClearInitialization_Description {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_ConfirmClearInitialization_Description", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_ConfirmRemoveUnit_Description {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_ConfirmRemoveUnit_Description", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_ConfirmRemoveUnit_Title {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_ConfirmRemoveUnit_Title", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_Menu_ConfirmOpenAccess_Message {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_Menu_ConfirmOpenAccess_Message", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_Menu_InitializationMode {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_Menu_InitializationMode", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_Menu_InitializationMode_Manual {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_Menu_InitializationMode_Manual", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_Menu_InitializationMode_OpenAccess {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_Menu_InitializationMode_OpenAccess", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_Menu_ManualInitializationActions {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_Menu_ManualInitializationActions", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_Menu_ManualInitializationActions_Clear {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_Menu_ManualInitializationActions_Clear", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_Menu_ManualInitializationActions_Close {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_Menu_ManualInitializationActions_Close", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_Menu_ManualInitializationActions_Open {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_Menu_ManualInitializationActions_Open", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_NumberOfUnits {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_NumberOfUnits", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_RemoveUnitFailed {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_RemoveUnitFailed", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_SwapUnitFailed {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_SwapUnitFailed", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_Unit {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_Unit", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_UnitCapabilities {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_UnitCapabilities", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_UnitConnectionStatus {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_UnitConnectionStatus", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_UnitConnectionStatus_Offline {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_UnitConnectionStatus_Offline", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_UnitConnectionStatus_Online {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_UnitConnectionStatus_Online", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_UnitSerial {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_UnitSerial", resourceCulture);
            }
        }
        
        public static string RoomConfig_DetectUnits_UnitType {
            get {
                return ResourceManager.GetString("RoomConfig_DetectUnits_UnitType", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths_Booths_Column_Booth {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths_Booths_Column_Booth", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths_Booths_ColumnTemplate_Desk {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths_Booths_ColumnTemplate_Desk", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths_Booths_ColumnTemplate_Node {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths_Booths_ColumnTemplate_Node", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths_Booths_Head {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths_Booths_Head", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths_CreateNewBooth_Description {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths_CreateNewBooth_Description", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths_DraggingDetail_Booth {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths_DraggingDetail_Booth", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths_DraggingDetail_DragFrom {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths_DraggingDetail_DragFrom", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths_DraggingDetail_DragNode {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths_DraggingDetail_DragNode", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths_DraggingDetail_DragTo {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths_DraggingDetail_DragTo", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths_DraggingDetail_NewBooth {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths_DraggingDetail_NewBooth", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths_InterpretationDesks_Column_NodeId {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths_InterpretationDesks_Column_NodeId", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditBooths_UnassignedInterpreterDesks_Head {
            get {
                return ResourceManager.GetString("RoomConfig_EditBooths_UnassignedInterpreterDesks_Head", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditNodes {
            get {
                return ResourceManager.GetString("RoomConfig_EditNodes", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditNodes_EditId_Failed {
            get {
                return ResourceManager.GetString("RoomConfig_EditNodes_EditId_Failed", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditNodes_EditId_Title {
            get {
                return ResourceManager.GetString("RoomConfig_EditNodes_EditId_Title", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditNodes_NumberOfNodes {
            get {
                return ResourceManager.GetString("RoomConfig_EditNodes_NumberOfNodes", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditNodes_WarningMessage {
            get {
                return ResourceManager.GetString("RoomConfig_EditNodes_WarningMessage", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditNodes_WarningTitle {
            get {
                return ResourceManager.GetString("RoomConfig_EditNodes_WarningTitle", resourceCulture);
            }
        }
        
        public static string RoomConfig_EditSynoptics {
            get {
                return ResourceManager.GetString("RoomConfig_EditSynoptics", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomConfigurator_Capabilities {
            get {
                return ResourceManager.GetString("RoomConfig_RoomConfigurator_Capabilities", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomConfigurator_Chairman {
            get {
                return ResourceManager.GetString("RoomConfig_RoomConfigurator_Chairman", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomConfigurator_Chairperson {
            get {
                return ResourceManager.GetString("RoomConfig_RoomConfigurator_Chairperson", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomConfigurator_Delegate {
            get {
                return ResourceManager.GetString("RoomConfig_RoomConfigurator_Delegate", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomConfigurator_Home {
            get {
                return ResourceManager.GetString("RoomConfig_RoomConfigurator_Home", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomConfigurator_MIcorphoneState {
            get {
                return ResourceManager.GetString("RoomConfig_RoomConfigurator_MIcorphoneState", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomConfigurator_NodeId {
            get {
                return ResourceManager.GetString("RoomConfig_RoomConfigurator_NodeId", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomConfigurator_NodePriority {
            get {
                return ResourceManager.GetString("RoomConfig_RoomConfigurator_NodePriority", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomConfigurator_Nodes {
            get {
                return ResourceManager.GetString("RoomConfig_RoomConfigurator_Nodes", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomConfigurator_Priority {
            get {
                return ResourceManager.GetString("RoomConfig_RoomConfigurator_Priority", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomConfigurator_UnitDescription {
            get {
                return ResourceManager.GetString("RoomConfig_RoomConfigurator_UnitDescription", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_AutoGainReduction {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_AutoGainReduction", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_CancelRequest {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_CancelRequest", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_ClearStandbyScreenCustomLogo {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_ClearStandbyScreenCustomLogo", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_ConferenceSettings {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_ConferenceSettings", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_DefaultHeadphoneVolume {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_DefaultHeadphoneVolume", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_DefaultLoudspeakerVolume {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_DefaultLoudspeakerVolume", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_EnableStandbyScreenVideo {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_EnableStandbyScreenVideo", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_FloorName {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_FloorName", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_LowHeadphone {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_LowHeadphone", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_MaximumNumberOfLanguageChannels {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_MaximumNumberOfLanguageChannels", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_MaximumNumberOfSpeakers {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_MaximumNumberOfSpeakers", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_MicrophoneActivationType {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_MicrophoneActivationType", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_MicrophoneMode {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_MicrophoneMode", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_Override {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_Override", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_RemoveDefaultNameplate {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_RemoveDefaultNameplate", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_SelectStandbyScreenType {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_SelectStandbyScreenType", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_SetDefaultNameplate {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_SetDefaultNameplate", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_SetStandbyScreenBackground {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_SetStandbyScreenBackground", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_SetStandbyScreenCustomLogo {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_SetStandbyScreenCustomLogo", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_SetStandbyScreenDate {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_SetStandbyScreenDate", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_SetStandbyScreenLogoScale {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_SetStandbyScreenLogoScale", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_SetStandbyScreenSettingsHorizontalAlignment {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_SetStandbyScreenSettingsHorizontalAlignment", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_SetStandbyScreenSettingsVerticalAlignment {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_SetStandbyScreenSettingsVerticalAlignment", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_SetStandbyScreenTextColor {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_SetStandbyScreenTextColor", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_SetStandbyScreenTime {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_SetStandbyScreenTime", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_SetStandbyScreenVideo {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_SetStandbyScreenVideo", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_ShowStandbyLogo {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_ShowStandbyLogo", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_StandbyScreenSettings {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_StandbyScreenSettings", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_SwitchOff {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_SwitchOff", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_TabConfiguration {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_TabConfiguration", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomDefaults_UnicosInterfaceLanguage {
            get {
                return ResourceManager.GetString("RoomConfig_RoomDefaults_UnicosInterfaceLanguage", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_ActivateMic {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_ActivateMic", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_AddRoomNodeByClick {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_AddRoomNodeByClick", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_BackgroundGridSettings {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_BackgroundGridSettings", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_BackgroundGridSize {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_BackgroundGridSize", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_BackgroundImageHeight {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_BackgroundImageHeight", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_BackgroundImageHorizontalOffset {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_BackgroundImageHorizontalOffset", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_BackgroundImageSettings {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_BackgroundImageSettings", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_BackgroundImageSource {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_BackgroundImageSource", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_BackgroundImageVerticalOffset {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_BackgroundImageVerticalOffset", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_BackgroundImageWidth {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_BackgroundImageWidth", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_ClearImage {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_ClearImage", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_DeactivateMic {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_DeactivateMic", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_FillSynoptic {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_FillSynoptic", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_Id {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_Id", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_KeepAspectRatio {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_KeepAspectRatio", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_Label {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_Label", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_LabelFontSize {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_LabelFontSize", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_LabelLocation {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_LabelLocation", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_NodeIdFontSize {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_NodeIdFontSize", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_NodesList {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_NodesList", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_Priority {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_Priority", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_RemoveSynopticNodes {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_RemoveSynopticNodes", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_SensitivityOffset {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_SensitivityOffset", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_ShowGrid {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_ShowGrid", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_Size {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_Size", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_SkipRoomNode {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_SkipRoomNode", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_SnapToGrid {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_SnapToGrid", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_SynopticBackgroundColor {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_SynopticBackgroundColor", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_SynopticHeight {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_SynopticHeight", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_SynopticProperties {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_SynopticProperties", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_SynopticSettings {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_SynopticSettings", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_SynopticWidth {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_SynopticWidth", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_X {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_X", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynoptic_Y {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynoptic_Y", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynopticList_Clone {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynopticList_Clone", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynopticList_Create {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynopticList_Create", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynopticList_EditSynoptic {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynopticList_EditSynoptic", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynopticList_EditSynopticList {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynopticList_EditSynopticList", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynopticList_Home {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynopticList_Home", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynopticList_Remove {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynopticList_Remove", resourceCulture);
            }
        }
        
        public static string RoomConfig_RoomSynopticList_Save {
            get {
                return ResourceManager.GetString("RoomConfig_RoomSynopticList_Save", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string Status_Connections {
            get {
                return ResourceManager.GetString("Status_Connections", resourceCulture);
            }
        }
        
        public static string Status_Connections_CentralUnit {
            get {
                return ResourceManager.GetString("Status_Connections_CentralUnit", resourceCulture);
            }
        }
        
        public static string Status_Connections_Database {
            get {
                return ResourceManager.GetString("Status_Connections_Database", resourceCulture);
            }
        }
        
        public static string Status_Connections_Server {
            get {
                return ResourceManager.GetString("Status_Connections_Server", resourceCulture);
            }
        }
    }
}
