/*
 * Parser operator Flip: pops one argument, converts it with ToString and returns String.Reverse of
 * that text.
 */
using System;
using Framework;

namespace Framework.Parse.Functions.String
{
	[Serializable]
	public class Flip : stringOperatorBase, iParseOperator
	{		
		public Flip(){}		
		public string Operator
		{
			get
			{
				return "Flip";
			}
		}
		public object Calc(OperatorParams val)
		{
			string s = val.Pop().ToString();
			return FrameWorkTypes.String.Reverse(s);
		}
	}
}
