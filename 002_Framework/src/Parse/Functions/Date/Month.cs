using System;

namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// Month ([date]): the month, 1 to 12 of the date; with no argument, of now, as Seconds does.
	/// </summary>
	[Serializable]
	public class Month : DecimalOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "Month";
			}
		}

		public object Calc(OperatorParams val)
		{
			DateTime d = val.Count == 0 ? DateTime.Now : Convert.ToDateTime(val.Pop());
			return (decimal)d.Month;
		}
	}
}
