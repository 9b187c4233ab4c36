namespace SolnoRia
{
    /// <summary>
    /// Meeting states as the central unit sends and receives them (the "stat" field of its meeting status request:
    /// a missing field reads "6", Stop). Only Stop's number shows in the code; the other numbers belong to the
    /// central unit's protocol and are not known here.
    /// </summary>
    public enum MultiCosMeetingState
    {
        NotSet = 0,
        Running,
        Pause,
        Stop = 6,
        SessionOpening,
        SessionOpen,
        SessionResuming,
        SessionPausing,
        SessionDeactivated,
        SessionClosed,
        SessionConfiguring
    }
}
