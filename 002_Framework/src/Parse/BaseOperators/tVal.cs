/*
 * Operator with empty text whose Calc returns null; like the other no-value tokens, asking its
 * result type throws.
 */
using System;

namespace Framework.Parse.BaseOperators 
{
	[Serializable]
	class tVal : notAValueOperatorBase, iParseOperator {
		#region OperatorParams Members

		public string Operator {get {return "";}}
		public object Calc(OperatorParams val) {return null;}

		#endregion
	}
}
