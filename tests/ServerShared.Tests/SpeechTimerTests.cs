/*
 * Tests CoConTimer and CoConGroupTimer. The running timers are started, the test waits on a
 * ManualResetEventSlim for the first TimespanChanged, and CleanUp in finally stops them even when
 * the wait fails. The last test drives a timer by hand through UpdateSpeechTimeUsed.
 */
using System;
using System.Threading;
using Xunit;

namespace ServerShared.Tests
{
    public class SpeechTimerTests
    {
        [Fact]
        public void RunningTimerCountsAtItsRateAndCleanUpKeepsTheTotal()
        {
            // At a rate of 2, the first tick reports 2 s used after one real second.
            var timer = new CoConTimer(false, "seat 1", 1) { SpeechTime = TimeSpan.FromSeconds(30), SecondsToCountDownPerSecond = 2 };
            var ticked = new ManualResetEventSlim();
            var reported = TimeSpan.Zero;
            timer.TimespanChanged += (sender, used) => { reported = used; ticked.Set(); };

            timer.Start();
            try { Assert.True(ticked.Wait(3000)); }
            finally { timer.CleanUp(); }

            Assert.Equal(TimeSpan.FromSeconds(2), reported);
            // After CleanUp the total keeps the 2 s, while the current SpeechTimeUsed is back to
            // zero.
            Assert.Equal(TimeSpan.FromSeconds(2), timer.TotalSpeechTimeUsed);
            Assert.Equal(TimeSpan.Zero, timer.SpeechTimeUsed);
        }

        [Fact]
        public void ResumedGroupTimerReportsOnlyEverySecondsBetweenEventsTicks()
        {
            // The 4 s wait leaves room for a first event that reports 2 s.
            var timer = new CoConGroupTimer(true, "group 1", 2);
            var resumed = false;
            var ticked = new ManualResetEventSlim();
            var reported = TimeSpan.Zero;
            // Resume raises HasBeenPaused with false, which sets resumed.
            timer.HasBeenPaused += (sender, paused) => resumed |= !paused;
            timer.TimespanChanged += (sender, used) => { reported = used; ticked.Set(); };

            timer.Start();
            timer.Resume();
            try { Assert.True(ticked.Wait(4000)); }
            finally { timer.CleanUp(); }

            Assert.True(resumed);
            Assert.Equal(TimeSpan.FromSeconds(2), reported);
        }

        [Fact]
        public void WarningAndExceededFollowTheTimeLeft()
        {
            var timer = new CoConTimer { SpeechTime = TimeSpan.FromSeconds(30), WarningTime = TimeSpan.FromSeconds(10) };

            // 30 s minus 22 s used leaves 8 s, which is under the 10 s warning time: a warning,
            // but not exceeded.
            timer.UpdateSpeechTimeUsed(TimeSpan.FromSeconds(22));
            Assert.True(timer.IsWarningExceeded);
            Assert.False(timer.HasBeenExceeded);

            // Using all 30 s leaves nothing, so the timer counts as exceeded.
            timer.UpdateSpeechTimeUsed(TimeSpan.FromSeconds(30));
            Assert.True(timer.HasBeenExceeded);

            // A zero warning time turns the warning off.
            timer.WarningTime = TimeSpan.Zero;
            Assert.False(timer.IsWarningExceeded);

            // A rate of 0 reads back as 1.
            timer.SecondsToCountDownPerSecond = 0;
            Assert.Equal(1, timer.SecondsToCountDownPerSecond);
        }
    }
}
