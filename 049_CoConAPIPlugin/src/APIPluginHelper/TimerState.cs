namespace CoConAPIPlugin.APIPluginHelper
{
    /// <summary>
    /// What an API client does with a delegate's or a group's timer (ChangeDelegateTimerState,
    /// ChangeGroupTimerState); None stands for any other text.
    /// </summary>
    public enum TimerState
    {
        None,
        Pause,
        Resume,
        Restart
    }
}
