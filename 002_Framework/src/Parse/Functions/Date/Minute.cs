using System;

namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// Minute ([date]): the minute, 0 to 59 of the date; with no argument, of now, as Seconds does.
	/// </summary>
	[Serializable]
	public class Minute : DecimalOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "Minute";
			}
		}

		public object Calc(OperatorParams val)
		{
			DateTime d = val.Count == 0 ? DateTime.Now : Convert.ToDateTime(val.Pop());
			return (decimal)d.Minute;
		}
	}
}
