/*
 * Divides the first popped operand by the second, both cast to decimal; a zero divisor throws.
 */
using System;

namespace Framework.Parse.BaseOperators {
	[Serializable]
	class tDiv : DecimalOperatorBase, iParseOperator {
		#region iParseOperator Members

		public string Operator {get {return "/";}}
		public object Calc(OperatorParams val) {return (decimal)(val.Pop())/(decimal)(val.Pop());}

		#endregion
	}
}
