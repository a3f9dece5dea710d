/*
 * Parser operator BeginOfYear: pops one argument and returns what Date.BeginOfYear gives for it.
 */
using System;
using Framework.FrameWorkTypes;
namespace Framework.Parse.Functions.Date
{
	[Serializable]
	public class BeginOfYear : dateOperatorBase, iParseOperator
	{		
		public BeginOfYear(){}
		public string Operator
		{
			get{return "BeginOfYear";}
		}
		public object Calc(OperatorParams val)
		{
			return Framework.FrameWorkTypes.Date.BeginOfYear(val.Pop());
		}
	}
}
