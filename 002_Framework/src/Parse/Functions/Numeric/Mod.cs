using System;

namespace Framework.Parse.Functions.Numeric
{
	/// <summary>
	/// Mod (number,divisor): the remainder of the division, with the sign of the number;
	/// Mod (7.5,2) gives 1.5.
	/// </summary>
	[Serializable]
	public class Mod : DecimalOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "Mod";
			}
		}

		public object Calc(OperatorParams val)
		{
			decimal a = Convert.ToDecimal(val.Pop());
			return a % Convert.ToDecimal(val.Pop());
		}
	}
}
