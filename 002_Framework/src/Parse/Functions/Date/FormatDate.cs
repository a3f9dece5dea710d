/*
 * Formats a date by popping three values: the date text, the value passed as Parce's second
 * argument, and the output format used with invariant culture. If parsing or formatting fails, an
 * optional fourth value is returned instead; without one, the exception is rethrown.
 */
using System;
using System.Globalization;

namespace Framework.Parse.Functions.Date
{
	[Serializable]
	internal class FormatDate : stringOperatorBase, iParseOperator
	{

		public string Operator
		{
			get
			{
				return "FormatDate";
			}
		}

		public object	 Calc(OperatorParams val)
		{
			string val1 = val.Pop().ToString();
			string val2 = val.Pop().ToString();
			string val3 = val.Pop().ToString();

			string rv;
			try
			{
				rv = FrameWorkTypes.Date.Parce(val1, val2).ToString(val3, DateTimeFormatInfo.InvariantInfo);	
			}
			catch(System.Exception e)
			{
				if(val.Count > 0)
					rv = val.Pop().ToString();
				else
					throw e;
			}

			return rv;

		}

	}
}
