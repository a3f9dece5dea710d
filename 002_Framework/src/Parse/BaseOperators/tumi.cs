/*
 * Unary minus: pops one operand, casts it to decimal and negates it; it shares the - text with
 * subtraction.
 */
using System;

namespace Framework.Parse.BaseOperators {
	[Serializable]
	class tUmi : DecimalOperatorBase , iParseOperator {
		#region iParseOperator Members

		public string Operator {get {return "-";}}
		public object Calc(OperatorParams val) {return -(decimal)(val.Pop());}

		#endregion
	}
}
