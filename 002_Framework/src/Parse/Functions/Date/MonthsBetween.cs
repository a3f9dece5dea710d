using System;

namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// MonthsBetween (from,to): the number of calendar months from the month of the first date
	/// to the month of the second, negative when the second is earlier; the days are not counted.
	/// </summary>
	[Serializable]
	public class MonthsBetween : DecimalOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "MonthsBetween";
			}
		}

		public object Calc(OperatorParams val)
		{
			DateTime from = Convert.ToDateTime(val.Pop());
			DateTime to = Convert.ToDateTime(val.Pop());
			return (decimal)((to.Year - from.Year) * 12 + to.Month - from.Month);
		}
	}
}
