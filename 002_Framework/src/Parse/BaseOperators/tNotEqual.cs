/*
 * The <> operator: true when Object.Compare of the two popped operands gives anything other than
 * zero.
 */
using System;

namespace Framework.Parse.BaseOperators {
	[Serializable]
	class tNotEqual : boolOperatorBase, iParseOperator {
		#region iParseOperator Members

		public string Operator {get {return "<>";}}
		public object Calc(OperatorParams val) {return Framework.FrameWorkTypes.Object.Compare(val.Pop(),val.Pop())!=0;}

		#endregion
	}

}
