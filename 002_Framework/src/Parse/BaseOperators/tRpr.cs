/*
 * Closing parenthesis token: no value, so Calc returns null and asking its result type throws.
 */
using System;

namespace Framework.Parse.BaseOperators {
	[Serializable]
	class tRpr : notAValueOperatorBase, iParseOperator {
		#region OperatorParams Members

		public string Operator {get {return ")";}}
		public object Calc(OperatorParams val) {return null;}

		#endregion
	}
}
