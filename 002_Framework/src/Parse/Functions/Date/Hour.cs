using System;

namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// Hour ([date]): the hour, 0 to 23 of the date; with no argument, of now, as Seconds does.
	/// </summary>
	[Serializable]
	public class Hour : DecimalOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "Hour";
			}
		}

		public object Calc(OperatorParams val)
		{
			DateTime d = val.Count == 0 ? DateTime.Now : Convert.ToDateTime(val.Pop());
			return (decimal)d.Hour;
		}
	}
}
