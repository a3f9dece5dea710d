/*
 * The = operator: true when Framework.FrameWorkTypes.Object.Compare of the two popped operands
 * returns zero.
 */
using System;

namespace Framework.Parse.BaseOperators {
	[Serializable]
	class tEqualEqual : boolOperatorBase , iParseOperator {
		#region iParseOperator Members

		public string Operator {get {return "=";}}
		public object Calc(OperatorParams val) {return Framework.FrameWorkTypes.Object.Compare(val.Pop(),val.Pop())==0;}

		#endregion
	}
}
