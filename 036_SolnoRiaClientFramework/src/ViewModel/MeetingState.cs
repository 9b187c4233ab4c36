
namespace SolnoRia.ClientFramework.ViewModel {
    /// <summary>
    /// Scheduled is zero, so an unset or default MeetingState reads as Scheduled.
    /// </summary>
    public enum MeetingState {
        Scheduled,      // initial (default) state
        Prepared,       // released, after mid-meeting, as soon as a device has reported to the CCS
        Running,        // the meeting has been started
        Paused,         // the meeting was temporarily paused
        Ended,          // the meeting was finished
        Preparing       // the delegates' nameplates are being made (the room service's state)
    }
}
