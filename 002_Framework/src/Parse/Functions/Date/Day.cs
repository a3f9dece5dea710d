using System;

namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// Day ([date]): the day of the month of the date; with no argument, of now, as Seconds does.
	/// </summary>
	[Serializable]
	public class Day : DecimalOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "Day";
			}
		}

		public object Calc(OperatorParams val)
		{
			DateTime d = val.Count == 0 ? DateTime.Now : Convert.ToDateTime(val.Pop());
			return (decimal)d.Day;
		}
	}
}
