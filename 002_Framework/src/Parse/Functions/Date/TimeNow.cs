using System;

namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// TimeNow: the local date and time, to the second and below.
	/// </summary>
	[Serializable]
	public class TimeNow : dateOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "TimeNow";
			}
		}

		public object Calc(OperatorParams val)
		{
			return DateTime.Now;
		}
	}
}
