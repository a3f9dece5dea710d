using System;

namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// Year ([date]): the year of the date; with no argument, of now, as Seconds does.
	/// </summary>
	[Serializable]
	public class Year : DecimalOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "Year";
			}
		}

		public object Calc(OperatorParams val)
		{
			DateTime d = val.Count == 0 ? DateTime.Now : Convert.ToDateTime(val.Pop());
			return (decimal)d.Year;
		}
	}
}
