/*
 * Declares the screen calls that reach the processor. They cover signage blanking, sync and agenda
 * font size, the delegate screen and screen lock, and per-screen show, hide and settings. They
 * also cover tab configurations, the startup screen, and delegate nameplate images and layouts.
 * Every nameplate call returns a ProcessorResult; the rest return void or a value to read.
 */
using ServerShared;
using SolnoRia;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface IScreenControlSet
    {
        bool AreAllSignageScreensBlanked();
        void DecreaseSignageAgendaFontSize();
        void DisableDelegateScreen(bool isDisabled);
        ObservableCollection<ScreenControl> GetScreenCasheSetting();
        /// <summary>
        /// One call yields both the screen list and, through the out parameter, whether all screens
        /// are blanked.
        /// </summary>
        ObservableCollection<ScreenControl> GetScreenParameters(out bool isAllScreenBlanked);
        string GetScreenSetting(CoConScreen screen);
        /// <summary>
        /// Returns the sync option and puts the synced state into the out parameter, so the caller
        /// gets both from a single call.
        /// </summary>
        DocumentSyncOption GetSignageSyncOption(out bool isSynced);
        ICollection<CoConTabConfiguration> GetTabConfigurations();
        void HideAgendaType(string appMode);
        void IncreaseSignageAgendaFontSize();
        ProcessorResult PublishDelegateNameplateImages(int delegateId);
        bool RemoveScreenLock();
        void ResetDisplay(int micId);
        void ResetSignageAgendaFontSize();
        ProcessorResult SetDefaultNameplate(byte[] nameplateBitmap);
        void SetScreen(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options);
        void SetScreenSetting(CoConScreen screen, bool isShow);
        void SetTabConfiguration(CoConTabConfiguration config);
        void SetUnicosStartupScreen(int backgrouondColor, int fontColor, int fontSize, string logoPosition, string logoPath);
        void ShowAgendaType(string appMode);
        void ShowHideScreen(CoConScreen screen, bool isShow);
        ProcessorResult UpdateDelegateNameplateImages(int delegateId, byte[] frontImage, byte[] backImage);
        ProcessorResult UpdateUserNameplateLayout(int delegateId, string nameplateLayoutId);
    }
}
