/*
 * The < operator: true when Object.Compare of the first popped operand against the second is
 * negative.
 */
using System;

namespace Framework.Parse.BaseOperators {
	[Serializable]
	class tSmaller : boolOperatorBase , iParseOperator {
		#region iParseOperator Members

		public string Operator {get {return "<";}}
		public object Calc(OperatorParams val) {return Framework.FrameWorkTypes.Object.Compare(val.Pop(),val.Pop())<0;}

		#endregion
	}
}
