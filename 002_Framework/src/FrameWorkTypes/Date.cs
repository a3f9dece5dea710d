using System;
using System.Globalization;

namespace Framework.FrameWorkTypes
{
	/// <summary>
	/// Date helpers for the expression functions. An object argument is read with
	/// Convert.ToDateTime; every result but Parce's is at midnight.
	/// </summary>
	public sealed class Date
	{
		private Date()
		{
		}

		public static DateTime FloorDay(object date)
		{
			return Convert.ToDateTime(date).Date;
		}

		public static DateTime BeginOfMonth(object date)
		{
			DateTime d = Convert.ToDateTime(date);
			return new DateTime(d.Year, d.Month, 1);
		}

		public static DateTime BeginOfYear(object date)
		{
			return new DateTime(Convert.ToDateTime(date).Year, 1, 1);
		}

		/// <summary>
		/// The first day of the date's quarter: 1 January, 1 April, 1 July or 1 October.
		/// </summary>
		public static DateTime BeginOfQuater(object date)
		{
			DateTime d = Convert.ToDateTime(date);
			return new DateTime(d.Year, (d.Month - 1) / 3 * 3 + 1, 1);
		}

		/// <summary>
		/// The last day of the date's month.
		/// </summary>
		public static DateTime EndOfMonth(object date)
		{
			return BeginOfMonth(date).AddMonths(1).AddDays(-1);
		}

		/// <summary>
		/// The last day of the date's quarter: 31 March, 30 June, 30 September or 31 December.
		/// </summary>
		public static DateTime EndOfQuater(object date)
		{
			return BeginOfQuater(date).AddMonths(3).AddDays(-1);
		}

		/// <summary>
		/// 31 December of the date's year.
		/// </summary>
		public static DateTime EndOfYear(object date)
		{
			return new DateTime(Convert.ToDateTime(date).Year, 12, 31);
		}

		public static decimal DaysInMonth(object date)
		{
			DateTime d = Convert.ToDateTime(date);
			return DateTime.DaysInMonth(d.Year, d.Month);
		}

		public static decimal DaysInMonth(int year, int month)
		{
			return DateTime.DaysInMonth(year, month);
		}

		/// <summary>
		/// Reads the text with the pattern under the invariant culture; a one-digit day, month,
		/// hour, minute or second is accepted where the pattern has two ("1/06/1976" with
		/// "dd/MM/yyyy"). Throws FormatException when the text does not fit.
		/// </summary>
		public static DateTime Parce(string value, string pattern)
		{
			string lenient = pattern.Replace("dd", "d").Replace("MM", "M").Replace("HH", "H")
				.Replace("hh", "h").Replace("mm", "m").Replace("ss", "s");
			return DateTime.ParseExact(value.Trim(), new string[] { pattern, lenient },
				CultureInfo.InvariantCulture, DateTimeStyles.None);
		}

		/// <summary>
		/// Like Parce(value, pattern), but a null or empty value gives the default: a default
		/// text is read with the same pattern, any other default is returned as it is.
		/// </summary>
		public static object Parce(object value, string pattern, object defaultValue)
		{
			string text = value == null ? string.Empty : value.ToString().Trim();
			if (text.Length > 0)
				return Parce(text, pattern);
			if (defaultValue is string && ((string)defaultValue).Trim().Length > 0)
				return Parce((string)defaultValue, pattern);
			return defaultValue;
		}
	}
}
