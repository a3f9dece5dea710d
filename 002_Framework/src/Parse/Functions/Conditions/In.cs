/*
 * Pops the first operand and returns true if any later operand equals it; with a single operand it
 * returns false.
 */
using System;

namespace Framework.Parse.Functions.Conditions
{
	[Serializable]
	public class In : boolOperatorBase, iParseOperator
	{
		public string Operator
		{
			get{return "In";}
		}

		public object Calc(OperatorParams val)
		{
			object in1 = val.Pop();
			while(val.Count > 0)
			{
				object in2 = val.Pop();
				if (in1.Equals(in2)) return true;
			}
			return false;	
		}
	}
}
