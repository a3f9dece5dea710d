using System;
using Framework.FrameWorkTypes;

namespace Framework.Parse.BaseOperators
{
	[Serializable]
	class tMod : DecimalOperatorBase , iParseOperator {
		#region iParseOperator Members
		public string Operator {get {return "%";}}
		public object Calc(OperatorParams val) {
			decimal a2=(decimal)(val.Pop());
			decimal a1=(decimal)(val.Pop());
			// a2 is the left operand, and the remainder has its sign: 7.5 % 2 is 1.5.
			return a2 % a1;
		}
		#endregion
	}
	/// <summary>
	/// Result type comes from DecimalOperatorBase.
	/// </summary>
	[Serializable]
	class tPow : DecimalOperatorBase , iParseOperator {
		#region iParseOperator Members

		public string Operator {get {return "^";}}
		public object Calc(OperatorParams val) {
			double a = Convert.ToDouble(val.Pop());
			return (decimal)System.Math.Pow(a, Convert.ToDouble(val.Pop()));
		}

		#endregion
	}
}
