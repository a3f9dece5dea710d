/*
 * Converts the first popped operand to a DateTime and the second to an int, then returns the date
 * moved by that many months.
 */
using System;

namespace Framework.Parse.Functions.Date 
{	
	[Serializable]
	public class AddMonths : dateOperatorBase , iParseOperator {
		#region iParseOperator Members
		public AddMonths() {}
		public string Operator {get {return "AddMonths";}}
		public object Calc(OperatorParams val) {DateTime p1=Convert.ToDateTime(val.Pop());int p2=Convert.ToInt32(val.Pop());return p1.AddMonths(p2);}
		#endregion
	}
}
