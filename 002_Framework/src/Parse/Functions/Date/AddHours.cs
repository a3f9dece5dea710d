/*
 * Parser operator that pops the date first and then the hour count, and returns the date moved by
 * that many hours, fractions included.
 */
using System;
using Framework.Parse;
namespace Framework.Parse.Functions.Date
{
	[Serializable]
	public class AddHours : dateOperatorBase, iParseOperator
	{
		public AddHours()
		{
		}

		public string Operator
		{
			get
			{
				return "AddHours";
			}
		}
		public object Calc(OperatorParams val)
		{
			return Convert.ToDateTime(val.Pop()).AddHours(Convert.ToDouble(val.Pop()));
		}

	}

}
