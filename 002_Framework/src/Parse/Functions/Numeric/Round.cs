/*
 * Parser operator that pops one value, converts it to decimal and rounds it to a whole number with
 * halves going to the even side, so 2.5 gives 2.
 */
using System;
using Framework.Parse;
namespace Framework.Parse.Functions.Numeric
{
	[Serializable]
	public class Round : DecimalOperatorBase, iParseOperator
	{
		public Round()
		{
		}

		public string Operator
		{
			get
			{
				return "Round";
			}
		}
		public object Calc(OperatorParams val)
		{
			return System.Math.Round(Convert.ToDecimal(val.Pop()));
		}
	}

}
