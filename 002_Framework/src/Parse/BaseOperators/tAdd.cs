/*
 * Implements +: of the two popped operands, a string on either side makes a concatenation, a
 * DateTime first operand gets the second added as days, and otherwise both are cast to decimal and
 * summed.
 */
using System;

namespace Framework.Parse.BaseOperators 
{	
	[Serializable]
	class tAdd : iParseOperator {
		#region OperatorParams Members

		public string Operator {	get {return "+";}}

		public object Calc(OperatorParams val) {
			System.Object a1=val.Pop();
			System.Object a2=val.Pop();
			if (a1.GetType()==typeof(string) || a2.GetType()==typeof(string)) {return a1.ToString()+a2.ToString();}
			if (a1 is DateTime) return ((DateTime)a1).AddDays(Double.Parse((a2).ToString()));
			return (decimal)a1+(decimal)a2;
		}

		public System.Type GetReturnType(OperatorParams param)
		{
			return param.GetReturnTypeOf(1); // a + a
		}

		#endregion
	}
}
