/*
 * Holds % and ^: % takes the decimal remainder of the two popped operands, and ^ raises the first
 * to the power of the second in double, so 2 and 3 give 8.
 */
using System;
using Framework.FrameWorkTypes;

namespace Framework.Parse.BaseOperators
{
	[Serializable]
	class tMod : DecimalOperatorBase , iParseOperator {
		#region iParseOperator Members
		public string Operator {get {return "%";}}
		public object Calc(OperatorParams val) {
			decimal dividend=(decimal)(val.Pop());
			decimal divisor=(decimal)(val.Pop());
			// dividend is the left operand, and the remainder has its sign: 7.5 % 2 is 1.5.
			return dividend % divisor;
		}
		#endregion
	}
	[Serializable]
	class tPow : DecimalOperatorBase , iParseOperator {
		#region iParseOperator Members

		public string Operator {get {return "^";}}
		public object Calc(OperatorParams val) {
			double a = Convert.ToDouble(val.Pop());
			// Casting back to decimal throws for NaN, infinity or out-of-range results.
			return (decimal)System.Math.Pow(a, Convert.ToDouble(val.Pop()));
		}

		#endregion
	}
}
