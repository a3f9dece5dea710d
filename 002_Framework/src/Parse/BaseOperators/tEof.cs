/*
 * End-of-expression token with empty text; calling Calc throws, and it has no result type either.
 */
using System;

namespace Framework.Parse.BaseOperators 
{
	[Serializable]
	class tEof : notAValueOperatorBase, iParseOperator {
		#region OperatorParams Members

		public string Operator {get {return "";}}
		public object Calc(OperatorParams val) {throw new Exception("Error - reached and of expression - unexpectidly");}

		#endregion
	}
}
