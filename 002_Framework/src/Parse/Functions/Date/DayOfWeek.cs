using System;

namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// DayOfWeek ([date]): the English name of the day of the week, "Sunday" to "Saturday"; with
	/// no argument, of today. DayOfWeekHebrew gives the Hebrew name.
	/// </summary>
	[Serializable]
	public class DayOfWeek : stringOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "DayOfWeek";
			}
		}

		public object Calc(OperatorParams val)
		{
			DateTime d = val.Count == 0 ? DateTime.Now : Convert.ToDateTime(val.Pop());
			return d.DayOfWeek.ToString();
		}
	}
}
