/*
 * An inclusive range test, so a dt equal to start or end counts as between.
 */
using System;

namespace SolnoRia.Processor.Extensions
{
    public static class DateTimeExtensions
    {
        public static bool IsBetween(this DateTime dt, DateTime start, DateTime end) => dt >= start && dt <= end;
    }
}
