using SolnoRia;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface ICameraSet
    {
        void ActivateCameraProtocol(CameraControlSettings settings);
        Camera2ControlSettings GetCamera2ControlSettings();
        CameraControlSettings GetCameraControlSettings();
        void SetCamera2ControlSettings(Camera2ControlSettings settings, bool needToRestart);
        void SetCameraControlSettings(CameraControlSettings settings, bool needToRestart);
    }
}
