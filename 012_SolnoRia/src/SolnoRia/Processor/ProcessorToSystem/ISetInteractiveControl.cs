/*
 * Declares the custom button, label and screen calls the processor sends to the system router,
 * each in a room-wide form and a per-unit form keyed by unit ID, plus a switch to disable the
 * delegate screen.
 */
using SolnoRia;

namespace SolnoRia.Processor.ProcessorToSystem
{
    /// <summary>
    /// Processor to system router: SystemManager (040) implements it; the processor (020) calls it.
    /// </summary>
    public interface ISetInteractiveControl
    {
        void DisableDelegateScreen(bool isDisabled);
        bool SetCustomButtonOnRoom(UnicosCustomButton customButton);
        bool SetCustomButtonOnUnit(int unitId, UnicosCustomButton customButton);
        bool SetCustomLabelOnRoom(UnicosCustomLabel customLabel);
        bool SetCustomLabelOnUnit(int unitId, UnicosCustomLabel customLabel);
        bool SetCustomScreenOnRoom(CustomScreen customScreen);
        bool SetCustomScreenOnUnit(int unitId, CustomScreen customScreen);
    }
}
