/*
 * Opening parenthesis token: it carries no value, so Calc returns null and its result type throws.
 */
using System;

namespace Framework.Parse.BaseOperators 
{	
	[Serializable]
	class tLpr : notAValueOperatorBase , iParseOperator {
		#region OperatorParams Members

		public string Operator {get {return "(";}}
		public object Calc(OperatorParams val) {return null;}

		#endregion
	}
}
