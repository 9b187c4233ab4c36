using SolnoRia;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Processor to system router: SystemManager (040) implements it; the processor (020) calls it.
    /// </summary>
    public interface ISetCameraControl
    {
        void SetCamera2ControlSettings(Camera2ControlSettings settings);
        void SetCamera2ControlSettings(Camera2ControlSettings settings, bool needToRestart);
        void SetCameraControlSettings(CameraControlSettings settings);
        void SetCameraControlSettings(CameraControlSettings settings, bool needToRestart);
    }
}
