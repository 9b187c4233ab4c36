using System;

namespace SolnoRia.ClientFramework.Extensions
{
	/// <summary>
	/// Date and time helpers.
	/// </summary>
	public static class DateTimeExtensions
	{
		/// <summary>
		/// Checks if a date is between two dates (inclusive)
		/// </summary>
		/// <param name="dt">DateTime to check</param>
		/// <param name="start">Range start</param>
		/// <param name="end">Range end</param>
		/// <returns></returns>
		public static bool IsBetween(this DateTime dt, DateTime start, DateTime end)
		{
			return dt >= start && dt <= end;
		}

		/// <summary>
		/// Retrieve DateTime as a dalvator standard HH:mm:ss format
		/// </summary>
		/// <param name="time">DateTime to convert</param>
		/// <returns></returns>
		public static string ToDalvatorLongTimeString(this DateTime time)
		{
			// HH is the 24-hour clock, so 14:05:09 stays 14:05:09 rather than becoming 2:05:09.
			return time.ToString("HH:mm:ss");
		}

		/// <summary>
		/// Retrieve a time span (a speech time) in the same HH:mm:ss format, with a minus sign when it is negative
		/// </summary>
		public static string ToDalvatorString(this TimeSpan time)
		{
			var duration = time.Duration();
			return (time < TimeSpan.Zero ? "-" : "") + ((int)duration.TotalHours).ToString("00") + duration.ToString(@"\:mm\:ss");
		}
	}
}
