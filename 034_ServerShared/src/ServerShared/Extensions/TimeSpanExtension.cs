using System;

namespace ServerShared.Extensions
{
    public static class TimeSpanExtension
    {
        /// <summary>
        /// Rounds a time span to the nearest multiple of the given interval.
        /// Halves are rounded away from zero.
        /// </summary>
        /// <param name="ts">time span to round</param>
        /// <param name="rnd">interval to round to</param>
        /// <returns>time span rounded to the nearest multiple of the interval</returns>
        public static TimeSpan Round(this TimeSpan ts, TimeSpan rnd)
        {
            // A zero interval would divide by zero in the modulo below, so the span is returned
            // unchanged.
            if (rnd == TimeSpan.Zero) return ts;

            long round = rnd.Ticks;

            // Moving half an interval away from zero before truncating gives round-half-away.
            // Example: 2.5 s with 1 s gives 25,000,000 + 5,000,000 = 30,000,000 ticks, which is 3
            // s.
            long ticksRounded = ts.Ticks + Math.Sign(ts.Ticks) * round / 2;
            // % keeps the sign of the dividend, so negative spans truncate toward zero: -2.5 s
            // becomes -30,000,000 ticks, which is -3 s.
            return TimeSpan.FromTicks(ticksRounded - (ticksRounded % round));
        }

        /// <summary>
        /// Rounds a time span to the nearest whole second.
        /// </summary>
        /// <param name="ts">time span to round</param>
        /// <returns>time span rounded to the nearest second</returns>
        public static TimeSpan Round(this TimeSpan ts)
        {
            return ts.Round(TimeSpan.FromSeconds(1));
        }
    }
}
