/*
 * Multiplies the two popped operands after casting each to decimal, so a boxed value of another
 * type throws on the cast.
 */
using System;

namespace Framework.Parse.BaseOperators
{
	[Serializable]
	class tMul : DecimalOperatorBase, iParseOperator {
		#region OperatorParams Members

		public string Operator {get {return "*";}}
		public object Calc(OperatorParams val) {return (decimal)(val.Pop())*(decimal)(val.Pop());}

		#endregion
	}
}
