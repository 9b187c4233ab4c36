
namespace SolnoRia.Processor.Meetings.Timers
{
    public static class Extensions
    {
        /// <summary>
        /// Updates the timer so it counts correctly, in accordance with Chairman settings.
        /// </summary>
        /// <param name="timer">The timer.</param>
        /// <param name="canCountForEverySpeaker">if set to <c>true</c> [can count for every speaker].</param>
        /// <param name="numberOfSpeakers">The number of speakers.</param>
        public static void UpdateCoConTimerCountPerSecond(this ServerShared.CoConGroupTimer timer, bool canCountForEverySpeaker, int numberOfSpeakers)
        {
            // When counting for every speaker, each second removes one second per speaker, e.g. 3
            // speakers drain 3 seconds per real second; otherwise it counts down 1 per second
            // regardless of speaker count.
            timer.SecondsToCountDownPerSecond = canCountForEverySpeaker ? numberOfSpeakers : 1;
        }
    }
}
