/*
 * Parser operator that ignores its parameters and returns the current local date and time.
 */
using System;
namespace Framework.Parse.Functions.Date
{
	[Serializable]
	public class DateNow : dateOperatorBase, iParseOperator
	{
		public DateNow()
		{
		}

		public string Operator
		{
			get
			{
				return "DateNow";
			}
		}
		public object Calc(OperatorParams val)
		{
			return DateTime.Now;
		}
	}
}
