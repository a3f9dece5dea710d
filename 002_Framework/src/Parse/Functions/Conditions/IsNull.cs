/*
 * IsNull function: true with no operand left, with a null operand, or with one whose text is empty
 * after trimming, such as "  "; otherwise false.
 */
using System;

namespace Framework.Parse.Functions.Conditions 
{
	[Serializable]
	public class IsNull : boolOperatorBase, iParseOperator {
		#region iParseOperator Members
		public IsNull() {}
		public string Operator {get {return "IsNull";}}
		public object Calc(OperatorParams val) {
			if (val.Count==0) return true;
			System.Object v=val.Pop();
			if (v==null) return true;
			string s=v.ToString();
			return s.Trim().Length==0;
		}
		#endregion
	}
}
