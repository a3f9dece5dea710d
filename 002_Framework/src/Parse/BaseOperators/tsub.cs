/*
 * Subtracts the second popped operand from the first, both cast to decimal; pops of 5 then 3 give
 * 2.
 */
using System;

namespace Framework.Parse.BaseOperators {
	[Serializable]
	class tSub : DecimalOperatorBase , iParseOperator {
		#region iParseOperator Members

		public string Operator {get {return "-";}}
		public object Calc(OperatorParams val) {return (decimal)(val.Pop())-(decimal)(val.Pop());}

		#endregion
	}
}
