namespace SolnoRia.Processor.SystemToProcessor
{
    /// <summary>
    /// System router to processor: EventsFromSystemRouter (020) implements it; EventsFromSystemPlugin (040) calls it.
    /// </summary>
    public interface ICameraSettingsLoad
    {
        void CameraEventCamera2ControlSettingsLoad(Camera2ControlSettings settings);
        void CameraEventCameraControlSettingsLoad(CameraControlSettings settings);
    }
}
